// Stand-in for Microsoft.Owin.Cors (not served here): the allow-all policy and its preflight answers.
using System.Threading.Tasks;
using Microsoft.Owin.Cors;

namespace Microsoft.Owin.Cors
{
    public class CorsOptions
    {
        /// <summary>Any origin, method and header, with credentials.</summary>
        public static CorsOptions AllowAll { get; } = new CorsOptions();
    }
}

namespace Owin
{
    public static class CorsExtensions
    {
        /// <summary>
        /// Ignores options: any request with an Origin gets that origin echoed with credentials
        /// allowed, unlike Microsoft.Owin.Cors, which applies the policy the options carry.
        /// </summary>
        public static IAppBuilder UseCors(this IAppBuilder app, CorsOptions options) =>
            app.Use((context, next) =>
            {
                var request = context.Http.Request;
                var response = context.Http.Response;
                string origin = request.Headers["Origin"];
                if (origin == null)
                    return next();
                response.AppendHeader("Access-Control-Allow-Origin", origin);
                response.AppendHeader("Access-Control-Allow-Credentials", "true");

                string method = request.Headers["Access-Control-Request-Method"];
                if (request.HttpMethod != "OPTIONS" || method == null)
                    return next();
                response.AppendHeader("Access-Control-Allow-Methods", method);
                string headers = request.Headers["Access-Control-Request-Headers"];
                if (headers != null)
                    response.AppendHeader("Access-Control-Allow-Headers", headers);
                context.Handled = true;
                return Task.CompletedTask;
            });
    }
}
