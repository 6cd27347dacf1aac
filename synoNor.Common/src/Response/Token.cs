using System;
using System.Net.Http;

namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Token payload. The snake_case names match the standard OAuth 2.0 token response fields that
    /// Newtonsoft binds by name.
    /// </summary>
    public class Token
    {
        /// <summary>
        /// Access Token String
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// Token Type
        /// </summary>
        public string token_type { get; set; }
        /// <summary>
        /// Number of seconds after which the access token will expire
        /// </summary>
        public int expires_in { get; set; }
        /// <summary>
        /// Refresh Token String
        /// </summary>
        public string refresh_token { get; set; }
        /// <summary>
        /// Refreshed On Time
        /// </summary>
        public DateTime last_refreshed_on { get; set; }
    }
}
