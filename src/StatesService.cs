/*
 * Runs create, update, delete, read and count operations on the States table by building one SQL
 * string per call and handing it to a dbHandler. Text values pass through SqlText and integer ids
 * are appended as digits. Write and read methods use the dbHandler the caller passes in. The count
 * and duplicate methods that lack that parameter each construct a new dbHandler(false). Every
 * catch block rethrows, so failures surface to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace EDMSAPI
{
    public class StatesService
    {
        #region Service Part

        //DOUBLES SINGLE QUOTES SO TEXT CANNOT BREAK OUT OF THE SQL LITERAL
        private static string SqlText(object value)
        {
            // Convert.ToString turns null into an empty string, so a null property is stored as ''
            // rather than NULL; a value a'b becomes a''b.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region Add States
        //THIS FUNCTION IS USED TO PUT(INSERT) NEW STATES INFORMATIONS IN DATABASE
        public int PutStates(States States, dbHandler dbHandler)
        {
            try
            {
                //INSERT RECORD IN DATABASE
                string strQuery = "";
                // CrDateTime is taken from the server clock through GetDate(), not from the
                // object, and the update audit columns are left unset on insert.
                strQuery = "INSERT INTO States (StateName, StateRegionalName, StateShortName, CrUserId, CrDateTime) VALUES ('" + SqlText(States.StateName) + "','" + SqlText(States.StateRegionalName) + "','" + SqlText(States.StateShortName) + "'," + States.CrUserId + ",GetDate())";
                //TO GET IDENTITY ID
                strQuery += "SELECT @@IDENTITY";

                // The INSERT and SELECT @@IDENTITY go to the handler as one batch; the int that
                // ExecuteNonQuery returns is written into States.StateId as well as returned, so
                // the caller's object changes too.
                States.StateId = dbHandler.ExecuteNonQuery(strQuery);

                return States.StateId;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Update States
        //THIS FUNCTION IS USED TO POST(UPDATE) EXISTING STATES INFORMATIONS IN DATABASE
        public void PostStates(States States, dbHandler dbHandler)
        {
            try
            {
                //UPDATE RECORD IN DATABASE
                string strQuery = "";
                // Every editable column is overwritten, so a property left null becomes an empty
                // string; the row is chosen by States.StateId, and the affected-row count is not
                // checked, so an id matching nothing changes nothing.
                strQuery = "UPDATE States SET StateName = '" + SqlText(States.StateName) + "',StateRegionalName = '" + SqlText(States.StateRegionalName) + "',StateShortName = '" + SqlText(States.StateShortName) + "',UpUserId = " + States.UpUserId + ",UpDateTime = GetDate()WHERE StateId =" + States.StateId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Delete States
        //THIS FUNCTION IS USED TO DELETE EXISTING STATES INFORMATIONS IN DATABASE
        public void DeleteStates(int StateId, dbHandler dbHandler)
        {
            try
            {
                //DELETE RECORD IN DATABASE
                string strQuery = "";
                strQuery = "DELETE FROM States WHERE StateId =" + StateId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get State
        //THIS FUNCTION IS USED TO GET ALL STATES INFORMATIONS IN DATABASE
        public DataTable GetStates(dbHandler dbHandler, int StateId = 0)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT StateId, StateName, StateRegionalName, StateShortName, CrUserId, CrDateTime, UpUserId, UpDateTime FROM States ";
                // StateId 0 means all rows: GetStates(h) returns every state, while GetStates(h,
                // 5) appends WHERE StateId =5.
                if (StateId != 0)
                {
                    strQuery += " WHERE StateId =" + StateId;
                }
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get State List
        /// <summary>
        /// Narrow, sorted form of GetStates with the same StateId 0 rule; the WHERE is appended
        /// before the ORDER BY because SQL requires that order.
        /// </summary>
        public DataTable GetStatesList(dbHandler dbHandler, int StateId = 0)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT StateId, StateName, StateShortName FROM States ";
                if (StateId != 0)
                {
                    strQuery += " WHERE StateId =" + StateId;
                }
                strQuery += " Order By StateName ";
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get States Count
        //FUNCTION RETURNS NUMBER OF ROWS EXISTS IN DATABASE
        public int GetStatesCount(string StateName = "", string StateShortName ="", int StateId = 0)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                // WHERE 1=1 lets each optional filter begin with AND whichever filters are
                // present; with all defaults every row is counted.
                strQuery = "SELECT COUNT(*) FROM States WHERE 1=1 ";
                if (StateName != "")
                {
                    strQuery += "AND StateName ='" + SqlText(StateName) + "'";
                }
                if (StateShortName != "")
                {
                    strQuery += "AND StateShortName ='" + SqlText(StateShortName) + "'";
                }
                // A nonzero StateId excludes that row, so GetStatesCount("X", "", 7) counts rows
                // named X other than id 7; a result of 0 means no other row uses the name.
                if (StateId != 0)
                {
                    strQuery += "AND StateId <> " + StateId;
                }
                // This overload constructs its own dbHandler(false) rather than using the
                // caller's; the next overload runs the same query on a handler passed in.
                dbHandler dbHandler = new dbHandler(false);
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public int GetStatesCount(dbHandler dbHandler, string StateName = "", string StateShortName = "", int StateId = 0)
        {

            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM States WHERE 1=1 ";
                if (StateName != "")
                {
                    strQuery += "AND StateName ='" + SqlText(StateName) + "'";
                }
                if (StateShortName != "")
                {
                    strQuery += "AND StateShortName ='" + SqlText(StateShortName) + "'";
                }
                if (StateId != 0)
                {
                    strQuery += "AND StateId <> " + StateId;
                }
                
                
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion


        #region Get Duplicate States Count
        //FUNCTION RETURNS NUMBER OF ROWS EXISTS IN DATABASE
        public long GetDuplicateStateNameCount(string StateName, int StateId)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                // The name filter is always added here, so an empty StateName counts rows whose
                // StateName is exactly ''.
                strQuery = " SELECT COUNT (*) FROM States WHERE StateName ='" + SqlText(StateName) + "'";
                // Only a positive StateId excludes a row, while 0 or a negative id counts every
                // row with the name; GetStatesCount instead excludes any nonzero id.
                if (StateId > 0)
                {
                    strQuery += " AND StateId <>" + StateId;
                }
                dbHandler dbHandler = new dbHandler(false);
                return Convert.ToInt64(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Same rule as above, applied to StateShortName.
        /// </summary>
        public long GetDuplicateStateShortNameCount(string StateShortName, int StateId)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                strQuery = " SELECT COUNT (*) FROM States WHERE StateShortName ='" + SqlText(StateShortName) + "'";
                if (StateId > 0)
                {
                    strQuery += " AND StateId <>" + StateId;
                }
                dbHandler dbHandler = new dbHandler(false);
                return Convert.ToInt64(dbHandler.ExecuteScalar(strQuery));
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
