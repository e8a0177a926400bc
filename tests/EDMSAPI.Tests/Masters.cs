/*
 * Builds chains of parent and child master rows for tests. Each helper sends one anonymous object
 * through Api.Put and returns the row it gets back, and the caller passes that row's id field into
 * the next helper. The no-argument Village() walks the whole chain from State to District to
 * Taluka to Village. Section() adds its own Division and SubDivision, so every call adds new
 * parent rows instead of reusing existing ones. Nothing is kept between calls.
 */
using Newtonsoft.Json.Linq;

namespace EDMSAPI.Tests
{
    /// <summary>Adds master rows with unique names through the controllers' Put actions.</summary>
    public static class Masters
    {
        public static JToken State()
        {
            string name = Api.Unique("State");
            return Api.Put("States", new { StateName = name, StateRegionalName = name, StateShortName = Api.Short(), CrUserId = 1 });
        }

        public static JToken District(object stateId)
        {
            string name = Api.Unique("District");
            return Api.Put("Districts", new { DistrictName = name, DistrictRegionalName = name, DistrictShortName = Api.Short(), StateId = stateId, CrUserId = 1 });
        }

        public static JToken Taluka(object districtId)
        {
            string name = Api.Unique("Taluka");
            return Api.Put("Talukas", new { TalukaName = name, TalukaRegionalName = name, TalukaShortName = Api.Short(), DistrictId = districtId, CrUserId = 1 });
        }

        public static JToken Division()
        {
            string name = Api.Unique("Division");
            return Api.Put("Divisions", new { DivisionName = name, DivisionRegionalName = name, DivisionShortName = Api.Short(), CrUserId = 1 });
        }

        public static JToken SubDivision(object divisionId)
        {
            string name = Api.Unique("SubDivision");
            return Api.Put("SubDivisions", new { SubDivisionName = name, SubDivisionRegionalName = name, SubDivisionShortName = Api.Short(), DivisionId = divisionId, CrUserId = 1 });
        }

        /// <summary>
        /// The SubDivisionId argument is evaluated before the Sections put, so a Division and then
        /// a SubDivision are added first and their ids are read from the returned rows. SectionType
        /// defaults to "S".
        /// </summary>
        public static JToken Section(string type = "S")
        {
            string name = Api.Unique("Section");
            return Api.Put("Sections", new { SectionName = name, SectionRegionalName = name, SectionShortName = Api.Short(), SectionType = type, SubDivisionId = SubDivision(Division()["DivisionId"])["SubDivisionId"], CrUserId = 1 });
        }

        public static JToken Route(object sectionId)
        {
            string name = Api.Unique("Route");
            // RouteCode takes the short value instead of a name, and the bill due days are fixed
            // at 15.
            return Api.Put("Routes", new { RouteCode = Api.Short(), RouteName = name, RouteRegionalName = name, RouteBillDueDays = 15, SectionId = sectionId, CrUserId = 1 });
        }

        /// <summary>
        /// withinCommandArea goes directly into VillCityTownWithinCommandArea and defaults to "Y".
        /// The pin "411001" and the type "R" are the same for every village.
        /// </summary>
        public static JToken Village(object talukaId, string withinCommandArea = "Y")
        {
            string name = Api.Unique("Village");
            return Api.Put("VillageCityTowns", new { VillCityTownName = name, VillCityTownRegionalName = name, VillCityTownShortName = Api.Short(), VillCityTownPin = "411001", TalukaId = talukaId, VillCityTownType = "R", VillCityTownWithinCommandArea = withinCommandArea, CrUserId = 1 });
        }

        public static JToken Village()
        {
            return Village(Taluka(District(State()["StateId"])["DistrictId"])["TalukaId"]);
        }
    }
}
