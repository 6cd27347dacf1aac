/*
 * Defines two exceptions with fixed messages, for a token that is missing or has expired.
 */
using System;

namespace synoNor.Common.Other
{
    public class TokenNotFoundException : Exception
    {
        public TokenNotFoundException() : base("Token not found") { }
    }

    public class TokenExpiredException : Exception
    {
        public TokenExpiredException() : base("Token is expired") { }
    }
}
