/*
 * Builds T-SQL text for the Divisions table, which has no foreign key in these queries. It covers
 * insert, update, delete, a full read, a sorted list, and a count used to find name clashes. Text
 * goes through SqlText inside single quotes. All methods run on the caller's dbHandler except one
 * count overload, which creates its own dbHandler(false). Each method rethrows any exception it
 * catches.
 */
using System;
using System.Web;

namespace EDMSAPI
{
    public class DivisionsService
    {
        /// <summary>
        /// Doubles single quotes, so x'y becomes x''y. A null comes back as null and ends up as ''
        /// in the concatenated query.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int PutDivisions(Divisions Divisions, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "INSERT INTO Divisions (DivisionName, DivisionRegionalName, DivisionShortName, CrUserId, CrDateTime) VALUES ('" + SqlText(Divisions.DivisionName) + "','" + SqlText(Divisions.DivisionRegionalName) + "','" + SqlText(Divisions.DivisionShortName) + "'," + Divisions.CrUserId + ",GetDate())";
                strQry = strQry + "SELECT @@IDENTITY";
                Divisions.DivisionId = dbHandler.ExecuteNonQuery(strQry);
                return Divisions.DivisionId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets all three names plus UpUserId and the server time on the row with a matching
        /// DivisionId. CrUserId and CrDateTime stay as they were, and an id with no row changes
        /// nothing.
        /// </summary>
        public void PostDivisions(Divisions Divisions, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "UPDATE Divisions SET DivisionName = '" + SqlText(Divisions.DivisionName) + "',DivisionRegionalName = '" + SqlText(Divisions.DivisionRegionalName) + "',DivisionShortName = '" + SqlText(Divisions.DivisionShortName) + "',UpUserId = " + Divisions.UpUserId + ",UpDateTime = GetDate()WHERE DivisionId =" + Divisions.DivisionId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes one division by id; a missing id affects zero rows.
        /// </summary>
        public void DeleteDivisions(int DivisionId, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "DELETE FROM Divisions WHERE DivisionId =" + DivisionId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns all columns, including the audit fields. An id of 0 gives the whole table in
        /// server order, and any other id gives at most one row.
        /// </summary>
        public System.Data.DataTable GetDivisions(dbHandler dbHandler, int DivisionId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "Select DivisionId, DivisionName, DivisionRegionalName, DivisionShortName, CrUserId, CrDateTime, UpUserId, UpDateTime FROM Divisions ";
                if (DivisionId != 0)
                {
                    strQry = strQry + " WHERE DivisionId =" + DivisionId;
                }
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns id, name and short name sorted by DivisionName. The sort is appended after the
        /// optional WHERE so the clauses stay in valid order.
        /// </summary>
        public System.Data.DataTable GetDivisionsList(dbHandler dbHandler, int DivisionId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "Select DivisionId, DivisionName, DivisionShortName FROM Divisions ";
                if (DivisionId != 0)
                {
                    strQry = strQry + " WHERE DivisionId =" + DivisionId;
                }

                strQry = strQry + " Order By DivisionName ";


                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An empty string switches off a name filter and 0 switches off the id exclusion, so with
        /// no arguments the result is the table's row count. For example, DivisionName "North" with
        /// DivisionId 2 counts the rows named North other than row 2. A null name is not "", so it
        /// filters on = ''. This overload uses its own dbHandler(false).
        /// </summary>
        public int GetDivisionsCount(string DivisionName = "", string DivisionShortName = "", int DivisionId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM Divisions WHERE 1=1 ";
                if (DivisionName != "")
                {
                    strQry = strQry + "AND DivisionName ='" + SqlText(DivisionName) + "'";
                }
                if (DivisionShortName != "")
                {
                    strQry = strQry + "AND DivisionShortName ='" + SqlText(DivisionShortName) + "'";
                }
                if (DivisionId != 0)
                {
                    strQry = strQry + "AND DivisionId <> " + DivisionId;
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
        /// Same filters and result, run on the handler the caller passes in.
        /// </summary>
        public int GetDivisionsCount(dbHandler dbHandler, string DivisionName = "", string DivisionShortName = "", int DivisionId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM Divisions WHERE 1=1 ";
                if (DivisionName != "")
                {
                    strQry = strQry + "AND DivisionName ='" + SqlText(DivisionName) + "'";
                }
                if (DivisionShortName != "")
                {
                    strQry = strQry + "AND DivisionShortName ='" + SqlText(DivisionShortName) + "'";
                }
                if (DivisionId != 0)
                {
                    strQry = strQry + "AND DivisionId <> " + DivisionId;
                }
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQry));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }

}
