// Stand-in for Microsoft.Owin.Security.OAuth (a sign-in service, not served here): the token
// endpoint for the password grant and the bearer middleware. A token is an opaque random string
// kept in memory with its ticket until it expires.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.OAuth;
using Newtonsoft.Json;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthAuthorizationServerOptions
    {
        public bool AllowInsecureHttp { get; set; }
        public PathString TokenEndpointPath { get; set; }
        public TimeSpan AccessTokenExpireTimeSpan { get; set; } = TimeSpan.FromMinutes(20);
        public OAuthAuthorizationServerProvider Provider { get; set; }
        public string AuthenticationType { get; set; } = "Bearer";
    }

    public class OAuthBearerAuthenticationOptions
    {
        public AuthenticationMode AuthenticationMode { get; set; } = AuthenticationMode.Active;
        public string AuthenticationType { get; set; } = "Bearer";
    }

    public class OAuthAuthorizationServerProvider
    {
        public virtual Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
        {
            return Task.FromResult<object>(null);
        }

        public virtual Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
        {
            return Task.FromResult<object>(null);
        }

        public virtual Task TokenEndpoint(OAuthTokenEndpointContext context)
        {
            return Task.FromResult<object>(null);
        }
    }

    public class OAuthValidateClientAuthenticationContext
    {
        public OAuthValidateClientAuthenticationContext(OwinContext context) { OwinContext = context; }

        public OwinContext OwinContext { get; }
        public bool IsValidated { get; private set; }

        public bool Validated()
        {
            IsValidated = true;
            return true;
        }
    }

    public class OAuthGrantResourceOwnerCredentialsContext
    {
        public OAuthGrantResourceOwnerCredentialsContext(OwinContext context, OAuthAuthorizationServerOptions options, string userName, string password)
        {
            OwinContext = context;
            Options = options;
            UserName = userName;
            Password = password;
        }

        public OwinContext OwinContext { get; }
        public OAuthAuthorizationServerOptions Options { get; }
        public string UserName { get; }
        public string Password { get; }
        public AuthenticationTicket Ticket { get; private set; }
        public string Error { get; private set; }
        public string ErrorDescription { get; private set; }

        public bool Validated(AuthenticationTicket ticket)
        {
            Ticket = ticket;
            return ticket != null;
        }

        public void SetError(string error, string errorDescription)
        {
            Error = error;
            ErrorDescription = errorDescription;
        }
    }

    public class OAuthTokenEndpointContext
    {
        public OAuthTokenEndpointContext(AuthenticationTicket ticket) { Properties = ticket.Properties; }

        public AuthenticationProperties Properties { get; }
        public IDictionary<string, object> AdditionalResponseParameters { get; } = new Dictionary<string, object>();
    }

    /// <summary>The tokens handed out, each with its ticket and when it expires.</summary>
    internal static class TokenStore
    {
        /// <summary>
        /// Tokens live only in this process's memory and are lost on restart, unlike
        /// Microsoft.Owin.Security.OAuth, where the access token is the protected ticket itself and
        /// no store is kept.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Tuple<AuthenticationTicket, DateTime>> Tokens =
            new ConcurrentDictionary<string, Tuple<AuthenticationTicket, DateTime>>();

        public static string Issue(AuthenticationTicket ticket, TimeSpan lifetime)
        {
            byte[] bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            string token = Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            Tokens[token] = Tuple.Create(ticket, DateTime.UtcNow + lifetime);
            return token;
        }

        public static AuthenticationTicket Find(string token)
        {
            Tuple<AuthenticationTicket, DateTime> entry;
            if (!Tokens.TryGetValue(token, out entry))
                return null;
            if (entry.Item2 > DateTime.UtcNow)
                return entry.Item1;
            Tokens.TryRemove(token, out entry);
            return null;
        }
    }
}

