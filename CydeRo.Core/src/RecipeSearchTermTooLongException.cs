/*
 * Wraps a BackendException under a fixed message and supplies the alert title and message from
 * resource strings; whether the alert shows is left to NMException's default.
 */
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core {
    public class RecipeSearchTermTooLongException : NMException {

        public RecipeSearchTermTooLongException(BackendException backendException) : base("Recipe search term was too long", backendException) {
        }

        public override string AlertTitle {
            get {
                return NMResources.GetString("RecipeSearchTermTooLongExceptionTitle");
            }
        }

        public override string AlertMessage {
            get {
                return NMResources.GetString("RecipeSearchTermTooLongExceptionMessage");
            }
        }
    }
}
