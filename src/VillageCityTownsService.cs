/*
 * Data access for the VillageCityTowns table: insert, update, delete, two reads, and several count
 * queries. Each method builds T-SQL text by concatenation and runs it through a dbHandler, which
 * is either passed in or created inside some count methods. Text values go through
 * Helper.EscapeSql and numbers are appended as they stand. A zero optional link id is written as
 * NULL, and a zero filter argument adds no condition. The count methods report how many other rows
 * already use a name or short name, so a non-zero result marks a duplicate.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows;
using System.Data.SqlClient;

namespace EDMSAPI
{
    public class VillageCityTownsService
    {
        //Put (Insert) VillageCityTowns
        
        public int PutVillageCityTowns(VillageCityTowns VillageCityTowns, dbHandler dbHandler)
        {

            try
            {
                string sqlText = "";

                // TalukaId is appended as given, even when zero, unlike the three optional ids
                // handled below. Text values sit inside single quotes with their quotes doubled,
                // so a value A'B is sent as 'A''B'.
                sqlText = "INSERT INTO VillageCityTowns (VillCityTownName, VillCityTownRegionalName, VillCityTownShortName, VillCityTownPin, TalukaId, VillCityTownType, VillCityTownWithinCommandArea, GramPanchayatId, SectionId, RouteId, CrUserId, CrDateTime) VALUES('" + Helper.EscapeSql(VillageCityTowns.VillCityTownName) + "','" + Helper.EscapeSql(VillageCityTowns.VillCityTownRegionalName) + "','" + Helper.EscapeSql(VillageCityTowns.VillCityTownShortName) + "','" + Helper.EscapeSql(VillageCityTowns.VillCityTownPin) + "'," + VillageCityTowns.TalukaId + ",'" + Helper.EscapeSql(VillageCityTowns.VillCityTownType) + "','" + Helper.EscapeSql(VillageCityTowns.VillCityTownWithinCommandArea) + "',";

                // Zero means no link and is written as NULL. Each of the three blocks ends with a
                // comma, so the values stay aligned with the column list. For example,
                // GramPanchayatId 0, SectionId 4, RouteId 0 and CrUserId 7 end the text with
                // ",NULL,4,NULL,7,GetDate())SELECT @@IDENTITY".
                if (VillageCityTowns.GramPanchayatId != 0)
                {
                    sqlText = sqlText + VillageCityTowns.GramPanchayatId + ",";
                }
                else
                {
                    sqlText = sqlText + "NULL" + ",";
                }

                if (VillageCityTowns.SectionId != 0)
                {
                    sqlText = sqlText + VillageCityTowns.SectionId + ",";
                }
                else
                {
                    sqlText = sqlText + "NULL" + ",";
                }

                if (VillageCityTowns.RouteId != 0)
                {
                    sqlText = sqlText + VillageCityTowns.RouteId + ",";
                }
                else
                {
                    sqlText = sqlText + "NULL" + ",";
                }

                    sqlText = sqlText + VillageCityTowns.CrUserId + ",GetDate())";

                // SQL Server runs both statements as one batch without a separator, and @@IDENTITY
                // reports the identity the INSERT just generated.
                sqlText = sqlText + "SELECT @@IDENTITY";

                // Whatever int dbHandler.ExecuteNonQuery returns for this batch is written back
                // onto the passed object and returned.
                VillageCityTowns.VillCityTownId = dbHandler.ExecuteNonQuery(sqlText);

                return VillageCityTowns.VillCityTownId;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        // Update In VillageCityTowns
        public void PostVillageCityTowns(VillageCityTowns VillageCityTowns, dbHandler dbHandler)
        {

            try
            {
                string sqlText = "";

                // Rewrites every editable column of the row whose VillCityTownId matches. CrUserId
                // and CrDateTime are left untouched, while UpUserId and UpDateTime record the
                // change. An id that no row has updates nothing.
                sqlText = "UPDATE VillageCityTowns SET VillCityTownName = '" + Helper.EscapeSql(VillageCityTowns.VillCityTownName) + "',VillCityTownRegionalName = '" + Helper.EscapeSql(VillageCityTowns.VillCityTownRegionalName) + "',VillCityTownShortName = '" + Helper.EscapeSql(VillageCityTowns.VillCityTownShortName) + "',VillCityTownPin = '" + Helper.EscapeSql(VillageCityTowns.VillCityTownPin) + "',TalukaId = " + VillageCityTowns.TalukaId + ",VillCityTownType = '" + Helper.EscapeSql(VillageCityTowns.VillCityTownType) + "',VillCityTownWithinCommandArea = '" + Helper.EscapeSql(VillageCityTowns.VillCityTownWithinCommandArea) + "',";

                // As in the insert, a zero id is written as NULL, so an edit can remove a gram
                // panchayat, section or route.
                if (VillageCityTowns.GramPanchayatId != 0)
                {
                    sqlText = sqlText + "GramPanchayatId = " + VillageCityTowns.GramPanchayatId + ",";

                }
                else
                {
                    sqlText = sqlText + "GramPanchayatId =   NULL,";
                }

                if (VillageCityTowns.SectionId != 0)
                {
                    sqlText = sqlText + "SectionId = " + VillageCityTowns.SectionId + ",";

                }
                else
                {
                    sqlText = sqlText + "SectionId =  NULL,";
                }

                if (VillageCityTowns.RouteId != 0)
                {
                    sqlText = sqlText + "RouteId = " + VillageCityTowns.RouteId + ",";

                }
                else
                {
                    sqlText = sqlText + "RouteId =  NULL,";
                }

                // For example, UpUserId 3 and VillCityTownId 12 finish the text with "UpUserId
                // =3,UpDateTime = GetDate() WHERE VillCityTownId = 12".
                sqlText = sqlText + "UpUserId =" + VillageCityTowns.UpUserId + ",UpDateTime = GetDate() WHERE VillCityTownId = " +
                    VillageCityTowns.VillCityTownId;



                dbHandler.ExecuteNonQuery(sqlText);
            }
            catch (Exception ex)
            {
                throw ex;

            }

        }

        //Delete VillageCityTowns

        public void DeleteVillageCityTowns(int VillCityTownId, dbHandler dbHandler)
        {
            try
            {
                string sqlText = "";

                // Removes the rows with this id. An id that no row has removes nothing.
                sqlText = "DELETE FROM VillageCityTowns WHERE VillCityTownId = " + VillCityTownId;

                dbHandler.ExecuteNonQuery(sqlText);
            }
            catch (Exception ex)

            {
                throw ex;
            }
        }

        //Get VillageCityTowns

        public DataTable GetVillageCityTowns(dbHandler dbHandler, int VillCityTownId = 0,string VillCityTownWithinCommandArea ="")
        {
            try
            {

                string sqlText = "";

                // Talukas uses INNER JOIN, so a town whose TalukaId has no Talukas row is left
                // out. The other three links use LEFT OUTER JOIN, so NULL ids give NULL names.
                // Type R maps to Rural, U to Urban and any other value to Town/City. Command area
                // Y maps to Yes and anything else to No. Columns are table-qualified because
                // joined tables share names such as TalukaId.
                sqlText = "SELECT VillageCityTowns.VillCityTownId, VillageCityTowns.VillCityTownName, VillageCityTowns.VillCityTownRegionalName, VillageCityTowns.VillCityTownShortName, VillageCityTowns.VillCityTownPin,VillageCityTowns.VillCityTownType, case when VillageCityTowns.VillCityTownType = 'R' then 'Rural' when VillageCityTowns.VillCityTownType = 'U' then 'Urban' else 'Town/City' end as VillCityTownTypeName, VillageCityTowns.TalukaId,  Talukas.TalukaName,  VillageCityTowns.VillCityTownWithinCommandArea ,case when VillageCityTowns.VillCityTownWithinCommandArea = 'Y' then 'Yes' else 'No' end as VillCityTownWithinCommandAreaName, VillageCityTowns.GramPanchayatId, GramPanchayats.GramPanchayatName, VillageCityTowns.SectionId,Sections.SectionName, VillageCityTowns.RouteId,Routes.RouteName, VillageCityTowns.CrUserId, VillageCityTowns.CrDateTime, VillageCityTowns.UpUserId, VillageCityTowns.UpDateTime FROM VillageCityTowns INNER JOIN Talukas ON VillageCityTowns.TalukaId = Talukas.TalukaId LEFT OUTER JOIN GramPanchayats ON VillageCityTowns.GramPanchayatId = GramPanchayats.GramPanchayatId LEFT OUTER JOIN Sections ON VillageCityTowns.SectionId = Sections.SectionId LEFT OUTER JOIN Routes ON VillageCityTowns.RouteId = Routes.RouteId";

             

                if (VillCityTownId != 0)
                {
                    sqlText = sqlText + " WHERE VillageCityTowns.VillCityTownId =" + VillCityTownId;
                }

                // The second filter starts with AND only when the id filter has already opened
                // WHERE. For example, (0, "Y") adds only the command-area condition after WHERE,
                // while (5, "Y") adds both, joined by AND. A null argument passes this check and
                // filters on an empty string, because EscapeSql returns null and concatenation
                // treats it as empty.
                if(VillCityTownWithinCommandArea != "")
                {
                    sqlText = sqlText + (VillCityTownId != 0 ? " AND" : " WHERE") + " VillageCityTowns.VillCityTownWithinCommandArea ='" + Helper.EscapeSql(VillCityTownWithinCommandArea) + "'";
                }

                return dbHandler.ReturnData(sqlText);
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        //Get VillageCityTowns List

        public DataTable GetVillageCityTownsList(dbHandler dbHandler, int VillCityTownId = 0,string VillCityTownWithinCommandArea ="")
        {
            try
            {
                string sqlText = "";

                // A lighter read with no joins, using the same two filters as GetVillageCityTowns
                // written as nested branches.
                sqlText = "SELECT VillCityTownId, VillCityTownName, VillCityTownShortName,VillCityTownWithinCommandArea FROM VillageCityTowns ";


                if (VillCityTownId != 0)
                {
                    sqlText = sqlText + " WHERE VillCityTownId =" + VillCityTownId;
                }

                if(VillCityTownWithinCommandArea != "")
                {
                    if (VillCityTownId !=0)
                    {
                        sqlText = sqlText + " AND VillCityTownWithinCommandArea ='" + Helper.EscapeSql(VillCityTownWithinCommandArea) + "'";
                    }
                    else
                    {
                        sqlText = sqlText + " WHERE VillCityTownWithinCommandArea ='" + Helper.EscapeSql(VillCityTownWithinCommandArea) + "'";

                    }
                }

                // The ORDER BY goes last so that it follows any WHERE clause, and rows come back
                // sorted by name.
                sqlText = sqlText + " Order by VillCityTownName ";

                return dbHandler.ReturnData(sqlText);
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        //Get VillageCityTowns Count using Screen Fields

        public int GetVillageCityTownsCount(string VillCityTownName = "", string VillCityTownShortName = "" , int VillCityTownId = 0 )
        {
            try
            {
                string sqlText = "";

                // WHERE 1=1 is always true, so each filter below can start with AND whether or not
                // another came first. With no arguments, the count covers the whole table.
                sqlText = "SELECT COUNT(*) FROM VillageCityTowns WHERE 1=1 ";

                // Each filter begins with AND after WHERE 1=1, and the text has no spacing between
                // parts, for example "... WHERE 1=1 AND VillCityTownName ='X'AND VillCityTownId <> 5".
                if (VillCityTownName != "")
                {
                    sqlText = sqlText + "AND VillCityTownName ='" + Helper.EscapeSql(VillCityTownName) + "'";
                }

                if (VillCityTownShortName != "")
                {
                    sqlText = sqlText + "AND VillCityTownShortName ='" + Helper.EscapeSql(VillCityTownShortName) + "'";
                }

                // The id is excluded rather than matched, so passing the row being edited stops it
                // counting as its own duplicate. When both a name and a short name are given, a
                // row must match both. For example, ("Rampur", "", 5) counts rows named Rampur
                // whose id is not 5.
                if (VillCityTownId != 0)
                {
                    sqlText = sqlText + "AND VillCityTownId <> " + VillCityTownId;
                }


                // This overload builds its own dbHandler instead of taking one, so it does not run
                // on any handler the caller holds.
                dbHandler dbHandler = new dbHandler(false);

                return Convert.ToInt32(dbHandler.ExecuteScalar(sqlText));
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        //Get VillageCityTowns Count 

        public int GetVillageCityTownsCount(dbHandler dbHandler,string VillCityTownName = "", string VillCityTownShortName = "", int VillCityTownId = 0)
        {
            try
            {
                string sqlText = "";

                // Same query as the overload above, but it runs on the dbHandler the caller
                // supplies.
                sqlText = "SELECT COUNT(*) FROM VillageCityTowns WHERE 1=1 ";

                if (VillCityTownName != "")
                {
                    sqlText = sqlText + "AND VillCityTownName ='" + Helper.EscapeSql(VillCityTownName) + "'";
                }

                if (VillCityTownShortName != "")
                {
                    sqlText = sqlText + "AND VillCityTownShortName ='" + Helper.EscapeSql(VillCityTownShortName) + "'";
                }

                if (VillCityTownId != 0)
                {
                    sqlText = sqlText + "AND VillCityTownId <> " + VillCityTownId;
                }


              

                // COUNT(*) always returns one row, so an empty table or no match gives 0.
                return Convert.ToInt32(dbHandler.ExecuteScalar(sqlText));
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }


       
        // GetDuplicateVillCityTownNameCount

        public long GetDuplicateVillCityTownNameCount(string VillCityTownName, int VillCityTownId)
        {
            try
            {
                string sqlText = "";
                // The database decides equality, so case sensitivity follows the column's
                // collation.
                sqlText = " SELECT COUNT (*) FROM VillageCityTowns WHERE VillCityTownName ='" + Helper.EscapeSql(VillCityTownName) + "'";

                //Condition if passed from Control Form tblot control is not zero then it is edit.In that case we are
           //excluding the record fetched on the basis of names
                if (VillCityTownId > 0)
                {
                    // Only a positive id is excluded, so zero or a negative id counts every row
                    // with the name. Convert.ToInt64 widens the scalar to the long this method
                    // returns.
                    sqlText = sqlText + " AND VillCityTownId <>" + VillCityTownId;
                }
              
                // Like the screen-field count, this method opens its own dbHandler.
                dbHandler dbHandler = new dbHandler(false);

                return Convert.ToInt64(dbHandler.ExecuteScalar(sqlText));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // GetDuplicateVillCityTownShortNameCount

        public long GetDuplicateVillCityTownShortNameCount(string VillCityTownShortName, int VillCityTownId)
        {
            try
            {
                string sqlText = "";
                // The same check as GetDuplicateVillCityTownNameCount, applied to
                // VillCityTownShortName. For example, short name "RMP" with id 9 counts the other
                // rows using RMP.
                sqlText = " SELECT COUNT (*) FROM VillageCityTowns WHERE VillCityTownShortName ='" + Helper.EscapeSql(VillCityTownShortName) + "'";

                //Condition if passed from Control Form tblot control is not zero then it is edit.In that case we are
                //excluding the record fetched on the basis of city name's short name
                if (VillCityTownId > 0)
                {
                    sqlText = sqlText + " AND VillCityTownId <>" + VillCityTownId;
                }

                dbHandler dbHandler = new dbHandler(false);

                return Convert.ToInt64(dbHandler.ExecuteScalar(sqlText));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Counts towns whose TalukaId equals the argument. A non-zero result shows the taluka is
        /// still referenced by at least one town, and 0 means none are.
        /// </summary>
        public long GetTalukaRefByID(int TalukaId)
        {
            try
            {
                string sqlText = "";

                sqlText = "SELECT COUNT(*) FROM VillageCityTowns WHERE TalukaId =" + TalukaId;

                dbHandler dbHandler = new dbHandler(false);

                return Convert.ToInt64(dbHandler.ExecuteScalar(sqlText));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }


}
