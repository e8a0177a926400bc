namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the RolesMenuesBLL method of the same name. Put inserts and
    /// Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with
    /// the saved role menu with its lines.
    /// </summary>
    [Authorize]
    public class RolesMenuesController : ApiController
    {
        public HttpResponseMessage PutRolesMenues(RolesMenues RolesMenues)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new RolesMenuesBLL().PutRolesMenues(RolesMenues);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, RolesMenues);
        }

        public HttpResponseMessage PostRolesMenues(RolesMenues RolesMenues)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new RolesMenuesBLL().PostRolesMenues(RolesMenues);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, RolesMenues);
        }

        public HttpResponseMessage DeleteRolesMenues(int id)
        {
            return new RolesMenuesBLL().DeleteRolesMenues(id);
        }

        public IEnumerable<RolesMenues> GetRolesMenues(int id = 0)
        {
            return new RolesMenuesBLL().GetRolesMenues(id);
        }
    }
}
