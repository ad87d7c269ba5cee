/*
 * Thrown by the compatibility check when the app's supported backend version is below the
 * backend's minimum; the app-version check treats it as update required.
 */
using System;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class BackendIncompatibleException : NMException
    {
        public BackendIncompatibleException()
        {
        }

        public BackendIncompatibleException(string message) : base(message)
        {
        }

        public BackendIncompatibleException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
