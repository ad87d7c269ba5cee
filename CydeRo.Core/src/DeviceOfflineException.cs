/*
 * An NMException for the offline case. Its constructors only forward to the base, and it overrides
 * the alert title and message with localized resource strings.
 */
using System;

using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class DeviceOfflineException : NMException
    {

        public DeviceOfflineException()
        {
        }

        public DeviceOfflineException(string message)
            : base(message)
        {
        }

        public DeviceOfflineException(string message, Exception e)
            : base(message, e)
        {
        }

        /// <summary>
        /// Both overrides look up fixed resource keys, so the message passed to a constructor does
        /// not change what these properties return.
        /// </summary>
        public override string AlertTitle
        {
            get { return NMResources.GetString("DeviceOfflineExceptionTitle"); }
        }

        public override string AlertMessage
        {
            get { return NMResources.GetString("DeviceOfflineExceptionMessage"); }
        }
    }
}
