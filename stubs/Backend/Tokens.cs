// Stand-in for the app's recipe backend: JWTs for the app and for users, with the claim types the app's token parser reads.
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;

namespace CydeRo.Backend
{
    /// <summary>Who a request's Bearer token stands for: the app (no user id) or a user with roles.</summary>
    public class Caller
    {
        public string UserId { get; set; }
        public IList<string> Roles { get; set; }
        public bool IsUser => UserId != null;
    }

    public class Tokens
    {
        public const string UpnClaim = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/upn";
        public const string NameIdentifierClaim = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier";
        public const string GivenNameClaim = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/givenname";
        public const string SurnameClaim = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/surname";
        public const string RoleClaim = "http://schemas.microsoft.com/ws/2008/06/identity/claims/role";
        private const string Issuer = "recipe-backend-stand-in";
        private static readonly TimeSpan Lifetime = TimeSpan.FromHours(1);

        private readonly SymmetricSecurityKey _key = new SymmetricSecurityKey(RandomNumberGenerator.GetBytes(32));
        private readonly JwtSecurityTokenHandler _handler = new JwtSecurityTokenHandler { MapInboundClaims = false };

        public string ForApp(string channel) =>
            Issue(new[] { new Claim(NameIdentifierClaim, channel) }, Lifetime);

        public string ForUser(User user) =>
            Issue(new[]
                {
                    new Claim(UpnClaim, user.Id),
                    new Claim(NameIdentifierClaim, user.Email),
                    new Claim(GivenNameClaim, user.FirstName ?? ""),
                    new Claim(SurnameClaim, user.LastName ?? ""),
                }.Concat(user.Roles.Select(role => new Claim(RoleClaim, role))), Lifetime);

        public string Issue(IEnumerable<Claim> claims, TimeSpan lifetime)
        {
            var now = DateTime.UtcNow;
            var token = new JwtSecurityToken(Issuer, null, claims, now, now + lifetime,
                new SigningCredentials(_key, SecurityAlgorithms.HmacSha256));
            return _handler.WriteToken(token);
        }

        /// <summary>The caller of a signed, unexpired token of this server; null for anything else.</summary>
        public Caller Read(string token)
        {
            try
            {
                var principal = _handler.ValidateToken(token, new TokenValidationParameters
                {
                    ValidIssuer = Issuer,
                    ValidateAudience = false,
                    IssuerSigningKey = _key,
                    ClockSkew = TimeSpan.Zero,
                }, out _);
                return new Caller
                {
                    UserId = principal.FindFirst(UpnClaim)?.Value,
                    Roles = principal.FindAll(RoleClaim).Select(c => c.Value).ToList(),
                };
            }
            catch (Exception e) when (e is SecurityTokenException || e is ArgumentException)
            {
                return null;
            }
        }
    }
}
