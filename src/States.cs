/*
 * State record: StateName, StateRegionalName and StateShortName are required with maximum lengths
 * of 50, 100 and 5. StateId and the CrUserId/CrDateTime and UpUserId/UpDateTime pairs carry no
 * attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace  EDMSAPI
{

    public class States
    {
        private int StateId1;
        private string strStateName;
        private string strStateRegionalName;
        private string strStateShortName;
        private int CrUserId1;
        private DateTime CrDateTime1;
        private int UpUserId1;
        private DateTime UpDateTime1;

        public int StateId
        {
            get { return StateId1; }
            set { StateId1 = value; }
        }
        [Required]
		[StringLength(50)]
        public string StateName
		{
			get
			{
				return strStateName;
            }
			set
			{
                strStateName = value;
            }
		}
        [Required]
		[StringLength(100)]
        public string StateRegionalName
		{
			get
			{
				return strStateRegionalName;
            }
			set
			{
                strStateRegionalName = value;
            }
		}
        /// <summary>
        /// StringLength only caps the length at five characters. An empty short name is rejected by
        /// [Required], which disallows empty strings by default.
        /// </summary>
        [Required]
		[StringLength(5)]
        public string StateShortName
		{
			get
			{
				return strStateShortName;
            }
			set
			{
                strStateShortName = value;
            }
		}
        public int CrUserId
        {
            get { return CrUserId1; }
            set { CrUserId1 = value; }
        }
        /// <summary>
        /// Unset DateTime properties read as DateTime.MinValue rather than null.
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

    }
}
