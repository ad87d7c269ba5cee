/*
 * Builds an Sso string from a target path, credentials and a timestamp. accessCode is optional and
 * defaults to null.
 */
namespace CydeRo.Core
{
    using System;

    public interface ISsoService {
        string BuildSsoString(
            string targetPath,
            string email,
            string password,
            DateTime timestamp,
            string accessCode = null);
    }
}
