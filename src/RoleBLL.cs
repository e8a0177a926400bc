/*
 * Coordinates role writes and reads between callers and RoleService. PutRole and PostRole open a
 * dbHandler built with true and run CheckValidation on that same handler. They write and commit
 * only when the returned list is empty, and otherwise roll back and return the list. DeleteRole
 * commits and answers 200 OK, and every write path rolls back before rethrowing an exception.
 * GetRole and GetRoleList use a handler built with false, never commit it, and map the service's
 * DataTable through Helper.DataTableToList.
 */
using EDMSAPI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net;


namespace EDMSAPI
{
    public class RoleBLL
    {


        /// <summary>
        /// An empty returned list means the write went through and was committed. The id returned
        /// by RoleService.PutRole is copied into Role.RoleId, so the caller's object carries it
        /// afterwards.
        /// </summary>
        public List<EdmsValidation> PutRole(Roles Role)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                lstEdmsValidation = CheckValidation(Role, dbHandler);
                if (lstEdmsValidation.Count ==0)
                {

                    RoleService RoleService = new RoleService();
                    Role.RoleId = RoleService.PutRole(Role, dbHandler);
                    dbHandler.Commit();
                    return lstEdmsValidation;
                }
                else
                {
                    dbHandler.RollBack();
                    return lstEdmsValidation;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from validation, the service or Commit all reach this catch, so the
                // handler is rolled back before the exception goes back to the caller.
                dbHandler.RollBack();
                throw ex;
            }


        }
        /// <summary>
        /// Uses the same validation gate as PutRole, but Role.RoleId is not reassigned here and
        /// keeps whatever the caller supplied.
        /// </summary>
        public List<EdmsValidation> PostRole(Roles Role)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                lstEdmsValidation = CheckValidation(Role,dbHandler);
                if (lstEdmsValidation.Count == 0)
                {

                    RoleService RoleService = new RoleService();
                    RoleService.PostRole(Role, dbHandler);
                    dbHandler.Commit();
                    return lstEdmsValidation;
                }
                else
                {
                    dbHandler.RollBack();
                    return lstEdmsValidation;
                }
            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }


        }
        /// <summary>
        /// Deletes with no validation step. 200 OK is returned only after Commit returns; a failure
        /// rolls back and rethrows instead of producing an error response.
        /// </summary>
        public HttpResponseMessage DeleteRole(int RoleId)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                RoleService RoleService = new RoleService();
                RoleService.DeleteRole(RoleId, dbHandler);
                dbHandler.Commit();
               return new HttpResponseMessage(HttpStatusCode.OK);

            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }
        }
        /// <summary>
        /// RoleId defaults to 0 and is passed unchanged to RoleService.GetRole. Each row of the
        /// table becomes one Roles.
        /// </summary>
        public IEnumerable<Roles> GetRole(int RoleId = 0)
        {
            try
            {
                RoleService RoleService = new RoleService();
                DataTable dt = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dt = RoleService.GetRole(dbHandler,RoleId);
                List<Roles> lstRole = Helper.DataTableToList<Roles>(dt);
                return lstRole;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public IEnumerable<RoleList> GetRoleList(int RoleId = 0)
        {
            try
            {
                RoleService RoleService = new RoleService();
                DataTable dt = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dt = RoleService.GetRoleList(dbHandler,RoleId);
                List<RoleList> lstRole = Helper.DataTableToList<RoleList>(dt);
                return lstRole;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Passes the role's name together with its own RoleId to GetRoleCount, and any count above
        /// zero adds one RoleName entry. For example, a count of 1 gives a one-entry list, which
        /// makes PutRole and PostRole roll back without calling the service.
        /// </summary>
        public List<EdmsValidation> CheckValidation(Roles Role, dbHandler dbHandler)
        {
            try
            {
                RoleService RoleService = new RoleService();
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                    if( RoleService.GetRoleCount(dbHandler,Role.RoleName, Role.RoleId) > 0)
                {

                    lstEdmsValidation.Add(new EdmsValidation { Id = "RoleName", Message = "Duplicate Role Name" });
                }
                return lstEdmsValidation;
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }
    }


    /// <summary>
    /// Two-field role view used as the element type of GetRoleList results.
    /// </summary>
    public class RoleList
    {
        private int RoleId1;
        private string strRoleName;

        public int RoleId
        {
            get { return RoleId1; }
            set { RoleId1 = value; }
        }

        public string RoleName
        {
            get { return strRoleName; }
            set { strRoleName = value; }
        }
    }
}
