/*
 * Builds T-SQL text for the Districts table and runs it through a dbHandler: insert, update,
 * delete, a detailed read joined to States, a sorted list, and count queries for duplicate names
 * and for districts that refer to a state. Quoted text goes through SqlText, while ids and user
 * ids are concatenated as numbers. Insert, update, delete, the reads and one count overload use
 * the caller's handler. The other count overload, the duplicate counts and the state reference
 * count each create a new dbHandler(false). Every method rethrows whatever exception it catches.
 */
using System;
using System.Web;

namespace EDMSAPI
{
    public class DistrictsService
    {
        /// <summary>
        /// Doubles single quotes so the value stays inside its '...' literal; for example, a'b
        /// becomes a''b. A null returns null, and concatenation then writes it as ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int PutDistricts(Districts Districts, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "INSERT INTO Districts (DistrictName, DistrictRegionalName, DistrictShortName, StateId, CrUserId, CrDateTime) VALUES ('" + SqlText(Districts.DistrictName) + "','" + SqlText(Districts.DistrictRegionalName) + "','" + SqlText(Districts.DistrictShortName) + "'," + Districts.StateId + "," + Districts.CrUserId + ",GetDate())";
                strQry = strQry + "SELECT @@IDENTITY";
                Districts.DistrictId = dbHandler.ExecuteNonQuery(strQry);
                return Districts.DistrictId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rewrites the three names and StateId of the row with a matching DistrictId, and sets
        /// UpUserId and UpDateTime from the server clock. The creation columns keep their values.
        /// An unknown id updates zero rows.
        /// </summary>
        public void PostDistricts(Districts Districts, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "UPDATE Districts SET DistrictName = '" + SqlText(Districts.DistrictName) + "',DistrictRegionalName = '" + SqlText(Districts.DistrictRegionalName) + "',DistrictShortName = '" + SqlText(Districts.DistrictShortName) + "',StateId =" + Districts.StateId + ",UpUserId = " + Districts.UpUserId + ",UpDateTime = GetDate()WHERE DistrictId =" + Districts.DistrictId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by id only; nothing else in this class runs first.
        /// </summary>
        public void DeleteDistricts(int DistrictId, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "DELETE FROM Districts WHERE DistrictId =" + DistrictId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Because of the INNER JOIN with States, each row carries StateName, and any district
        /// whose StateId has no States row is dropped. A DistrictId of 0 returns every joined row,
        /// and a non-zero id returns at most one. The creation and update audit columns are not
        /// selected.
        /// </summary>
        public System.Data.DataTable GetDistricts(dbHandler dbHandler, int DistrictId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT Districts.DistrictId, Districts.DistrictName, Districts.DistrictRegionalName, Districts.DistrictShortName, Districts.StateId, States.StateName  FROM Districts INNER JOIN States ON Districts.StateId = States.StateId ";
                if (DistrictId != 0)
                {
                    strQry = strQry + " WHERE DistrictId =" + DistrictId + "";
                }
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns id, name and short name ordered by DistrictName. The filter is added before the
        /// sort because WHERE has to come before ORDER BY.
        /// </summary>
        public System.Data.DataTable GetDistrictsList(dbHandler dbHandler, int DistrictId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT Districts.DistrictId, Districts.DistrictName, Districts.DistrictShortName FROM Districts  ";
                if (DistrictId != 0)
                {
                    strQry = strQry + " WHERE DistrictId =" + DistrictId + "";
                }

                strQry = strQry + " Order By Districts.DistrictName ";
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }





        /// <summary>
        /// Each non-empty name adds an AND equality, and a non-zero DistrictId adds DistrictId
        /// &lt;&gt; id. With the defaults the result is the total row count. For example,
        /// DistrictShortName "X" with DistrictId 3 counts the rows other than 3 whose short name is
        /// X. A null name is written as = '' because it is not equal to "". The 1=1 base gives the
        /// first AND something to follow. This overload builds a new dbHandler(false).
        /// </summary>
        public int GetDistrictsCount(string DistrictName = "", string DistrictShortName = "", int DistrictId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM Districts WHERE 1=1 ";
                if (DistrictName != "")
                {
                    strQry = strQry + "AND DistrictName ='" + SqlText(DistrictName) + "'";
                }
                if (DistrictShortName != "")
                {
                    strQry = strQry + "AND DistrictShortName ='" + SqlText(DistrictShortName) + "'";
                }
                if (DistrictId != 0)
                {
                    strQry = strQry + "AND DistrictId <> " + DistrictId;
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
        /// Identical filters, run on the caller's handler instead of a new one.
        /// </summary>
        public int GetDistrictsCount(dbHandler dbHandler, string DistrictName = "", string DistrictShortName = "", int DistrictId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM Districts WHERE 1=1 ";
                if (DistrictName != "")
                {
                    strQry = strQry + "AND DistrictName ='" + SqlText(DistrictName) + "'";
                }
                if (DistrictShortName != "")
                {
                    strQry = strQry + "AND DistrictShortName ='" + SqlText(DistrictShortName) + "'";
                }
                if (DistrictId != 0)
                {
                    strQry = strQry + "AND DistrictId <> " + DistrictId;
                }
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQry));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts the exact matches of DistrictName. Only a positive DistrictId excludes its own
        /// row, so 0 or a negative id counts every match. The result is widened to long.
        /// </summary>
        public long GetDuplicateDistrictNameCount(string DistrictName, int DistrictId)
        {
            try
            {
                string strQry = "";
                strQry = " SELECT COUNT (*) FROM Districts WHERE DistrictName ='" + SqlText(DistrictName) + "'";
                if (DistrictId > 0)
                {
                    strQry = strQry + " AND DistrictId <>" + DistrictId;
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
        /// Same as GetDuplicateDistrictNameCount, but it matches DistrictShortName.
        /// </summary>
        public long GetDuplicateDistrictShortNameCount(string DistrictShortName, int DistrictId)
        {
            try
            {
                string strQry = "";
                strQry = " SELECT COUNT (*) FROM Districts WHERE DistrictShortName ='" + SqlText(DistrictShortName) + "'";
                if (DistrictId > 0)
                {
                    strQry = strQry + " AND DistrictId <>" + DistrictId;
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
        /// Counts the districts tied to StateId; any count above zero shows that the state is still
        /// in use by a district.
        /// </summary>
        public long GetStatesRefByID(int StateId)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM Districts WHERE StateId =" + StateId;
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
