/*
 * Holds one year record as plain properties over private backing fields. It stores start and end
 * dates, a one-character status, audit fields and a description. Required is placed only on
 * value-type members, and a value type is never null, so those checks pass even for default
 * values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EDMSAPI
{
    public class Years
    {
        private int YearIdval;
        private DateTime YearStartDateval;
        private DateTime YearEndDateval;
        private char YearStatusval;
        private int CrUserIdval;
        private DateTime CrDateTimeval;
        private int UpUserIdval;
        private DateTime UpDateTimeval;
        private string YearsDescriptionval;

        public int YearId { get { return YearIdval; } set { YearIdval = value; } }
        /// <summary>
        /// An unset DateTime reads as DateTime.MinValue and still passes Required. Start and end
        /// are validated separately, and their order is not compared here.
        /// </summary>
        [Required]
        public DateTime YearStartDate { get { return YearStartDateval; } set { YearStartDateval = value; } }
        [Required]
        public DateTime YearEndDate
        {
            get
            {
                return YearEndDateval;
            }

            set
            {
                YearEndDateval = value;
            }
        }
        /// <summary>
        /// Unset, the status reads as '\0', which Required does not reject.
        /// </summary>
        [Required]
        public char YearStatus
        {
            get
            {
                return YearStatusval;
            }

            set
            {
                YearStatusval = value;
            }
        }
        /// <summary>
        /// CrUserId and CrDateTime are marked Required here, yet a 0 id and a DateTime.MinValue
        /// time both pass.
        /// </summary>
        [Required]
        public int CrUserId { get { return CrUserIdval; } set { CrUserIdval = value; } }
        [Required]
        public DateTime CrDateTime { get { return CrDateTimeval; } set { CrDateTimeval = value; } }
        public int UpUserId { get { return UpUserIdval; } set { UpUserIdval = value; } }
        public DateTime UpDateTime { get { return UpDateTimeval; } set { UpDateTimeval = value; } }
        /// <summary>
        /// The description is stored independently, so changing the dates does not update it.
        /// </summary>
        public string YearsDescription
        {
            get
            {
                return YearsDescriptionval;
            }

            set
            {
                YearsDescriptionval = value;
            }
        }
    }
}
