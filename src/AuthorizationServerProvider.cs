/*
 * Issues OAuth bearer tokens through the OWIN resource-owner password flow. Every client passes
 * client validation. GrantResourceOwnerCredentials then checks the posted user name and password
 * against app settings and builds the identity and the ticket properties. TokenEndpoint copies
 * those ticket properties into the token response, so the caller gets them only when the grant
 * succeeded and a ticket was issued.
 */
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.OAuth;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web.Configuration;
using System.Collections.Generic;

namespace EDMSAPI
{
    public class AuthorizationServerProvider : OAuthAuthorizationServerProvider
    {
        public override Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
        {
            // Every client is accepted without checking a client id or secret, so each token
            // request moves on to the credentials grant.
            context.Validated();
            return Task.FromResult<object>(null);
        }

        public async override Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
        {
            var clientAllowedOrigin = context.OwinContext.Get<string>("as:clientAllowedOrigin");
            // With no per-client origin stored in the OWIN environment, the CORS header falls back
            // to "*", letting any origin read the token response.
            if (clientAllowedOrigin == null) clientAllowedOrigin = "*";
            context.OwinContext.Response.Headers.Add("Access-Control-Allow-Origin", new[] { clientAllowedOrigin });

            // The one account is the settings SignInUserName and SignInPassword; without them no one signs in.
            System.Collections.Specialized.NameValueCollection appSettings = System.Web.Configuration.WebConfigurationManager.AppSettings;
            // The match uses exact, case-sensitive string equality on both the user name and the
            // password.
            if (appSettings["SignInUserName"] != null && appSettings["SignInPassword"] != null
                && context.UserName == appSettings["SignInUserName"] && context.Password == appSettings["SignInPassword"])
            {
                var id = new ClaimsIdentity(context.Options.AuthenticationType);
                id.AddClaim(new Claim(ClaimTypes.Name, context.UserName));
                id.AddClaim(new Claim(ClaimTypes.Role, "user"));
                // The sub claim holds the same user name as the ClaimTypes.Name claim.
                id.AddClaim(new Claim("sub", context.UserName));

                // These entries become ticket properties, which TokenEndpoint echoes to the
                // client; a missing URL setting yields a null value. UserId, SectionId, YearId and
                // BillMonthId are "1" for every sign-in.
                var props = new Dictionary<string, string>
                    {

                        {"WebApiUrl",appSettings["WebApiUrl"] },
                        {"ExportToExcelUrl",appSettings["ExportToExcelUrl"]},
                          {"ExportToWordUrl",appSettings["ExportToWordUrl"]},
                            {"ExportToPdfUrl",appSettings["ExportToPdfUrl"]},
                        {"userName", context.UserName},
                        {"UserId", "1"},
{"SectionId", "1"},
{"YearId", "1"},
{"BillMonthId", "1"}
                    };

                var properties = new AuthenticationProperties(props);
                var ticket = new AuthenticationTicket(id, properties);
                context.Validated(ticket);
            }
            else
            {
                // The context stays unvalidated, so no token is issued and the response carries
                // the invalid_grant error.
                context.SetError("invalid_grant", "The user name or password is incorrect.");
                return;
            }

        }
        public override Task TokenEndpoint(OAuthTokenEndpointContext context)
        {
            // Add throws if a key is already present in the response parameters.
            foreach (KeyValuePair<string, string> property in context.Properties.Dictionary)
                context.AdditionalResponseParameters.Add(property.Key, property.Value);

            return Task.FromResult<object>(null);
        }
    }
}
