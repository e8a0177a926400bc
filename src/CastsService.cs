/*
 * Builds T-SQL text for the Casts table and runs it through a dbHandler. It covers insert, update,
 * delete, two read shapes, and count queries that test for duplicate names or for casts that point
 * to a category. Text values pass through SqlText before they are placed between single quotes,
 * while numeric values are concatenated as they are. Write and read methods use the handler the
 * caller passes in. The count overload without a handler, and the duplicate and reference counts,
 * each build their own dbHandler(false). Every method catches any exception and rethrows it to its
 * caller.
 */
using System;
using System.Web;

namespace EDMSAPI
{
    public class CastsService
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal; for example, St.
        /// Mary's becomes St. Mary''s. A null stays null, and C# concatenation turns a null into
        /// nothing, so a null property is written as the empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int PutCasts(Casts Casts, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "INSERT INTO Casts (CastCategoryId, CastName, CastRegionalName, CastShortName, CrUserId, CrDateTime) VALUES (" + Casts.CastCategoryId + ",'" + SqlText(Casts.CastName) + "','" + SqlText(Casts.CastRegionalName) + "','" + SqlText(Casts.CastShortName) + "'," + Casts.CrUserId + ",GetDate())";
                strQry = strQry + "SELECT @@IDENTITY";
                Casts.CastId = dbHandler.ExecuteNonQuery(strQry);
                return Casts.CastId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Overwrites the category and all three names of the row with a matching CastId, and
        /// stamps UpUserId and the server time. CrUserId and CrDateTime are not touched. If no row
        /// has that id, the statement affects zero rows.
        /// </summary>
        public void PostCasts(Casts Casts, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "UPDATE Casts SET CastCategoryId = " + Casts.CastCategoryId + ",CastName = '" + SqlText(Casts.CastName) + "',CastRegionalName = '" + SqlText(Casts.CastRegionalName) + "',CastShortName ='" + SqlText(Casts.CastShortName) + "',UpUserId = " + Casts.UpUserId + ",UpDateTime = GetDate()WHERE CastId =" + Casts.CastId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes the row with this id; an id that has no row affects nothing.
        /// </summary>
        public void DeleteCasts(int CastId, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "DELETE FROM Casts WHERE CastId =" + CastId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A CastId of 0 (the default) returns every cast, and any other value returns at most the
        /// one matching row. The INNER JOIN adds CastCategoryName and leaves out any cast whose
        /// CastCategoryId has no row in CastCategories. There is no ORDER BY, so the server decides
        /// the row order.
        /// </summary>
        public System.Data.DataTable GetCasts(dbHandler dbHandler, int CastId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT  Casts.CastId, Casts.CastCategoryId, Casts.CastName, Casts.CastRegionalName, Casts.CastShortName, Casts.CrUserId, Casts.CrDateTime, Casts.UpUserId, Casts.UpDateTime, CastCategories.CastCategoryName FROM  Casts INNER JOIN CastCategories ON Casts.CastCategoryId = CastCategories.CastCategoryId ";
                if (CastId != 0)
                {
                    strQry = strQry + " WHERE Casts.CastId =" + CastId;
                }
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Narrow shape with id, name and short name, sorted by name. The optional WHERE has to
        /// come before ORDER BY, which is why the sort is appended last.
        /// </summary>
        public System.Data.DataTable GetCastsList(dbHandler dbHandler, int CastId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT  Casts.CastId,  Casts.CastName,  Casts.CastShortName  FROM  Casts  ";
                if (CastId != 0)
                {
                    strQry = strQry + " WHERE Casts.CastId =" + CastId;
                }

                strQry = strQry + " Order By Casts.CastName ";
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        
        /// <summary>
        /// Counts the rows that match every filter given. An empty string skips a name filter, and
        /// a CastId of 0 skips the exclusion. A non-zero CastId leaves that row out: CastName
        /// "Other" with CastId 5 counts the rows named Other except row 5, so a record being edited
        /// does not match itself. A null name is not equal to "", so it adds the filter = ''. WHERE
        /// 1=1 lets each filter begin with AND. This overload builds its own dbHandler(false).
        /// </summary>
        public int GetCastsCount(string CastName = "", string CastShortName = "", int CastId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM Casts WHERE 1=1 ";
                if (CastName != "")
                {
                    strQry = strQry + "AND CastName ='" + SqlText(CastName) + "'";
                }
                if (CastShortName != "")
                {
                    strQry = strQry + "AND CastShortName ='" + SqlText(CastShortName) + "'";
                }
                if (CastId != 0)
                {
                    strQry = strQry + "AND CastId <> " + CastId;
                }
                dbHandler DbH = new dbHandler(false);
                return Convert.ToInt32(DbH.ExecuteScalar(strQry));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same query as the overload above, but it runs on the handler the caller supplies.
        /// </summary>
        public int GetCastsCount(dbHandler dbHandler, string CastName = "", string CastShortName = "", int CastId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM Casts WHERE 1=1 ";
                if (CastName != "")
                {
                    strQry = strQry + "AND CastName ='" + SqlText(CastName) + "'";
                }
                if (CastShortName != "")
                {
                    strQry = strQry + "AND CastShortName ='" + SqlText(CastShortName) + "'";
                }
                if (CastId != 0)
                {
                    strQry = strQry + "AND CastId <> " + CastId;
                }
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQry));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts the rows with exactly this CastName. The row CastId is left out only when CastId
        /// is positive, so a zero or negative id adds no exclusion, whereas GetCastsCount excludes
        /// any non-zero id. The scalar is converted with Convert.ToInt64.
        /// </summary>
        public long GetDuplicateCastNameCount(string CastName, int CastId)
        {
            try
            {
                string strQry = "";
                strQry = " SELECT COUNT (*) FROM Casts WHERE CastName ='" + SqlText(CastName) + "'";
                if (CastId > 0)
                {
                    strQry = strQry + " AND CastId <>" + CastId;
                }
                dbHandler DbH = new dbHandler(false);
                return Convert.ToInt64(DbH.ExecuteScalar(strQry));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same rule as GetDuplicateCastNameCount, applied to CastShortName.
        /// </summary>
        public long GetDuplicateCastShortNameCount(string CastShortName, int CastId)
        {
            try
            {
                string strQry = "";
                strQry = " SELECT COUNT (*) FROM Casts WHERE CastShortName ='" + SqlText(CastShortName) + "'";
                if (CastId > 0)
                {
                    strQry = strQry + " AND CastId <>" + CastId;
                }
                dbHandler DbH = new dbHandler(false);
                return Convert.ToInt64(DbH.ExecuteScalar(strQry));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        
        /// <summary>
        /// Counts the casts whose CastCategoryId equals the argument. A result above zero means at
        /// least one cast still refers to that category.
        /// </summary>
        public long GetCastCategoriesRefByID(int CastCategoryId)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM Casts WHERE CastCategoryId =" + CastCategoryId;
                dbHandler DbH = new dbHandler(false);
                return Convert.ToInt64(DbH.ExecuteScalar(strQry));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



    }

}
