/*
 * Tests sign-in and the access rules around it. A right password answers a bearer token with the
 * user's settings, and a wrong one is refused with the standard invalid_grant error. Master data
 * needs a real token, while report data is answered without one. A cross-origin preflight request
 * is answered by echoing the origin, method and headers it asked for.
 */
using System;
using System.Linq;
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
            // The user id comes back as the string "1", not as a number.
            Assert.Equal("1", (string)answer.Item2["UserId"]);
            // Each of the four settings must be an http URL.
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
        public void MasterDataNeedsALiveToken()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, Api.Send(HttpMethod.Get, "States/GetStates", signedIn: false).Item1);
            // A direct HttpClient is used here instead of Api, so the request carries only the
            // made-up bearer header.
            var request = new HttpRequestMessage(HttpMethod.Get, Api.Url + "api/States/GetStates");
            request.Headers.Add("Authorization", "Bearer made-up");
            Assert.Equal(HttpStatusCode.Unauthorized, new HttpClient().SendAsync(request).Result.StatusCode);
        }

        [Fact]
        public void AnyOriginIsAllowed()
        {
            var preflight = new HttpRequestMessage(HttpMethod.Options, Api.Url + "api/States/PutStates");
            // The origin can be any value, because the answer must echo it back unchanged.
            preflight.Headers.Add("Origin", "http://front.example");
            preflight.Headers.Add("Access-Control-Request-Method", "PUT");
            preflight.Headers.Add("Access-Control-Request-Headers", "authorization,content-type");
            HttpResponseMessage answer = new HttpClient().SendAsync(preflight).Result;

            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal("http://front.example", answer.Headers.GetValues("Access-Control-Allow-Origin").Single());
            Assert.Equal("PUT", answer.Headers.GetValues("Access-Control-Allow-Methods").Single());
            Assert.Equal("authorization,content-type", answer.Headers.GetValues("Access-Control-Allow-Headers").Single());
        }

        [Fact]
        public void ReportDataNeedsNoToken()
        {
            Tuple<HttpStatusCode, JToken> answer = Api.Send(HttpMethod.Get, "Data/GetDataForReport", signedIn: false);

            Assert.Equal(HttpStatusCode.OK, answer.Item1);
            // Exactly 53 items are expected in the answered array.
            Assert.Equal(53, ((JArray)answer.Item2).Count);
        }
    }
}