namespace Owin
{
    public static class OAuthAuthorizationServerExtensions
    {
        /// <summary>Answers a form POST to the token endpoint; every other request goes on.</summary>
        public static IAppBuilder UseOAuthAuthorizationServer(this IAppBuilder app, OAuthAuthorizationServerOptions options)
        {
            return app.Use(async (context, next) =>
            {
                OwinRequest request = context.Request;
                if (!string.Equals(request.Path, options.TokenEndpointPath.Value, StringComparison.OrdinalIgnoreCase)
                    || request.Method != "POST" || (!options.AllowInsecureHttp && request.Scheme != "https"))
                {
                    await next();
                    return;
                }
                NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(request.Body, Encoding.UTF8).ReadToEnd());

                var clientContext = new OAuthValidateClientAuthenticationContext(context);
                await options.Provider.ValidateClientAuthentication(clientContext);
                if (!clientContext.IsValidated)
                {
                    Answer(context, 400, new Dictionary<string, object> { { "error", "invalid_client" } });
                    return;
                }
                // Only the password grant is served; any other grant_type gets
                // unsupported_grant_type here, whereas Microsoft.Owin.Security.OAuth also handles
                // authorization_code, refresh_token and client_credentials through the provider.
                if (form["grant_type"] != "password")
                {
                    Answer(context, 400, new Dictionary<string, object> { { "error", "unsupported_grant_type" } });
                    return;
                }
                var grantContext = new OAuthGrantResourceOwnerCredentialsContext(context, options, form["username"], form["password"]);
                await options.Provider.GrantResourceOwnerCredentials(grantContext);
                if (grantContext.Error != null || grantContext.Ticket == null)
                {
                    var error = new Dictionary<string, object> { { "error", grantContext.Error ?? "invalid_grant" } };
                    if (grantContext.ErrorDescription != null)
                        error.Add("error_description", grantContext.ErrorDescription);
                    Answer(context, 400, error);
                    return;
                }
                var tokenContext = new OAuthTokenEndpointContext(grantContext.Ticket);
                await options.Provider.TokenEndpoint(tokenContext);
                // No refresh_token is ever added, unlike Microsoft.Owin.Security.OAuth, which adds
                // one when its refresh token provider creates it.
                var answer = new Dictionary<string, object>
                {
                    { "access_token", TokenStore.Issue(grantContext.Ticket, options.AccessTokenExpireTimeSpan) },
                    { "token_type", "bearer" },
                    { "expires_in", (long)options.AccessTokenExpireTimeSpan.TotalSeconds }
                };
                foreach (KeyValuePair<string, object> parameter in tokenContext.AdditionalResponseParameters)
                    answer[parameter.Key] = parameter.Value;
                Answer(context, 200, answer);
            });
        }

        /// <summary>Makes the ticket's identity the request's user when a live bearer token is sent.</summary>
        public static IAppBuilder UseOAuthBearerAuthentication(this IAppBuilder app, OAuthBearerAuthenticationOptions options)
        {
            return app.Use((context, next) =>
            {
                string authorization = context.Request.Headers.Get("Authorization");
                // With Passive this stub never reads the token, while
                // Microsoft.Owin.Security.OAuth still authenticates it when the application asks
                // for that scheme.
                if (options.AuthenticationMode == AuthenticationMode.Active && authorization != null
                    && authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                {
                    AuthenticationTicket ticket = TokenStore.Find(authorization.Substring(7).Trim());
                    if (ticket != null)
                        context.Request.User = new ClaimsPrincipal(ticket.Identity);
                }
                return next();
            });
        }

        private static void Answer(OwinContext context, int statusCode, IDictionary<string, object> body)
        {
            context.Response.StatusCode = statusCode;
            context.Response.Headers["Content-Type"] = new[] { "application/json;charset=UTF-8" };
            context.Response.Headers["Cache-Control"] = new[] { "no-cache" };
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            context.Response.Body.Write(bytes, 0, bytes.Length);
        }
    }
}
