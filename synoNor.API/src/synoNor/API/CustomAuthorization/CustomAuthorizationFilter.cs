/*
 * Adds a pre-check to Web API authorization. A request whose Authorization header is absent, or
 * has an empty parameter, goes to HandleUnauthorizedRequest, and the base attribute's own check
 * still runs afterwards.
 */
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace synoNor.API.CustomAuthorization
{
    public class CustomAuthorizationFilter : AuthorizeAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            if (IsAuthorized(actionContext.Request) == false)
            {
                HandleUnauthorizedRequest(actionContext);
            }

            base.OnAuthorization(actionContext);
        }

        private bool IsAuthorized(HttpRequestMessage request)
        {
            var headers = request.Headers.Authorization;

            // For a header "Bearer abc", Parameter is "abc". A header with only a scheme gives
            // null, which counts as unauthorized.
            var accessToken = headers != null ? headers.Parameter : null;

            bool isAuthorized = !string.IsNullOrEmpty(accessToken);

            return isAuthorized;
        }
    }
}
