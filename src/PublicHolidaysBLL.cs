/*
 * Business-layer operations for public holidays. Writes check one rule, that no other counted row
 * shares the holiday date, before calling PublicHolidaysService on a dbHandler built with true.
 * They commit when the validation list is empty and roll back on messages or exceptions. Delete
 * skips validation and returns 200 OK after committing. Reads build a handler with false and map
 * the service's DataTable through Helper.DataTableToList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net;

namespace EDMSAPI
{
    public class PublicHolidaysBLL
    {

        /// <summary>
        /// Returns the validation list. On success, PublicHolidays.PublicHolidayId is overwritten
        /// with the service's return value.
        /// </summary>
        public List<EdmsValidation> PutPublicHolidays(PublicHolidays PublicHolidays)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(PublicHolidays, dbHandler);
                // The only possible message is the duplicate-date one, so a non-empty list here
                // always has exactly one entry and leads to RollBack.
                if (ListValidation.Count == 0)
                {

                    PublicHolidaysService objPublicHolidaysService = new PublicHolidaysService();
                    PublicHolidays.PublicHolidayId = objPublicHolidaysService.PutPublicHolidays(PublicHolidays, dbHandler);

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
        /// Same flow as PutPublicHolidays, except the service's result is not written back into
        /// PublicHolidayId.
        /// </summary>
        public List<EdmsValidation> PostPublicHolidays(PublicHolidays PublicHolidays)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> ListValidation = new List<EdmsValidation>();

                ListValidation = CheckValidation(PublicHolidays, dbHandler);


                if (ListValidation.Count == 0)
                {

                    PublicHolidaysService objPublicHolidaysService = new PublicHolidaysService();
                    objPublicHolidaysService.PostPublicHolidays(PublicHolidays, dbHandler);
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
        /// Deletes by id with no prior check. OK is returned only after Commit, and any failure
        /// rolls back and is rethrown.
        /// </summary>
        public HttpResponseMessage DeletePublicHolidays(int PublicHolidayId)
        {

            dbHandler dbHandler = new dbHandler(true);
            try
            {
                PublicHolidaysService objPublicHolidaysService = new PublicHolidaysService();
                objPublicHolidaysService.DeletePublicHolidays(PublicHolidayId, dbHandler);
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
        /// PublicHolidayId, 0 by default, is passed as given. Each returned row becomes one
        /// PublicHolidays object.
        /// </summary>
        public IEnumerable<PublicHolidays> GetPublicHolidays(int PublicHolidayId = 0)
        {
            try
            {

                PublicHolidaysService objPublicHolidaysService = new PublicHolidaysService();

                DataTable dtblPublicHolidays = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblPublicHolidays = objPublicHolidaysService.GetPublicHolidays(dbHandler, PublicHolidayId);

                List<PublicHolidays> lstPublicHolidays = Helper.DataTableToList<PublicHolidays>(dtblPublicHolidays);

                return lstPublicHolidays;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Same as GetPublicHolidays, mapping the service's list query into PublicHolidaysList.
        /// </summary>
        public IEnumerable<PublicHolidaysList> GetPublicHolidaysList(int PublicHolidayId=0)
        {
            try
            {

                PublicHolidaysService objPublicHolidaysService = new PublicHolidaysService();

                DataTable dtblPublicHolidays = new DataTable();

                dbHandler dbHandler = new dbHandler(false);


                dtblPublicHolidays = objPublicHolidaysService.GetPublicHolidaysList(dbHandler, PublicHolidayId);

                List<PublicHolidaysList> lstPublicHolidays = Helper.DataTableToList<PublicHolidaysList>(dtblPublicHolidays);

                return lstPublicHolidays;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

 
        /// <summary>
        /// Builds a list with at most one entry, from a single count query on the date and the
        /// holiday's own id.
        /// </summary>
        public List<EdmsValidation> CheckValidation(PublicHolidays PublicHolidays, dbHandler dbHandler)
        {
            try
            {
                PublicHolidaysService objPublicHolidaysService = new PublicHolidaysService();
                List<EdmsValidation> lstEdmsValidation = new List<EdmsValidation>();

                // A count above zero adds the message keyed "PublicHolidayDate". Any other field
                // on the holiday does not take part in this check.
                if (objPublicHolidaysService.GetPublicHolidaysCount(dbHandler, PublicHolidays.PublicHolidayDate, PublicHolidays.PublicHolidayId) > 0)
                {
                    lstEdmsValidation.Add(new EdmsValidation { Id = "PublicHolidayDate", Message = "Duplicate Holiday Date" });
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
