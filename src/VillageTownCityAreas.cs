/*
 * Holds one area record inside a village, city or town as plain properties over private backing
 * fields. The annotations require the three names and RouteId, and cap the names at 50, 100 and 8
 * characters. A validator applies these limits; setters never check them. RouteName is stored
 * beside RouteId as an independent field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EDMSAPI
{
    public class VillageTownCityAreas
    {
        private int AreaIdval;
        private int VillCityTownIdval;
        private string AreaNameval;
        private string AreaRegionalNameval;
        private string AreaShortNameval;
        private int RouteIdval;
        private int CrUserIdval;
        private DateTime CrDateTimeval;
        private int UpUserIdval;
        private DateTime UpDateTimeval;
        private string RouteNameval;

        public int AreaId { get { return AreaIdval; } set { AreaIdval = value; } }

        /// <summary>
        /// The parent VillCityTownId has no attribute, so validation accepts 0 or any other value
        /// for it.
        /// </summary>
        public int VillCityTownId { get { return VillCityTownIdval; } set { VillCityTownIdval = value; } }
        [Required]
        [StringLength(50)]
        public string AreaName { get { return AreaNameval; } set { AreaNameval = value; } }
        /// <summary>
        /// The regional name may be up to 100 characters, twice the limit on AreaName, and empty or
        /// whitespace-only values fail Required.
        /// </summary>
        [Required]
        [StringLength(100)]
        public string AreaRegionalName
        {
            get
            {
                return AreaRegionalNameval;
            }

            set
            {
                AreaRegionalNameval = value;
            }
        }
        /// <summary>
        /// The short name may be 8 characters at most, so a 9-character code fails.
        /// </summary>
        [Required]
        [StringLength(8)]
        public string AreaShortName { get { return AreaShortNameval; } set { AreaShortNameval = value; } }
        /// <summary>
        /// An int is never null, so Required passes even when RouteId is left at its default of 0.
        /// </summary>
        [Required]
        public int RouteId { get { return RouteIdval; } set { RouteIdval = value; } }
        public int CrUserId { get { return CrUserIdval; } set { CrUserIdval = value; } }
        public DateTime CrDateTime
        {
            get
            {
                return CrDateTimeval;
            }

            set
            {
                CrDateTimeval = value;
            }
        }
        public int UpUserId
        {
            get
            {
                return UpUserIdval;
            }

            set
            {
                UpUserIdval = value;
            }
        }
        public DateTime UpDateTime
        {
            get
            {
                return UpDateTimeval;
            }

            set
            {
                UpDateTimeval = value;
            }
        }
        /// <summary>
        /// Setting RouteId does not fill this field, so callers that change the route must set the
        /// name too.
        /// </summary>
        public string RouteName
        {
            get
            {
                return RouteNameval;
            }

            set
            {
                RouteNameval = value;
            }
        }
    }
}
