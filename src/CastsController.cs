/*
 * Serves cast records to authorized callers, making a new CastsBLL in each action. Saves pass two
 * checks in order, framework model validation and then the business layer's rule list, before the
 * posted object is echoed back. Reads and duplicate counts pass the business result through
 * unchanged.
 */
namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the CastsBLL method of the same name. Put inserts and Post
    /// updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with the
    /// saved cast.
    /// </summary>
    [Authorize]
    public class CastsController : ApiController
    {
        public HttpResponseMessage PutCasts(Casts Casts)
        {
            // ModelState carries binding and data-annotation errors, so a malformed cast is turned
            // back before the business layer sees it.
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new CastsBLL().PutCasts(Casts);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            // The reply body is the very object that was posted, so any changes the business layer
            // made to it show up in the response.
            return Request.CreateResponse(HttpStatusCode.OK, Casts);
        }

        public HttpResponseMessage PostCasts(Casts Casts)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new CastsBLL().PostCasts(Casts);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Casts);
        }

        public HttpResponseMessage DeleteCasts(int id)
        {
            return new CastsBLL().DeleteCasts(id);
        }

        /// <summary>
        /// With no id in the query, id is 0 when it reaches the business layer.
        /// </summary>
        public IEnumerable<Casts> GetCasts(int id = 0)
        {
            return new CastsBLL().GetCasts(id);
        }

        public IEnumerable<CastsList> GetCastsList(int id = 0)
        {
            return new CastsBLL().GetCastsList(id);
        }

        public long GetDuplicateCastNameCount(string CastName, int CastId)
        {
            return new CastsBLL().GetDuplicateCastNameCount(CastName, CastId);
        }

        public long GetDuplicateCastShortNameCount(string CastShortName, int CastId)
        {
            return new CastsBLL().GetDuplicateCastShortNameCount(CastShortName, CastId);
        }
    }
}
