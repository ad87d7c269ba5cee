/*
 * Parses raw token text into an INMJwtToken whose claims can then be read.
 */
namespace CydeRo.Core
{
    public interface INMJwtTokenService
    {
        INMJwtToken ParseToken(string tokenData);
    }
}
