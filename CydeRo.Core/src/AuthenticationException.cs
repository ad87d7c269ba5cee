/*
 * Exception type for authentication failures, built on NMException with empty, message and
 * message-plus-inner constructors.
 */
using System;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class AuthenticationException : NMException
    {
        public AuthenticationException() : base()
        {
        }

        public AuthenticationException(string message) : base(message)
        {
        }

        public AuthenticationException(string message, Exception e) : base(message, e)
        {
        }
    }
}
