/*
 * Stores and queries the Routes table, where each route has a code, a name, a regional name, a
 * bill due day count and a SectionId. Methods build T-SQL strings, quote text fields through
 * SqlText, concatenate numeric fields directly and run the result on a dbHandler. GetRoutes joins
 * Sections to show the section name, while GetRoutesList skips the join. The Count overloads count
 * routes that match a code or name while excluding one id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace EDMSAPI
{
    public class RoutesService
    {

         /// <summary>
         /// Doubles single quotes so codes and names such as it's stay inside their literals; null
         /// becomes an empty string.
         /// </summary>
         private static string SqlText(object value)
         {
             return Convert.ToString(value).Replace("'", "''");
         }

         public int PutRoutes(Routes Routes, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "INSERT INTO Routes (RouteCode, RouteName, RouteRegionalName, RouteBillDueDays, SectionId, CrUserId, CrDateTime) VALUES('" + SqlText(Routes.RouteCode) + "','" + SqlText(Routes.RouteName) + "','" + SqlText(Routes.RouteRegionalName) + "'," + Routes.RouteBillDueDays + "," + Routes.SectionId + "," + Routes.CrUserId + ",GetDate())";

                 sqlQuery = sqlQuery + "SELECT @@IDENTITY";
                 Routes.RouteId = dbHandler.ExecuteNonQuery(sqlQuery);
                 return Routes.RouteId;
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public void PostRoutes(Routes Routes, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 // Replaces every editable column and the update audit fields for the matching
                 // RouteId, leaving CrUserId and CrDateTime as inserted.
                 sqlQuery = "UPDATE Routes SET RouteCode ='" + SqlText(Routes.RouteCode) + "',RouteName ='" + SqlText(Routes.RouteName) + "',RouteRegionalName ='" + SqlText(Routes.RouteRegionalName) + "',RouteBillDueDays =" + Routes.RouteBillDueDays + ",SectionId =" + Routes.SectionId + ",UpUserId =" + Routes.UpUserId + ",UpDateTime = GetDate() WHERE RouteId = " + Routes.RouteId;
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public void DeleteRoutes(int RouteId, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "DELETE FROM Routes WHERE RouteId = " + RouteId + "";
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public DataTable GetRoutes(dbHandler dbHandler, int RouteId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 // Because of the INNER JOIN, a route whose SectionId has no Sections row is not
                 // returned, even when it is requested by id.
                 sqlQuery = "SELECT Routes.RouteId, Routes.RouteCode, Routes.RouteName, Routes.RouteRegionalName, " +
            "Routes.RouteBillDueDays, Routes.SectionId, Routes.CrUserId,Routes.CrDateTime, Routes.UpUserId, Routes.UpDateTime, Sections.SectionName " +
            "FROM Routes INNER JOIN Sections ON Routes.SectionId = Sections.SectionId ";
                 if (RouteId != 0)
                 {
                     sqlQuery = sqlQuery + " WHERE RouteId =" + RouteId + "";
                 }


                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public DataTable GetRoutesList(dbHandler dbHandler, int RouteId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 // Reads Routes alone, so unlike GetRoutes it also lists routes without a matching
                 // section; rows are sorted by RouteName.
                 sqlQuery = "SELECT Routes.RouteId, Routes.RouteCode, Routes.RouteName FROM Routes  ";
                 if (RouteId != 0)
                 {
                     sqlQuery = sqlQuery + " WHERE RouteId =" + RouteId + "";
                 }
                 sqlQuery = sqlQuery + " Order By RouteName ";

                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         /// <summary>
         /// Each non-empty filter is ANDed, so a code and a name given together count only rows
         /// matching both. For example ("R1", "", 7) counts rows with code R1 whose id is not 7.
         /// This overload opens its own dbHandler with false.
         /// </summary>
         public int GetRoutesCount(string RouteCode="", string RouteName = "", int RouteId=0)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "SELECT COUNT(*) FROM Routes WHERE 1=1 ";
                 if (RouteCode != "")
                 {
                     sqlQuery = sqlQuery + "AND RouteCode ='" + SqlText(RouteCode) + "'";
                 }
                 if (RouteName != "")
                 {
                     sqlQuery = sqlQuery + "AND RouteName ='" + SqlText(RouteName) + "'";
                 }
                 if (RouteId != 0)
                 {
                     sqlQuery = sqlQuery + "AND RouteId <> " + RouteId + "";
                 }

                 dbHandler dbHandler = new dbHandler(false);
                 return Convert.ToInt32(dbHandler.ExecuteScalar(sqlQuery));
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         /// <summary>
         /// Runs the same query on the caller's dbHandler; with all defaults it counts every route.
         /// </summary>
         public int GetRoutesCount(dbHandler dbHandler, string RouteCode = "", string RouteName = "", int RouteId = 0)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "SELECT COUNT(*) FROM Routes WHERE 1=1 ";
                 if (RouteCode != "")
                 {
                     sqlQuery = sqlQuery + "AND RouteCode ='" + SqlText(RouteCode) + "'";
                 }
                 if (RouteName != "")
                 {
                     sqlQuery = sqlQuery + "AND RouteName ='" + SqlText(RouteName) + "'";
                 }
                 if (RouteId != 0)
                 {
                     sqlQuery = sqlQuery + "AND RouteId <> " + RouteId + "";
                 }

                 return Convert.ToInt32(dbHandler.ExecuteScalar(sqlQuery));
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }
    }
}
