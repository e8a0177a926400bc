/*
 * Serves role-to-menu assignment lines to authorized callers, making a new RolesMenuAssignedBLL in
 * each action. Saves pass model validation and then the business layer's rule list before the
 * posted line is echoed back. The read actions take optional ids that default to 0 when left out
 * of the query, and one of them returns Roles rather than assignment lines.
 */
namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the RolesMenuAssignedBLL method of the same name. Put inserts
    /// and Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200
    /// with the saved line.
    /// </summary>
    [Authorize]
    public class RolesMenuAssignedController : ApiController
    {
        public HttpResponseMessage PutRolesMenuAssigned(RolesMenuAssigned RolesMenuAssigned)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new RolesMenuAssignedBLL().PutRolesMenuAssigned(RolesMenuAssigned);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, RolesMenuAssigned);
        }

        public HttpResponseMessage PostRolesMenuAssigned(RolesMenuAssigned RolesMenuAssigned)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new RolesMenuAssignedBLL().PostRolesMenuAssigned(RolesMenuAssigned);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, RolesMenuAssigned);
        }

        /// <summary>
        /// Two keys reach the business layer, and MenuId is 0 when the query leaves it out.
        /// </summary>
        public HttpResponseMessage DeleteRolesMenuAssigned(int RoleMenuId, int MenuId = 0)
        {
            return new RolesMenuAssignedBLL().DeleteRolesMenuAssigned(RoleMenuId, MenuId);
        }

        public IEnumerable<Roles> GetRolesMenuAssigned(int id = 0)
        {
            return new RolesMenuAssignedBLL().GetRolesMenuAssigned(id);
        }

        /// <summary>
        /// Both filters default to 0, so a call with no query values passes (0, 0) to the business
        /// layer.
        /// </summary>
        public IEnumerable<RolesMenuAssigned> GetRolesMenuAssignedByRoleId(int RoleId = 0, int MenuId = 0)
        {
            return new RolesMenuAssignedBLL().GetRolesMenuAssignedByRoleId(RoleId, MenuId);
        }

        /// <summary>
        /// The argument order here is sub-module first, then role menu, and it is kept the same in
        /// the business call.
        /// </summary>
        public IEnumerable<RolesMenuAssigned> GetRolesMenuAssignedBySubModule(int SubModuleId = 0, int RoleMenuId = 0)
        {
            return new RolesMenuAssignedBLL().GetRolesMenuAssignedBySubModule(SubModuleId, RoleMenuId);
        }
    }
}
