/*
 * Holds one user record as plain properties, each reading and writing its own private backing
 * field with no logic in between. Only UserName and LoginName carry annotations, and both are
 * length limits without Required, so a validator accepts them null or empty. Role, section and
 * status each appear as a code plus a separate text field. Setting one never updates the other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EDMSAPI
{
    public class Users
    {
        private int UserIdval;
        private string UserNameval;
        private string LoginNameval;
        private string Passwordval;
        private string UserEmailIdval;
        private string UserMobileNoval;
        private int RoleIdval;
        private int SectionIdval;
        private char UserStatusval;
        private int CrUserIdval;
        private int UpUserIdval;
        private DateTime UpDateTimeval;
        private string RoleNameval;
        private string SectionNameval;
        private string UserStatusDescval;

        public int UserId { get { return UserIdval; } set { UserIdval = value; } }
        /// <summary>
        /// Null or empty passes, since there is no Required, while a name of 201 characters fails.
        /// </summary>
        [StringLength(200)]
        public string UserName
        {
            get
            {
                return UserNameval;
            }

            set
            {
                UserNameval = value;
            }
        }
        /// <summary>
        /// LoginName is capped at 8 characters, so a 9-character login fails, but a null login name
        /// passes because the field is not required.
        /// </summary>
        [StringLength(8)]
        public string LoginName { get { return LoginNameval; } set { LoginNameval = value; } }
        /// <summary>
        /// Password, email and mobile number carry no attributes, so validation places no limit on
        /// their presence, length or format.
        /// </summary>
        public string Password { get { return Passwordval; } set { Passwordval = value; } }
        public string UserEmailId { get { return UserEmailIdval; } set { UserEmailIdval = value; } }
        public string UserMobileNo { get { return UserMobileNoval; } set { UserMobileNoval = value; } }
        public int RoleId
        {
            get
            {
                return RoleIdval;
            }

            set
            {
                RoleIdval = value;
            }
        }
        public int SectionId
        {
            get
            {
                return SectionIdval;
            }

            set
            {
                SectionIdval = value;
            }
        }
        /// <summary>
        /// As a char, an unset status reads as '\0'. UserStatusDesc is a separate field and is not
        /// derived from this value.
        /// </summary>
        public char UserStatus
        {
            get
            {
                return UserStatusval;
            }

            set
            {
                UserStatusval = value;
            }
        }
         public int CrUserId { get { return CrUserIdval; } set { CrUserIdval = value; } }
        public int UpUserId { get { return UpUserIdval; } set { UpUserIdval = value; } }
        public DateTime UpDateTime { get { return UpDateTimeval; } set { UpDateTimeval = value; } }
        /// <summary>
        /// RoleName and SectionName are stored apart from RoleId and SectionId, so changing an id
        /// leaves the name as it was.
        /// </summary>
        public string RoleName { get { return RoleNameval; } set { RoleNameval = value; } }
        public string SectionName { get { return SectionNameval; } set { SectionNameval = value; } }
        public string UserStatusDesc
        {
            get
            {
                return UserStatusDescval;
            }

            set
            {
                UserStatusDescval = value;
            }
        }
    }
}
