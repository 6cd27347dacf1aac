using System;

namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// A signed-in user: the sign-in request's fields and the user row the sign-in procedure returns.
    /// </summary>
    public class AuthorizedUser
    {
        public int UserId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int EntityId { get; set; }
        public string UserType { get; set; }
        public int MenuId { get; set; }
        public string CustomerName { get; set; }
        public string CompanyCode { get; set; }
        public Guid RefreshToken { get; set; }
        public string Token { get; set; }
        public int isFromWeb { get; set; }
    }
}
