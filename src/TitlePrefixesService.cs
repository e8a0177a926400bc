/*
 * Builds and runs SQL against the TitlePrefixes table, which holds a single name column besides
 * its id and audit fields, to insert, update, delete, read and count prefixes. Each method
 * concatenates one query string and passes it to a dbHandler, quoting the name through SqlText and
 * appending ids as integers. Reads and writes use the caller's handler, while one count overload
 * and the duplicate check construct dbHandler(false) themselves. All catch blocks rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EDMSAPI
{
    public class TitlePrefixesService
    {
        #region Service Part

        //DOUBLES SINGLE QUOTES SO TEXT CANNOT BREAK OUT OF THE SQL LITERAL
        private static string SqlText(object value)
        {
            // Null becomes an empty string and single quotes are doubled before the text is placed
            // inside quotes.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region Add TitlePrefixes
        //THIS FUNCTION IS USED TO PUT(INSERT) NEW TITLEPREFIXES INFORMATIONS IN DATABASE
        public int PutTitlePrefixes(TitlePrefixes TitlePrefixes, dbHandler dbHandler)
        {
            try
            {
                //INSERT RECORD IN DATABASE
                string strQuery = "";
                // Only the name and CrUserId come from the object; CrDateTime is GetDate() on the
                // server.
                strQuery = "INSERT INTO TitlePrefixes (TitlePrefixName, CrUserId, CrDateTime) VALUES ('" + SqlText(TitlePrefixes.TitlePrefixName) + "'," + TitlePrefixes.CrUserId + ",GetDate())";
                //TO GET IDENTITY ID
                strQuery += "SELECT @@IDENTITY";

                // The batch inserts and then selects @@IDENTITY; the int ExecuteNonQuery returns
                // is stored on TitlePrefixes.TitlePrefixId and returned.
                TitlePrefixes.TitlePrefixId = dbHandler.ExecuteNonQuery(strQuery);

                return TitlePrefixes.TitlePrefixId;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Update TitlePrefixes
        //THIS FUNCTION IS USED TO POST(UPDATE) EXISTING TITLEPREFIXES INFORMATIONS IN DATABASE
        public void PostTitlePrefixes(TitlePrefixes TitlePrefixes, dbHandler dbHandler)
        {
            try
            {
                //UPDATE RECORD IN DATABASE
                string strQuery = "";
                // Rewrites the name and update audit fields of the row chosen by TitlePrefixId;
                // the affected-row count is not checked, so an id that matches nothing changes
                // nothing.
                strQuery = "UPDATE TitlePrefixes SET TitlePrefixName = '" + SqlText(TitlePrefixes.TitlePrefixName) + "',UpUserId = " + TitlePrefixes.UpUserId + ",UpDateTime = GetDate()WHERE TitlePrefixId =" + TitlePrefixes.TitlePrefixId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region Delete TitlePrefixes
        //THIS FUNCTION IS USED TO DELETE EXISTING TITLEPREFIXES INFORMATIONS IN DATABASE
        public void DeleteTitlePrefixes(int TitlePrefixId, dbHandler dbHandler)
        {
            try
            {
                //DELETE RECORD IN DATABASE
                string strQuery = "";
                // Deletes by id; the number of rows removed is not read.
                strQuery = "DELETE FROM TitlePrefixes WHERE TitlePrefixId =" + TitlePrefixId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region Get TitlePrefix
        //THIS FUNCTION IS USED TO GET ALL TITLEPREFIXES INFORMATIONS IN DATABASE
        public DataTable GetTitlePrefixes(dbHandler dbHandler, int TitlePrefixId = 0)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT TitlePrefixId, TitlePrefixName,CrUserId, CrDateTime, UpUserId, UpDateTime FROM TitlePrefixes ";
                // TitlePrefixId 0 returns every prefix in server order; any other value adds a
                // WHERE on that id.
                if (TitlePrefixId != 0)
                {
                    strQuery += " WHERE TitlePrefixId =" + TitlePrefixId;
                }
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get TitlePrefix List
        /// <summary>
        /// Returns id and name only, sorted by TitlePrefixName; the WHERE must precede the ORDER
        /// BY.
        /// </summary>
        public DataTable GetTitlePrefixesList(dbHandler dbHandler, int TitlePrefixId = 0)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT TitlePrefixId, TitlePrefixName FROM TitlePrefixes ";
                if (TitlePrefixId != 0)
                {
                    strQuery += " WHERE TitlePrefixId =" + TitlePrefixId;
                }
                strQuery += " Order By TitlePrefixName ";
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get TitlePrefixes Count
        //FUNCTION RETURNS NUMBER OF ROWS EXISTS IN DATABASE
        public int GetTitlePrefixesCount(string TitlePrefixName = "", int TitlePrefixId = 0)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                // WHERE 1=1 lets the optional filters each start with AND; with defaults every
                // prefix is counted.
                strQuery = "SELECT COUNT(*) FROM TitlePrefixes WHERE 1=1 ";
                if (TitlePrefixName != "")
                {
                    strQuery += "AND TitlePrefixName ='" + SqlText(TitlePrefixName) + "'";
                }
                // A nonzero id excludes that row, so ("Mr", 3) counts prefixes named Mr other than
                // id 3.
                if (TitlePrefixId != 0)
                {
                    strQuery += "AND TitlePrefixId <> " + TitlePrefixId;
                }
                // Constructs its own dbHandler(false) instead of taking the caller's.
                dbHandler dbHandler = new dbHandler(false);
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Same two filters as above, run on the handler passed in.
        /// </summary>
        public int GetTitlePrefixesCount(dbHandler dbHandler, string TitlePrefixName = "",  int TitlePrefixId = 0)
        {

            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM TitlePrefixes WHERE 1=1 ";
                if (TitlePrefixName != "")
                {
                    strQuery += "AND TitlePrefixName ='" + SqlText(TitlePrefixName) + "'";
                }
                
                if (TitlePrefixId != 0)
                {
                    strQuery += "AND TitlePrefixId <> " + TitlePrefixId;
                }


                // COUNT(*) yields one numeric value, converted to int.
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion


        public long GetDuplicateTitlePrefixNameCount(string TitlePrefixName, int TitlePrefixId)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                // The name filter is always added, so an empty name counts rows whose
                // TitlePrefixName is ''.
                strQuery = " SELECT COUNT (*) FROM TitlePrefixes WHERE TitlePrefixName ='" + SqlText(TitlePrefixName) + "'";
                // Only a positive id excludes a row, unlike the count methods, which exclude any
                // nonzero id.
                if (TitlePrefixId > 0)
                {
                    strQuery += " AND TitlePrefixId <>" + TitlePrefixId;
                }
                dbHandler dbHandler = new dbHandler(false);
                // The result is returned as long via Convert.ToInt64.
                return Convert.ToInt64(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion
    }
}
