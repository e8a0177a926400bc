/*
 * Validates and writes sub-division records and reads them back as lists. Put and Post open a
 * dbHandler and validate on it, then either call SubDivisionsService and commit, or roll back and
 * return the duplicate entries. Any exception rolls back and is rethrown. Delete skips validation,
 * and the two Get methods turn service DataTables into typed lists through Helper.DataTableToList.
 * An empty returned list signals a successful write.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.Net.Http;
    public  class SubDivisionsBLL
    {
        
		public List<EdmsValidation> PutSubDivisions(SubDivisions SubDivisions)
        {
            // Declared outside the try block so the catch can roll back the same handler.
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                // Validation and write share this handler, so one Commit or RollBack covers both.
                lsterr = CheckValidation(SubDivisions, dbHandler);
                if (lsterr.Count == 0)
                {
                    SubDivisionsService objSubDivisionsService = new SubDivisionsService();
                    // The id returned by the service is written onto the caller's SubDivisions
                    // object, which is how the caller learns it.
                    SubDivisions.SubDivisionId = objSubDivisionsService.PutSubDivisions(SubDivisions, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    // One or more duplicates were found. The service is not called, and the list
                    // is handed back for the caller to report.
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                // Rolls back before rethrowing, so no partial write survives a failure in
                // validation or in the service call.
                dbHandler.RollBack();
                throw err;
            }
        }
        /// <summary>
        /// Identical to PutSubDivisions except that the service's return is not stored on the
        /// object.
        /// </summary>
        public List<EdmsValidation> PostSubDivisions(SubDivisions SubDivisions)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(SubDivisions, dbHandler);
                if (lsterr.Count == 0)
                {
                    SubDivisionsService objSubDivisionsService = new SubDivisionsService();
                    objSubDivisionsService.PostSubDivisions(SubDivisions, dbHandler);

                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }
        public HttpResponseMessage DeleteSubDivisions(int SubDivisionId)  
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                SubDivisionsService objSubDivisionsService = new SubDivisionsService();
                objSubDivisionsService.DeleteSubDivisions(SubDivisionId, dbHandler);
                // Commit must complete before the OK response is created. On failure the handler
                // is rolled back and the exception propagates instead of a status code.
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }
                
        public IEnumerable<SubDivisions> GetSubDivisions(int SubDivisionId = 0)
        {
            try
            {
                var objSubDivisionsService = new SubDivisionsService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // SubDivisionId defaults to 0 and is forwarded as given; this layer applies no
                // filter of its own.
                table = objSubDivisionsService.GetSubDivisions(dbHandler, SubDivisionId);
                var SubDivisionslst = Helper.DataTableToList<SubDivisions>(table);
                return SubDivisionslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }       
        public IEnumerable<SubDivisionsList> GetSubDivisionsList(int SubDivisionId = 0)
        {
            try
            {
                var objSubDivisionsService = new SubDivisionsService();
                var table = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                // Same as GetSubDivisions, but it uses the list query and maps the rows to
                // SubDivisionsList.
                table = objSubDivisionsService.GetSubDivisionsList(dbHandler, SubDivisionId);
                var SubDivisionslst = Helper.DataTableToList<SubDivisionsList>(table);
                return SubDivisionslst;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Two independent lookups, one per field, each with "" for the other field and the current
        /// id to exclude itself; the messages name sub-division fields.
        /// </summary>
        public List<EdmsValidation> CheckValidation(SubDivisions SubDivisions, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                SubDivisionsService objSubDivisionsService = new SubDivisionsService();
                // Example: a name that already exists paired with a new short name yields one
                // entry with Id "SubDivisionName"; if both exist, the name entry is added first.
                if (objSubDivisionsService.GetSubDivisionsCount(dbHandler, SubDivisions.SubDivisionName, "",SubDivisions.SubDivisionId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "SubDivisionName", Message = "Duplicate Sub Division Name" });
                if (objSubDivisionsService.GetSubDivisionsCount(dbHandler, "", SubDivisions.SubDivisionShortName, SubDivisions.SubDivisionId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "SubDivisionShortName", Message = "Duplicate Sub Division Short Name" });
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
