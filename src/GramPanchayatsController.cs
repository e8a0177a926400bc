/*
 * Serves gram panchayat records to authorized callers, making a new GramPanchayatsBLL in each
 * action. Put and Post run the same two checks in the same order, model state then business rules,
 * and differ only in which business method they call. Delete goes straight to the business layer
 * with no reference check in this controller.
 */
namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the GramPanchayatsBLL method of the same name. Put inserts
    /// and Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200
    /// with the saved gram panchayat.
    /// </summary>
    [Authorize]
    public class GramPanchayatsController : ApiController
    {
        public HttpResponseMessage PutGramPanchayats(GramPanchayats GramPanchayats)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new GramPanchayatsBLL().PutGramPanchayats(GramPanchayats);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, GramPanchayats);
        }

        public HttpResponseMessage PostGramPanchayats(GramPanchayats GramPanchayats)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new GramPanchayatsBLL().PostGramPanchayats(GramPanchayats);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            // The echoed object is the posted one, after the business layer has worked on it.
            return Request.CreateResponse(HttpStatusCode.OK, GramPanchayats);
        }

        public HttpResponseMessage DeleteGramPanchayats(int id)
        {
            return new GramPanchayatsBLL().DeleteGramPanchayats(id);
        }

        public IEnumerable<GramPanchayats> GetGramPanchayats(int id = 0)
        {
            return new GramPanchayatsBLL().GetGramPanchayats(id);
        }

        /// <summary>
        /// Unlike GetGramPanchayats, this action takes no id and calls the business layer with no
        /// filter argument.
        /// </summary>
        public IEnumerable<GramPanchayatsList> GetGramPanchayatsList()
        {
            return new GramPanchayatsBLL().GetGramPanchayatsList();
        }

        /// <summary>
        /// The id goes with the name to the business layer, and the long count it returns is passed
        /// back as the response body.
        /// </summary>
        public long GetDuplicateGramPanchayatNameCount(string GramPanchayatName, int GramPanchayatId)
        {
            return new GramPanchayatsBLL().GetDuplicateGramPanchayatNameCount(GramPanchayatName, GramPanchayatId);
        }

        public long GetDuplicateGramPanchayatShortNameCount(string GramPanchayatShortName, int GramPanchayatId)
        {
            return new GramPanchayatsBLL().GetDuplicateGramPanchayatShortNameCount(GramPanchayatShortName, GramPanchayatId);
        }
    }
}
