/*
 * Carries only a village, city or town's id, name and short name, as plain properties with no
 * validation attributes. A null or overlong value is therefore accepted as is.
 */
using System.Web;

namespace EDMSAPI
{
    public class VillageCityTownsList
    {
        private int VillCityTownIdval;
        private string VillCityTownNameval;
        private string VillCityTownShortNameval;

        public int VillCityTownId { get { return VillCityTownIdval; } set { VillCityTownIdval = value; } }
        public string VillCityTownName { get { return VillCityTownNameval; } set { VillCityTownNameval = value; } }
        public string VillCityTownShortName
        {
            get
            {
                return VillCityTownShortNameval;
            }

            set
            {
                VillCityTownShortNameval = value;
            }
        }
    }
}
