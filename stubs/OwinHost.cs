// Stand-in for Microsoft.Owin.Host.SystemWeb, which is not served here: an IHttpModule, registered
// in Web.config, that once creates the class named by the appSetting owin:AppStartup, calls its
// Configuration(IAppBuilder), and then runs every request through the pipeline it built.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using System.Web.Compilation;
using System.Web.Configuration;
using Microsoft.Owin;

namespace Owin
{
    public class OwinHttpModule : IHttpModule
    {
        private static readonly object Sync = new object();
        private static AppBuilder pipeline;

        public void Dispose()
        {
        }

        public void Init(HttpApplication application)
        {
            lock (Sync)
            {
                if (pipeline == null)
                    pipeline = Start(WebConfigurationManager.AppSettings["owin:AppStartup"]);
            }
            application.BeginRequest += (sender, e) => Run((HttpApplication)sender);
        }

        private static AppBuilder Start(string startupName)
        {
            // Here the startup class comes only from owin:AppStartup;
            // Microsoft.Owin.Host.SystemWeb also finds it through an OwinStartup attribute or a
            // class named Startup.
            Type startup = Type.GetType(startupName) ?? BuildManager.GetReferencedAssemblies().Cast<Assembly>()
                .Select(assembly => assembly.GetType(startupName)).FirstOrDefault(type => type != null);
            if (startup == null)
                throw new InvalidOperationException("The owin:AppStartup class '" + startupName + "' was not found.");
            var app = new AppBuilder();
            startup.GetMethod("Configuration").Invoke(Activator.CreateInstance(startup), new object[] { app });
            return app;
        }

        private static void Run(HttpApplication application)
        {
            HttpContext http = application.Context;
            var context = new OwinContext();
            context.Request.Method = http.Request.HttpMethod;
            context.Request.Scheme = http.Request.Url.Scheme;
            context.Request.Host = http.Request.Url.Authority;
            context.Request.Path = http.Request.Path;
            context.Request.QueryString = http.Request.Url.Query.TrimStart('?');
            foreach (string name in http.Request.Headers)
                context.Request.Headers[name] = http.Request.Headers.GetValues(name);
            context.Request.Body = http.Request.InputStream;
            context.Request.User = http.User;
            context.Request.IsLocal = http.Request.IsLocal;

            // Synchronously, so that HttpContext.Current stays set for the controllers.
            pipeline.Invoke(context).GetAwaiter().GetResult();

            http.Response.StatusCode = context.Response.StatusCode;
            foreach (KeyValuePair<string, string[]> header in context.Response.Headers)
            {
                if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    http.Response.ContentType = header.Value.FirstOrDefault();
                else if (!header.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                    http.Response.AppendHeader(header.Key, string.Join(",", header.Value));
            }
            if (context.Response.Body.Length > 0)
                context.Response.Body.WriteTo(http.Response.OutputStream);
            application.CompleteRequest();
        }
    }

    /// <summary>The pipeline: each middleware in the order registered, then 404.</summary>
    internal class AppBuilder : IAppBuilder
    {
        private readonly List<Func<OwinContext, Func<Task>, Task>> middleware = new List<Func<OwinContext, Func<Task>, Task>>();

        public IAppBuilder Use(Func<OwinContext, Func<Task>, Task> handler)
        {
            middleware.Add(handler);
            return this;
        }

        public Task Invoke(OwinContext context, int index = 0)
        {
            // Here the end of the middleware gives 404, whereas under the SystemWeb host a request
            // that no middleware ends goes on into the rest of the ASP.NET pipeline.
            if (index == middleware.Count)
            {
                context.Response.StatusCode = 404;
                return Task.FromResult<object>(null);
            }
            return middleware[index](context, () => Invoke(context, index + 1));
        }
    }
}
