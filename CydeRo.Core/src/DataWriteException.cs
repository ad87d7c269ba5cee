/*
 * An exception for failed data writes. Each constructor passes its message and inner exception,
 * when given, straight to the NMException base.
 */
using System;

using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class DataWriteException : NMException
    {
        public DataWriteException()
        {
        }

        public DataWriteException(string message)
            : base(message)
        {
        }

        public DataWriteException(string message, Exception e)
            : base(message, e)
        {
        }
    }
}
