/*
 * Header record for a role's menu assignment: the RoleMenuId, the RoleId it belongs to,
 * CrUserId/CrDateTime and UpUserId/UpDateTime pairs, the role name and a list of RolesMenuAssigned
 * rows. RolesMenuesBLL writes the header first and then each list entry under its RoleMenuId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace  EDMSAPI
{

    public class RolesMenues
    {
        private int RoleMenuId1;
        private int RoleId1;
        private int CrUserId1;
        private DateTime CrDateTime1;
        private int UpUserId1;
        private DateTime UpDateTime1;
        private string strRoleName1;
        /// <summary>
        /// Null unless set. PutRolesMenues and PostRolesMenues loop over it directly, so a null
        /// list throws inside their try and is rolled back.
        /// </summary>
        private List<RolesMenuAssigned> RolesMenuAssignedList1;

        public int RoleMenuId
        {
            get { return RoleMenuId1; }
            set { RoleMenuId1 = value; }
        }
        [Required]
        public int RoleId
        {
            get { return RoleId1; }
            set { RoleId1 = value; }
        }
        public int CrUserId
        {
            get { return CrUserId1; }
            set { CrUserId1 = value; }
        }
        /// <summary>
        /// Unset DateTime properties read as DateTime.MinValue.
        /// </summary>
        public DateTime CrDateTime
        {
            get { return CrDateTime1; }
            set { CrDateTime1 = value; }
        }
        public int UpUserId
        {
            get { return UpUserId1; }
            set { UpUserId1 = value; }
        }
        public DateTime UpDateTime
        {
            get { return UpDateTime1; }
            set { UpDateTime1 = value; }
        }
        public string RoleName
        {
            get { return strRoleName1; }
            set { strRoleName1 = value; }
        }
        public List<RolesMenuAssigned> RolesMenuAssignedList
        {
            get { return RolesMenuAssignedList1; }
            set { RolesMenuAssignedList1 = value; }
        }
    }
}
