/*
 * Route record with data-annotation rules: RouteCode, RouteName and RouteRegionalName are required
 * with maximum lengths of 5, 50 and 100. RouteBillDueDays is required and carries
 * GreaterthanzeroInteger, and SectionId is required. RouteId, SectionName and the
 * CrUserId/CrDateTime and UpUserId/UpDateTime pairs have no attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EDMSAPI
{
    public class Routes
    {
        private int RouteId1;
        private string strRouteCode;
        private string strRouteName;
        private string strRouteRegionalName;
        private int RouteBillDueDays1;
        private int SectionId1;
        private int CrUserId1;
        private DateTime CrDateTime1;
        private int UpUserId1;
        private DateTime UpDateTime1;
        private string strSectionName;

        public int RouteId
        {
            get { return RouteId1; }
            set { RouteId1 = value; }
        }
        /// <summary>
        /// StringLength sets only a maximum, so an empty code passes the length check and is
        /// rejected by [Required], which disallows empty strings by default.
        /// </summary>
        [Required]
		[StringLength(5)]
        public string RouteCode
		{
			get
			{
				return strRouteCode;
            }
			set
			{
                strRouteCode = value;
            }
		}
        [StringLength(50)]
        [Required]
        public string RouteName
		{
			get
			{
				return strRouteName;
            }
			set
			{
                strRouteName = value;
            }
		}
        [StringLength(100)]
        [Required]
        public string RouteRegionalName
		{
			get
			{
				return strRouteRegionalName;
            }
			set
			{
                strRouteRegionalName = value;
            }
		}
        [GreaterthanzeroInteger]
        [Required]
        public int RouteBillDueDays
		{
			get
			{
				return RouteBillDueDays1;
            }
			set
			{
                RouteBillDueDays1 = value;
            }
		}
        [Required]
        public int SectionId
        {
            get { return SectionId1; }
            set { SectionId1 = value; }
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
        /// <summary>
        /// SectionName is a separate string with no attributes, and nothing in this class ties it
        /// to SectionId.
        /// </summary>
        public string SectionName
        {
            get { return strSectionName; }
            set { strSectionName = value; }
        }
    }
}
