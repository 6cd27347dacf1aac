/*
 * Builds a signed HS256 JWT for a user. The token carries a fresh random id, a valid flag, the
 * user id and the user name, and it expires one hour after it is issued.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using System.Web.Http;

namespace synoNor.API.Controllers
{
    public class AuthController : ApiController
    {
        private string GetToken(AuthorizedUser userDetails, string userId)
        {
            // The key comes from the JwtSigningKey app setting. It must equal the key Startup uses
            // to validate bearer tokens, or tokens issued here will fail validation.
            string key = System.Configuration.ConfigurationManager.AppSettings["JwtSigningKey"];
            // The same value serves as issuer and audience, and both must match ValidIssuer and
            // ValidAudience in Startup.
            string issuer = "http://localhost:45589/";
            var symmetricKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(key));
            var signingCredentials = new SigningCredentials(symmetricKey, "HS256");

            var claims = new List<Claim>
                         {
                             new Claim("jti", Guid.NewGuid().ToString()),
                             new Claim("valid", "1"),
                             new Claim("userid", userId),
                             new Claim("name", userDetails.Username)
                         };

            JwtSecurityToken token = new JwtSecurityToken(issuer, issuer, claims, expires: DateTime.Now.AddHours(1), signingCredentials: signingCredentials);
            string tokenDescriptor = new JwtSecurityTokenHandler().WriteToken(token);

            return tokenDescriptor;
        }
    }
}
