/*
 * Builds and runs SQL against the SubDivisions table to insert, update, delete, read and count
 * subdivision rows, each call concatenating its values into one string for a dbHandler. Text goes
 * through SqlText, while ids, DivisionId and user ids are appended as integers. Reads and writes
 * run on the caller's handler, and the detailed read joins Divisions to add DivisionName. The
 * count overload without a handler parameter constructs dbHandler(false) itself, and all catch
 * blocks rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EDMSAPI
{
    public class SubDivisionsService
    {
        #region Service Part

        //DOUBLES SINGLE QUOTES SO TEXT CANNOT BREAK OUT OF THE SQL LITERAL
        private static string SqlText(object value)
        {
            // A null property becomes an empty string through Convert.ToString, and each single
            // quote is doubled.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region Add SubDivisions
        //THIS FUNCTION IS USED TO PUT(INSERT) NEW SUBDIVISIONS INFORMATIONS IN DATABASE
        public int PutSubDivisions(SubDivisions SubDivisions, dbHandler dbHandler)
        {
            try
            {
                //INSERT RECORD IN DATABASE
                string strQuery = "";
                // DivisionId sits between the short name and CrUserId, matching the column list
                // order; both are appended unquoted, and CrDateTime comes from GetDate().
                strQuery = "INSERT INTO SubDivisions (SubDivisionName, SubDivisionRegionalName, SubDivisionShortName, DivisionId, CrUserId, CrDateTime) VALUES ('" + SqlText(SubDivisions.SubDivisionName) + "','" + SqlText(SubDivisions.SubDivisionRegionalName) + "','" + SqlText(SubDivisions.SubDivisionShortName) + "'," + SubDivisions.DivisionId + "," + SubDivisions.CrUserId + ",GetDate())";
                //TO GET IDENTITY ID
                strQuery += "SELECT @@IDENTITY";

                // The batch inserts and then selects @@IDENTITY; the int ExecuteNonQuery returns
                // is stored back on SubDivisions.SubDivisionId and returned.
                SubDivisions.SubDivisionId = dbHandler.ExecuteNonQuery(strQuery);

                return SubDivisions.SubDivisionId;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Update SubDivisions
        //THIS FUNCTION IS USED TO POST(UPDATE) EXISTING SUBDIVISIONS INFORMATIONS IN DATABASE
        public void PostSubDivisions(SubDivisions SubDivisions, dbHandler dbHandler)
        {
            try
            {
                //UPDATE RECORD IN DATABASE
                string strQuery = "";
                // The SET list covers the three name columns and the update audit fields only;
                // DivisionId is not written, so the parent division stays as stored.
                strQuery = "UPDATE SubDivisions SET SubDivisionName = '" + SqlText(SubDivisions.SubDivisionName) + "',SubDivisionRegionalName = '" + SqlText(SubDivisions.SubDivisionRegionalName) + "',SubDivisionShortName = '" + SqlText(SubDivisions.SubDivisionShortName) + "',UpUserId = " + SubDivisions.UpUserId + ",UpDateTime = GetDate()WHERE SubDivisionId =" + SubDivisions.SubDivisionId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region Delete SubDivisions
        //THIS FUNCTION IS USED TO DELETE EXISTING SUBDIVISIONS INFORMATIONS IN DATABASE
        public void DeleteSubDivisions(int SubDivisionId, dbHandler dbHandler)
        {
            try
            {
                //DELETE RECORD IN DATABASE
                string strQuery = "";
                // Deletes by id only; the affected-row count is not read, so a missing id is not
                // reported.
                strQuery = "DELETE FROM SubDivisions WHERE SubDivisionId =" + SubDivisionId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region Get SubDivision
        //THIS FUNCTION IS USED TO GET ALL SUBDIVISIONS INFORMATIONS IN DATABASE
        public DataTable GetSubDivisions(dbHandler dbHandler, int SubDivisionId = 0)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT  SubDivisions.SubDivisionId, SubDivisions.SubDivisionName, SubDivisions.SubDivisionRegionalName, SubDivisions.SubDivisionShortName, SubDivisions.DivisionId, SubDivisions.CrUserId, SubDivisions.CrDateTime, SubDivisions.UpUserId, SubDivisions.UpDateTime, Divisions.DivisionName FROM  SubDivisions INNER JOIN Divisions ON SubDivisions.DivisionId = Divisions.DivisionId ";
                // The INNER JOIN drops subdivisions whose DivisionId has no matching Divisions
                // row, even when all rows are asked for with id 0; a nonzero id adds a WHERE on
                // SubDivisions.SubDivisionId.
                if (SubDivisionId != 0)
                {
                    strQuery += " WHERE SubDivisions.SubDivisionId = " + SubDivisionId;
                }
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get SubDivision List
        /// <summary>
        /// Unlike GetSubDivisions this has no join, so every subdivision appears, sorted by name;
        /// the WHERE must come before the ORDER BY.
        /// </summary>
        public DataTable GetSubDivisionsList(dbHandler dbHandler, int SubDivisionId = 0)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT  SubDivisions.SubDivisionId, SubDivisions.SubDivisionName, SubDivisions.SubDivisionShortName FROM  SubDivisions  ";
                if (SubDivisionId != 0)
                {
                    strQuery += " WHERE SubDivisions.SubDivisionId = " + SubDivisionId ;
                }
                strQuery += " Order By SubDivisions.SubDivisionName ";
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get Subdivision Count
        //FUNCTION RETURNS NUMBER OF ROWS EXISTS IN DATABASE
        public int GetSubDivisionsCount(string SubDivisionName = "", string SubDivisionShortName = "", int SubDivisionId = 0)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                // Starting from WHERE 1=1, each non-empty name adds an AND equality test and a
                // nonzero id excludes that row, so ("A", "", 4) counts rows named A other than id
                // 4.
                strQuery = "SELECT COUNT(*) FROM SubDivisions WHERE 1=1 ";
                if (SubDivisionName != "")
                {
                    strQuery += "AND SubDivisionName ='" + SqlText(SubDivisionName) + "'";
                }
                if (SubDivisionShortName != "")
                {
                    strQuery += "AND SubDivisionShortName ='" + SqlText(SubDivisionShortName) + "'";
                }
                if (SubDivisionId != 0)
                {
                    strQuery += "AND SubDivisionId <> " + SubDivisionId;
                }
                // Constructs its own dbHandler(false) instead of using one from the caller.
                dbHandler dbHandler = new dbHandler(false);
                // COUNT(*) returns one numeric value, converted here to int.
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Same filters as the overload above, run on the handler the caller supplies.
        /// </summary>
        public int GetSubDivisionsCount(dbHandler dbHandler, string SubDivisionName = "", string SubDivisionShortName = "", int SubDivisionId = 0)
        {

            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM SubDivisions WHERE 1=1 ";
                if (SubDivisionName != "")
                {
                    strQuery += "AND SubDivisionName ='" + SqlText(SubDivisionName) + "'";
                }
                if (SubDivisionShortName != "")
                {
                    strQuery += "AND SubDivisionshortName ='" + SqlText(SubDivisionShortName) + "'";
                }
                if (SubDivisionId != 0)
                {
                    strQuery += "AND SubDivisionId <> " + SubDivisionId;
                }
                // A result above 0 means some row other than the excluded id matches every given
                // filter.
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion
        #endregion
    }
}
