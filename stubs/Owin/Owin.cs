// Stand-in for the Owin and Microsoft.Owin packages (not served here): the app builder, the startup attribute,
// the path and the request that the OWIN Startup and the authorization provider use.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Owin;
using Microsoft.Owin.Security;

namespace Owin
{
    /// <summary>Collects the middleware of the pipeline, run in the order added.</summary>
    public interface IAppBuilder
    {
        IAppBuilder Use(Func<OwinContext, Func<Task>, Task> middleware);
    }
}

namespace Microsoft.Owin
{
    /// <summary>Names the class whose Configuration(IAppBuilder) builds the pipeline.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class OwinStartupAttribute : Attribute
    {
        public OwinStartupAttribute(Type startupType)
        {
            StartupType = startupType;
        }

        public Type StartupType { get; }
    }

    /// <summary>A request path relative to the application's root.</summary>
    public struct PathString
    {
        public PathString(string value)
        {
            Value = value;
        }

        public string Value { get; }

        internal bool Matches(string path) => string.Equals(Value, path, StringComparison.OrdinalIgnoreCase);
    }

    public class OwinRequest
    {
        private readonly HttpRequestBase _Request;

        internal OwinRequest(HttpRequestBase request)
        {
            _Request = request;
        }

        /// <summary>The url-encoded form of the request body; already read, so the task is complete.</summary>
        public Task<NameValueCollection> ReadFormAsync() => Task.FromResult(_Request.Form);
    }

    /// <summary>One request passing through the pipeline.</summary>
    public class OwinContext
    {
        internal const string RequestPropertyKey = "MS_OwinContext";
        private readonly Dictionary<string, ClaimsIdentity> _Identities = new Dictionary<string, ClaimsIdentity>(StringComparer.OrdinalIgnoreCase);

        internal OwinContext(HttpContextBase httpContext)
        {
            Http = httpContext;
            Request = new OwinRequest(httpContext.Request);
        }

        internal HttpContextBase Http { get; }

        public OwinRequest Request { get; }

        /// <summary>Set once a middleware has written the whole response; the host then ends the request.</summary>
        internal bool Handled { get; set; }

        internal string Path => Http.Request.Path.Substring(Http.Request.ApplicationPath.TrimEnd('/').Length);

        internal string BearerToken
        {
            get
            {
                string header = Http.Request.Headers["Authorization"];
                return header != null && header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
            }
        }

        internal IPrincipal User
        {
            get => Http.User;
            set
            {
                Http.User = value;
                Thread.CurrentPrincipal = value;
            }
        }

        /// <summary>Records the identity a bearer token proved; an active scheme also makes it the request's principal.</summary>
        internal void Authenticate(AuthenticationOptions options, ClaimsIdentity identity)
        {
            _Identities[options.AuthenticationType] = identity;
            if (options.AuthenticationMode == AuthenticationMode.Active)
                User = new ClaimsPrincipal(identity);
        }

        internal ClaimsIdentity GetIdentity(string authenticationType)
        {
            _Identities.TryGetValue(authenticationType, out ClaimsIdentity identity);
            return identity;
        }

        internal void WriteJson(int statusCode, string json)
        {
            Http.Response.StatusCode = statusCode;
            Http.Response.ContentType = "application/json;charset=UTF-8";
            Http.Response.AppendHeader("Cache-Control", "no-cache");
            Http.Response.Write(json);
            Handled = true;
        }
    }
}
