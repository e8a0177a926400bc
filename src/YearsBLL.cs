/*
 * Wraps year writes and reads around a dbHandler and a YearsService. Put and Post each open a
 * handler with true, run CheckValidation, and call the service and commit only when no messages
 * come back. A non-empty list or any exception leads to a rollback instead. Delete skips
 * validation but commits or rolls back the same way. GetYears opens a handler with false, never
 * commits it, and maps the returned DataTable to Years objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;

namespace EDMSAPI
{
    public class YearsBLL
    {
        /// <summary>
        /// Returns the validation list. An empty list means the write was committed and the int
        /// returned by the service was stored in Years.YearId.
        /// </summary>
        public List<EdmsValidation> PutYears(Years Years)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> validation = new List<EdmsValidation>();
                validation = CheckValidation(Years, dbHandler);
                if (validation.Count == 0)
                {
                    YearsService YearsService = new YearsService();
                    Years.YearId = YearsService.PutYears(Years, dbHandler);

                    dbHandler.Commit();
                    return validation;
                }
                else
                {
                    dbHandler.RollBack();
                    return validation;
                }
            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same flow as PutYears, except that nothing from the service call is written
        /// back into Years.
        /// </summary>
        public List<EdmsValidation> PostYears(Years Years)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> validation = new List<EdmsValidation>();
                validation = CheckValidation(Years, dbHandler);
                if (validation.Count == 0)
                {
                    YearsService YearsService = new YearsService();
                    YearsService.PostYears(Years, dbHandler);
                    dbHandler.Commit();
                    return validation;
                }
                else
                {
                    dbHandler.RollBack();
                    return validation;
                }
            }
            catch (Exception ex)
            {
                dbHandler.RollBack();
                throw ex;
            }
        }

        /// <summary>
        /// Returns 200 OK only after the commit; a failure surfaces as the rethrown exception, not
        /// as an error status.
        /// </summary>
        public HttpResponseMessage DeleteYears(int YearId)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                YearsService YearsService = new YearsService();
                YearsService.DeleteYears(YearId, dbHandler);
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
        /// YearId defaults to 0 and goes to the service unchanged; Helper.DataTableToList then
        /// turns each row into a Years object.
        /// </summary>
        public IEnumerable<Years> GetYears(int YearId = 0)
        {
            try
            {
                YearsService YearsService = new YearsService();
                DataTable dt = new DataTable();
                dbHandler dbHandler = new dbHandler(false);
                dt = YearsService.GetYears(dbHandler, YearId);
                List<Years> data = Helper.DataTableToList<Years>(dt);
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds and returns a new empty list; callers treat an empty result as leave to write and
        /// commit.
        /// </summary>
        public List<EdmsValidation> CheckValidation(Years Years, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> aValidation = new List<EdmsValidation>();
                YearsService YearsService = new YearsService();
                return aValidation;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
