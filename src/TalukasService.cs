/*
 * Builds and runs SQL against the Talukas table to insert, update, delete, read and count talukas,
 * each of which belongs to a district through DistrictId. Every method concatenates its values
 * into one query string and sends it to a dbHandler, with text passed through SqlText and ids
 * appended as integers. Writes and reads use the caller's handler, and the detailed read joins
 * Districts for DistrictName. The duplicate checks, one count overload and the district reference
 * count construct dbHandler(false) themselves, and all catch blocks rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EDMSAPI
{
    public class TalukasService
    {
        #region Service Part

        //DOUBLES SINGLE QUOTES SO TEXT CANNOT BREAK OUT OF THE SQL LITERAL
        private static string SqlText(object value)
        {
            // Null becomes an empty string and each single quote is doubled, so a'b is sent as
            // 'a''b'.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region Add Talukas
        //THIS FUNCTION IS USED TO PUT(INSERT) NEW TALUKAS INFORMATIONS IN DATABASE
        public int PutTalukas(Talukas Talukas, dbHandler dbHandler)
        {
            try
            {
                //INSERT RECORD IN DATABASE
                string strQuery = "";
                // Name columns are quoted through SqlText, while DistrictId and CrUserId are
                // appended unquoted; CrDateTime is the server's GetDate().
                strQuery = "INSERT INTO Talukas (TalukaName, TalukaRegionalName, TalukaShortName, DistrictId, CrUserId, CrDateTime) VALUES ('" + SqlText(Talukas.TalukaName) + "','" + SqlText(Talukas.TalukaRegionalName) + "','" + SqlText(Talukas.TalukaShortName) + "'," + Talukas.DistrictId + "," + Talukas.CrUserId + ",GetDate())";
                //TO GET IDENTITY ID
                strQuery += "SELECT @@IDENTITY";

                // INSERT and SELECT @@IDENTITY run as one batch; the int ExecuteNonQuery returns
                // is stored on Talukas.TalukaId and also returned.
                Talukas.TalukaId = dbHandler.ExecuteNonQuery(strQuery);

                return Talukas.TalukaId;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Update Talukas
        //THIS FUNCTION IS USED TO POST(UPDATE) EXISTING TALUKAS INFORMATIONS IN DATABASE
        public void PostTalukas(Talukas Talukas, dbHandler dbHandler)
        {
            try
            {
                //UPDATE RECORD IN DATABASE
                string strQuery = "";
                // Unlike the subdivision update, DistrictId is part of the SET list, so an update
                // can move a taluka to another district; UpDateTime comes from GetDate().
                strQuery = "UPDATE Talukas SET TalukaName = '" + SqlText(Talukas.TalukaName) + "',TalukaRegionalName = '" + SqlText(Talukas.TalukaRegionalName) + "',TalukaShortName = '" + SqlText(Talukas.TalukaShortName) + "',DistrictId =" + Talukas.DistrictId + ",UpUserId = " + Talukas.UpUserId + ",UpDateTime = GetDate()WHERE TalukaId =" + Talukas.TalukaId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region Delete Talukas
        //THIS FUNCTION IS USED TO DELETE EXISTING TALUKAS INFORMATIONS IN DATABASE
        public void DeleteTalukas(int TalukaId, dbHandler dbHandler)
        {
            try
            {
                //DELETE RECORD IN DATABASE
                string strQuery = "";
                // Removes the row by id without reading the affected-row count.
                strQuery = "DELETE FROM Talukas WHERE TalukaId =" + TalukaId;
                dbHandler.ExecuteNonQuery(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region Get Taluka
        //THIS FUNCTION IS USED TO GET ALL TALUKAS INFORMATIONS IN DATABASE
        public DataTable GetTalukas(dbHandler dbHandler, int TalukaId = 0)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT Talukas.TalukaId, Talukas.TalukaName, Talukas.TalukaRegionalName, Talukas.TalukaShortName, Talukas.DistrictId, Talukas.CrUserId, Talukas.CrDateTime, Talukas.UpUserId, Talukas.UpDateTime, Districts.DistrictName FROM Talukas INNER JOIN Districts ON Talukas.DistrictId = Districts.DistrictId ";
                // The INNER JOIN leaves out talukas whose DistrictId has no Districts row;
                // TalukaId 0 returns all joined rows, and any other value filters on
                // Talukas.TalukaId.
                if (TalukaId != 0)
                {
                    strQuery += " WHERE Talukas.TalukaId =" + TalukaId;
                }
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get Taluka List
        /// <summary>
        /// Returns id, name and short name only, without the join, sorted by TalukaName; the WHERE
        /// precedes the ORDER BY as SQL requires.
        /// </summary>
        public DataTable GetTalukasList(dbHandler dbHandler, int TalukaId = 0)
        {
            try
            {
                string strQuery = "";
                //SELECT RECORD IN DATABASE
                strQuery = "SELECT Talukas.TalukaId, Talukas.TalukaName, Talukas.TalukaShortName FROM Talukas  ";
                if (TalukaId != 0)
                {
                    strQuery += " WHERE Talukas.TalukaId =" + TalukaId;
                }
                strQuery += " Order By Talukas.TalukaName ";
                return dbHandler.ReturnData(strQuery);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Get Taluka Count
        //FUNCTION RETURNS NUMBER OF ROWS EXISTS IN DATABASE
        public int GetTalukasCount(string TalukaName = "", string TalukaShortName = "", int TalukaId = 0)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                // WHERE 1=1 lets each optional filter append its AND; these filters carry a
                // leading space, so the text reads 1=1 AND TalukaName ='x'.
                strQuery = "SELECT COUNT(*) FROM Talukas WHERE 1=1 ";
                if (TalukaName != "")
                {
                    strQuery += " AND TalukaName ='" + SqlText(TalukaName) + "'";
                }
                if (TalukaShortName != "")
                {
                    strQuery += " AND TalukaShortName ='" + SqlText(TalukaShortName) + "'";
                }
                if (TalukaId != 0)
                {
                    // A nonzero TalukaId excludes that row, so ("T", "", 9) counts talukas named T
                    // other than id 9, and 0 means the name is free for row 9.
                    strQuery += " AND TalukaId <> " + TalukaId;
                }
                // Constructs its own dbHandler(false) rather than using a caller's handler.
                dbHandler dbHandler = new dbHandler(false);
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Same query as the overload above, run on the caller's handler.
        /// </summary>
        public int GetTalukasCount(dbHandler dbHandler, string TalukaName = "", string TalukaShortName = "", int TalukaId = 0)
        {

            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM Talukas WHERE 1=1 ";
                if (TalukaName != "")
                {
                    strQuery += "AND TalukaName ='" + SqlText(TalukaName) + "'";
                }
                if (TalukaShortName != "")
                {
                    strQuery += "AND TalukaShortName ='" + SqlText(TalukaShortName) + "'";
                }
                if (TalukaId != 0)
                {
                    strQuery += "AND TalukaId <> " + TalukaId;
                }
                
                
                return Convert.ToInt32(dbHandler.ExecuteScalar(strQuery));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion


        public long GetDuplicateTalukaNameCount(string TalukaName, int TalukaId)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                // The name filter is always present, so an empty TalukaName counts rows whose name
                // is exactly ''.
                strQuery = " SELECT COUNT (*) FROM Talukas WHERE TalukaName ='" + SqlText(TalukaName) + "'";
                // Only a positive id excludes a row, so 0 or a negative id counts every taluka
                // with the name, whereas GetTalukasCount excludes any nonzero id.
                if (TalukaId > 0)
                {
                    strQuery += " AND TalukaId <>" + TalukaId;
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
        /// Same check on TalukaShortName, with the same positive-id rule.
        /// </summary>
        public long GetDuplicateTalukaShortNameCount(string TalukaShortName, int TalukaId)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                strQuery = " SELECT COUNT (*) FROM Talukas WHERE TalukaShortName ='" + SqlText(TalukaShortName) + "'";
                if (TalukaId > 0)
                {
                    strQuery += " AND TalukaId <>" + TalukaId;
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
        /// Counts talukas whose DistrictId equals the argument; 0 means no taluka refers to that
        /// district.
        /// </summary>
        public long GetDistrictsRefByID(int DistrictId)
        {
            try
            {
                //SELECT RECORD IN DATABASE
                string strQuery = "";
                strQuery = "SELECT COUNT(*) FROM Talukas WHERE DistrictId =" +DistrictId;
                dbHandler dbHandler = new dbHandler(false);
                // The count comes back as long through Convert.ToInt64 on the scalar.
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
