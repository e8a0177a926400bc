namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the RoutesBLL method of the same name. Put inserts and Post
    /// updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with the
    /// saved route.
    /// </summary>
    [Authorize]
    public class RoutesController : ApiController
    {
        public HttpResponseMessage PutRoutes(Routes Routes)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new RoutesBLL().PutRoutes(Routes);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Routes);
        }

        public HttpResponseMessage PostRoutes(Routes Routes)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new RoutesBLL().PostRoutes(Routes);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Routes);
        }

        public HttpResponseMessage DeleteRoutes(int id)
        {
            return new RoutesBLL().DeleteRoutes(id);
        }

        public IEnumerable<Routes> GetRoutes(int id = 0)
        {
            return new RoutesBLL().GetRoutes(id);
        }

        public IEnumerable<RoutesList> GetRoutesList()
        {
            return new RoutesBLL().GetRoutesList();
        }
    }
}
