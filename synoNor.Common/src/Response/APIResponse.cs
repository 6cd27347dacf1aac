/*
 * Carries the outcome flags, a status code and a message for an API call, plus a request body that
 * holds one refresh token.
 */
namespace synoNor.Common.Models.Response
{
    public class APIResponse
    {
        public bool IsSuccess { get; set; }
        public bool IsExceptionOccured { get; set; }
        public int StatusCode { get; set; }
        public string Message { get; set; }
    }

    public class UserReq
    {
        public string RefreshToken { get; set; }
    }
}
