// Stand-in for the packages Owin, Microsoft.Owin and Microsoft.Owin.Security, which are not
// served here: the pipeline builder, the request's context, PathString and the sign-in ticket
// types, with only the members that the program and the other stand-ins call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.Owin;

namespace Owin
{
    /// <summary>Collects the pipeline's middleware in the order it is registered.</summary>
    public interface IAppBuilder
    {
        IAppBuilder Use(Func<OwinContext, Func<Task>, Task> middleware);
    }
}

namespace Microsoft.Owin
{
    public struct PathString
    {
        public PathString(string value) { Value = value; }

        public string Value { get; }
    }

    public class HeaderDictionary : Dictionary<string, string[]>
    {
        public HeaderDictionary() : base(StringComparer.OrdinalIgnoreCase) { }

        public string Get(string name)
        {
            string[] values;
            return TryGetValue(name, out values) ? string.Join(",", values) : null;
        }
    }

    public class OwinRequest
    {
        public string Method { get; set; }
        public string Scheme { get; set; }
        public string Host { get; set; }
        public string Path { get; set; }
        /// <summary>The query string without its leading '?'.</summary>
        public string QueryString { get; set; }
        public HeaderDictionary Headers { get; } = new HeaderDictionary();
        public Stream Body { get; set; }
        public IPrincipal User { get; set; }
        public bool IsLocal { get; set; }

        public Uri Uri
        {
            get { return new Uri(Scheme + "://" + Host + Path + (string.IsNullOrEmpty(QueryString) ? "" : "?" + QueryString)); }
        }
    }

    public class OwinResponse
    {
        public int StatusCode { get; set; } = 200;
        public HeaderDictionary Headers { get; } = new HeaderDictionary();
        public MemoryStream Body { get; } = new MemoryStream();
    }

    /// <summary>One request on its way through the pipeline, with its environment values.</summary>
    public class OwinContext
    {
        public IDictionary<string, object> Environment { get; } = new Dictionary<string, object>();
        public OwinRequest Request { get; } = new OwinRequest();
        public OwinResponse Response { get; } = new OwinResponse();

        public T Get<T>(string key)
        {
            object value;
            return Environment.TryGetValue(key, out value) ? (T)value : default(T);
        }
    }
}

namespace Microsoft.Owin.Security
{
    public enum AuthenticationMode
    {
        Active,
        Passive
    }

    public class AuthenticationProperties
    {
        public AuthenticationProperties(IDictionary<string, string> dictionary)
        {
            Dictionary = dictionary ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Dictionary { get; }
    }

    public class AuthenticationTicket
    {
        public AuthenticationTicket(ClaimsIdentity identity, AuthenticationProperties properties)
        {
            Identity = identity;
            Properties = properties;
        }

        public ClaimsIdentity Identity { get; }
        public AuthenticationProperties Properties { get; }
    }
}
