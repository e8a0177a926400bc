namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the SubDivisionsBLL method of the same name. Put inserts and
    /// Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with
    /// the saved sub-division.
    /// </summary>
    [Authorize]
    public class SubDivisionsController : ApiController
    {
        public HttpResponseMessage PutSubDivisions(SubDivisions SubDivisions)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new SubDivisionsBLL().PutSubDivisions(SubDivisions);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, SubDivisions);
        }

        public HttpResponseMessage PostSubDivisions(SubDivisions SubDivisions)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new SubDivisionsBLL().PostSubDivisions(SubDivisions);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, SubDivisions);
        }

        public HttpResponseMessage DeleteSubDivisions(int id)
        {
            return new SubDivisionsBLL().DeleteSubDivisions(id);
        }

        public IEnumerable<SubDivisions> GetSubDivisions(int id = 0)
        {
            return new SubDivisionsBLL().GetSubDivisions(id);
        }

        public IEnumerable<SubDivisionsList> GetSubDivisionsList(int id = 0)
        {
            return new SubDivisionsBLL().GetSubDivisionsList(id);
        }
    }
}
