/*
 * Manages rows of the SystemRoles table: each method concatenates a T-SQL statement, escapes text
 * through SqlText and runs it on a dbHandler. PutRole inserts a row and returns the new id,
 * PostRole updates the name and audit fields, DeleteRole removes a row by id, and the Get and
 * Count methods read rows back. An id of 0 disables the id filter, and every exception is rethrown
 * to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace EDMSAPI
{
    public class RoleService
    {

         /// <summary>
         /// Doubles apostrophes so RoleName can sit inside a quoted SQL literal; a null value
         /// becomes an empty string.
         /// </summary>
         private static string SqlText(object value)
         {
             return Convert.ToString(value).Replace("'", "''");
         }

         public int PutRole(Roles Role, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "INSERT INTO SystemRoles (RoleName, CrUserId, CrDateTime) VALUES ('" + SqlText(Role.RoleName) + "'," + Role.CrUserId + ",GetDate())";

                 sqlQuery = sqlQuery + "SELECT @@IDENTITY";

                 Role.RoleId = dbHandler.ExecuteNonQuery(sqlQuery);
                 return Role.RoleId;
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public void PostRole(Roles Role, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 // Only the name and the update audit columns change; CrUserId and CrDateTime keep
                 // the values written by PutRole.
                 sqlQuery = "UPDATE SystemRoles SET RoleName = '" + SqlText(Role.RoleName) + "',UpUserId = " + Role.UpUserId + ",UpDateTime = GetDate()" +
            "WHERE RoleId =" + Role.RoleId;
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public void DeleteRole(int RoleId, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "DELETE FROM  SystemRoles WHERE RoleId =" + RoleId + "";
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public DataTable GetRole(dbHandler dbHandler, int RoleId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 sqlQuery = "SELECT RoleId, RoleName, CrUserId, CrDateTime, UpUserId, UpDateTime " +
            "FROM SystemRoles ";
                 // RoleId 0 returns every role with all audit columns; any other value returns at
                 // most the rows with that id.
                 if (RoleId != 0)
                 {
                     sqlQuery = sqlQuery + " WHERE RoleId =" + RoleId + "";
                 }


                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public DataTable GetRoleList(dbHandler dbHandler, int RoleId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 // Returns only id and name, sorted by RoleName, with the same 0-means-all rule
                 // for RoleId.
                 sqlQuery = "SELECT RoleId, RoleName FROM SystemRoles ";
                 if (RoleId != 0)
                 {
                     sqlQuery = sqlQuery + " WHERE RoleId =" + RoleId + "";
                 }
                 sqlQuery = sqlQuery + " Order By RoleName ";

                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         /// <summary>
         /// Counts roles named RoleName whose id is not RoleId. A null RoleName is not equal to "",
         /// so it still adds a name filter, and SqlText turns it into a comparison with ''. This
         /// overload builds its own dbHandler with false.
         /// </summary>
         public int GetRoleCount(string RoleName="", int RoleId=0)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "SELECT COUNT(*) FROM SystemRoles WHERE 1=1 ";
                 if (RoleName != "")
                 {
                     sqlQuery = sqlQuery + "AND RoleName ='" + SqlText(RoleName) + "'";
                 }
                 if (RoleId != 0)
                 {
                     sqlQuery = sqlQuery + "AND RoleId <> " + RoleId + "";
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
         /// Identical query run on the dbHandler the caller supplies.
         /// </summary>
         public int GetRoleCount(dbHandler dbHandler, string RoleName = "", int RoleId = 0)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "SELECT COUNT(*) FROM SystemRoles WHERE 1=1 ";
                 if (RoleName != "")
                 {
                     sqlQuery = sqlQuery + "AND RoleName ='" + SqlText(RoleName) + "'";
                 }
                 if (RoleId != 0)
                 {
                     sqlQuery = sqlQuery + "AND RoleId <> " + RoleId + "";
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
