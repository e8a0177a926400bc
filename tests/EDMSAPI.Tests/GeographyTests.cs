/*
 * Tests the geography masters through the HTTP API: states, districts, talukas, divisions with
 * their sub-divisions, gram panchayats, villages and their areas. Parent rows come from Masters
 * helpers and are chained where a row needs one, a district getting a state id, a taluka a
 * district id and a village a taluka id. Most tests add rows, read them back by id and in the
 * lists, change one through Post, break a uniqueness or required-field rule to get 400, and then
 * delete one and see it gone. Duplicate checks answer an array of errors with a Message each,
 * while refusing to delete a parent still in use answers a bare JSON string.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EDMSAPI.Tests
{
    public class GeographyTests
    {
        /// <summary>
        /// Signs in but checks no status, unlike Api.Put and Api.Get, so a test can assert on an
        /// expected 400 and read its body.
        /// </summary>
        private static Tuple<HttpStatusCode, JToken> Send(HttpMethod method, string path, object body = null)
        {
            return Api.Send(method, path, body);
        }

        [Fact]
        public void DistrictsAreAddedListedChangedAndDeleted()
        {
            object stateId = Masters.State()["StateId"];
            // Two districts in one state: first is read, changed and deleted, and second is found
            // in the list and later given first's name.
            JToken first = Masters.District(stateId), second = Masters.District(stateId);
            int id = (int)first["DistrictId"];
            // GetDistricts/{id} answers an array whose row also carries the state's name.
            JToken read = Api.Get("Districts/GetDistricts/" + id)[0];
            Assert.Equal((string)first["DistrictName"], (string)read["DistrictName"]);
            Assert.False(string.IsNullOrEmpty((string)read["StateName"]));
            Assert.Contains(Api.Get("Districts/GetDistrictsList"), d => (int)d["DistrictId"] == (int)second["DistrictId"]);

            first["DistrictRegionalName"] = "Changed";
            Api.Assert(Send(HttpMethod.Post, "Districts/PostDistricts", first), HttpStatusCode.OK);
            Assert.Equal("Changed", (string)Api.Get("Districts/GetDistricts/" + id)[0]["DistrictRegionalName"]);

            // second is the JSON that its insert answered, id included, so this Post is an update;
            // the name rule holds on a change, not only on an insert.
            second["DistrictName"] = first["DistrictName"];
            Tuple<HttpStatusCode, JToken> duplicate = Send(HttpMethod.Post, "Districts/PostDistricts", second);
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.Item1);
            Assert.Equal("Duplicate District Name", (string)duplicate.Item2[0]["Message"]);

            // first has no talukas, so its delete goes through; the next test shows the refusal
            // for a district that has one.
            Api.Assert(Send(HttpMethod.Delete, "Districts/DeleteDistricts/" + id), HttpStatusCode.OK);
            Assert.Empty(Api.Get("Districts/GetDistricts/" + id));
        }

        [Fact]
        public void AStateADistrictAndATalukaInUseAreNotDeleted()
        {
            JToken district = Masters.District(Masters.State()["StateId"]);
            JToken taluka = Masters.Taluka(district["DistrictId"]);
            // The village puts the taluka in use, the taluka the district and the district the
            // state, so each of the three deletes below is refused.
            Masters.Village(taluka["TalukaId"]);

            Tuple<HttpStatusCode, JToken> state = Send(HttpMethod.Delete, "States/DeleteStates/" + district["StateId"]);
            Assert.Equal(HttpStatusCode.BadRequest, state.Item1);
            // The refusal body is a JSON string compared whole, not an array of errors.
            Assert.Equal("Selected State Name used in Districts", (string)state.Item2);
            Tuple<HttpStatusCode, JToken> inUse = Send(HttpMethod.Delete, "Districts/DeleteDistricts/" + district["DistrictId"]);
            Assert.Equal(HttpStatusCode.BadRequest, inUse.Item1);
            Assert.Equal("Selected District Name used in Talukas", (string)inUse.Item2);
            Tuple<HttpStatusCode, JToken> used = Send(HttpMethod.Delete, "Talukas/DeleteTalukas/" + taluka["TalukaId"]);
            Assert.Equal(HttpStatusCode.BadRequest, used.Item1);
            Assert.Equal("Selected Taluka Name used in VillageCityTowns", (string)used.Item2);
            // The refused delete leaves the taluka in place: the read by id still finds exactly
            // one row.
            Assert.Single(Api.Get("Talukas/GetTalukas/" + taluka["TalukaId"]));
        }

        [Fact]
        public void TalukasAreAddedListedChangedAndDeleted()
        {
            object districtId = Masters.District(Masters.State()["StateId"])["DistrictId"];
            JToken first = Masters.Taluka(districtId), second = Masters.Taluka(districtId);
            int id = (int)first["TalukaId"];
            // GetTalukasList/{id} also filters by id and answers an array.
            Assert.Equal((string)first["TalukaName"], (string)Api.Get("Talukas/GetTalukasList/" + id)[0]["TalukaName"]);

            // A new random short name of five hex digits, most likely unused, so the update is not
            // refused as a duplicate.
            first["TalukaShortName"] = Api.Short();
            Api.Assert(Send(HttpMethod.Post, "Talukas/PostTalukas", first), HttpStatusCode.OK);
            Assert.Equal((string)first["TalukaShortName"], (string)Api.Get("Talukas/GetTalukas/" + id)[0]["TalukaShortName"]);
            // All fields but TalukaName are filled, so the 400 comes from the empty name.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Put, "Talukas/PutTalukas", new { TalukaName = "", TalukaRegionalName = "x", TalukaShortName = "x", DistrictId = districtId }).Item1);

            Api.Assert(Send(HttpMethod.Delete, "Talukas/DeleteTalukas/" + second["TalukaId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("Talukas/GetTalukas/" + second["TalukaId"]));
        }

        [Fact]
        public void DuplicateCountsSeeAnExistingNameAndIgnoreTheRowsOwnId()
        {
            JToken district = Masters.District(Masters.State()["StateId"]);
            JToken taluka = Masters.Taluka(district["DistrictId"]);
            // The count actions count rows with the given name other than the given id. Id 0
            // matches no row, so the district itself is counted and the answer is 1, while passing
            // its own id leaves it out and gives 0.
            string query = "?DistrictName=" + district["DistrictName"] + "&DistrictId=";
            // The count comes back as a bare JSON number, read as a long.
            Assert.Equal(1, (long)Api.Get("Districts/GetDuplicateDistrictNameCount" + query + "0"));
            Assert.Equal(0, (long)Api.Get("Districts/GetDuplicateDistrictNameCount" + query + district["DistrictId"]));
            // The taluka's short name and name are checked the same way: 1 when id 0 excludes
            // nothing, 0 when its own id excludes it.
            Assert.Equal(1, (long)Api.Get("Talukas/GetDuplicateTalukaShortNameCount?TalukaShortName=" + taluka["TalukaShortName"] + "&TalukaId=0"));
            Assert.Equal(0, (long)Api.Get("Talukas/GetDuplicateTalukaNameCount?TalukaName=" + taluka["TalukaName"] + "&TalukaId=" + taluka["TalukaId"]));
        }

        [Fact]
        public void DivisionsAndSubDivisionsAreAddedChangedAndDeleted()
        {
            // Two divisions: division is renamed and its new name offered again on an insert, and
            // other is the parent of the second sub-division and is deleted at the end.
            JToken division = Masters.Division(), other = Masters.Division();
            int id = (int)division["DivisionId"];
            division["DivisionName"] = Api.Unique("Renamed");
            Api.Assert(Send(HttpMethod.Post, "Divisions/PostDivisions", division), HttpStatusCode.OK);
            Assert.Equal((string)division["DivisionName"], (string)Api.Get("Divisions/GetDivisionsList/" + id)[0]["DivisionName"]);
            // The insert reuses the renamed division's name with a fresh short name, so the
            // refusal is for the name.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Put, "Divisions/PutDivisions", new { DivisionName = division["DivisionName"], DivisionRegionalName = "x", DivisionShortName = Api.Short() }).Item1);

            JToken subDivision = Masters.SubDivision(id), second = Masters.SubDivision(other["DivisionId"]);
            JToken read = Api.Get("SubDivisions/GetSubDivisions/" + subDivision["SubDivisionId"])[0];
            Assert.Equal((string)division["DivisionName"], (string)read["DivisionName"]);
            // Copying both name and short name from a sub-division in another division trips two
            // checks, so uniqueness spans divisions, and the two messages must come back in this
            // order.
            second["SubDivisionName"] = subDivision["SubDivisionName"];
            second["SubDivisionShortName"] = subDivision["SubDivisionShortName"];
            Tuple<HttpStatusCode, JToken> duplicate = Send(HttpMethod.Post, "SubDivisions/PostSubDivisions", second);
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.Item1);
            Assert.Equal(new[] { "Duplicate Sub Division Name", "Duplicate Sub Division Short Name" }, duplicate.Item2.Select(e => (string)e["Message"]));

            // The sub-division goes first, so other has no sub-division left when it is deleted.
            Api.Assert(Send(HttpMethod.Delete, "SubDivisions/DeleteSubDivisions/" + second["SubDivisionId"]), HttpStatusCode.OK);
            // The list by id answers an empty array once the row is gone.
            Assert.Empty(Api.Get("SubDivisions/GetSubDivisionsList/" + second["SubDivisionId"]));
            Api.Assert(Send(HttpMethod.Delete, "Divisions/DeleteDivisions/" + other["DivisionId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("Divisions/GetDivisions/" + other["DivisionId"]));
        }

        [Fact]
        public void GramPanchayatsAreAddedListedChangedAndDeleted()
        {
            string name = Api.Unique("Panchayat");
            // first uses one text for its name and its regional name; second only has to be found
            // in the full list.
            JToken first = Api.Put("GramPanchayats", new { GramPanchayatName = name, GramPanchayatRegionalName = name, GramPanchayatShortName = Api.Short(), CrUserId = 1 });
            JToken second = Api.Put("GramPanchayats", new { GramPanchayatName = Api.Unique("Panchayat"), GramPanchayatRegionalName = "x", GramPanchayatShortName = Api.Short(), CrUserId = 1 });
            int id = (int)first["GramPanchayatId"];
            Assert.Equal(name, (string)Api.Get("GramPanchayats/GetGramPanchayats/" + id)[0]["GramPanchayatName"]);
            Assert.Contains(Api.Get("GramPanchayats/GetGramPanchayats"), g => (int)g["GramPanchayatId"] == (int)second["GramPanchayatId"]);
            Assert.Contains(Api.Get("GramPanchayats/GetGramPanchayatsList"), g => (string)g["GramPanchayatName"] == name);

            first["GramPanchayatRegionalName"] = "Changed";
            Api.Assert(Send(HttpMethod.Post, "GramPanchayats/PostGramPanchayats", first), HttpStatusCode.OK);
            Assert.Equal("Changed", (string)Api.Get("GramPanchayats/GetGramPanchayats/" + id)[0]["GramPanchayatRegionalName"]);
            // Inserting first's name again with a new short name is refused.
            Tuple<HttpStatusCode, JToken> duplicate = Send(HttpMethod.Put, "GramPanchayats/PutGramPanchayats", new { GramPanchayatName = name, GramPanchayatRegionalName = "x", GramPanchayatShortName = Api.Short() });
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.Item1);
            // With id 0 excluding no row the count for the name is still 1, so the refused insert
            // stored nothing.
            Assert.Equal(1, (long)Api.Get("GramPanchayats/GetDuplicateGramPanchayatNameCount?GramPanchayatName=" + name + "&GramPanchayatId=0"));

            Api.Assert(Send(HttpMethod.Delete, "GramPanchayats/DeleteGramPanchayats/" + id), HttpStatusCode.OK);
            Assert.Empty(Api.Get("GramPanchayats/GetGramPanchayats/" + id));
        }

        [Fact]
        public void VillagesAreAddedListedByCommandAreaChangedAndDeleted()
        {
            object talukaId = Masters.Taluka(Masters.District(Masters.State()["StateId"])["DistrictId"])["TalukaId"];
            // One village inside the command area (Y) and one outside (N), both in one taluka, to
            // test the list filter.
            JToken inside = Masters.Village(talukaId, "Y"), outside = Masters.Village(talukaId, "N");
            int id = (int)inside["VillCityTownId"];
            JToken read = Api.Get("VillageCityTowns/GetVillageCityTowns?VillCityTownId=" + id)[0];
            // The read answers display names: the type as Rural and the Y flag as Yes.
            Assert.Equal("Rural", (string)read["VillCityTownTypeName"]);
            Assert.Equal("Yes", (string)read["VillCityTownWithinCommandAreaName"]);
            Assert.Contains(Api.Get("VillageCityTowns/GetVillageCityTowns"), v => (int)v["VillCityTownId"] == (int)outside["VillCityTownId"]);
            // Only villages flagged Y are listed: inside appears and outside does not.
            JToken withinList = Api.Get("VillageCityTowns/GetVillageCityTownsList?VillCityTownWithinCommandArea=Y");
            Assert.Contains(withinList, v => (int)v["VillCityTownId"] == id);
            Assert.DoesNotContain(withinList, v => (int)v["VillCityTownId"] == (int)outside["VillCityTownId"]);

            inside["VillCityTownWithinCommandArea"] = "N";
            Api.Assert(Send(HttpMethod.Post, "VillageCityTowns/PostVillageCityTowns", inside), HttpStatusCode.OK);
            // After the change to N, filtering by this id together with Y finds nothing, so the
            // filter reads the stored flag.
            Assert.Empty(Api.Get("VillageCityTowns/GetVillageCityTownsList?VillCityTownId=" + id + "&VillCityTownWithinCommandArea=Y"));
            outside["VillCityTownName"] = inside["VillCityTownName"];
            // Giving outside the name of inside turns the update into a duplicate, which is
            // refused.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Post, "VillageCityTowns/PostVillageCityTowns", outside).Item1);

            Api.Assert(Send(HttpMethod.Delete, "VillageCityTowns/DeleteVillageCityTowns/" + id), HttpStatusCode.OK);
            Assert.Empty(Api.Get("VillageCityTowns/GetVillageCityTowns?VillCityTownId=" + id));
        }

        [Fact]
        public void AreasAreListedByVillageChangedAndDeleted()
        {
            // Every area here hangs off one route, which needs a section; two villages give one
            // that holds several areas and one that holds a single area to delete.
            object routeId = Masters.Route(Masters.Section()["SectionId"])["RouteId"];
            object village = Masters.Village()["VillCityTownId"], otherVillage = Masters.Village()["VillCityTownId"];
            // Adds an area under the shared route in the given village, with a fresh name and
            // short name each time.
            Func<object, JToken> area = villageId => Api.Put("VillageTownCityAreas", new { VillCityTownId = villageId, AreaName = Api.Unique("Area"), AreaRegionalName = "x", AreaShortName = Api.Short(), RouteId = routeId, CrUserId = 1 });
            JToken first = area(village), second = area(village), other = area(otherVillage);

            // The list for a village holds exactly first and second; the ids are sorted on both
            // sides, so the order the list comes in does not matter.
            JToken list = Api.Get("VillageTownCityAreas/GetVillageTownCityAreasList/" + village);
            Assert.Equal(new[] { (int)first["AreaId"], (int)second["AreaId"] }.OrderBy(i => i), list.Select(a => (int)a["AreaId"]).OrderBy(i => i));
            Assert.False(string.IsNullOrEmpty((string)Api.Get("VillageTownCityAreas/GetVillageTownCityAreas/" + first["AreaId"])[0]["RouteName"]));
            // RouteId 0 matches no route, yet the area is stored and read back as one row, so the
            // read by id keeps areas that lack a route.
            JToken noRoute = Api.Put("VillageTownCityAreas", new { VillCityTownId = village, AreaName = Api.Unique("Area"), AreaRegionalName = "x", AreaShortName = Api.Short(), RouteId = 0, CrUserId = 1 });
            Assert.Single(Api.Get("VillageTownCityAreas/GetVillageTownCityAreas/" + noRoute["AreaId"]));

            first["AreaRegionalName"] = "Changed";
            Api.Assert(Send(HttpMethod.Post, "VillageTownCityAreas/PostVillageTownCityAreas", first), HttpStatusCode.OK);
            Assert.Equal("Changed", (string)Api.Get("VillageTownCityAreas/GetVillageTownCityAreas/" + first["AreaId"])[0]["AreaRegionalName"]);
            // A new area in the same village with first's name is refused.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Put, "VillageTownCityAreas/PutVillageTownCityAreas", new { VillCityTownId = village, AreaName = first["AreaName"], AreaRegionalName = "x", AreaShortName = Api.Short(), RouteId = routeId }).Item1);

            // other was otherVillage's only area, so that village's list is empty after the
            // delete.
            Api.Assert(Send(HttpMethod.Delete, "VillageTownCityAreas/DeleteVillageTownCityAreas/" + other["AreaId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("VillageTownCityAreas/GetVillageTownCityAreasList/" + otherVillage));
        }
    }
}
