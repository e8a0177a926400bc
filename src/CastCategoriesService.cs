/*
 * Builds SQL text for the CastCategories table and runs it through dbHandler. It supports insert,
 * update and delete by id, a full and a short listing, and counts that report whether a name or
 * short name is already used by another category. String values are escaped by SqlValue before
 * being quoted, and each public method catches any exception and throws it again. Several count
 * methods create their own dbHandler instead of taking one from the caller.
 */
using System;
using System.Data;

namespace EDMSAPI
{

    public class CastCategoriesService
    {
        /// <summary>
        /// Doubles single quotes so text can sit inside a quoted SQL literal; null becomes an empty
        /// string.
        /// </summary>
        private static string SqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        public int PutCastCategories(CastCategories CastCategories, dbHandler dbHandler)
        {
            try
            {
                string strQuery = "";
                strQuery = "INSERT INTO CastCategories (CastCategoryName, CastCategoryRegionalName, CastCategoryShortName, CrUserId, CrDateTime) VALUES ('" + SqlValue(CastCategories.CastCategoryName) + "','" + SqlValue(CastCategories.CastCategoryRegionalName) + "','" + SqlValue(CastCategories.CastCategoryShortName) + "'," + CastCategories.CrUserId + ",GetDate())";
                strQuery = strQuery + "SELECT @@IDENTITY";
                CastCategories.CastCategoryId = dbHandler.ExecuteNonQuery(strQuery);
                return CastCategories.CastCategoryId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Overwrites the name, regional name and short name of the category with this id, and
        /// records the updating user and server time.
        /// </summary>
        public void PostCastCategories(CastCategories CastCategories, dbHandler dbHandler)
        {
            try
            {
                string strQuery = "";
                strQuery = "UPDATE CastCategories SET CastCategoryName = '" + SqlValue(CastCategories.CastCategoryName) + "',CastCategoryRegionalName = '" + SqlValue(CastCategories.CastCategoryRegionalName) + "',CastCategoryShortName = '" + SqlValue(CastCategories.CastCategoryShortName) + "',UpUserId = " + CastCategories.UpUserId + ",UpDateTime = GetDate()WHERE CastCategoryId =" + CastCategories.CastCategoryId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Deletes the category with this id; an id with no matching row changes nothing.
        /// </summary>
        public void DeleteCastCategories(int CastCategoryId, dbHandler dbHandler)
        {
            try
            {
                string strQuery = "";
                strQuery = "DELETE FROM CastCategories WHERE CastCategoryId =" + CastCategoryId;
                dbHandler.ExecuteNonQuery(strQuery);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns all audit and name columns; with CastCategoryId 0 no WHERE clause is added and
        /// every category is returned in no set order.
        /// </summary>
        public DataTable GetCastCategories(dbHandler dbHandler, int CastCategoryId = 0)
        {
            try
            {
                string strQuery = "";
                strQuery = "SELECT CastCategoryId, CastCategoryName, CastCategoryRegionalName, CastCategoryShortName, CrUserId, CrDateTime, UpUserId, UpDateTime FROM CastCategories ";
                if (CastCategoryId != 0)
                {
                    strQuery += " WHERE CastCategoryId =" + CastCategoryId;
                }

                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lighter listing for selection lists, always sorted by CastCategoryName whether or not an
        /// id is given.
        /// </summary>
        public DataTable GetCastCategoriesList(dbHandler dbHandler, int CastCategoryId = 0)
        {
            try
            {
                string strQuery = "";
                strQuery = "SELECT CastCategoryId, CastCategoryName,CastCategoryShortName FROM CastCategories ";
                if (CastCategoryId != 0)
                {
                    strQuery += " WHERE CastCategoryId =" + CastCategoryId;
                }
                strQuery += " Order By CastCategoryName ";
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Counts categories matching each non-empty name argument, leaving out the given id when
        /// it is non-zero, so an edit does not count itself. This overload creates its own
        /// dbHandler.
        /// </summary>
        public int GetCastCategoriesCount(string CastCategoryName = "", string CastCategoryShortName = "", int CastCategoryId = 0)
        {
            try
            {
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM CastCategories WHERE 1=1 ";
                if (CastCategoryName != "")
                {
                    strQuery = strQuery + "AND CastCategoryName ='" + SqlValue(CastCategoryName) + "'";
                }
                if (CastCategoryShortName != "")
                {
                    strQuery = strQuery + "AND CastCategoryShortName ='" + SqlValue(CastCategoryShortName) + "'";
                }
                if (CastCategoryId != 0)
                {
                    strQuery = strQuery + "AND CastCategoryId <> " + CastCategoryId;
                }
                dbHandler dbHandler = new dbHandler();

                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same count as the overload above, run on the caller's dbHandler.
        /// </summary>
        public int GetCastCategoriesCount(dbHandler dbHandler, string CastCategoryName = "", string CastCategoryShortName = "", int CastCategoryId = 0)
        {
            try
            {
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM CastCategories WHERE 1=1 ";
                if (CastCategoryName != "")
                {
                    strQuery = strQuery + "AND CastCategoryName ='" + SqlValue(CastCategoryName) + "'";
                }
                if (CastCategoryShortName != "")
                {
                    strQuery = strQuery + "AND CastCategoryShortName ='" + SqlValue(CastCategoryShortName) + "'";
                }
                if (CastCategoryId != 0)
                {
                    strQuery = strQuery + "AND CastCategoryId <> " + CastCategoryId;
                }
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Counts other categories that already use this exact name. The row with CastCategoryId is
        /// left out only when the id is above zero, so passing 0 for a new category counts every
        /// match.
        /// </summary>
        public Int64 GetDuplicateCastCategoryNameCount(string CastCategoryName, int CastCategoryId)
        {
            try
            {
                string strQuery = "";
                strQuery = " SELECT COUNT (*) FROM CastCategories WHERE CastCategoryName ='" + SqlValue(CastCategoryName) + "'";
                if (CastCategoryId > 0)
                {
                    strQuery = strQuery + " AND CastCategoryId <>" + CastCategoryId;
                }
                dbHandler dbHandler = new dbHandler();
                return Convert.ToInt64(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same duplicate check as the name version, applied to CastCategoryShortName; a result
        /// above zero means the short name is taken by another row.
        /// </summary>
        public Int64 GetDuplicateCastCategoryShortNameCount(string CastCategoryShortName, int CastCategoryId)
        {
            try
            {
                string strQuery = "";
                strQuery = " SELECT COUNT (*) FROM CastCategories WHERE CastCategoryShortName ='" + SqlValue(CastCategoryShortName) + "'";
                if (CastCategoryId > 0)
                {
                    strQuery = strQuery + " AND CastCategoryId <>" + CastCategoryId;
                }
                dbHandler dbHandler = new dbHandler();
                return Convert.ToInt64(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
