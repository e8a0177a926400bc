/*
 * Carries only a user's id, name and login name, as unvalidated properties. No password or status
 * is part of this shape.
 */
using System.Web;

namespace EDMSAPI
{
    public class UsersList
    {
        private int UserIdval;
        private string UserNameval;
        private string LoginNameval;

        public int UserId { get { return UserIdval; } set { UserIdval = value; } }

        public string UserName { get { return UserNameval; } set { UserNameval = value; } }
        public string LoginName { get { return LoginNameval; } set { LoginNameval = value; } }
    }
}
