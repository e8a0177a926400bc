/*
 * Holds one role as a plain mutable object whose properties read and write private fields. Only
 * RoleName is validated, and only when a validator runs; the other properties accept any value.
 */
using System;

namespace EDMSAPI
{
    public class Roles
    {
        private int _RoleId;
        private string _RoleName;
        private int _CrUserId;
        private DateTime _CrDateTime;
        private int _UpUserId;
        private DateTime _UpDateTime;

        private int _RoleMenuId;

        public int RoleId
        {
            get { return _RoleId; }
            set { _RoleId = value; }
        }
        
        /// <summary>
        /// Required rejects null, empty and whitespace-only names, and StringLength(100) caps the
        /// length at 100 characters.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string RoleName
        {
            get { return _RoleName; }
            set { _RoleName = value; }
        }

        public int CrUserId
        {
            get { return _CrUserId; }
            set { _CrUserId = value; }
        }

        public DateTime CrDateTime
        {
            get { return _CrDateTime; }
            set { _CrDateTime = value; }
        }

        public int UpUserId
        {
            get { return _UpUserId; }
            set { _UpUserId = value; }
        }

        public DateTime UpDateTime
        {
            get { return _UpDateTime; }
            set { _UpDateTime = value; }
        }
        /// <summary>
        /// RoleMenuId sits beside the role's own fields with no attribute, so 0 or any other int is
        /// accepted.
        /// </summary>
        public int RoleMenuId
        {
            get { return _RoleMenuId; }
            set { _RoleMenuId = value; }
        }
    }
}
