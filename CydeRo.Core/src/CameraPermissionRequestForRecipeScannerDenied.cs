/*
 * Exception for a denied camera permission request for the recipe scanner; it asks for an alert
 * whose title and message are read from resource strings on each access.
 */
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;
using System;

namespace CydeRo.Core {
    public class CameraPermissionRequestForRecipeScannerDenied : NMException {

        public CameraPermissionRequestForRecipeScannerDenied() {
        }

        public CameraPermissionRequestForRecipeScannerDenied(string message) : base(message) {
        }

        public CameraPermissionRequestForRecipeScannerDenied(string message, Exception e) : base(message, e) {
        }

        public override string AlertTitle {
            get {
                return NMResources.GetString("CookbookScanPermissionRequiredAlertTitle");
            }
        }

        public override string AlertMessage {
            get {
                return NMResources.GetString("CookbookScanPermissionRequiredAlertMessage");
            }
        }

        /// <summary>
        /// Always true, unlike the silent not-requestable variant.
        /// </summary>
        public override bool ShouldShowAlertMessage {
            get {
                return true;
            }
        }
    }
}
