using System.IdentityModel.Tokens.Jwt;
using System.Linq;

namespace GARTARO.C1.IdentityManagement
{
    /// <summary>
    /// Reads claims out of an access token without checking its signature.
    /// </summary>
    public class TokenParser
    {
        private const string c_emailClaim = "email";

        /// <summary>
        /// The token's email claim, or null when it has none or is no JWT.
        /// </summary>
        public string GetEmailFromToken(string argToken)
        {
            var handler = new JwtSecurityTokenHandler();
            if (string.IsNullOrEmpty(argToken) || !handler.CanReadToken(argToken))
            {
                return null;
            }
            return handler.ReadJwtToken(argToken).Claims.FirstOrDefault(c => c.Type == c_emailClaim)?.Value;
        }
    }
}
