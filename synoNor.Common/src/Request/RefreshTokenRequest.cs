/*
 * Carries the token pair as strings, plus user type, menu id, customer name and Peritir, for a
 * token refresh request.
 */
namespace synoNor.Common.Models.Request
{
    public class RefreshTokenRequest
    {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public string UserType { get; set; }
        public int MenuId { get; set; }
        public string CustomerName { get; set; }
        public int Peritir { get; set; }
    }
}
