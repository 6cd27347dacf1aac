/*
 * Configures the OWIN pipeline at startup. It reads shared settings and turns on JWT bearer
 * validation for tokens signed with the JwtSigningKey setting. It also runs an OAuth server that
 * issues one-day access tokens, with refresh tokens, at /api/v1/token. The Unity-backed resolver
 * built here serves both the OAuth provider's user service and Web API's controllers. CORS, the
 * OAuth server and bearer authentication are added before Web API, so requests pass through them
 * before reaching controllers.
 */
using System;
using synoNor.API;
using synoNor.API.CustomAuthorization;
using synoNor.API.Repositories;
using synoNor.Servicie.Interface;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin;
using Microsoft.Owin.Cors;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Infrastructure;
using Microsoft.Owin.Security.Jwt;
using Microsoft.Owin.Security.OAuth;
using Owin;
using System.Text;
using System.Web.Http;

[assembly: OwinStartup(typeof(Startup))]
namespace synoNor.API
{
    public class Startup
    {
        public void Configuration(IAppBuilder appBuilder)
        {
            synoNor.Common.App_Code.WebApiConfig.ReadConfigurationSettings();

            // Active mode makes this middleware check the bearer token on each request. Issuer,
            // audience and key must match what AuthController.GetToken writes.
            appBuilder.UseJwtBearerAuthentication(new JwtBearerAuthenticationOptions() {

                AuthenticationMode = AuthenticationMode.Active,
                TokenValidationParameters = new TokenValidationParameters() {
                    
                    ValidateIssuer = true,
                    ValidateAudience = true,
                    ValidateIssuerSigningKey = true,
                    ValidIssuer = "http://localhost:45589/",
                    ValidAudience = "http://localhost:45589/",
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(System.Configuration.ConfigurationManager.AppSettings["JwtSigningKey"]))
                }
            });

            DependencyResolver iocContainer = new DependencyResolver(UnityContainerConfiguration.GetUnityContainer());
            var oAuthOptions = new OAuthAuthorizationServerOptions() {
                
                AllowInsecureHttp = true,
                TokenEndpointPath = new PathString("/api/v1/token"),
                AccessTokenExpireTimeSpan = TimeSpan.FromDays(1),
                
                Provider = new AuthorizationServerProvider(iocContainer.GetService<IUserServiceAsync>())
            };

            // A refresh token is the serialized authentication ticket itself. Receiving one
            // rebuilds that same ticket without any server-side store.
            oAuthOptions.RefreshTokenProvider = new AuthenticationTokenProvider() {

                OnCreate = OnCreateRefreshToken,
                OnReceive = OnRecieveRefreshToken
            };

            var config = new HttpConfiguration() {

                DependencyResolver = iocContainer
            };

            appBuilder.UseCors(CorsOptions.AllowAll);
            appBuilder.UseOAuthAuthorizationServer(oAuthOptions);
            appBuilder.UseOAuthBearerAuthentication(new OAuthBearerAuthenticationOptions());
            appBuilder.UseWebApi(config);

            // Register fills in the same config object that UseWebApi already received.
            WebApiConfig.Register(config);
        }

        private void OnCreateRefreshToken(AuthenticationTokenCreateContext tokenContext)
        {
            tokenContext.SetToken(tokenContext.SerializeTicket());
        }

        private void OnRecieveRefreshToken(AuthenticationTokenReceiveContext tokenContext)
        {
            tokenContext.DeserializeTicket(tokenContext.Token);
        }
    }
}
