/*
 * Holds one taluka record as plain properties over private backing fields, with annotations that
 * only a validator acts on. The name, regional name and short name are required and length-capped.
 * DistrictName is stored independently of DistrictId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EDMSAPI
{
    public class Talukas
    {
        private int TalukaIdval;
        private string TalukaNameval;
        private string TalukaRegionalNameval;
        private string TalukaShortNameval;
        private int DistrictIdval;
        private int CrUserIdval;
        private DateTime CrDateTimeval;
        private int UpUserIdval;
        private DateTime UpDateTimeval;
        private string DistrictNameval;

        public int TalukaId { get { return TalukaIdval; } set { TalukaIdval = value; } }
        [StringLength(50)]
        [Required]
        public string TalukaName { get { return TalukaNameval; } set { TalukaNameval = value; } }
        [Required]
        [StringLength(100)]
        public string TalukaRegionalName { get { return TalukaRegionalNameval; } set { TalukaRegionalNameval = value; } }
        /// <summary>
        /// The short name may be at most 5 characters, so a 6-character value fails, and Required
        /// also rejects an empty one.
        /// </summary>
        [StringLength(5)]
        [Required]
        public string TalukaShortName { get { return TalukaShortNameval; } set { TalukaShortNameval = value; } }
        /// <summary>
        /// DistrictId has no attribute, so validation accepts any value here, 0 included.
        /// </summary>
        public int DistrictId { get { return DistrictIdval; } set { DistrictIdval = value; } }
        public int CrUserId { get { return CrUserIdval; } set { CrUserIdval = value; } }
        public DateTime CrDateTime { get { return CrDateTimeval; } set { CrDateTimeval = value; } }
        public int UpUserId { get { return UpUserIdval; } set { UpUserIdval = value; } }
        public DateTime UpDateTime { get { return UpDateTimeval; } set { UpDateTimeval = value; } }
        public string DistrictName { get { return DistrictNameval; } set { DistrictNameval = value; } }
    }
}
