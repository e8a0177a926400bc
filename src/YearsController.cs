namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the YearsBLL method of the same name. Put inserts and Post
    /// updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with the
    /// saved year.
    /// </summary>
    [Authorize]
    public class YearsController : ApiController
    {
        public HttpResponseMessage PutYears(Years Years)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new YearsBLL().PutYears(Years);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Years);
        }

        public HttpResponseMessage PostYears(Years Years)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new YearsBLL().PostYears(Years);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Years);
        }

        public HttpResponseMessage DeleteYears(int id)
        {
            return new YearsBLL().DeleteYears(id);
        }

        public IEnumerable<Years> GetYears(int id = 0)
        {
            return new YearsBLL().GetYears(id);
        }
    }
}
