namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the SectionsBLL method of the same name. Put inserts and Post
    /// updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with the
    /// saved section.
    /// </summary>
    [Authorize]
    public class SectionsController : ApiController
    {
        public HttpResponseMessage PutSections(Sections Sections)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new SectionsBLL().PutSections(Sections);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Sections);
        }

        public HttpResponseMessage PostSections(Sections Sections)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new SectionsBLL().PostSections(Sections);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Sections);
        }

        public HttpResponseMessage DeleteSections(int id)
        {
            return new SectionsBLL().DeleteSections(id);
        }

        public IEnumerable<Sections> GetSections(int id = 0)
        {
            return new SectionsBLL().GetSections(id);
        }

        /// <summary>
        /// SectionType is one type ("S") or two joined by a comma ("S,D").
        /// </summary>
        public IEnumerable<SectionsList> GetSectionsList(string SectionType, int SectionId = 0)
        {
            return new SectionsBLL().GetSectionsList(SectionType, SectionId);
        }
    }
}
