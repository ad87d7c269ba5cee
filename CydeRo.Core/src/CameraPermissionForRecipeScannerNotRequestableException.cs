/*
 * Exception for the case where the recipe scanner's camera permission cannot be requested. Its
 * alert title and message come from resource strings, and it always asks for the alert to be
 * shown.
 */
using System;
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core {
    public class CameraPermissionForRecipeScannerNotRequestableException : NMException {

        public CameraPermissionForRecipeScannerNotRequestableException() {
        }

        public CameraPermissionForRecipeScannerNotRequestableException(string message) : base(message) {
        }

        public CameraPermissionForRecipeScannerNotRequestableException(string message, Exception e) : base(message, e) {
        }

        /// <summary>
        /// Looked up from resources on every read, so the text follows whatever resource strings
        /// are current.
        /// </summary>
        public override string AlertTitle {
            get {
                return NMResources.GetString("CookbookScanPermissionManuallyOpenSystemSettingsAlertTitle");
            }
        }

        public override string AlertMessage {
            get {
                return NMResources.GetString("CookbookScanPermissionManuallyOpenSystemSettingsAlertMessage");
            }
        }

        public override bool ShouldShowAlertMessage {
            get {
                return true;
            }
        }
    }
}
