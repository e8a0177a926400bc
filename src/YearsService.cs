/*
 * Insert, update, delete and read for SystemYears rows, each holding a start date, an end date and
 * a status code. Each method builds T-SQL text and runs it through a dbHandler. Reads return only
 * rows whose YearStatus is 'O', and each read row gets a text label built from the two dates'
 * years.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace EDMSAPI
{
    public class YearsService
    {
        //Put Years

        public int PutYears(Years Years, dbHandler dbHandler)
        {
            try
            {
                string sqlText = "";

                // Dates are sent as text in the dd/MMM/yyyy form, for example 01/Apr/2020, in the
                // invariant culture whatever the server's culture.
                sqlText = "INSERT INTO SystemYears (YearStartDate, YearEndDate, YearStatus, CrUserId, CrDateTime) VALUES ('"+
                    Years.YearStartDate.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture)+"','"+Years.YearEndDate.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture)+"','"+Helper.EscapeSql(Years.YearStatus)+"',"+Years.CrUserId+",GetDate())";

                // SELECT @@IDENTITY follows in the same batch. The value dbHandler.ExecuteNonQuery
                // returns is stored as YearId and returned.
                sqlText = sqlText + "SELECT @@IDENTITY";

                Years.YearId = dbHandler.ExecuteNonQuery(sqlText);

               return Years.YearId;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        //Update In Years
        public void PostYears(Years Years, dbHandler dbHandler)
        {
            try
            {
                string sqlText = "";

                // Uses the same date format as the insert and picks the row by YearId. Of the
                // audit columns, only UpUserId and UpDateTime change.
                sqlText = "UPDATE SystemYears SET YearStartDate = '"+Years.YearStartDate.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture)+"',YearEndDate = '"+Years.YearEndDate.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture)+"',YearStatus = '"+Helper.EscapeSql(Years.YearStatus)+"',UpUserId = "+Years.UpUserId+",UpDateTime = GetDate()WHERE YearId ="+Years.YearId;
                           
                dbHandler.ExecuteNonQuery(sqlText);
                    
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        //Delete Years

        public void DeleteYears(int YearId,dbHandler dbHandler)
        {
            try
            {
                string sqlText = "";

                // Removes the rows with this YearId. An id that no row has removes nothing.
                sqlText = "DELETE FROM SystemYears WHERE YearId =" + YearId;

                dbHandler.ExecuteNonQuery(sqlText);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        //Get Years
        public DataTable GetYears(dbHandler dbHandler,int YearId=0) 
        {
            try
            {
                string sqlText = "";

                //added new field as yeardescription
                sqlText = "Select YearId, YearStartDate, YearEndDate, YearStatus, CrUserId, CrDateTime, UpUserId, UpDateTime, cast(Year(YearStartDate)as varchar) + '-' + cast(Year(YearEndDate) as varchar) as YearsDescription FROM SystemYears WHERE YearStatus ='O' ";

                // Because the status filter is fixed, an id whose row has any other status yields
                // an empty table. YearsDescription joins the two dates' years, so a row from
                // 01/Apr/2020 to 31/Mar/2021 reads "2020-2021".
                if (YearId != 0)
                {
                    sqlText = sqlText + " and YearId =" + YearId;
                }

                // The ORDER BY comes after the optional id filter, so rows are always returned in
                // YearId order.
                sqlText = sqlText + " order by YearId";

                return dbHandler.ReturnData(sqlText);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        

    }
}
