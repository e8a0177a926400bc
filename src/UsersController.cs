namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the UsersBLL method of the same name. Put inserts and Post
    /// updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with the
    /// saved user.
    /// </summary>
    [Authorize]
    public class UsersController : ApiController
    {
        public HttpResponseMessage PutUser(Users User)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new UsersBLL().PutUser(User);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, User);
        }

        public HttpResponseMessage PostUser(Users User)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new UsersBLL().PostUser(User);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, User);
        }

        public HttpResponseMessage DeleteUser(int id)
        {
            return new UsersBLL().DeleteUser(id);
        }

        public IEnumerable<Users> GetUser(int id = 0)
        {
            return new UsersBLL().GetUser(id);
        }

        public IEnumerable<UsersList> GetUserList(int id = 0)
        {
            return new UsersBLL().GetUserList(id);
        }

        public IEnumerable<Users> GetUserLogin(string UserName, string Password)
        {
            return new UsersBLL().GetUserLogin(UserName, Password);
        }
    }
}
