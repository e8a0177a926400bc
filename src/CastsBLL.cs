/*
 * Applies cast writes and reads. Put and Post run CheckValidation and the service write through
 * one handler created with true. They commit only when the error list is empty, and roll back on
 * errors or on any exception, which is rethrown. Delete commits without validation, and reads turn
 * service DataTables into Casts or CastsList objects through Helper.DataTableToList.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;

    /// <summary>
    /// Business rules for casts: writes are validated and applied in one transaction; names and
    /// short names are unique.
    /// </summary>
    public class CastsBLL
    {
        /// <summary>
        /// Insert: CastId takes the id returned by the service before Commit, so the caller sees
        /// the stored id in the same object.
        /// </summary>
        public List<EdmsValidation> PutCasts(Casts Casts)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(Casts, dbHandler);
                if (lsterr.Count == 0)
                {
                    CastsService objCastsService = new CastsService();
                    Casts.CastId = objCastsService.PutCasts(Casts, dbHandler);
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

        /// <summary>
        /// Update: CastId is kept as sent and passed to both duplicate counts in CheckValidation.
        /// </summary>
        public List<EdmsValidation> PostCasts(Casts Casts)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(Casts, dbHandler);
                if (lsterr.Count == 0)
                {
                    CastsService objCastsService = new CastsService();
                    objCastsService.PostCasts(Casts, dbHandler);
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

        /// <summary>
        /// No reference count is taken before deleting. The handler is either committed and 200
        /// returned, or rolled back with the exception rethrown.
        /// </summary>
        public HttpResponseMessage DeleteCasts(int CastId)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                CastsService objCastsService = new CastsService();
                objCastsService.DeleteCasts(CastId, dbHandler);
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }

        /// <summary>
        /// 0 is the default CastId passed on to the service, and this method adds no filtering of
        /// its own.
        /// </summary>
        public IEnumerable<Casts> GetCasts(int CastId = 0)
        {
            try
            {
                var objCastsService = new CastsService();
                dbHandler dbHandler = new dbHandler(false);
                var table = objCastsService.GetCasts(dbHandler, CastId);
                return Helper.DataTableToList<Casts>(table);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public IEnumerable<CastsList> GetCastsList(int CastId = 0)
        {
            try
            {
                var objCastsService = new CastsService();
                dbHandler dbHandler = new dbHandler(false);
                var table = objCastsService.GetCastsList(dbHandler, CastId);
                return Helper.DataTableToList<CastsList>(table);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Counts through the service without a handler, so the count is not tied to any handler
        /// from this class.
        /// </summary>
        public long GetDuplicateCastNameCount(string CastName, int CastId)
        {
            try
            {
                CastsService objCastsService = new CastsService();
                return objCastsService.GetDuplicateCastNameCount(CastName, CastId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public long GetDuplicateCastShortNameCount(string CastShortName, int CastId)
        {
            try
            {
                CastsService objCastsService = new CastsService();
                return objCastsService.GetDuplicateCastShortNameCount(CastShortName, CastId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Both counts always run, each with an empty string in the slot it does not test and
        /// CastId in the last. For example, renaming cast 7 to a name whose count is above 0, while
        /// its short name counts 0, gives one entry with Id CastName, matching the property the
        /// client sent.
        /// </summary>
        public List<EdmsValidation> CheckValidation(Casts Casts, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                CastsService objCastsService = new CastsService();
                if (objCastsService.GetCastsCount(dbHandler, Casts.CastName, "", Casts.CastId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "CastName", Message = "Duplicate Cast Name" });
                if (objCastsService.GetCastsCount(dbHandler, "", Casts.CastShortName, Casts.CastId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "CastShortName", Message = "Duplicate Cast Short Name" });
                // An empty list is what lets PutCasts and PostCasts go on to the write and Commit.
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
