/*
 * Exception for a failed token refresh; it requires an inner cause and reads its alert title and
 * message from resource strings.
 */
using System;
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core {
    public class TokenRefreshFailedException : NMException {

        public TokenRefreshFailedException(string message, Exception ex) : base(message, ex) {
        }

        public override string AlertTitle {
            get { return NMResources.GetString("TokenRefreshFailedExceptionTitle"); }
        }

        public override string AlertMessage {
            get { return NMResources.GetString("TokenRefreshFailedExceptionMessage"); }
        }
    }
}
