/*
 * Business-layer operations for gram panchayats. Put and Post check name and short name through
 * CheckValidation, call GramPanchayatsService with the same dbHandler, and commit on an empty
 * validation list or roll back otherwise. Delete commits after the service call and returns 200
 * OK. Reads map the service's DataTable into typed lists through Helper.DataTableToList, and two
 * duplicate-count helpers return service counts directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net;

namespace EDMSAPI
{
    public class GramPanchayatsBLL
    {

        /// <summary>
        /// Returns validation messages, and on success stores the service's return value in
        /// GramPanchayats.GramPanchayatId.
        /// </summary>
        public List<EdmsValidation> PutGramPanchayats(GramPanchayats GramPanchayats)
        {

            // Built with false here, the same flag the read methods pass, yet Commit or RollBack
            // is still called on it below as in the other writes.
            dbHandler dbHandler = new dbHandler(false);
            try
            {
                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(GramPanchayats, dbHandler);
                // Any duplicate message skips the service call and leads to RollBack, with the
                // messages returned as the result.
                if (ListValidation.Count == 0)
                {

                    GramPanchayatsService objGramPanchayatsService = new GramPanchayatsService();
                    GramPanchayats.GramPanchayatId = objGramPanchayatsService.PutGramPanchayats(GramPanchayats, dbHandler);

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
        /// Same validate-then-write flow as PutGramPanchayats, without copying any service result
        /// back into the object.
        /// </summary>
        public List<EdmsValidation> PostGramPanchayats(GramPanchayats GramPanchayats)
        {

            dbHandler dbHandler = new dbHandler(false);
            try
            {

                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(GramPanchayats, dbHandler);
                if (ListValidation.Count == 0)
                {
                    GramPanchayatsService objGramPanchayatsService = new GramPanchayatsService();
                    objGramPanchayatsService.PostGramPanchayats(GramPanchayats, dbHandler);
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
        /// Unlike Put and Post, this builds its handler with true. It returns 200 OK only after the
        /// delete commits, and errors roll back and are rethrown.
        /// </summary>
        public HttpResponseMessage DeleteGramPanchayats(int GramPanchayatId)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                GramPanchayatsService objGramPanchayatsService = new GramPanchayatsService();
                objGramPanchayatsService.DeleteGramPanchayats(GramPanchayatId, dbHandler);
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
        /// A call written with no argument binds to this overload rather than the int one. C#
        /// prefers the candidate that needs no omitted optional parameter. Both overloads end up
        /// passing 0 to the service.
        /// </summary>
        public IEnumerable<GramPanchayats> GetGramPanchayats()
        {
            try
            {

                GramPanchayatsService objGramPanchayatsService = new GramPanchayatsService();

                DataTable dtblGramPanchayats = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblGramPanchayats = objGramPanchayatsService.GetGramPanchayats(dbHandler, 0);

                List<GramPanchayats> lstGramPanchayats = Helper.DataTableToList<GramPanchayats>(dtblGramPanchayats);

                return lstGramPanchayats;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Always asks the service's list query with 0 and maps the rows into GramPanchayatsList
        /// objects.
        /// </summary>
        public IEnumerable<GramPanchayatsList> GetGramPanchayatsList()
        {
            try
            {

                GramPanchayatsService objGramPanchayatsService = new GramPanchayatsService();

                DataTable dtblGramPanchayats = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblGramPanchayats = objGramPanchayatsService.GetGramPanchayatsList(dbHandler, 0);

                List<GramPanchayatsList> lstGramPanchayats = Helper.DataTableToList<GramPanchayatsList>(dtblGramPanchayats);

                return lstGramPanchayats;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Reached only when an explicit id is supplied, because an argument-free call selects the
        /// parameterless overload above. The id goes to the service unchanged.
        /// </summary>
        public IEnumerable<GramPanchayats> GetGramPanchayats(int GramPanchayatId = 0)
        {
            try
            {

                GramPanchayatsService objGramPanchayatsService = new GramPanchayatsService();

                DataTable dtblGramPanchayats = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblGramPanchayats = objGramPanchayatsService.GetGramPanchayats(dbHandler, GramPanchayatId);

                List<GramPanchayats> lstGramPanchayats = Helper.DataTableToList<GramPanchayats>(dtblGramPanchayats);

                return lstGramPanchayats;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Returns the service's count for the name and id as is, and leaves it to the caller to
        /// read a positive count as a duplicate.
        /// </summary>
        public long GetDuplicateGramPanchayatNameCount(string GramPanchayatName, int GramPanchayatId)
        {
            try
            {

                dbHandler dbHandler = new dbHandler(false);
                GramPanchayatsService objGramPanchayatsService = new GramPanchayatsService();
                return objGramPanchayatsService.GetDuplicateGramPanchayatNameCount(GramPanchayatName, GramPanchayatId);

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Same as the name count, but for the short name.
        /// </summary>
        public long GetDuplicateGramPanchayatShortNameCount(string GramPanchayatShortName, int GramPanchayatId)
        {
            try
            {

                dbHandler dbHandler = new dbHandler(false);
                GramPanchayatsService objGramPanchayatsService = new GramPanchayatsService();
                return objGramPanchayatsService.GetDuplicateGramPanchayatShortNameCount(GramPanchayatShortName, GramPanchayatId);

            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        /// <summary>
        /// Two count queries, one for the name with "" as the short name and one for the short name
        /// with "" as the name, each with the entity's own id. Every count above zero adds one
        /// keyed message.
        /// </summary>
        public List<EdmsValidation> CheckValidation(GramPanchayats GramPanchayats, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();
                GramPanchayatsService objGramPanchayatsService = new GramPanchayatsService();

                if (objGramPanchayatsService.GetGramPanchayatsCount(dbHandler, GramPanchayats.GramPanchayatName, "", GramPanchayats.GramPanchayatId) > 0)
                {
                    lstEdmsValidation.Add(new EdmsValidation { Id = "GramPanchayatName", Message = "Duplicate GramPanchayat Name" });
                }

                if (objGramPanchayatsService.GetGramPanchayatsCount(dbHandler, "", GramPanchayats.GramPanchayatShortName, GramPanchayats.GramPanchayatId) > 0)
                {
                    lstEdmsValidation.Add(new EdmsValidation { Id = "GramPanchayatShortName", Message = "Duplicate GramPanchayat Short Name" });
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
