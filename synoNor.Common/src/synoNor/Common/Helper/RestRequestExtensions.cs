using RestSharp;
using synoNor.Common.Models.Response;

namespace synoNor.Common.Helper
{
    public static class RestRequestExtensions
    {
        /// <summary>
        /// Sends the token's access token as "Authorization: Bearer ...".
        /// </summary>
        public static IRestRequest AddBearerAuthorizationHeader(this IRestRequest request, Token token)
        {
            return request.AddHeader("Authorization", "Bearer " + token.access_token);
        }
    }
}
