using QuasaDex.Network.Core;
using QuasaDex.Resources.Core;
using System;

namespace CydeRo.Core
{
    /// <summary>
    /// Represents exception that occures when internet is not available for recipe scanner. 
    /// </summary>
    public class InternetConnectionNotAvailableForRecipeScannerException : DeviceOfflineException
    {
        /// <inheritdoc/>
        public InternetConnectionNotAvailableForRecipeScannerException()
        {
        }

        /// <inheritdoc/>
        public InternetConnectionNotAvailableForRecipeScannerException(string message)
            : base(message)
        {
        }

        /// <inheritdoc/>
        public InternetConnectionNotAvailableForRecipeScannerException(string message, Exception e)
            : base(message, e)
        {
        }
                
        /// <inheritdoc/>
        public override string AlertTitle => NMResources.GetString("CommonOfflineTitle");

        /// <inheritdoc/>
        public override string AlertMessage => NMResources.GetString("CookbookScanInternetConnectionUnavailableAlertMessage");

        /// <inheritdoc/>
        public override bool ShouldShowAlertMessage => true;
    }
}
