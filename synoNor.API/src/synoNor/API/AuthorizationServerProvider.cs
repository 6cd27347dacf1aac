/*
 * Issues OAuth bearer identities for the resource-owner password grant. Client validation accepts
 * every caller. The grant step sends three things to the user service: the posted username, an MD5
 * hash of the password and an entity_id form field. A returned user becomes a claims identity
 * carrying its id, name and user type as a role, while a null result rejects the grant with
 * invalid_grant.
 */
using synoNor.Common.Helper;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Microsoft.Owin.Security.OAuth;
using System;
using System.Security.Claims;
using System.Threading.Tasks;

namespace synoNor.API
{
    public class AuthorizationServerProvider : OAuthAuthorizationServerProvider
    {
        private IUserServiceAsync _UserService;

        public AuthorizationServerProvider(IUserServiceAsync userService)
        {
            this._UserService = userService;
        }

        public async override Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
        {
            await Task.FromResult(context.Validated());


        }

        public override async Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
        {
            var identity = new ClaimsIdentity(context.Options.AuthenticationType);
            // The grant context exposes only username and password, so entity_id is read from the
            // raw form. Convert.ToInt32 turns a missing field into 0 and throws on non-numeric
            // text.
            var form = context.Request.ReadFormAsync().Result;
            string entity_id = form["entity_id"];
            // The password is hashed before the call, so the user service compares hashes and
            // never sees the plain text.
            AuthorizedUser user = await _UserService.AuthenticateUser(Convert.ToInt32(entity_id), context.UserName, EncryptionDecryptionHelper.MD5HashData(context.Password), "").ConfigureAwait(false);
            if (user != null)
            {
                identity.AddClaim(new Claim(ClaimTypes.NameIdentifier, user.UserId.ToString()));
                identity.AddClaim(new Claim(ClaimTypes.Name, user.Username));
                // The user type is stored as a role claim, which role-based authorization checks
                // read.
                identity.AddClaim(new Claim(ClaimTypes.Role, user.UserType));

                await Task.FromResult(context.Validated(identity));
            }
            else
            {
                context.SetError("invalid_grant", "Provided username or password is incorrect");
                context.Rejected();
            }
        }
    }
}
