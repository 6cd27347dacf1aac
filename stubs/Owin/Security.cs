// Stand-in for Microsoft.Owin.Security, Microsoft.Owin.Security.Infrastructure and Microsoft.Owin.Security.Jwt
// (not served here): authentication options, the ticket and its token format, refresh token callbacks, and
// JWT bearer tokens checked with System.IdentityModel.Tokens.Jwt.
using System;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Jwt;

namespace Microsoft.Owin.Security
{
    public enum AuthenticationMode
    {
        /// <summary>A proven identity becomes the request's principal.</summary>
        Active,
        /// <summary>A proven identity is only kept for a filter that asks for its scheme.</summary>
        Passive
    }

    public abstract class AuthenticationOptions
    {
        public string AuthenticationType { get; set; } = "Bearer";

        public AuthenticationMode AuthenticationMode { get; set; } = AuthenticationMode.Active;
    }

    internal sealed class AuthenticationTicket
    {
        public AuthenticationTicket(ClaimsIdentity identity, DateTimeOffset issuedUtc, DateTimeOffset expiresUtc)
        {
            Identity = identity;
            IssuedUtc = issuedUtc;
            ExpiresUtc = expiresUtc;
        }

        public ClaimsIdentity Identity { get; }

        public DateTimeOffset IssuedUtc { get; }

        public DateTimeOffset ExpiresUtc { get; }
    }

    /// <summary>
    /// A token is the ticket's identity, claims and times, followed by an HMAC-SHA256 of them, in base64url. The key
    /// is made at random when the process starts and differs per purpose, so an access token is no refresh token.
    /// </summary>
    internal sealed class TokenFormat
    {
        private const int SignatureLength = 32;
        /// <summary>
        /// One random key per process means tokens become invalid when the process restarts and are
        /// refused by any other process, unlike Microsoft.Owin.Security, whose ticket format under
        /// the System.Web host protects tickets with the machine key.
        /// </summary>
        private static readonly byte[] ProcessKey = NewKey();
        public static readonly TokenFormat AccessToken = new TokenFormat("access_token");
        public static readonly TokenFormat RefreshToken = new TokenFormat("refresh_token");
        private readonly byte[] _Key;

        private TokenFormat(string purpose)
        {
            using (var hmac = new HMACSHA256(ProcessKey))
                _Key = hmac.ComputeHash(Encoding.UTF8.GetBytes(purpose));
        }

        private static byte[] NewKey()
        {
            var key = new byte[32];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(key);
            return key;
        }

        public string Protect(AuthenticationTicket ticket)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(ticket.Identity.AuthenticationType ?? "");
                writer.Write(ticket.IssuedUtc.UtcTicks);
                writer.Write(ticket.ExpiresUtc.UtcTicks);
                var claims = ticket.Identity.Claims.ToList();
                writer.Write(claims.Count);
                // Only each claim's type and value are kept, so issuer, value type, ticket
                // properties and the identity's name and role claim types come back as defaults,
                // whereas Microsoft.Owin.Security's ticket serializer keeps them.
                foreach (Claim claim in claims)
                {
                    writer.Write(claim.Type);
                    writer.Write(claim.Value);
                }
            }
            byte[] payload = stream.ToArray();
            return Convert.ToBase64String(payload.Concat(Sign(payload)).ToArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>The ticket in the token, or null when the token is malformed, altered or expired.</summary>
        public AuthenticationTicket Unprotect(string token)
        {
            if (string.IsNullOrEmpty(token))
                return null;
            byte[] data;
            try
            {
                string base64 = token.Replace('-', '+').Replace('_', '/');
                data = Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
            }
            catch (FormatException)
            {
                return null;
            }
            if (data.Length < SignatureLength)
                return null;
            byte[] payload = data.Take(data.Length - SignatureLength).ToArray();
            byte[] expected = Sign(payload);
            int difference = 0;
            for (int i = 0; i < SignatureLength; i++)
                difference |= expected[i] ^ data[payload.Length + i];
            if (difference != 0)
                return null;

            using (var reader = new BinaryReader(new MemoryStream(payload), Encoding.UTF8))
            {
                var identity = new ClaimsIdentity(reader.ReadString());
                var issued = new DateTimeOffset(reader.ReadInt64(), TimeSpan.Zero);
                var expires = new DateTimeOffset(reader.ReadInt64(), TimeSpan.Zero);
                for (int count = reader.ReadInt32(); count > 0; count--)
                    identity.AddClaim(new Claim(reader.ReadString(), reader.ReadString()));
                return expires > DateTimeOffset.UtcNow ? new AuthenticationTicket(identity, issued, expires) : null;
            }
        }

        private byte[] Sign(byte[] payload)
        {
            using (var hmac = new HMACSHA256(_Key))
                return hmac.ComputeHash(payload);
        }
    }
}

namespace Microsoft.Owin.Security.Infrastructure
{
    /// <summary>Callbacks that make and read refresh tokens.</summary>
    public class AuthenticationTokenProvider
    {
        public Action<AuthenticationTokenCreateContext> OnCreate { get; set; }

        public Action<AuthenticationTokenReceiveContext> OnReceive { get; set; }
    }

    public class AuthenticationTokenCreateContext
    {
        private readonly TokenFormat _Format;
        private readonly AuthenticationTicket _Ticket;

        internal AuthenticationTokenCreateContext(TokenFormat format, AuthenticationTicket ticket)
        {
            _Format = format;
            _Ticket = ticket;
        }

        public string Token { get; private set; }

        public void SetToken(string tokenValue) => Token = tokenValue;

        public string SerializeTicket() => _Format.Protect(_Ticket);
    }

    public class AuthenticationTokenReceiveContext
    {
        private readonly TokenFormat _Format;

        internal AuthenticationTokenReceiveContext(TokenFormat format, string token)
        {
            _Format = format;
            Token = token;
        }

        public string Token { get; }

        internal AuthenticationTicket Ticket { get; private set; }

        public void DeserializeTicket(string protectedData) => Ticket = _Format.Unprotect(protectedData);
    }
}

namespace Microsoft.Owin.Security.Jwt
{
    public class JwtBearerAuthenticationOptions : AuthenticationOptions
    {
        public TokenValidationParameters TokenValidationParameters { get; set; }
    }
}

namespace Owin
{
    public static class JwtBearerAuthenticationExtensions
    {
        /// <summary>A bearer JWT that passes the options' validation proves its claims; any other is refused (left anonymous).</summary>
        public static IAppBuilder UseJwtBearerAuthentication(this IAppBuilder app, JwtBearerAuthenticationOptions options)
        {
            // Only TokenValidationParameters is used, and options of Microsoft.Owin.Security.Jwt
            // such as AllowedAudiences and Provider have no counterpart here.
            var handler = new JwtSecurityTokenHandler();
            return app.Use((context, next) =>
            {
                string token = context.BearerToken;
                if (token != null && handler.CanReadToken(token))
                {
                    try
                    {
                        ClaimsPrincipal principal = handler.ValidateToken(token, options.TokenValidationParameters, out SecurityToken _);
                        context.Authenticate(options, (ClaimsIdentity)principal.Identity);
                    }
                    catch (Exception e) when (e is SecurityTokenException || e is ArgumentException)
                    {
                    }
                }
                return next();
            });
        }
    }
}
