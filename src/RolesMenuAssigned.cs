/*
 * Holds one menu row of a role's menu assignment: a MenuId, four char flags, a RoleMenuId and
 * display names for the menu and its submodule. RolesMenuesBLL writes these rows through
 * RolesMenuAssignedService and fills them from query rows when reading.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace  EDMSAPI
{

    public class RolesMenuAssigned
    {

        private int MenuId1;
        private char RollAdd1;
        private char RollEdit1;
        private char RollDelete1;
        private char RollPrint1;
        private string strSubModuleName;
        private string strMenuName;
        private int RoleMenuId1;


        /// <summary>
        /// SubModuleName, MenuName and RoleMenuId carry no validation attributes.
        /// </summary>
        public string SubModuleName
        {
            get { return strSubModuleName; }
            set { strSubModuleName = value; }
        }
        public string MenuName
        {
            get { return strMenuName; }
            set { strMenuName = value; }
        }
        public int RoleMenuId
        {
            get { return RoleMenuId1; }
            set { RoleMenuId1 = value; }
        }
        [Required]
        public int MenuId
		{
			get
			{
				return MenuId1;
            }
			set
			{
                MenuId1 = value;
            }
		}
        [Required]
        public char RollAdd
		{
			get
			{
				return RollAdd1;
            }
			set
			{
                RollAdd1 = value;
            }
		}
        [Required]
        public char RollEdit
		{
			get
			{
				return RollEdit1;
            }
			set
			{
                RollEdit1 = value;
            }
		}
        [Required]
        public char RollDelete
		{
			get
			{
				return RollDelete1;
            }
			set
			{
                RollDelete1 = value;
            }
		}
        /// <summary>
        /// Unlike RollAdd, RollEdit and RollDelete, RollPrint has no [Required] attribute. An unset
        /// char reads as '\0'.
        /// </summary>
        public char RollPrint
		{
			get
			{
				return RollPrint1;
            }
			set
			{
                RollPrint1 = value;
            }
		}
    }
}
