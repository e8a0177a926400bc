/*
 * Section record with data-annotation rules: SectionName, SectionRegionalName and SectionShortName
 * are required with maximum lengths of 50, 100 and 5. SectionType and SubDivisionId are also
 * required. SectionId, SubDivisionName, SectionTypeDisc and the CrUserId/CrDateTime and
 * UpUserId/UpDateTime pairs carry no attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EDMSAPI
{
    public class Sections
    {
        private int SectionId1;
        private string strSectionName;
        private string strSectionRegionalName;
        private string strSectionShortName;
        /// <summary>
        /// SectionType is a single char and reads as '\0' when unset.
        /// </summary>
        private char SectionType1;
        private int SubDivisionId1;
        private int CrUserId1;
        private DateTime CrDateTime1;
        private int UpUserId1;
        private DateTime UpDateTime1;
        private string strSubDivisionName;
        private string strSectionTypeDisc;

        public int SectionId
        {
            get { return SectionId1; }
            set { SectionId1 = value; }
        }
        [Required]
		[StringLength(50)]
        public string SectionName
		{
			get
			{
				return strSectionName;
            }
			set
			{
                strSectionName = value;
            }
		}
        [Required]
		[StringLength(100)]
        public string SectionRegionalName
		{
			get
			{
				return strSectionRegionalName;
            }
			set
			{
                strSectionRegionalName = value;
            }
		}
        /// <summary>
        /// This field has the shortest limit in the class, five characters at most. An empty value
        /// is rejected by [Required], not by StringLength.
        /// </summary>
        [Required]
		[StringLength(5)]
        public string SectionShortName
		{
			get
			{
				return strSectionShortName;
            }
			set
			{
                strSectionShortName = value;
            }
		}
        [Required]
        public char SectionType
		{
			get
			{
				return SectionType1;
            }
			set
			{
                SectionType1 = value;
            }
		}
        [Required]
        public int SubDivisionId
        {
            get { return SubDivisionId1; }
            set { SubDivisionId1 = value; }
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
        public string SubDivisionName
        {
            get { return strSubDivisionName; }
            set { strSubDivisionName = value; }
        }
        /// <summary>
        /// SectionTypeDisc is a separate string that nothing in this class derives from
        /// SectionType.
        /// </summary>
        public string SectionTypeDisc
        {
            get { return strSectionTypeDisc; }
            set { strSectionTypeDisc = value; }
        }

    }
}
