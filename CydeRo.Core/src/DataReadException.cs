/*
 * An exception for failed data reads. Each constructor passes its message and inner exception,
 * when given, straight to the NMException base.
 */
using System;

using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class DataReadException : NMException
    {
        public DataReadException()
        {
        }

        public DataReadException(string message)
            : base(message)
        {
        }

        public DataReadException(string message, Exception e)
            : base(message, e)
        {
        }
    }
}
