using System;
using QuasaDex.Resources.Core;

namespace QuasaDex.Core.Core
{
    /// <summary>
    /// Base of the exceptions that can be reported to the user. Subclasses override the alert
    /// texts; without an override the generic error texts of the app are shown.
    /// </summary>
    public class NMException : Exception
    {
        public NMException()
        {
        }

        public NMException(string message) : base(message)
        {
        }

        public NMException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public virtual string AlertTitle => NMResources.GetString("DefaultExceptionTitle");

        public virtual string AlertMessage => NMResources.GetString("DefaultExceptionMessage");

        public virtual bool ShouldShowAlertMessage => true;

        /// <summary>
        /// The type and message, followed by those of the inner exceptions.
        /// </summary>
        public virtual string DebugMessage
        {
            get
            {
                var debugMessage = GetType().Name + ": " + Message;
                for (var inner = InnerException; inner != null; inner = inner.InnerException)
                {
                    debugMessage += " --> " + inner.GetType().Name + ": " + inner.Message;
                }
                return debugMessage;
            }
        }
    }
}
