/*
 * Tests the report loader. Posting a report path answers the report's name, its data sets and a
 * key, and GetResource with that key must answer the same JSON. A path that climbs out of the
 * reports folder and a report that does not exist must both be answered with a non-OK status.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EDMSAPI.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The anonymous member name makes the body's property "reportPath".
        /// </summary>
        private static Tuple<HttpStatusCode, JToken> Load(string reportPath)
        {
            return Api.Send(HttpMethod.Post, "Report/PostReportAction", new { reportPath });
        }

        [Fact]
        public void AReportIsLoadedAndKeptUnderItsKey()
        {
            Tuple<HttpStatusCode, JToken> answer = Load("Customers.rdl");

            Api.Assert(answer, HttpStatusCode.OK);
            Assert.Equal("Customers", (string)answer.Item2["reportName"]);
            JToken dataSet = answer.Item2["dataSets"].Single();
            Assert.Equal("Customers", (string)dataSet["name"]);
            // The field names must come back in the order Id, Name, Email.
            Assert.Equal(new[] { "Id", "Name", "Email" }, dataSet["fields"].Select(f => (string)f));
            JToken kept = Api.Get("Report/GetResource?key=" + answer.Item2["key"] + "&resourcetype=report&isPrint=false");
            Assert.True(JToken.DeepEquals(answer.Item2, kept));
            // An unknown key answers a JSON null, not an error status.
            Assert.Equal(JTokenType.Null, Api.Get("Report/GetResource?key=unknown&resourcetype=report&isPrint=false").Type);
        }

        [Fact]
        public void APathOutsideTheReportsFolderIsRefused()
        {
            Tuple<HttpStatusCode, JToken> answer = Load("../Web.config");

            Assert.NotEqual(HttpStatusCode.OK, answer.Item1);
            // The body must not contain the configuration file's startup setting. The
            // null-conditional and the fallback to "" let a missing body count as empty.
            Assert.DoesNotContain("owin:AppStartup", answer.Item2?.ToString() ?? "");
        }

        [Fact]
        public void AMissingReportIsAnError()
        {
            Assert.NotEqual(HttpStatusCode.OK, Load("Missing.rdl").Item1);
        }
    }
}
