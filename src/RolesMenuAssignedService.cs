/*
 * Maintains SystemRolesMenuAssigned rows, which hold the RollAdd, RollEdit, RollDelete and
 * RollPrint flags for one menu under a SystemRolesMenues row, and reads them joined with roles,
 * menus and sub-modules. Writes build T-SQL with each flag escaped by SqlText and quoted, and
 * reads return DataTables from dbHandler.ReturnData. The two detail queries share one join shape
 * in which every menu that has a sub-module appears even when no flags are stored, and missing
 * flags come back as 'N'. Exceptions are rethrown to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace EDMSAPI
{
    public class RolesMenuAssignedService
    {
         /// <summary>
         /// Doubles apostrophes so each flag value fits inside its quoted literal; null becomes an
         /// empty string.
         /// </summary>
         private static string SqlText(object value)
         {
             return Convert.ToString(value).Replace("'", "''");
         }

         /// <summary>
         /// RoleMenuId comes from the parameter rather than from the RolesMenuAssigned object, so
         /// rows can be added under a RoleMenuId obtained elsewhere, such as the value
         /// PutRolesMenues returns; no identity is read back.
         /// </summary>
         public void PutRolesMenuAssigned(RolesMenuAssigned RolesMenuAssigned, int RoleMenuId, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "INSERT INTO SystemRolesMenuAssigned (RoleMenuId, MenuId, RollAdd, RollEdit, RollDelete, RollPrint) VALUES (" + RoleMenuId + "," + RolesMenuAssigned.MenuId + ",'" + SqlText(RolesMenuAssigned.RollAdd) + "','" + SqlText(RolesMenuAssigned.RollEdit) + "','" + SqlText(RolesMenuAssigned.RollDelete) + "','" + SqlText(RolesMenuAssigned.RollPrint) + "')";


                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public void PostRolesMenuAssigned(RolesMenuAssigned RolesMenuAssigned, dbHandler dbHandler)
         {
             try
             {
                 string sqlQuery = "";

                 // Rewrites MenuId and all four flags on each row that carries the object's
                 // RoleMenuId, so if that RoleMenuId has several menu rows, all of them receive
                 // the same values.
                 sqlQuery = "UPDATE SystemRolesMenuAssigned SET MenuId = " + RolesMenuAssigned.MenuId + ",RollAdd = '" + SqlText(RolesMenuAssigned.RollAdd) + "',RollEdit ='" + SqlText(RolesMenuAssigned.RollEdit) + "',RollDelete ='" + SqlText(RolesMenuAssigned.RollDelete) + "',RollPrint ='" + SqlText(RolesMenuAssigned.RollPrint) + "'" +
            "WHERE RoleMenuId = " + RolesMenuAssigned.RoleMenuId;
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public void DeleteRolesMenuAssigned(int RoleMenuId, dbHandler dbHandler, int MenuId = 0)
         {
             try
             {
                 string sqlQuery = "";

                 sqlQuery = "DELETE FROM  SystemRolesMenuAssigned WHERE RoleMenuId =" + RoleMenuId + "";
                 // Only a positive MenuId narrows the delete to one menu; 0 or a negative value
                 // removes every flag row for the RoleMenuId.
                 if (MenuId > 0)
                 {
                     sqlQuery = sqlQuery + " and MenuId = " + MenuId + "";
                 }
                 dbHandler.ExecuteNonQuery(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }
         }

         public DataTable GetRolesMenuAssigned(dbHandler dbHandler, int RoleId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 // The LEFT OUTER JOIN keeps roles that have no SystemRolesMenues row and gives
                 // them a NULL RoleMenuId; a role with several such rows appears once per row.
                 sqlQuery = "SELECT SystemRoles.RoleId, SystemRoles.RoleName ,SystemRolesMenues.RoleMenuId " +
            "FROM SystemRoles LEFT OUTER JOIN SystemRolesMenues ON SystemRoles.RoleId = SystemRolesMenues.RoleId";
                 if (RoleId != 0)
                 {
                     sqlQuery = sqlQuery + " WHERE SystemRoles.RoleId =" + RoleId + "";
                 }

                 sqlQuery = sqlQuery + " ORDER BY SystemRoles.RoleName ";

                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         public DataTable GetRolesMenuAssignedByRoleId(dbHandler dbHandler, int RoleId = 0,int MenuId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 // SystemMenues is inner-joined to SystemSubModules and then right-joined to the
                 // role and assignment chain, so each menu with a sub-module yields a row even
                 // without an assignment, and ISNULL reports its absent flags as 'N'. A menu
                 // assigned under several RoleMenuIds yields one row per assignment.
                 sqlQuery = "SELECT SystemSubModules.SubModuleId, SystemSubModules.SubModuleName, SystemMenues.MenuId, SystemMenues.MenuName, " +
                            "SystemRoles.RoleName, ISNULL(SystemRolesMenuAssigned.RollAdd,'N') AS RollAdd," +
                            "ISNULL(SystemRolesMenuAssigned.RollEdit,'N') AS RollEdit,ISNULL(SystemRolesMenuAssigned.RollDelete,'N') AS RollDelete,ISNULL(SystemRolesMenuAssigned.RollPrint,'N') AS RollPrint " +
                            "FROM SystemRolesMenues INNER JOIN SystemRoles ON SystemRolesMenues.RoleId = SystemRoles.RoleId " +
                            "INNER JOIN SystemRolesMenuAssigned ON SystemRolesMenues.RoleMenuId = SystemRolesMenuAssigned.RoleMenuId " +
                            "RIGHT OUTER JOIN SystemMenues INNER JOIN SystemSubModules ON SystemMenues.SubModuleId = SystemSubModules.SubModuleId " +
                            "ON SystemRolesMenuAssigned.MenuId = SystemMenues.MenuId WHERE 1 = 1 ";
                 // The role filter is in WHERE, so once RoleId is non-zero the unassigned menu
                 // rows, whose RoleId is NULL, drop out and only menus with stored flags for that
                 // role remain.
                 if (RoleId != 0)
                 {
                     sqlQuery = sqlQuery + " and SystemRoles.RoleId  =" + RoleId + "";
                 }
                 if (MenuId != 0)
                 {
                     sqlQuery = sqlQuery + " and SystemMenues.MenuId  =" + MenuId + "";
                 }

                 // MenuType and MenuSequence are unqualified, so each must match a column in
                 // exactly one joined table or SQL Server rejects the query as ambiguous.
                 sqlQuery = sqlQuery + " ORDER BY SystemSubModules.SubModuleId,MenuType,MenuSequence ";

                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }

         /// <summary>
         /// Uses the same join as GetRolesMenuAssignedByRoleId but filters by sub-module and by
         /// RoleMenuId instead of by role and menu.
         /// </summary>
         public DataTable GetRolesMenuAssignedBySubModule(dbHandler dbHandler, int SubModuleId = 0, int RoleMenuId = 0)
         {
             try
             {

                 string sqlQuery = "";

                 sqlQuery = "SELECT SystemSubModules.SubModuleId, SystemSubModules.SubModuleName, SystemMenues.MenuId, SystemMenues.MenuName, " +
                            "SystemRoles.RoleName, ISNULL(SystemRolesMenuAssigned.RollAdd,'N') AS RollAdd," +
                            "ISNULL(SystemRolesMenuAssigned.RollEdit,'N') AS RollEdit,ISNULL(SystemRolesMenuAssigned.RollDelete,'N') AS RollDelete,ISNULL(SystemRolesMenuAssigned.RollPrint,'N') AS RollPrint " +
                            "FROM SystemRolesMenues INNER JOIN SystemRoles ON SystemRolesMenues.RoleId = SystemRoles.RoleId " +
                            "INNER JOIN SystemRolesMenuAssigned ON SystemRolesMenues.RoleMenuId = SystemRolesMenuAssigned.RoleMenuId " +
                            "RIGHT OUTER JOIN SystemMenues INNER JOIN SystemSubModules ON SystemMenues.SubModuleId = SystemSubModules.SubModuleId " +
                            "ON SystemRolesMenuAssigned.MenuId = SystemMenues.MenuId WHERE 1 = 1 ";
                 if (SubModuleId != 0)
                 {
                     sqlQuery = sqlQuery + " and SystemMenues.SubModuleId  =" + SubModuleId + "";
                 }
                 // A non-zero RoleMenuId excludes menus with no flag row under it, because their
                 // RoleMenuId is NULL; the sub-module filter used alone keeps those menus with 'N'
                 // flags.
                 if (RoleMenuId != 0)
                 {
                     sqlQuery = sqlQuery + " and SystemRolesMenues.RoleMenuId  =" + RoleMenuId + "";
                 }
                 
                 sqlQuery = sqlQuery + " ORDER BY SystemSubModules.SubModuleId,MenuType,MenuSequence ";

                 return dbHandler.ReturnData(sqlQuery);
             }
             catch (Exception ex)
             {
                 throw ex;
             }

         }
         
    }
}
