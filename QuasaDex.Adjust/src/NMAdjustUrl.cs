/*
 * Abstract wrapper that exposes an opened link as a System.Uri.
 */
using System;

namespace QuasaDex.Adjust
{
    public abstract class NMAdjustUrl
    {
        public abstract Uri Url { get; }
    }
}
