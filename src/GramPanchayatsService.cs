/*
 * Builds T-SQL text for the GramPanchayats table: insert, update, delete, a full read, a
 * name-sorted list, two count overloads with optional filters, and duplicate checks on the name
 * and the short name. Text goes through SqlText between single quotes, and ids are concatenated as
 * numbers. The write and read methods and one count overload run on the caller's dbHandler. The
 * other count overload and both duplicate checks each create a new dbHandler(false). Every method
 * rethrows any exception it catches.
 */
using System;
using System.Web;

namespace EDMSAPI
{
    public class GramPanchayatsService
    {
        /// <summary>
        /// Doubles single quotes so that a'b is sent as a''b inside the literal. A null returns
        /// null and is concatenated as nothing, giving ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int PutGramPanchayats(GramPanchayats GramPanchayats, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "INSERT INTO GramPanchayats (GramPanchayatName, GramPanchayatRegionalName, GramPanchayatShortName, CrUserId, CrDateTime) VALUES('" + SqlText(GramPanchayats.GramPanchayatName) + "','" + SqlText(GramPanchayats.GramPanchayatRegionalName) + "','" + SqlText(GramPanchayats.GramPanchayatShortName) + "'," + GramPanchayats.CrUserId + ",GetDate())";
                strQry = strQry + "SELECT @@IDENTITY";
                GramPanchayats.GramPanchayatId = dbHandler.ExecuteNonQuery(strQry);
                return GramPanchayats.GramPanchayatId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces the three names of the row with a matching GramPanchayatId and records UpUserId
        /// and the server time. The creation columns are left alone, and an id with no row updates
        /// nothing.
        /// </summary>
        public void PostGramPanchayats(GramPanchayats GramPanchayats, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "UPDATE GramPanchayats SET GramPanchayatName ='" + SqlText(GramPanchayats.GramPanchayatName) + "',GramPanchayatRegionalName ='" + SqlText(GramPanchayats.GramPanchayatRegionalName) + "',GramPanchayatShortName ='" + SqlText(GramPanchayats.GramPanchayatShortName) + "',UpUserId =" + GramPanchayats.UpUserId + ",UpDateTime = GetDate() WHERE GramPanchayatId = " + GramPanchayats.GramPanchayatId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the row with this id; an unknown id removes nothing.
        /// </summary>
        public void DeleteGramPanchayats(int GramPanchayatId, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "DELETE FROM GramPanchayats WHERE GramPanchayatId = " + GramPanchayatId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns every column. A GramPanchayatId of 0 returns all rows with no set order, and any
        /// other id returns at most one row.
        /// </summary>
        public System.Data.DataTable GetGramPanchayats(dbHandler dbHandler, int GramPanchayatId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT GramPanchayatId, GramPanchayatName, GramPanchayatRegionalName, GramPanchayatShortName, CrUserId, CrDateTime, UpUserId, UpDateTime FROM GramPanchayats ";
                if (GramPanchayatId != 0)
                {
                    strQry = strQry + " WHERE GramPanchayatId =" + GramPanchayatId;
                }
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns id, name and short name sorted by name. ORDER BY is added after the optional
        /// WHERE because that clause order is required.
        /// </summary>
        public System.Data.DataTable GetGramPanchayatsList(dbHandler dbHandler, int GramPanchayatId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT GramPanchayatId, GramPanchayatName,  GramPanchayatShortName FROM GramPanchayats ";
                if (GramPanchayatId != 0)
                {
                    strQry = strQry + " WHERE GramPanchayatId =" + GramPanchayatId;
                }

                strQry = strQry + " Order By GramPanchayatName ";
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds an AND for each non-empty name, plus GramPanchayatId &lt;&gt; id when the id is
        /// non-zero, so with the defaults it counts every row. For example, a short name "GP1" with
        /// id 4 counts the rows with that short name except row 4. A null argument filters on = ''
        /// because null is not equal to "". This overload builds a new dbHandler(false).
        /// </summary>
        public int GetGramPanchayatsCount(string GramPanchayatName = "", string GramPanchayatShortName = "", int GramPanchayatId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM GramPanchayats WHERE 1=1 ";
                if (GramPanchayatName != "")
                {
                    strQry = strQry + "AND GramPanchayatName ='" + SqlText(GramPanchayatName) + "'";
                }
                if (GramPanchayatShortName != "")
                {
                    strQry = strQry + "AND GramPanchayatShortName ='" + SqlText(GramPanchayatShortName) + "'";
                }
                if (GramPanchayatId != 0)
                {
                    strQry = strQry + "AND GramPanchayatId <> " + GramPanchayatId;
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
        /// Same query, executed on the caller's handler.
        /// </summary>
        public int GetGramPanchayatsCount(dbHandler dbHandler, string GramPanchayatName = "", string GramPanchayatShortName = "", int GramPanchayatId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM GramPanchayats WHERE 1=1 ";
                if (GramPanchayatName != "")
                {
                    strQry = strQry + "AND GramPanchayatName ='" + SqlText(GramPanchayatName) + "'";
                }
                if (GramPanchayatShortName != "")
                {
                    strQry = strQry + "AND GramPanchayatShortName ='" + SqlText(GramPanchayatShortName) + "'";
                }
                if (GramPanchayatId != 0)
                {
                    strQry = strQry + "AND GramPanchayatId <> " + GramPanchayatId;
                }
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQry));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts exact matches of GramPanchayatName. Only a positive id leaves its own row out, so
        /// zero or a negative id counts all matches. The scalar is converted to long.
        /// </summary>
        public long GetDuplicateGramPanchayatNameCount(string GramPanchayatName, int GramPanchayatId)
        {
            try
            {
                string strQry = "";
                strQry = " SELECT COUNT (*) FROM GramPanchayats WHERE GramPanchayatName ='" + SqlText(GramPanchayatName) + "'";
                if (GramPanchayatId > 0)
                {
                    strQry = strQry + " AND GramPanchayatId <>" + GramPanchayatId;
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
        /// Same check as GetDuplicateGramPanchayatNameCount, run against GramPanchayatShortName.
        /// </summary>
        public long GetDuplicateGramPanchayatShortNameCount(string GramPanchayatShortName, int GramPanchayatId)
        {
            try
            {
                string strQry = "";
                strQry = " SELECT COUNT (*) FROM GramPanchayats WHERE GramPanchayatShortName ='" + SqlText(GramPanchayatShortName) + "'";
                if (GramPanchayatId > 0)
                {
                    strQry = strQry + " AND GramPanchayatId <>" + GramPanchayatId;
                }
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
