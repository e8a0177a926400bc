/*
 * Data access for VillageTownCityAreas, the areas tied to a town through VillCityTownId. It covers
 * insert, update, delete, a detail read, a list read and a duplicate count, and each builds T-SQL
 * text and runs it through a dbHandler. Text values are escaped with Helper.EscapeSql and numbers
 * are appended as they stand. Unlike the town service, RouteId is written as given, so a zero is
 * stored as 0 rather than NULL.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows;
using System.Data.SqlClient;

namespace EDMSAPI
{
    public class VillageTownCityAreasService
    {
        //Put (Insert) VillageTownCityAreas
        public int PutVillageTownCityAreas(VillageTownCityAreas VillageTownCityAreas, dbHandler dbHandler)
        {
            try
            {
                string sqlText = "";

                // VillCityTownId and RouteId go in unquoted and unchecked, so a zero in either is
                // written as 0.
                sqlText = "INSERT INTO VillageTownCityAreas (VillCityTownId, AreaName, AreaRegionalName, AreaShortName, RouteId, CrUserId, CrDateTime) VALUES(" + VillageTownCityAreas.VillCityTownId + ",'" + Helper.EscapeSql(VillageTownCityAreas.AreaName) + "','" + Helper.EscapeSql(VillageTownCityAreas.AreaRegionalName) + "','" + Helper.EscapeSql(VillageTownCityAreas.AreaShortName) + "'," + VillageTownCityAreas.RouteId + ",";

                sqlText = sqlText + VillageTownCityAreas.CrUserId + ",GetDate())";

                // As in the town insert, the trailing SELECT @@IDENTITY reports the new row's
                // identity in the same batch. The value dbHandler.ExecuteNonQuery returns is kept
                // as AreaId and returned.
                sqlText = sqlText + "SELECT @@IDENTITY";

                VillageTownCityAreas.AreaId = dbHandler.ExecuteNonQuery(sqlText);

                return VillageTownCityAreas.AreaId;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        // Update In VillageTownCityAreas
        public void PostVillageTownCityAreas(VillageTownCityAreas VillageTownCityAreas, dbHandler dbHandler)
        {


            try
            {
                string sqlText = "";

                // Rewrites all editable columns, including VillCityTownId, so an edit can move an
                // area to another town. CrUserId and CrDateTime are kept. For example, AreaId 8
                // ends the text with "WHERE AreaId = 8".
                sqlText = "UPDATE VillageTownCityAreas SET VillCityTownId = " + VillageTownCityAreas.VillCityTownId + ",AreaName = '" + Helper.EscapeSql(VillageTownCityAreas.AreaName) + "',AreaRegionalName = '" + Helper.EscapeSql(VillageTownCityAreas.AreaRegionalName) + "',AreaShortName = '" + Helper.EscapeSql(VillageTownCityAreas.AreaShortName) + "',RouteId = " + VillageTownCityAreas.RouteId + ",UpUserId =" + VillageTownCityAreas.UpUserId + ",UpDateTime = GetDate() WHERE AreaId = " + VillageTownCityAreas.AreaId;

                dbHandler.ExecuteNonQuery(sqlText);
            }
            catch (Exception ex)
            {

                throw ex;
            }


        }

        //Delete VillageTownCityAreas

        public void DeleteVillageTownCityAreas(int AreaId, dbHandler dbHandler)
        {
            try
            {
                string sqlText = "";

                // Removes the rows with this AreaId. An id that no row has removes nothing.
                sqlText = "DELETE FROM VillageTownCityAreas WHERE AreaId = " + AreaId;

                dbHandler.ExecuteNonQuery(sqlText);
            }
            catch (Exception ex)
            {

                throw ex;
            }


        }

        //Get VillageTownCityAreas

        public DataTable GetVillageTownCityAreas(dbHandler dbHandler,int AreaId=0)
        {


            try
            {


                string sqlText = "";

                // Routes uses a left outer join, so an area without a route (RouteId 0) is returned
                // with a null RouteName.
                sqlText = "SELECT VillageTownCityAreas.AreaId, VillageTownCityAreas.VillCityTownId, VillageTownCityAreas.AreaName, VillageTownCityAreas.AreaRegionalName, VillageTownCityAreas.AreaShortName,VillageTownCityAreas.RouteId, VillageTownCityAreas.CrUserId, VillageTownCityAreas.CrDateTime, VillageTownCityAreas.UpUserId, VillageTownCityAreas.UpDateTime,Routes.RouteName  FROM VillageTownCityAreas LEFT OUTER JOIN Routes ON VillageTownCityAreas.RouteId = Routes.RouteId ";

                // A zero AreaId reads every area with its route name, and a non-zero AreaId
                // narrows the read to that area.
                if (AreaId != 0)
                {
                    sqlText = sqlText + " WHERE AreaId =" + AreaId;
                }

                return dbHandler.ReturnData(sqlText);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        //Get VillageTownCityAreas List

        public DataTable GetVillageTownCityAreasList(dbHandler dbHandler, int VillCityTownId =0)
        {


            try
            {
                string sqlText = "";

                // Returns only ids and names, for every town when VillCityTownId is zero or for
                // one town otherwise, sorted by AreaName.
                sqlText = "SELECT AreaId, AreaName, AreaShortName FROM VillageTownCityAreas ";

                if (VillCityTownId != 0)
                {
                    sqlText = sqlText + " WHERE VillCityTownId =" + VillCityTownId;
                }

                sqlText = sqlText + " Order By VillageTownCityAreas.AreaName ";

                return dbHandler.ReturnData(sqlText);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Get VillageTownCityAreas Count using screen fields
        public int GetVillageTownCityAreasCount(string AreaName = "", string AreaShortName = "", int VillCityTownId = 0, int AreaId = 0 )
        {
            try
            {
                string sqlText = "";

                // Names are checked within one town rather than across the table, because each
                // name filter carries its own VillCityTownId condition.
                sqlText = "SELECT COUNT(*) FROM VillageTownCityAreas WHERE 1=1 ";

                // Each name filter begins with AND after WHERE 1=1 and adds the parent filter. The
                // trailing space separates the AND added after it.
                if (AreaName != "")
                {
                    // For example, ("North", "", 12, 0) gives "WHERE 1=1 AND AreaName ='North' AND
                    // VillCityTownId = 12 " and counts areas called North in town 12. Passing
                    // AreaId 8 as well appends "AND AreaId <> 8", so the area being edited is not
                    // counted against itself.
                    sqlText = sqlText + "AND AreaName ='" + Helper.EscapeSql(AreaName) + "' AND VillCityTownId = " + VillCityTownId + " ";
                }

                if (AreaShortName != "")
                {
                    sqlText = sqlText + "AND AreaShortName ='" + Helper.EscapeSql(AreaShortName) + "' AND VillCityTownId = " + VillCityTownId + " ";
                }

                // When both names are empty, VillCityTownId is never used, so an AreaId on its own
                // counts every other area in the table. When both names are given, a row must
                // match both.
                if (AreaId != 0)
                {
                    sqlText = sqlText + "AND AreaId <> " + AreaId;
                }


                // This overload opens its own dbHandler rather than taking the caller's.
                dbHandler dbHandler = new dbHandler(false);

                return Convert.ToInt32(dbHandler.ExecuteScalar(sqlText));
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        //Get VillageTownCityAreas Count 
        public int GetVillageTownCityAreasCount(dbHandler dbHandler,string AreaName = "", string AreaShortName = "", int VillCityTownId = 0, int AreaId = 0)
        {
            try
            {
                string sqlText = "";

                // Same query as the overload above, run on the dbHandler the caller supplies.
                sqlText = "SELECT COUNT(*) FROM VillageTownCityAreas WHERE 1=1 ";

                if (AreaName != "")
                {
                    sqlText = sqlText + "AND AreaName ='" + Helper.EscapeSql(AreaName) + "' AND VillCityTownId = " + VillCityTownId + " ";
                }

                if (AreaShortName != "")
                {
                    sqlText = sqlText + "AND AreaShortName ='" + Helper.EscapeSql(AreaShortName) + "' AND VillCityTownId = " + VillCityTownId + " ";
                }

                if (AreaId != 0)
                {
                    sqlText = sqlText + "AND AreaId <> " + AreaId;
                }

              

                return Convert.ToInt32(dbHandler.ExecuteScalar(sqlText));
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

    }
}
