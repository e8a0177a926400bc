// Stand-in for UseWebApi of Microsoft.AspNet.WebApi.Owin, which cannot load here without the
// Owin package: an HttpServer over the configuration that Startup built, fed from the pipeline.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace Owin
{
    public static class WebApiAppBuilderExtensions
    {
        public static IAppBuilder UseWebApi(this IAppBuilder app, HttpConfiguration configuration)
        {
            configuration.EnsureInitialized();
            var invoker = new HttpMessageInvoker(new HttpServer(configuration));
            // next is never called, so every request ends here, whereas the Katana adapter passes
            // a request that matches no Web API route on to the next middleware.
            return app.Use(async (context, next) =>
            {
                var request = new HttpRequestMessage(new HttpMethod(context.Request.Method), context.Request.Uri);
                request.Content = new StreamContent(context.Request.Body);
                foreach (KeyValuePair<string, string[]> header in context.Request.Headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                request.SetRequestContext(new HttpRequestContext
                {
                    Configuration = configuration,
                    Principal = context.Request.User,
                    VirtualPathRoot = "/",
                    IsLocal = context.Request.IsLocal,
                    IncludeErrorDetail = configuration.IncludeErrorDetailPolicy == IncludeErrorDetailPolicy.Always
                        || (configuration.IncludeErrorDetailPolicy != IncludeErrorDetailPolicy.Never && context.Request.IsLocal)
                });
                using (HttpResponseMessage response = await invoker.SendAsync(request, CancellationToken.None))
                {
                    context.Response.StatusCode = (int)response.StatusCode;
                    IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers = response.Headers;
                    if (response.Content != null)
                        headers = headers.Concat(response.Content.Headers);
                    foreach (KeyValuePair<string, IEnumerable<string>> header in headers)
                        context.Response.Headers[header.Key] = header.Value.ToArray();
                    if (response.Content != null)
                        await response.Content.CopyToAsync(context.Response.Body);
                }
            });
        }
    }
}
