// Stand-in for Microsoft.Owin.Cors, which is not served here: CorsOptions.AllowAll lets any
// origin in and answers preflight requests.
using Microsoft.Owin.Cors;
using System.Threading.Tasks;

namespace Microsoft.Owin.Cors
{
    public class CorsOptions
    {
        public static CorsOptions AllowAll { get; } = new CorsOptions();
    }
}

namespace Owin
{
    public static class CorsExtensions
    {
        /// <summary>
        /// The options argument is ignored and every origin is allowed, unlike Microsoft.Owin.Cors,
        /// which follows the options' PolicyProvider.
        /// </summary>
        public static IAppBuilder UseCors(this IAppBuilder app, CorsOptions options)
        {
            return app.Use((context, next) =>
            {
                string origin = context.Request.Headers.Get("Origin");
                if (origin == null)
                    return next();
                context.Response.Headers["Access-Control-Allow-Origin"] = new[] { origin };
                context.Response.Headers["Access-Control-Allow-Credentials"] = new[] { "true" };
                string method = context.Request.Headers.Get("Access-Control-Request-Method");
                if (context.Request.Method != "OPTIONS" || method == null)
                    return next();
                // A preflight: allow what it asks for and answer it here.
                context.Response.Headers["Access-Control-Allow-Methods"] = new[] { method };
                string headers = context.Request.Headers.Get("Access-Control-Request-Headers");
                if (headers != null)
                    context.Response.Headers["Access-Control-Allow-Headers"] = new[] { headers };
                return Task.FromResult<object>(null);
            });
        }
    }
}
