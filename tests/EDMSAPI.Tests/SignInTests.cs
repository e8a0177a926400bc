using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EDMSAPI.Tests
{
    public class SignInTests
    {
        [Fact]
        public void SignInAnswersATokenWithTheUsersSettings()
        {
            Tuple<HttpStatusCode, JObject> answer = Api.SignIn("admin", "admin");

            Assert.Equal(HttpStatusCode.OK, answer.Item1);
            Assert.False(string.IsNullOrEmpty((string)answer.Item2["access_token"]));
            Assert.Equal("bearer", (string)answer.Item2["token_type"]);
            Assert.Equal("admin", (string)answer.Item2["userName"]);
            Assert.Equal("1", (string)answer.Item2["UserId"]);
            foreach (string setting in new[] { "WebApiUrl", "ExportToExcelUrl", "ExportToWordUrl", "ExportToPdfUrl" })
                Assert.StartsWith("http://", (string)answer.Item2[setting]);
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            Tuple<HttpStatusCode, JObject> answer = Api.SignIn("admin", "wrong");

            Assert.Equal(HttpStatusCode.BadRequest, answer.Item1);
            Assert.Equal("invalid_grant", (string)answer.Item2["error"]);
            Assert.Equal("The user name or password is incorrect.", (string)answer.Item2["error_description"]);
        }

        [Fact]
        public void MasterDataNeedsAToken()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, Api.Send(HttpMethod.Get, "States/GetStates", signedIn: false).Item1);
        }

        [Fact]
        public void ReportDataNeedsNoToken()
        {
            Tuple<HttpStatusCode, JToken> answer = Api.Send(HttpMethod.Get, "Data/GetDataForReport", signedIn: false);

            Assert.Equal(HttpStatusCode.OK, answer.Item1);
            Assert.Equal(53, ((JArray)answer.Item2).Count);
        }
    }
}
