/*
 * Android ICredentialsService whose StoreCredentials writes a trace message through Mvx.Trace.
 */
using CydeRo.Core;
using MvvmCross.Platform;

namespace CydeRo.UI.Droid
{
    public class CredentialService
        : ICredentialsService
    {
        public void StoreCredentials(string username, string password)
        {
            Mvx.Trace("Store Credentials method triggered");
        }
    }
}
