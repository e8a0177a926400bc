/*
 * Business-layer operations for role menu assignments. Writes build a dbHandler with true, run
 * CheckValidation, then call RolesMenuAssignedService and commit, or roll back on messages or
 * exceptions. Delete forwards a role-menu id and an optional menu id. Reads map service DataTables
 * into Roles or RolesMenuAssigned lists through Helper.DataTableToList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net;
namespace EDMSAPI
{
    public class RolesMenuAssignedBLL
    {
        /// <summary>
        /// Insert path; the new line belongs to the object's RoleMenuId.
        /// </summary>
        public List<EdmsValidation> PutRolesMenuAssigned(RolesMenuAssigned RolesMenuAssigned)
        {

            // The same handler is used for validation and for the service write, and it is
            // committed or rolled back once before the method returns.
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                RolesMenuAssignedService objRolesMenuAssignedService = new RolesMenuAssignedService();

                RolesMenuesService objRolesMenuesService = new RolesMenuesService();
                
                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(RolesMenuAssigned, dbHandler);
                if (ListValidation.Count == 0)
                {
                    // RoleMenuId is passed to the service as a separate argument besides the
                    // object, and nothing is read back from the service.
                    objRolesMenuAssignedService.PutRolesMenuAssigned(RolesMenuAssigned, RolesMenuAssigned.RoleMenuId, dbHandler);
                    dbHandler.Commit();
                    return ListValidation;
                }
                else
                {
                    dbHandler.RollBack();
                    return ListValidation;
                }
            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }



        }

        /// <summary>
        /// Same validate, write and commit flow as PutRolesMenuAssigned. It passes only the object
        /// and the handler to the service's Post method.
        /// </summary>
        public List<EdmsValidation> PostRolesMenuAssigned(RolesMenuAssigned RolesMenuAssigned)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                RolesMenuAssignedService objRolesMenuAssignedService = new RolesMenuAssignedService();
                RolesMenuesService objRolesMenuesService = new RolesMenuesService();


                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(RolesMenuAssigned, dbHandler);
                if (ListValidation.Count == 0)
                {
                    objRolesMenuAssignedService.PostRolesMenuAssigned(RolesMenuAssigned, dbHandler);
                    dbHandler.Commit();
                    return ListValidation;
                }

                else
                {
                    dbHandler.RollBack();
                    return ListValidation;
                }
            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }

        }

        /// <summary>
        /// MenuId defaults to 0 and is forwarded as the third argument after the handler. OK is
        /// returned only after Commit, and failures roll back and are rethrown.
        /// </summary>
        public HttpResponseMessage DeleteRolesMenuAssigned(int RoleMenuId, int MenuId=0)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                RolesMenuAssignedService objRolesMenuAssignedService = new RolesMenuAssignedService();

                objRolesMenuAssignedService.DeleteRolesMenuAssigned(RoleMenuId, dbHandler, MenuId);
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
        /// Maps the rows into Roles objects, not RolesMenuAssigned, so the result has whatever
        /// columns Roles exposes.
        /// </summary>
        public IEnumerable<Roles> GetRolesMenuAssigned(int RoleId = 0)
        {
            try
            {

                RolesMenuAssignedService objRolesMenuAssignedService = new RolesMenuAssignedService();

                DataTable dtblRolesMenuAssigned = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblRolesMenuAssigned = objRolesMenuAssignedService.GetRolesMenuAssigned(dbHandler, RoleId);

                List<Roles> lstRolesMenuAssigned = Helper.DataTableToList<Roles>(dtblRolesMenuAssigned);

                return lstRolesMenuAssigned;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Forwards both ids, each 0 by default, unchanged and maps each row into
        /// RolesMenuAssigned.
        /// </summary>
        public IEnumerable<RolesMenuAssigned> GetRolesMenuAssignedByRoleId(int RoleId = 0, int MenuId=0)
        {
            try
            {
                RolesMenuAssignedService objRolesMenuAssignedService = new RolesMenuAssignedService();
                DataTable dtblRolesMenuAssigned = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dtblRolesMenuAssigned = objRolesMenuAssignedService.GetRolesMenuAssignedByRoleId(dbHandler, RoleId, MenuId);
                List<RolesMenuAssigned> lstRolesMenuAssigned = Helper.DataTableToList<RolesMenuAssigned>(dtblRolesMenuAssigned);
                return lstRolesMenuAssigned;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Forwards SubModuleId and RoleMenuId, both 0 by default, to the service's sub-module
        /// query and maps each row into RolesMenuAssigned.
        /// </summary>
        public IEnumerable<RolesMenuAssigned> GetRolesMenuAssignedBySubModule(int SubModuleId = 0, int RoleMenuId = 0)
        {
            try
            {
                RolesMenuAssignedService objRolesMenuAssignedService = new RolesMenuAssignedService();

                DataTable dtblRolesMenuAssigned = new DataTable();

                dbHandler dbHandler = new dbHandler(false);

                dtblRolesMenuAssigned = objRolesMenuAssignedService.GetRolesMenuAssignedBySubModule(dbHandler, SubModuleId, RoleMenuId);

                List<RolesMenuAssigned> lstRolesMenuAssigned = Helper.DataTableToList<RolesMenuAssigned>(dtblRolesMenuAssigned);

                return lstRolesMenuAssigned;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// As written, this always returns a new empty list, so Put and Post always reach the
        /// service call unless an exception occurs.
        /// </summary>
        public List<EdmsValidation> CheckValidation(RolesMenuAssigned RolesMenuAssigned, dbHandler dbHandler)
        {
            try
            {
                RolesMenuAssignedService objRolesMenuAssignedService = new RolesMenuAssignedService();

                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
              

                return lstEdmsValidation;

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

    }
}
