/*
 * Screen-specific NMException with the usual empty, message, and message-plus-inner constructors,
 * each passed to the base.
 */
using QuasaDex.Core.Core;
using System;

namespace CydeRo.Core
{
    public class ScreenException : NMException
    {
        public ScreenException()
        {
        }

        public ScreenException(string message) : base(message)
        {
        }

        public ScreenException(string message, Exception e) : base(message, e)
        {
        }
    }
}
