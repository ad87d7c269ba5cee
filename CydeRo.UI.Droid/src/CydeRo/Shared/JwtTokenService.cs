/*
 * Reads claims from a JWT string. NMJwtTokenService parses each string into a new NMJwtToken. The
 * token's properties look up claims by their full type URI on every access, and IsValid compares
 * the payload's exp against the current UTC time. Only the parsed token is kept, so each property
 * call scans the claims again.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using CydeRo.Core;

namespace CydeRo.Shared
{
    public class NMJwtTokenService : INMJwtTokenService
    {
        public INMJwtToken ParseToken(string tokenData)
        {
            return new NMJwtToken(tokenData);
        }
    }

    public class NMJwtToken : INMJwtToken
    {
        /// <summary>
        /// Claim types are matched against these full URIs, so claims stored under any other type
        /// string are not found.
        /// </summary>
        private const string UpnClaimsType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/upn";
        private const string NameIdentifierClaimsType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier";
        private const string GivenNameClaimsType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/givenname";
        private const string SurnameClaimsType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/surname";
        private const string RoleClaimsType = "http://schemas.microsoft.com/ws/2008/06/identity/claims/role";

        private readonly JwtSecurityToken _token;

        public NMJwtToken(string tokenData)
        {
            // Parses the compact JWT string, and a malformed string makes this constructor throw.
            _token = new JwtSecurityToken(tokenData);
        }

        public string Upn => GetClaimValue(UpnClaimsType);
        public string NameIdentifier => GetClaimValue(NameIdentifierClaimsType);
        public string FirstName => GetClaimValue(GivenNameClaimsType);
        public string LastName => GetClaimValue(SurnameClaimsType);
        public IList<string> Roles => GetClaimValues(RoleClaimsType);

        public bool? IsValid
        {
            get
            {
                var exp = _token.Payload.Exp;
                // A token with no exp claim gives null, meaning unknown rather than expired.
                if (exp == null) { return null; }

                var time = (long)exp.Value; 
                // The exp value is read as whole seconds and handed to the
                // ToDateTimeFromUnixTimeInSeconds extension for comparison.
                var expTime = time.ToDateTimeFromUnixTimeInSeconds();
                // The comparison is strict, so at the exact expiry instant the token already
                // counts as invalid.
                return DateTime.UtcNow < expTime;
            }
        }

        private string GetClaimValue(string claimType)
        {
            // Returns the first matching value, or null when the claim is absent.
            return GetClaimValues(claimType).FirstOrDefault();
        }

        /// <summary>
        /// The ordinal match keeps case significant, and duplicates are kept, so two role claims
        /// give a two-item list.
        /// </summary>
        private IList<string> GetClaimValues(string claimType)
        {
            return _token.Claims
                .Where(claim => string.Equals(claim.Type, claimType, StringComparison.Ordinal))
                .Select(claim => claim.Value)
                .ToList();
        }
    }
}
