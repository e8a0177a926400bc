/*
 * Business-layer operations for divisions, built the same way as the district layer. Writes
 * validate division name and short name against counts from DivisionsService, all on one dbHandler
 * built with true. They then call the service and commit only when the validation list is empty;
 * otherwise, or on any exception, they roll back. Reads build a handler with false and map the
 * service's DataTable into typed lists with Helper.DataTableToList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Web;

namespace EDMSAPI
{
    public class DivisionsBLL
    {

        /// <summary>
        /// Returns the validation messages, and an empty list signals a committed write. After a
        /// successful call, Divisions.DivisionId holds whatever the service returned.
        /// </summary>
        public List<EdmsValidation> PutDivisions(Divisions Divisions)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(Divisions, dbHandler);
                // A non-empty list means at least one duplicate count was above zero. The write is
                // then skipped and the handler rolled back, so nothing from this call is
                // committed.
                if (ListValidation.Count == 0)
                {

                    DivisionsService objDivisionsService = new DivisionsService();
                    Divisions.DivisionId = objDivisionsService.PutDivisions(Divisions, dbHandler);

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
        /// Same flow as PutDivisions, but the service result is discarded, so Divisions.DivisionId
        /// keeps its incoming value.
        /// </summary>
        public List<EdmsValidation> PostDivisions(Divisions Divisions)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {

                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(Divisions, dbHandler);
                if (ListValidation.Count == 0)
                {
                    DivisionsService objDivisionsService = new DivisionsService();
                    objDivisionsService.PostDivisions(Divisions, dbHandler);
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
        /// Deletes without any validation step. The 200 OK response is built only after Commit
        /// succeeds, and failures surface as rethrown exceptions after RollBack.
        /// </summary>
        public HttpResponseMessage DeleteDivisions(int DivisionId)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                DivisionsService objDivisionsService = new DivisionsService();
                objDivisionsService.DeleteDivisions(DivisionId, dbHandler);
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
        /// DivisionId, 0 by default, is forwarded unchanged. Each row of the returned DataTable
        /// becomes one Divisions object.
        /// </summary>
        public IEnumerable<Divisions> GetDivisions(int DivisionId = 0)
        {
            try
            {

                DivisionsService objDivisionsService = new DivisionsService();

                DataTable dtblDivisions = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblDivisions = objDivisionsService.GetDivisions(dbHandler, DivisionId);

                List<Divisions> lstDivisions = Helper.DataTableToList<Divisions>(dtblDivisions);

                return lstDivisions;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Same as GetDivisions, but the rows come from the service's list query and map into
        /// DivisionsList.
        /// </summary>
        public IEnumerable<DivisionsList> GetDivisionsList(int DivisionId = 0)
        {
            try
            {

                DivisionsService objDivisionsService = new DivisionsService();

                DataTable dtblDivisions = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblDivisions = objDivisionsService.GetDivisionsList(dbHandler, DivisionId);

                List<DivisionsList> lstDivisions = Helper.DataTableToList<DivisionsList>(dtblDivisions);

                return lstDivisions;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Checks the name and the short name in two separate queries, each passing "" for the
        /// other field together with the division's own DivisionId. Each hit appends one message,
        /// giving at most two entries.
        /// </summary>
        public List<EdmsValidation> CheckValidation(Divisions Divisions, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                DivisionsService objDivisionsService = new DivisionsService();

                if (objDivisionsService.GetDivisionsCount(dbHandler, Divisions.DivisionName, "", Divisions.DivisionId) > 0)
                {
                    lstEdmsValidation.Add(new EdmsValidation { Id = "DivisionName", Message = "Duplicate Division Name" });
                }

                if (objDivisionsService.GetDivisionsCount(dbHandler, "", Divisions.DivisionShortName, Divisions.DivisionId) > 0)
                {
                    lstEdmsValidation.Add(new EdmsValidation { Id = "DivisionShortName", Message = "Duplicate Division Short Name" });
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
