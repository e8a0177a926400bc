/*
 * Carries only an area's id, name and short name, as plain properties with no validation
 * attributes, so null values are accepted.
 */
using System.Web;

namespace EDMSAPI
{
    public class VillageTownCityAreasList
    {
        private int AreaIdval;
        private string AreaNameval;
        private string AreaShortNameval;

        public int AreaId { get { return AreaIdval; } set { AreaIdval = value; } }
        public string AreaName { get { return AreaNameval; } set { AreaNameval = value; } }
        public string AreaShortName { get { return AreaShortNameval; } set { AreaShortNameval = value; } } }
}
