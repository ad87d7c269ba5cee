/*
 * Counterpart of CameraPermissionForRecipeScannerNotRequestableException with
 * ShouldShowAlertMessage returning false and no alert title or message overrides; only the
 * constructors and that flag differ.
 */
using System;
using QuasaDex.Core.Core;

namespace CydeRo.Core {
    public class CameraPermissionForRecipeScannerNotRequestableSilentException : NMException {

        public CameraPermissionForRecipeScannerNotRequestableSilentException() {
        }

        public CameraPermissionForRecipeScannerNotRequestableSilentException(string message) : base(message) {
        }

        public CameraPermissionForRecipeScannerNotRequestableSilentException(string message, Exception e) : base(message, e) {
        }

        public override bool ShouldShowAlertMessage {
            get {
                return false;
            }
        }
    }
}
