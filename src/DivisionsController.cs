namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the DivisionsBLL method of the same name. Put inserts and
    /// Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with
    /// the saved division.
    /// </summary>
    [Authorize]
    public class DivisionsController : ApiController
    {
        public HttpResponseMessage PutDivisions(Divisions Divisions)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new DivisionsBLL().PutDivisions(Divisions);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Divisions);
        }

        public HttpResponseMessage PostDivisions(Divisions Divisions)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new DivisionsBLL().PostDivisions(Divisions);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Divisions);
        }

        public HttpResponseMessage DeleteDivisions(int id)
        {
            return new DivisionsBLL().DeleteDivisions(id);
        }

        public IEnumerable<Divisions> GetDivisions(int id = 0)
        {
            return new DivisionsBLL().GetDivisions(id);
        }

        public IEnumerable<DivisionsList> GetDivisionsList(int id = 0)
        {
            return new DivisionsBLL().GetDivisionsList(id);
        }
    }
}
