/*
 * Handles SystemRolesMenues rows, each tying a RoleId to a RoleMenuId and carrying creation and
 * update audit fields. Every value goes into the SQL by direct concatenation, with no quoting
 * helper. PutRolesMenues returns the new RoleMenuId, the key under which RolesMenuAssignedService
 * stores its flag rows, and GetRolesMenues reads rows back with the role name attached.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace EDMSAPI
{
    public class RolesMenuesService
    {
         public int PutRolesMenues(RolesMenues RolesMenues, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "INSERT INTO SystemRolesMenues (RoleId, CrUserId, CrDateTime) VALUES (" + RolesMenues.RoleId + "," + RolesMenues.CrUserId + ",GetDate())";


                 sqlQuery = sqlQuery + "SELECT @@IDENTITY";
                 // Unlike the other Put methods, which store the result of ExecuteNonQuery, this
                 // reads the SELECT @@IDENTITY value through ExecuteScalar and converts it with
                 // Convert.ToInt32.
                 RolesMenues.RoleMenuId = Convert.ToInt32(dbHandler.ExecuteScalar(sqlQuery));
                 return RolesMenues.RoleMenuId;
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public void PostRolesMenues(RolesMenues RolesMenues, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 // Changes the RoleId a RoleMenuId points to and stamps the update audit fields;
                 // the flag rows keyed by that RoleMenuId are left as they are.
                 sqlQuery = "UPDATE SystemRolesMenues SET RoleId = " + RolesMenues.RoleId + ",UpUserId = " + RolesMenues.UpUserId + ",UpDateTime = GetDate()" +
            "WHERE RoleMenuId =" + RolesMenues.RoleMenuId;
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public void DeleteRolesMenues(int RoleMenuId, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "DELETE FROM  SystemRolesMenues WHERE RoleMenuId =" + RoleMenuId + "";
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public DataTable GetRolesMenues(dbHandler dbHandler, int RoleMenuesId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 // The INNER JOIN drops any row whose RoleId has no SystemRoles match. The
                 // RoleMenuesId parameter filters on RoleMenuId, and 0 returns all rows.
                 sqlQuery = "SELECT SystemRolesMenues.RoleMenuId, SystemRolesMenues.RoleId, SystemRolesMenues.CrUserId, SystemRolesMenues.CrDateTime, SystemRolesMenues.UpUserId, SystemRolesMenues.UpDateTime, SystemRoles.RoleName " +
            " FROM SystemRolesMenues INNER JOIN SystemRoles ON SystemRolesMenues.RoleId = SystemRoles.RoleId ";
                 if (RoleMenuesId != 0)
                 {
                     sqlQuery = sqlQuery + " WHERE SystemRolesMenues.RoleMenuId =" + RoleMenuesId + "";
                 }

                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }
    }
}
