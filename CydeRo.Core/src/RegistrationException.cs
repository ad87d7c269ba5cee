/*
 * Registration failure exception based on NMException; AlertTitle always returns the localized
 * CommonError text, and the constructors pass message and inner exception to the base.
 */
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;
using System;

namespace CydeRo.Core
{
    public class RegistrationException : NMException
    {
        public override string AlertTitle { get { return NMResources.GetString("CommonError"); } }

        public RegistrationException() : base()
        {
        }

        public RegistrationException(string message) : base(message)
        {
        }

        public RegistrationException(string message, Exception e) : base(message, e)
        {
        }
    }
}
