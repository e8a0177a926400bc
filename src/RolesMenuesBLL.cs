/*
 * Saves, replaces, deletes and loads a role's menu assignment as one header plus its
 * RolesMenuAssigned rows. Writes run on a single dbHandler built with true. The header goes
 * through RolesMenuesService, each assigned row goes through RolesMenuAssignedService with the
 * header's RoleMenuId, and Commit is called once after all of them. RollBack runs on validation
 * failure or on any exception. Reads use a handler built with false and attach each header's rows
 * with one extra query per header.
 */
using EDMSAPI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net;


namespace EDMSAPI
{
    public class RolesMenuesBLL
    {


        /// <summary>
        /// Returns an empty list after committing, or the list from CheckValidation after rolling
        /// back.
        /// </summary>
        public List<EdmsValidation> PutRolesMenues(RolesMenues RolesMenues)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                RolesMenuesService RolesMenuesService = new RolesMenuesService();
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                lstEdmsValidation = CheckValidation(RolesMenues, dbHandler);
                if (lstEdmsValidation.Count == 0)
                {

                    // The header has to be written first, because the RoleMenuId it returns is
                    // stored on the object and passed to every assigned-row write below.
                    RolesMenues.RoleMenuId = RolesMenuesService.PutRolesMenues(RolesMenues, dbHandler);


                    // Every row is written on the same handler, so a failure on any row reaches
                    // the catch before Commit is ever called.
                    foreach (RolesMenuAssigned RolesMenuAssigned in RolesMenues.RolesMenuAssignedList)
                    {
                        RolesMenuAssignedService RolesMenuAssignedService = new RolesMenuAssignedService();
                        RolesMenuAssignedService.PutRolesMenuAssigned(RolesMenuAssigned,  RolesMenues.RoleMenuId, dbHandler);

                    }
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
        public List<EdmsValidation> PostRolesMenues(RolesMenues RolesMenues)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                RolesMenuesService RolesMenuesService = new RolesMenuesService();
                lstEdmsValidation = CheckValidation(RolesMenues, dbHandler);
                if (lstEdmsValidation.Count == 0)
                {
                    RolesMenuAssignedService RolesMenuAssignedService = new RolesMenuAssignedService();
                    // DeleteRolesMenuAssigned runs for this RoleMenuId before the header is saved
                    // and the incoming list is re-added. All of these steps happen before the
                    // single Commit.
                    RolesMenuAssignedService.DeleteRolesMenuAssigned(RolesMenues.RoleMenuId, dbHandler, 0);
                    RolesMenuesService.PostRolesMenues(RolesMenues, dbHandler);


                    foreach (RolesMenuAssigned RolesMenuAssigned in RolesMenues.RolesMenuAssignedList)
                    {
                        // One service instance serves the delete and every re-add. The rows use
                        // the caller-supplied RoleMenuId, because the PostRolesMenues call above
                        // does not supply one.
                        RolesMenuAssignedService.PutRolesMenuAssigned(RolesMenuAssigned, RolesMenues.RoleMenuId, dbHandler);

                    }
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
        /// Assigned rows are deleted before the header, on the same handler, and 200 OK is returned
        /// only after Commit returns.
        /// </summary>
        public HttpResponseMessage DeleteRolesMenues(int RoleMenuId)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                RolesMenuAssignedService RolesMenuAssignedService = new RolesMenuAssignedService();
                RolesMenuAssignedService.DeleteRolesMenuAssigned(RoleMenuId, dbHandler, 0);
                RolesMenuesService RolesMenuesService = new RolesMenuesService();
                RolesMenuesService.DeleteRolesMenues(RoleMenuId, dbHandler);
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
        /// Loads the headers, then runs GetRolesMenuAssignedBySubModule once per header with 0 and
        /// that header's RoleMenuId, storing the mapped rows in RolesMenuAssignedList. For example,
        /// three headers cost four queries in total. RoleMenuesId defaults to 0 and is passed
        /// straight to the header query.
        /// </summary>
        public IEnumerable<RolesMenues> GetRolesMenues(int RoleMenuesId = 0)
        {
            try
            {
                RolesMenuesService RolesMenuesService = new RolesMenuesService();
                DataTable dt = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dt = RolesMenuesService.GetRolesMenues(dbHandler,RoleMenuesId);
                List<RolesMenues> lstRolesMenues = Helper.DataTableToList<RolesMenues>(dt);
                if (lstRolesMenues.Count > 0)
                {
                    for (int i = 0; i < lstRolesMenues.Count; i++)
                    {
                        RolesMenuAssignedService RolesMenuAssignedService = new RolesMenuAssignedService();
                        DataTable dtRolesMenuAssigned = new DataTable();
                        dtRolesMenuAssigned = RolesMenuAssignedService.GetRolesMenuAssignedBySubModule(dbHandler, 0, lstRolesMenues[i].RoleMenuId);
                        List<RolesMenuAssigned> lstRolesMenuAssigned = Helper.DataTableToList<RolesMenuAssigned>(dtRolesMenuAssigned);
                        lstRolesMenues[i].RolesMenuAssignedList = lstRolesMenuAssigned;
                    }
                }
                return lstRolesMenues;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// PutRolesMenues and PostRolesMenues return whatever list this gives back. A non-empty
        /// list would make them roll back before any write.
        /// </summary>
        public List<EdmsValidation> CheckValidation(RolesMenues RolesMenues, dbHandler dbHandler)
        {
            try
            {
                RolesMenuesService RolesMenuesService = new RolesMenuesService();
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
