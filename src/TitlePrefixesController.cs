/*
 * Every action builds a fresh TitlePrefixesBLL, so requests share no state here, and [Authorize]
 * turns unauthenticated callers away with 401 before any action runs. Put and Post share one
 * order: binding errors first, then the BLL's own checks, and only then the 200 that echoes the
 * body. Delete, the reads and the duplicate count return the BLL's result unchanged.
 */
namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the TitlePrefixesBLL method of the same name. Put inserts and
    /// Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with
    /// the saved title prefix.
    /// </summary>
    [Authorize]
    public class TitlePrefixesController : ApiController
    {
        public HttpResponseMessage PutTitlePrefixes(TitlePrefixes TitlePrefixes)
        {
            // This check comes before the BLL is created, so a body that failed binding or data
            // annotations never reaches TitlePrefixesBLL.
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            // The BLL must hand back a list that is empty on success; a null list would throw at
            // Count and surface as a 500.
            List<EdmsValidation> lsterr = new TitlePrefixesBLL().PutTitlePrefixes(TitlePrefixes);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, TitlePrefixes);
        }

        public HttpResponseMessage PostTitlePrefixes(TitlePrefixes TitlePrefixes)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new TitlePrefixesBLL().PostTitlePrefixes(TitlePrefixes);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, TitlePrefixes);
        }

        /// <summary>
        /// No status is chosen here: whatever response the BLL builds, found or not, goes back as
        /// is.
        /// </summary>
        public HttpResponseMessage DeleteTitlePrefixes(int id)
        {
            return new TitlePrefixesBLL().DeleteTitlePrefixes(id);
        }

        public IEnumerable<TitlePrefixes> GetTitlePrefixes(int id = 0)
        {
            return new TitlePrefixesBLL().GetTitlePrefixes(id);
        }

        public IEnumerable<TitlePrefixesList> GetTitlePrefixesList(int id = 0)
        {
            return new TitlePrefixesBLL().GetTitlePrefixesList(id);
        }

        /// <summary>
        /// Neither parameter has a default, so Web API selects this action only when the request
        /// supplies both.
        /// </summary>
        public long GetDuplicateTitlePrefixNameCount(string TitlePrefixName, int TitlePrefixId)
        {
            return new TitlePrefixesBLL().GetDuplicateTitlePrefixNameCount(TitlePrefixName, TitlePrefixId);
        }
    }
}
