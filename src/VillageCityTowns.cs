/*
 * Holds one village, city or town record as plain properties, each backed by its own private field
 * with no logic in the accessors. The annotations mark the three names and TalukaId, type and
 * command-area flag as required, and cap the names' lengths. A validator applies them, while
 * assignment does not. The record keeps codes and ids for its taluka, gram panchayat, section and
 * route, alongside separate text fields for their names. None of those text fields is computed
 * from its id, so callers must fill both.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EDMSAPI
{
    public class VillageCityTowns
    {
        private int VillCityTownIdval;
        private string VillCityTownNameval;
        private string VillCityTownRegionalNameval;
        private string VillCityTownShortNameval;
        private string VillCityTownPinval;
        private int TalukaIdval;
        private Char VillCityTownTypeval;
        private Char VillCityTownWithinCommandAreaval;
        private int GramPanchayatIdval;
        private int SectionIdval;
        private int RouteIdval;
        private int CrUserIdval;
        private DateTime CrDateTimeval;
        private int UpUserIdval;
        private DateTime UpDateTimeval;
        private string VillCityTownTypeNameval;
        private string TalukaNameval;
        private string VillCityTownWithinCommandAreaNameval;
        private string GramPanchayatNameval;
        private string SectionNameval;
        private string RouteNameval;

        public int VillCityTownId { get { return VillCityTownIdval; } set { VillCityTownIdval = value; } }
        /// <summary>
        /// Required rejects null, empty and whitespace-only names, and the name may be up to 50
        /// characters.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string VillCityTownName { get { return VillCityTownNameval; } set { VillCityTownNameval = value; } }
        [Required]
        [StringLength(100)]
        public string VillCityTownRegionalName
        {
            get
            {
                return VillCityTownRegionalNameval;
            }

            set
            {
                VillCityTownRegionalNameval = value;
            }
        }
        /// <summary>
        /// The short name here may be up to 8 characters, so a 6-character code passes, which the
        /// 5-character limit in SubDivisions and Talukas would reject.
        /// </summary>
        [StringLength(8)]
        [Required]
        public string VillCityTownShortName { get { return VillCityTownShortNameval; } set { VillCityTownShortNameval = value; } }
        /// <summary>
        /// The pin is a string with no attribute, so any text, including leading zeros or an empty
        /// value, is kept exactly as given.
        /// </summary>
        public string VillCityTownPin { get { return VillCityTownPinval; } set { VillCityTownPinval = value; } }
        /// <summary>
        /// TalukaId is an int and never null, so Required passes even when it is left at 0.
        /// </summary>
        [Required]
        public int TalukaId
        {
            get
            {
                return TalukaIdval;
            }

            set
            {
                TalukaIdval = value;
            }
        }
        /// <summary>
        /// For a char, Required does not reject the default '\0', because a value type is never
        /// null. An unset type therefore still validates.
        /// </summary>
        [Required]
        public char VillCityTownType
        {
            get
            {
                return VillCityTownTypeval;
            }

            set
            {
                VillCityTownTypeval = value;
            }
        }
        /// <summary>
        /// This is a single-character flag under the same rule: Required cannot detect an unset
        /// '\0'. VillCityTownWithinCommandAreaName holds its text separately.
        /// </summary>
        [Required]
        public char VillCityTownWithinCommandArea
        {
            get
            {
                return VillCityTownWithinCommandAreaval;
            }

            set
            {
                VillCityTownWithinCommandAreaval = value;
            }
        }
        /// <summary>
        /// GramPanchayatId, SectionId and RouteId carry no attributes, so validation accepts 0 or
        /// any other value for them.
        /// </summary>
        public int GramPanchayatId
        {
            get
            {
                return GramPanchayatIdval;
            }

            set
            {
                GramPanchayatIdval = value;
            }
        }
        public int SectionId
        {
            get
            {
                return SectionIdval;
            }

            set
            {
                SectionIdval = value;
            }
        }
        public int RouteId
        {
            get
            {
                return RouteIdval;
            }

            set
            {
                RouteIdval = value;
            }
        }
        /// <summary>
        /// None of the creation and update fields is annotated. Unset user ids read as 0 and unset
        /// times as DateTime.MinValue.
        /// </summary>
        public int CrUserId
        {
            get
            {
                return CrUserIdval;
            }

            set
            {
                CrUserIdval = value;
            }
        }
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
        /// This text is stored independently of VillCityTownType, so setting the type char leaves
        /// it unchanged. The same holds for each name field below and its id.
        /// </summary>
        public string VillCityTownTypeName { get { return VillCityTownTypeNameval; }set { VillCityTownTypeNameval = value; } }
        public string TalukaName
        {
            get
            {
                return TalukaNameval;
            }

            set
            {
                TalukaNameval = value;
            }
        }
        public string VillCityTownWithinCommandAreaName { get { return VillCityTownWithinCommandAreaNameval; }set { VillCityTownWithinCommandAreaNameval = value; } }
        public string GramPanchayatName
        {
            get
            {
                return GramPanchayatNameval;
            }

            set
            {
                GramPanchayatNameval = value;
            }
        }
        public string SectionName { get { return SectionNameval; } set { SectionNameval = value; } }
        public string RouteName { get { return RouteNameval; } set { RouteNameval = value; } }
    }
}
