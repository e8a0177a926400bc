/*
 * Holds one title prefix record as plain properties over private backing fields. Its only
 * validated member is the prefix name, and the creation and update fields carry no attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EDMSAPI
{
    public class TitlePrefixes
    {
        private int TitlePrefixIdval;
        private string TitlePrefixNameval;
        private int CrUserIdval;
        private DateTime CrDateTimeval;
        private int UpUserIdval;
        private DateTime UpDateTimeval;


        public int TitlePrefixId { get { return TitlePrefixIdval; } set { TitlePrefixIdval = value; } }
        /// <summary>
        /// Null or empty prefixes fail Required, and any prefix longer than five characters fails
        /// StringLength.
        /// </summary>
        [Required]
        [StringLength(5)]
        public string TitlePrefixName { get { return TitlePrefixNameval; } set { TitlePrefixNameval = value; } }
        public int CrUserId { get { return CrUserIdval; } set { CrUserIdval = value; } }
        public DateTime CrDateTime { get { return CrDateTimeval; } set { CrDateTimeval = value; } }
        public int UpUserId { get { return UpUserIdval; } set { UpUserIdval = value; } }
        public DateTime UpDateTime { get { return UpDateTimeval; } set { UpDateTimeval = value; } }
    }
}
