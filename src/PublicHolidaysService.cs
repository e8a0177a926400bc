/*
 * Builds T-SQL text for the PublicHolidays table: insert, update, delete, a full read, a
 * name-sorted list, and date-based counts that detect a holiday already on a given day. Dates are
 * written as dd/MMM/yyyy text using the invariant culture, so the month is always an English
 * three-letter abbreviation whatever the thread culture. Names go through SqlText. All methods use
 * the caller's dbHandler except the count overload without one, which builds a dbHandler(false).
 */
using System;
using System.Web;
using System.Globalization;

namespace EDMSAPI
{
    public class PublicHolidaysService
    {
        /// <summary>
        /// Doubles single quotes, so a'b is sent as a''b. A null returns null and becomes '' once
        /// concatenated.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int PutPublicHolidays(PublicHolidays PublicHolidays, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "INSERT INTO PublicHolidays (PublicHolidayDate, PublicHolidayName, CrUserId, CrDateTime) VALUES ('" + PublicHolidays.PublicHolidayDate.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "','" + SqlText(PublicHolidays.PublicHolidayName) + "'," + PublicHolidays.CrUserId + ",GetDate())";
                strQry = strQry + "SELECT @@IDENTITY";
                PublicHolidays.PublicHolidayId = dbHandler.ExecuteNonQuery(strQry);
                return PublicHolidays.PublicHolidayId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the date, using the same dd/MMM/yyyy invariant format, and the name of the row
        /// with a matching PublicHolidayId, and stamps UpUserId and the server time. An id with no
        /// row updates nothing.
        /// </summary>
        public void PostPublicHolidays(PublicHolidays PublicHolidays, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "UPDATE PublicHolidays SET PublicHolidayDate = '" + PublicHolidays.PublicHolidayDate.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "',PublicHolidayName ='" + SqlText(PublicHolidays.PublicHolidayName) + "',UpUserId = " + PublicHolidays.UpUserId + ",UpDateTime = GetDate()WHERE PublicHolidayId =" + PublicHolidays.PublicHolidayId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the holiday with this id; a missing id affects zero rows.
        /// </summary>
        public void DeletePublicHolidays(int PublicHolidayId, dbHandler dbHandler)
        {
            try
            {
                string strQry = "";
                strQry = "DELETE FROM  PublicHolidays WHERE PublicHolidayId =" + PublicHolidayId + "";
                dbHandler.ExecuteNonQuery(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns every column, including the audit fields. An id of 0 returns all holidays in
        /// server order, and any other id returns at most one row.
        /// </summary>
        public System.Data.DataTable GetPublicHolidays(dbHandler dbHandler, int PublicHolidayId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT PublicHolidayId, PublicHolidayDate,PublicHolidayName, CrUserId, CrDateTime, UpUserId, UpDateTime FROM PublicHolidays ";
                if (PublicHolidayId != 0)
                {
                    strQry = strQry + " WHERE PublicHolidayId =" + PublicHolidayId;
                }
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns only id and name, sorted by name rather than by date. The sort is appended after
        /// the optional WHERE.
        /// </summary>
        public System.Data.DataTable GetPublicHolidaysList(dbHandler dbHandler, int PublicHolidayId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT PublicHolidayId,PublicHolidayName FROM PublicHolidays ";
                if (PublicHolidayId != 0)
                {
                    strQry = strQry + " WHERE PublicHolidayId =" + PublicHolidayId;
                }

                strQry = strQry + " Order By PublicHolidayName  ";
                return dbHandler.ReturnData(strQry);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Compares PublicHolidayDate with the argument formatted as dd/MMM/yyyy, so the argument's
        /// time of day plays no part. A non-zero PublicHolidayId leaves that row out, so editing a
        /// holiday without changing its date counts 0. This overload builds its own
        /// dbHandler(false).
        /// </summary>
        public int GetPublicHolidaysCount(DateTime PublicHolidayDate, int PublicHolidayId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM PublicHolidays WHERE PublicHolidayDate ='" + PublicHolidayDate.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' ";
                if (PublicHolidayId != 0)
                {
                    strQry = strQry + "AND PublicHolidayId <> " + PublicHolidayId;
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
        /// Same date comparison and exclusion, run on the handler the caller passes in.
        /// </summary>
        public int GetPublicHolidaysCount(dbHandler dbHandler, DateTime PublicHolidayDate, int PublicHolidayId = 0)
        {
            try
            {
                string strQry = "";
                strQry = "SELECT COUNT(*) FROM PublicHolidays WHERE PublicHolidayDate ='" + PublicHolidayDate.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'";
                if (PublicHolidayId != 0)
                {
                    strQry = strQry + "AND PublicHolidayId <> " + PublicHolidayId;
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
