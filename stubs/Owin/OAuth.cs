// Stand-in for Microsoft.Owin.Security.OAuth (not served here): the token endpoint (password and refresh_token
// grants through the provider) and the bearer tokens it issues.
using System;
using System.Collections.Specialized;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Infrastructure;
using Microsoft.Owin.Security.OAuth;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthAuthorizationServerOptions
    {
        /// <summary>The authentication type of the identities the provider grants.</summary>
        public string AuthenticationType { get; set; } = "Bearer";

        public bool AllowInsecureHttp { get; set; }

        public PathString TokenEndpointPath { get; set; }

        public TimeSpan AccessTokenExpireTimeSpan { get; set; } = TimeSpan.FromMinutes(20);

        public OAuthAuthorizationServerProvider Provider { get; set; }

        public AuthenticationTokenProvider RefreshTokenProvider { get; set; }
    }

    /// <summary>
    /// Has no AccessTokenFormat or Provider, so bearer tokens are read only from the Authorization
    /// header with the token endpoint's format, whereas in Microsoft.Owin.Security.OAuth these
    /// options can supply their own.
    /// </summary>
    public class OAuthBearerAuthenticationOptions : AuthenticationOptions
    {
    }

    /// <summary>Decides at the token endpoint; a step that is not overridden validates nothing.</summary>
    public class OAuthAuthorizationServerProvider
    {
        public virtual Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context) => Task.CompletedTask;

        public virtual Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context) => Task.CompletedTask;
    }

    public abstract class BaseValidatingContext
    {
        protected BaseValidatingContext(OwinContext context, OAuthAuthorizationServerOptions options)
        {
            Request = context.Request;
            Options = options;
        }

        public OwinRequest Request { get; }

        public OAuthAuthorizationServerOptions Options { get; }

        internal bool IsValidated { get; private set; }

        internal string Error { get; private set; }

        internal string ErrorDescription { get; private set; }

        public bool Validated()
        {
            IsValidated = true;
            return true;
        }

        public void Rejected() => IsValidated = false;

        public void SetError(string error, string errorDescription)
        {
            Error = error;
            ErrorDescription = errorDescription;
            Rejected();
        }
    }

    public class OAuthValidateClientAuthenticationContext : BaseValidatingContext
    {
        internal OAuthValidateClientAuthenticationContext(OwinContext context, OAuthAuthorizationServerOptions options) : base(context, options)
        {
        }
    }

    public class OAuthGrantResourceOwnerCredentialsContext : BaseValidatingContext
    {
        internal OAuthGrantResourceOwnerCredentialsContext(OwinContext context, OAuthAuthorizationServerOptions options, string userName, string password) : base(context, options)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; }

        public string Password { get; }

        internal ClaimsIdentity Identity { get; private set; }

        public bool Validated(ClaimsIdentity identity)
        {
            Identity = identity;
            return Validated();
        }
    }

    internal static class TokenEndpoint
    {
        internal static async Task InvokeAsync(OwinContext context, OAuthAuthorizationServerOptions options)
        {
            NameValueCollection form = await context.Request.ReadFormAsync();
            var client = new OAuthValidateClientAuthenticationContext(context, options);
            await options.Provider.ValidateClientAuthentication(client);
            if (!client.IsValidated)
            {
                WriteError(context, client.Error ?? "invalid_client", client.ErrorDescription);
                return;
            }

            ClaimsIdentity identity;
            // Only password and refresh_token grants are served, and any other grant type is
            // refused with unsupported_grant_type before the provider is asked, whereas
            // Microsoft.Owin.Security.OAuth hands client_credentials, authorization_code and
            // custom grants to the provider's matching methods.
            switch (form["grant_type"])
            {
                case "password":
                    var grant = new OAuthGrantResourceOwnerCredentialsContext(context, options, form["username"], form["password"]);
                    await options.Provider.GrantResourceOwnerCredentials(grant);
                    if (!grant.IsValidated || grant.Identity == null)
                    {
                        WriteError(context, grant.Error ?? "invalid_grant", grant.ErrorDescription);
                        return;
                    }
                    identity = grant.Identity;
                    break;
                case "refresh_token":
                    var receive = new AuthenticationTokenReceiveContext(TokenFormat.RefreshToken, form["refresh_token"]);
                    options.RefreshTokenProvider?.OnReceive?.Invoke(receive);
                    if (receive.Ticket == null)
                    {
                        WriteError(context, "invalid_grant", null);
                        return;
                    }
                    identity = receive.Ticket.Identity;
                    break;
                default:
                    WriteError(context, form["grant_type"] == null ? "invalid_request" : "unsupported_grant_type", null);
                    return;
            }

            DateTimeOffset issued = DateTimeOffset.UtcNow;
            var ticket = new AuthenticationTicket(identity, issued, issued + options.AccessTokenExpireTimeSpan);
            // The body carries no ticket properties, so the .issued and .expires entries that
            // Microsoft.Owin.Security.OAuth adds to its token response are absent here.
            var body = new JObject
            {
                ["access_token"] = TokenFormat.AccessToken.Protect(ticket),
                ["token_type"] = "bearer",
                ["expires_in"] = (long)options.AccessTokenExpireTimeSpan.TotalSeconds
            };
            if (options.RefreshTokenProvider?.OnCreate != null)
            {
                var create = new AuthenticationTokenCreateContext(TokenFormat.RefreshToken, ticket);
                options.RefreshTokenProvider.OnCreate(create);
                if (create.Token != null)
                    body["refresh_token"] = create.Token;
            }
            context.WriteJson(200, body.ToString(Formatting.None));
        }

        private static void WriteError(OwinContext context, string error, string description)
        {
            var body = new JObject { ["error"] = error };
            if (description != null)
                body["error_description"] = description;
            context.WriteJson(400, body.ToString(Formatting.None));
        }
    }
}

namespace Owin
{
    public static class OAuthAuthorizationServerExtensions
    {
        /// <summary>Answers POSTs to the options' token endpoint; every other request goes on.</summary>
        public static IAppBuilder UseOAuthAuthorizationServer(this IAppBuilder app, OAuthAuthorizationServerOptions options) =>
            app.Use((context, next) =>
                context.Http.Request.HttpMethod == "POST" && options.TokenEndpointPath.Matches(context.Path)
                    && (options.AllowInsecureHttp || context.Http.Request.IsSecureConnection)
                    ? TokenEndpoint.InvokeAsync(context, options)
                    : next());

        /// <summary>A bearer token from the token endpoint, unaltered and unexpired, proves its identity.</summary>
        public static IAppBuilder UseOAuthBearerAuthentication(this IAppBuilder app, OAuthBearerAuthenticationOptions options) =>
            app.Use((context, next) =>
            {
                AuthenticationTicket ticket = TokenFormat.AccessToken.Unprotect(context.BearerToken);
                if (ticket != null)
                    context.Authenticate(options, ticket.Identity);
                return next();
            });
    }
}
