/*
 * Business-layer operations for routes. Writes check route code and route name for duplicates
 * through RoutesService counts on a dbHandler built with true. They then call the service and
 * commit when no message was produced, and roll back otherwise or on any exception. Delete commits
 * and returns 200 OK, and reads map service DataTables with Helper.DataTableToList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net;

namespace EDMSAPI
{
    public class RoutesBLL
    {

        /// <summary>
        /// Returns validation messages. On success, Routes.RouteId is set to the value the service
        /// returns.
        /// </summary>
        public List<EdmsValidation> PutRoutes(Routes Routes)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(Routes, dbHandler);
                // One or two messages, for code and/or name, skip the write, roll back and go back
                // to the caller.
                if (ListValidation.Count == 0)
                {

                    RoutesService objRoutesService = new RoutesService();
                    Routes.RouteId = objRoutesService.PutRoutes(Routes, dbHandler);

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
            /// Same flow as PutRoutes, but the service result is not written into Routes.RouteId.
            /// </summary>
            public List<EdmsValidation> PostRoutes(Routes Routes)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {

                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(Routes, dbHandler);
                if (ListValidation.Count == 0)
                {
                    RoutesService objRoutesService = new RoutesService();
                    objRoutesService.PostRoutes(Routes,dbHandler);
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
        /// No validation precedes the delete. A failure rolls back and is rethrown rather than
        /// turned into an error status.
        /// </summary>
        public HttpResponseMessage DeleteRoutes(int RouteId)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                RoutesService objRoutesService = new RoutesService();
                objRoutesService.DeleteRoutes(RouteId, dbHandler);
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
        /// A call with no argument binds here rather than to GetRoutes(int), because C# prefers the
        /// overload that omits no optional parameter. This overload always sends 0.
        /// </summary>
        public IEnumerable<Routes> GetRoutes()
        {
            try
            {

                RoutesService objRoutesService = new RoutesService();

                DataTable dtblRoutes = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblRoutes = objRoutesService.GetRoutes(dbHandler, 0);

                List<Routes> lstRoutes = Helper.DataTableToList<Routes>(dtblRoutes);

                return lstRoutes;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Always sends 0 to the service's list query and maps the rows into RoutesList.
        /// </summary>
        public IEnumerable<RoutesList> GetRoutesList()
        {
            try
            {

                RoutesService objRoutesService = new RoutesService();

                DataTable dtblRoutes = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblRoutes = objRoutesService.GetRoutesList(dbHandler, 0);

                List<RoutesList> lstRoutes = Helper.DataTableToList<RoutesList>(dtblRoutes);

                return lstRoutes;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Selected only when an id is written explicitly. The id is forwarded unchanged, and each
        /// row maps to a Routes object.
        /// </summary>
        public IEnumerable<Routes> GetRoutes(int RouteId = 0)
        {
            try
            {

                RoutesService objRoutesService = new RoutesService();

                DataTable dtblRoutes = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblRoutes = objRoutesService.GetRoutes(dbHandler, RouteId);

                List<Routes> lstRoutes = Helper.DataTableToList<Routes>(dtblRoutes);

                return lstRoutes;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns zero, one or two messages, one per duplicate field found.
        /// </summary>
        public List<EdmsValidation> CheckValidation(Routes Routes, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                RoutesService objRoutesService = new RoutesService();

                // The code and the name are checked in separate queries. Each query passes "" for
                // the other field plus the route's own RouteId, and a count above zero adds a
                // message keyed by that field.
                if (objRoutesService.GetRoutesCount(dbHandler, Routes.RouteCode, "", Routes.RouteId) > 0)
                {
                    lstEdmsValidation.Add(new EdmsValidation { Id = "RouteCode", Message = "Duplicate Route Code" });
                }

                if (objRoutesService.GetRoutesCount(dbHandler, "", Routes.RouteName,Routes.RouteId) > 0)
                {
                    lstEdmsValidation.Add(new EdmsValidation { Id = "RouteName", Message = "Duplicate Route Name" });
                }

                return lstEdmsValidation;

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }


    }
}
