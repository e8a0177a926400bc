/*
 * Tests the billing masters end to end through the running program's HTTP API: public holidays,
 * receipt heads, routes, sections and years. Each test makes its own rows with random names from
 * Api.Unique and Api.Short, or with random far-off dates, so that it is unlikely to collide with
 * rows from earlier runs. It then reads the rows back by id and in the lists, changes one with a
 * Post, breaks a rule to get 400 Bad Request, and deletes one. Api.Put and Api.Get assert 200
 * themselves, while the local Send hands back the status so that a test can expect a refusal. All
 * tests share the program's one database, so most look for their own rows with Contains rather
 * than comparing whole lists.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EDMSAPI.Tests
{
    public class BillingTests
    {
        /// <summary>
        /// Signs in as Api.Send does but checks no status, so the caller can assert on a 400 answer
        /// and read its body.
        /// </summary>
        private static Tuple<HttpStatusCode, JToken> Send(HttpMethod method, string path, object body = null)
        {
            return Api.Send(method, path, body);
        }

        [Fact]
        public void PublicHolidaysKeepTheirDateAndOneHolidayADate()
        {
            var random = new Random();
            // Adding up to 300000 days to the start of 2200 spreads dates over about 820 years,
            // which keeps this run's holidays apart from real ones and most likely from earlier
            // runs; other is the next day, so the two holidays never share a date.
            DateTime date = new DateTime(2200, 1, 1).AddDays(random.Next(0, 300000)), other = date.AddDays(1);
            JToken first = Api.Put("PublicHolidays", new { PublicHolidayDate = date.ToString("yyyy-MM-dd"), PublicHolidayName = Api.Unique("Holiday"), CrUserId = 1 });
            Api.Put("PublicHolidays", new { PublicHolidayDate = other.ToString("yyyy-MM-dd"), PublicHolidayName = Api.Unique("Holiday"), CrUserId = 1 });
            // GetPublicHolidays/{id} answers an array whose row [0] is the holiday; the date is
            // compared as a DateTime, so the JSON must parse to midnight of that day.
            Assert.Equal(date, (DateTime)Api.Get("PublicHolidays/GetPublicHolidays/" + first["PublicHolidayId"])[0]["PublicHolidayDate"]);
            Assert.Equal((string)first["PublicHolidayName"], (string)Api.Get("PublicHolidays/GetPublicHolidaysList/" + first["PublicHolidayId"])[0]["PublicHolidayName"]);

            // Reuses the second holiday's date under a new name; the first error's Message shows
            // that the refusal is for the date.
            Tuple<HttpStatusCode, JToken> duplicate = Send(HttpMethod.Put, "PublicHolidays/PutPublicHolidays", new { PublicHolidayDate = other.ToString("yyyy-MM-dd"), PublicHolidayName = "Again" });
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.Item1);
            Assert.Equal("Duplicate Holiday Date", (string)duplicate.Item2[0]["Message"]);
            // first is the JSON that the insert answered, so it carries PublicHolidayId, and
            // posting it back updates that row rather than adding one.
            first["PublicHolidayName"] = "Changed";
            Api.Assert(Send(HttpMethod.Post, "PublicHolidays/PostPublicHolidays", first), HttpStatusCode.OK);
            Assert.Equal("Changed", (string)Api.Get("PublicHolidays/GetPublicHolidays/" + first["PublicHolidayId"])[0]["PublicHolidayName"]);

            // After the delete, a Get by id still answers 200, with an empty array rather than
            // 404.
            Api.Assert(Send(HttpMethod.Delete, "PublicHolidays/DeletePublicHolidays/" + first["PublicHolidayId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("PublicHolidays/GetPublicHolidays/" + first["PublicHolidayId"]));
        }

        [Fact]
        public void ReceiptHeadsAreNumberedInTheirList()
        {
            JToken first = Api.Put("ReceiptHeads", new { ReceiptHeadDesc = Api.Unique("Head"), CrUserId = 1 });
            JToken second = Api.Put("ReceiptHeads", new { ReceiptHeadDesc = Api.Unique("Head"), CrUserId = 1 });
            JToken list = Api.Get("ReceiptHeads/GetReceiptHeadsList");
            // SrNo must run 1, 2, 3 and so on down the whole list, rows from other runs included;
            // a list of 7 rows must carry exactly 1 to 7 in order.
            Assert.Equal(Enumerable.Range(1, list.Count()), list.Select(r => (int)r["SrNo"]));
            // The head inserted later must get the higher SrNo, so the list keeps the later head
            // below the earlier one.
            Assert.True((int)list.Single(r => (int)r["ReceiptHeadId"] == (int)second["ReceiptHeadId"])["SrNo"]
                > (int)list.Single(r => (int)r["ReceiptHeadId"] == (int)first["ReceiptHeadId"])["SrNo"]);

            first["ReceiptHeadDesc"] = Api.Unique("Changed");
            Api.Assert(Send(HttpMethod.Post, "ReceiptHeads/PostReceiptHeads", first), HttpStatusCode.OK);
            Assert.Equal((string)first["ReceiptHeadDesc"], (string)Api.Get("ReceiptHeads/GetReceiptHeads/" + first["ReceiptHeadId"])[0]["ReceiptHeadDesc"]);
            // An empty ReceiptHeadDesc must be refused; only the status is checked here.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Put, "ReceiptHeads/PutReceiptHeads", new { ReceiptHeadDesc = "" }).Item1);
            Api.Assert(Send(HttpMethod.Delete, "ReceiptHeads/DeleteReceiptHeads/" + second["ReceiptHeadId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("ReceiptHeads/GetReceiptHeads/" + second["ReceiptHeadId"]));
        }

        [Fact]
        public void RoutesNeedAUniqueCodeAndDueDaysAboveZero()
        {
            JToken section = Masters.Section();
            // Two routes in one section: the first is read, refused twice and then changed, and
            // the second is listed and then deleted.
            JToken first = Masters.Route(section["SectionId"]), second = Masters.Route(section["SectionId"]);
            JToken read = Api.Get("Routes/GetRoutes/" + first["RouteId"]).Single();
            Assert.Equal((string)section["SectionName"], (string)read["SectionName"]);
            Assert.Contains(Api.Get("Routes/GetRoutes"), r => (int)r["RouteId"] == (int)second["RouteId"]);
            Assert.Contains(Api.Get("Routes/GetRoutesList"), r => (string)r["RouteCode"] == (string)second["RouteCode"]);

            // The body is valid apart from the first route's code, so the asserted message pins
            // the refusal on the duplicate code.
            Tuple<HttpStatusCode, JToken> duplicate = Send(HttpMethod.Put, "Routes/PutRoutes", new { RouteCode = first["RouteCode"], RouteName = Api.Unique("Route"), RouteRegionalName = "x", RouteBillDueDays = 10, SectionId = section["SectionId"] });
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.Item1);
            Assert.Equal("Duplicate Route Code", (string)duplicate.Item2[0]["Message"]);
            // A due-days value of 0 fails model validation, so the 400 carries a ModelState object
            // instead of the error array that the duplicate check answers.
            first["RouteBillDueDays"] = 0;
            Tuple<HttpStatusCode, JToken> noDays = Send(HttpMethod.Post, "Routes/PostRoutes", first);
            Assert.Equal(HttpStatusCode.BadRequest, noDays.Item1);
            Assert.NotNull(noDays.Item2["ModelState"]);
            // The same Post with a valid 30 succeeds, and the read-back shows the stored value.
            first["RouteBillDueDays"] = 30;
            Api.Assert(Send(HttpMethod.Post, "Routes/PostRoutes", first), HttpStatusCode.OK);
            Assert.Equal(30, (int)Api.Get("Routes/GetRoutes/" + first["RouteId"])[0]["RouteBillDueDays"]);

            Api.Assert(Send(HttpMethod.Delete, "Routes/DeleteRoutes/" + second["RouteId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("Routes/GetRoutes/" + second["RouteId"]));
        }

        [Fact]
        public void SectionsAreListedByType()
        {
            // One row each of types S, D and U, so that the list filter can be shown to include
            // and to leave out rows by type.
            JToken section = Masters.Section("S"), department = Masters.Section("D"), unit = Masters.Section("U");
            Func<string, int[]> listed = type => Api.Get("Sections/GetSectionsList?SectionType=" + type).Select(s => (int)s["SectionId"]).ToArray();
            Assert.Contains((int)section["SectionId"], listed("S"));
            Assert.DoesNotContain((int)department["SectionId"], listed("S"));
            // SectionType takes a comma-separated set: S,D must give the department but not the
            // unit.
            int[] both = listed("S,D");
            Assert.Contains((int)department["SectionId"], both);
            Assert.DoesNotContain((int)unit["SectionId"], both);
            // The type code D is shown as its description.
            Assert.Equal("Department", (string)Api.Get("Sections/GetSections/" + department["SectionId"])[0]["SectionTypeDisc"]);

            // The unit takes the section's name although their types differ, and is refused, so
            // section names must be unique across types.
            unit["SectionName"] = section["SectionName"];
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Post, "Sections/PostSections", unit).Item1);
            Api.Assert(Send(HttpMethod.Delete, "Sections/DeleteSections/" + unit["SectionId"]), HttpStatusCode.OK);
            // Filtering by type and SectionId together gives an empty list once the unit is
            // deleted.
            Assert.Empty(Api.Get("Sections/GetSectionsList?SectionType=U&SectionId=" + unit["SectionId"]));
        }

        [Fact]
        public void OpenYearsAreShownWithTheirDescription()
        {
            // A random start year from 3000 to 8999 keeps these rows clear of real years; each
            // year runs from 1 April to 31 March of the next.
            int start = new Random().Next(3000, 9000);
            JToken open = Api.Put("Years", new { YearStartDate = start + "-04-01", YearEndDate = (start + 1) + "-03-31", YearStatus = "O", CrUserId = 1, CrDateTime = DateTime.Now });
            // A closed year with the same dates is accepted, while the open insert below with them
            // is refused, so only an open year blocks a repeat of its dates.
            JToken closed = Api.Put("Years", new { YearStartDate = start + "-04-01", YearEndDate = (start + 1) + "-03-31", YearStatus = "C", CrUserId = 1, CrDateTime = DateTime.Now });
            JToken read = Api.Get("Years/GetYears/" + open["YearId"]).Single();
            // The description joins the two calendar years; a start of 5000 gives 5000-5001.
            Assert.Equal(start + "-" + (start + 1), (string)read["YearsDescription"]);
            Assert.Equal(new DateTime(start, 4, 1), (DateTime)read["YearStartDate"]);
            // GetYears leaves closed years out.
            Assert.DoesNotContain(Api.Get("Years/GetYears"), y => (int)y["YearId"] == (int)closed["YearId"]);
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Put, "Years/PutYears", new { YearStartDate = start + "-04-01", YearEndDate = (start + 1) + "-03-31", YearStatus = "O", CrUserId = 1 }).Item1);

            // Closing the open year through Post drops it from the read by id as well, which then
            // answers an empty array.
            open["YearStatus"] = "C";
            Api.Assert(Send(HttpMethod.Post, "Years/PostYears", open), HttpStatusCode.OK);
            Assert.Empty(Api.Get("Years/GetYears/" + open["YearId"]));
            Api.Assert(Send(HttpMethod.Delete, "Years/DeleteYears/" + closed["YearId"]), HttpStatusCode.OK);
        }
    }
}
