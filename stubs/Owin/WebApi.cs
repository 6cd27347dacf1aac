// Stand-in for Microsoft.AspNet.WebApi.Owin (not served here): UseWebApi hands requests to Web API's HttpServer,
// and the host-authentication members that WebApiConfig.Register calls.
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.Http.Hosting;
using System.Web.Http.Routing;
using Microsoft.Owin;

namespace Owin
{
    public static class WebApiAppBuilderExtensions
    {
        /// <summary>
        /// The server is made on the first request, as Startup registers the routes after this call; a request that
        /// no route matches goes on.
        /// </summary>
        public static IAppBuilder UseWebApi(this IAppBuilder app, HttpConfiguration configuration)
        {
            var server = new System.Lazy<HttpMessageInvoker>(() => new HttpMessageInvoker(new HttpServer(configuration)));
            return app.Use(async (context, next) =>
            {
                var http = context.Http;
                var request = new HttpRequestMessage(new HttpMethod(http.Request.HttpMethod), http.Request.Url);
                if (http.Request.InputStream.CanSeek)
                    http.Request.InputStream.Position = 0;
                request.Content = new StreamContent(http.Request.InputStream);
                foreach (string name in http.Request.Headers)
                {
                    string[] values = http.Request.Headers.GetValues(name);
                    if (!request.Headers.TryAddWithoutValidation(name, values))
                        request.Content.Headers.TryAddWithoutValidation(name, values);
                }
                request.Properties["MS_HttpContext"] = http;
                request.Properties[OwinContext.RequestPropertyKey] = context;
                IncludeErrorDetailPolicy policy = configuration.IncludeErrorDetailPolicy;
                request.SetRequestContext(new HttpRequestContext
                {
                    Configuration = configuration,
                    Principal = context.User ?? new ClaimsPrincipal(new ClaimsIdentity()),
                    Url = new UrlHelper(request),
                    VirtualPathRoot = http.Request.ApplicationPath,
                    IsLocal = http.Request.IsLocal,
                    IncludeErrorDetail = policy == IncludeErrorDetailPolicy.Always || (policy != IncludeErrorDetailPolicy.Never && http.Request.IsLocal)
                });

                HttpResponseMessage response = await server.Value.SendAsync(request, CancellationToken.None);
                if (response.StatusCode == HttpStatusCode.NotFound && request.Properties.ContainsKey(HttpPropertyKeys.NoRouteMatched))
                {
                    await next();
                    return;
                }
                http.Response.StatusCode = (int)response.StatusCode;
                if (response.ReasonPhrase != null)
                    http.Response.StatusDescription = response.ReasonPhrase;
                var headers = response.Content == null ? response.Headers : response.Headers.Concat(response.Content.Headers);
                foreach (var header in headers)
                {
                    if (header.Key == "Content-Type")
                        http.Response.ContentType = header.Value.First();
                    else if (header.Key != "Content-Length" && header.Key != "Transfer-Encoding")
                        foreach (string value in header.Value)
                            http.Response.AppendHeader(header.Key, value);
                }
                if (response.Content != null)
                    await response.Content.CopyToAsync(http.Response.OutputStream);
                context.Handled = true;
            });
        }
    }
}

namespace System.Web.Http
{
    /// <summary>
    /// SuppressDefaultHostAuthentication does nothing here, whereas in Microsoft.AspNet.WebApi.Owin
    /// it adds a message handler that clears the host's principal, so here a principal set by an
    /// active scheme still reaches Web API.
    /// </summary>
    public static class OwinHttpConfigurationExtensions
    {
        /// <summary>The pipeline only sets a principal for a proven bearer token, so the host adds none to suppress.</summary>
        public static void SuppressDefaultHostAuthentication(this HttpConfiguration configuration)
        {
        }
    }

    /// <summary>Makes the identity that the pipeline's scheme of this name proved the action's principal.</summary>
    public class HostAuthenticationFilter : IAuthenticationFilter
    {
        public HostAuthenticationFilter(string authenticationType)
        {
            AuthenticationType = authenticationType;
        }

        public string AuthenticationType { get; }

        public bool AllowMultiple => true;

        public Task AuthenticateAsync(HttpAuthenticationContext context, CancellationToken cancellationToken)
        {
            context.Request.Properties.TryGetValue(OwinContext.RequestPropertyKey, out object owinContext);
            ClaimsIdentity identity = (owinContext as OwinContext)?.GetIdentity(AuthenticationType);
            if (identity != null)
                context.Principal = new ClaimsPrincipal(identity);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Adds no challenge, so a refused request gets no WWW-Authenticate header for this scheme,
        /// unlike Microsoft.AspNet.WebApi.Owin, which asks the OWIN authentication middleware to
        /// challenge.
        /// </summary>
        public Task ChallengeAsync(HttpAuthenticationChallengeContext context, CancellationToken cancellationToken) => Task.CompletedTask;
    }
}
