/*
 * Follows an exception's InnerException chain to its deepest link, returning the exception itself
 * when it has none; null throws.
 */
using System;

namespace CydeRo.Core
{
    public static class ExceptionExtensions
    {
        public static Exception GetInnermostException(this Exception e)
        {
            if (e == null) throw new ArgumentNullException(nameof(e));

            while (e.InnerException != null)
            {
                e = e.InnerException;
            }

            return e;
        }
    }
}
