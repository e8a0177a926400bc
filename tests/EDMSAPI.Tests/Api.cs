using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EDMSAPI.Tests
{
    /// <summary>
    /// Calls the started program as a front end does: signs in at /token once, then sends the
    /// bearer token with each call. EDMS_URL names the program (default http://127.0.0.1:8080/).
    /// </summary>
    public static class Api
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("EDMS_URL") ?? "http://127.0.0.1:8080/";
        private static readonly HttpClient Client = new HttpClient();
        private static readonly Lazy<string> Token = new Lazy<string>(() => (string)SignIn("admin", "admin").Item2["access_token"]);
        private static readonly Random Random = new Random();

        /// <summary>A name that no other test run has used: the prefix and six random letters.</summary>
        public static string Unique(string prefix)
        {
            lock (Random)
                return prefix + Random.Next(0x100000, 0xFFFFFF).ToString("x");
        }

        /// <summary>A unique short name of five letters.</summary>
        public static string Short()
        {
            lock (Random)
                return Random.Next(0x10000, 0xFFFFF).ToString("x");
        }

        public static Tuple<HttpStatusCode, JObject> SignIn(string userName, string password)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "password" }, { "username", userName }, { "password", password }
            });
            HttpResponseMessage response = Client.PostAsync(Url + "token", form).Result;
            return Tuple.Create(response.StatusCode, JObject.Parse(response.Content.ReadAsStringAsync().Result));
        }

        public static Tuple<HttpStatusCode, JToken> Send(HttpMethod method, string path, object body = null, bool signedIn = true)
        {
            var request = new HttpRequestMessage(method, Url + "api/" + path);
            if (signedIn)
                request.Headers.Add("Authorization", "Bearer " + Token.Value);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            HttpResponseMessage response = Client.SendAsync(request).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            return Tuple.Create(response.StatusCode, text == "" ? null : JToken.Parse(text));
        }

        public static JToken Get(string path)
        {
            Tuple<HttpStatusCode, JToken> answer = Send(HttpMethod.Get, path);
            Assert(answer, HttpStatusCode.OK);
            return answer.Item2;
        }

        /// <summary>Inserts through the controller's Put action and answers the saved object.</summary>
        public static JToken Put(string controller, object body)
        {
            Tuple<HttpStatusCode, JToken> answer = Send(HttpMethod.Put, controller + "/Put" + controller, body);
            Assert(answer, HttpStatusCode.OK);
            return answer.Item2;
        }

        public static void Assert(Tuple<HttpStatusCode, JToken> answer, HttpStatusCode expected)
        {
            if (answer.Item1 != expected)
                throw new Xunit.Sdk.XunitException("Expected " + expected + " but got " + answer.Item1 + ": " + answer.Item2);
        }
    }
}
