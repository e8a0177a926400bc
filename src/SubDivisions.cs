/*
 * Holds one subdivision record as plain properties, each reading and writing only its own private
 * backing field. The data annotations on the name fields and on DivisionId describe limits that a
 * validator checks. Nothing in the class enforces them when a value is assigned, so any value can
 * be stored and read back until validation runs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EDMSAPI
{
    public class SubDivisions
    {
        private int SubDivisionIdval;
        private String SubDivisionNameval;
        private string SubDivisionRegionalNameval;
        private string SubDivisionShortNameval;
        private int DivisionIdval;
        private int CrUserIdval;
        private DateTime CrDateTimeval;
        private int UpUserIdval;
        private DateTime UpDateTimeval;
        private String DivisionNameval;
        
        public int SubDivisionId { get { return SubDivisionIdval; } set { SubDivisionIdval = value; } }
        /// <summary>
        /// Required rejects null, empty and whitespace-only names, and StringLength caps the name
        /// at 50 characters with no minimum, so a 51-character name fails while a 1-character one
        /// passes.
        /// </summary>
        [StringLength(50)]
        [Required]
        public string SubDivisionName { get { return SubDivisionNameval; } set { SubDivisionNameval = value; } }
        [Required]
        [StringLength(100)]
        public string SubDivisionRegionalName { get { return SubDivisionRegionalNameval; } set { SubDivisionRegionalNameval = value; } }
        [Required]
        [StringLength(5)]
        public string SubDivisionShortName { get { return SubDivisionShortNameval; } set { SubDivisionShortNameval = value; } }
        /// <summary>
        /// An int is never null, so Required passes even when DivisionId is left at its default of
        /// 0.
        /// </summary>
        [Required]
        public int DivisionId { get { return DivisionIdval; } set { DivisionIdval = value; } }
        public int CrUserId { get { return CrUserIdval; } set { CrUserIdval = value; } }
        public DateTime CrDateTime { get { return CrDateTimeval; } set { CrDateTimeval = value; } }
        public int UpUserId { get { return UpUserIdval; } set { UpUserIdval = value; } }
        public DateTime UpDateTime { get { return UpDateTimeval; } set { UpDateTimeval = value; } }
        public string DivisionName { get { return DivisionNameval; } set { DivisionNameval = value; } }
    }
}
