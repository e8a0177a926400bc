namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the RoleBLL method of the same name. Put inserts and Post
    /// updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with the
    /// saved role.
    /// </summary>
    [Authorize]
    public class RoleController : ApiController
    {
        public HttpResponseMessage PutRole(Roles Role)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new RoleBLL().PutRole(Role);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Role);
        }

        public HttpResponseMessage PostRole(Roles Role)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new RoleBLL().PostRole(Role);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Role);
        }

        public HttpResponseMessage DeleteRole(int id)
        {
            return new RoleBLL().DeleteRole(id);
        }

        public IEnumerable<Roles> GetRole(int id = 0)
        {
            return new RoleBLL().GetRole(id);
        }

        public IEnumerable<RoleList> GetRoleList(int id = 0)
        {
            return new RoleBLL().GetRoleList(id);
        }
    }
}
