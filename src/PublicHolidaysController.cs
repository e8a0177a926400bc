namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the PublicHolidaysBLL method of the same name. Put inserts
    /// and Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200
    /// with the saved public holiday.
    /// </summary>
    [Authorize]
    public class PublicHolidaysController : ApiController
    {
        public HttpResponseMessage PutPublicHolidays(PublicHolidays PublicHolidays)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new PublicHolidaysBLL().PutPublicHolidays(PublicHolidays);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, PublicHolidays);
        }

        public HttpResponseMessage PostPublicHolidays(PublicHolidays PublicHolidays)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new PublicHolidaysBLL().PostPublicHolidays(PublicHolidays);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, PublicHolidays);
        }

        public HttpResponseMessage DeletePublicHolidays(int id)
        {
            return new PublicHolidaysBLL().DeletePublicHolidays(id);
        }

        public IEnumerable<PublicHolidays> GetPublicHolidays(int id = 0)
        {
            return new PublicHolidaysBLL().GetPublicHolidays(id);
        }

        public IEnumerable<PublicHolidaysList> GetPublicHolidaysList(int id = 0)
        {
            return new PublicHolidaysBLL().GetPublicHolidaysList(id);
        }
    }
}
