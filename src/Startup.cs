/*
 * OWIN startup that creates the Web API configuration and adds an OAuth token server and
 * bearer-token authentication. It then registers routes, allows cross-origin calls and mounts Web
 * API. OWIN runs middleware in the order it is added, so authentication sits ahead of the
 * controllers and every request has been checked for a token before it reaches them.
 */
using System;


using System.Web.Http;
using EDMSAPI;
using Microsoft.Owin;
using Microsoft.Owin.Cors;
using Microsoft.Owin.Security.OAuth;
using Newtonsoft.Json.Serialization;
using Owin;
using System.Net.Http.Formatting;
using System.Web.Http.ExceptionHandling;
using System.Net.Http;
using System.Net.Http.Headers;


namespace EDMSAPI
{
    public class Startup
    {
        public static OAuthBearerAuthenticationOptions OAuthBearerOptions { get; private set; }

        /// <summary>
        /// Entry point that OWIN calls once with the application's pipeline builder.
        /// </summary>
        public void Configuration(IAppBuilder app)
        {
            HttpConfiguration config = new HttpConfiguration();

            ConfigureOAuth(app);

            WebApiConfig.Register(config);

            app.UseCors(CorsOptions.AllowAll);
            app.UseWebApi(config);
          
        }

        public void ConfigureOAuth(IAppBuilder app)
        {
           
            OAuthBearerOptions = new OAuthBearerAuthenticationOptions();

            // Requests to /token are handled by AuthorizationServerProvider. Each access token it
            // issues expires 30 minutes after issue.
            var OAuthServerOptions = new OAuthAuthorizationServerOptions()
            {
                AllowInsecureHttp = true,
                TokenEndpointPath = new Microsoft.Owin.PathString("/token"),
                AccessTokenExpireTimeSpan = TimeSpan.FromMinutes(30),
                Provider = new AuthorizationServerProvider()
            };
            
            app.UseOAuthAuthorizationServer(OAuthServerOptions);
            // Active mode makes this middleware read a Bearer token on every request without being
            // asked, so controllers see the caller's identity.
            app.UseOAuthBearerAuthentication(new OAuthBearerAuthenticationOptions
            {
                AuthenticationMode = Microsoft.Owin.Security.AuthenticationMode.Active,
                AuthenticationType = "Bearer"
            });
        }

    }
}
