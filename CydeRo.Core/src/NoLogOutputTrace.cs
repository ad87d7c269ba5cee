/*
 * Implements the MvvmCross IMvxTrace interface with empty bodies, so each trace call is discarded:
 * the lazy message delegate is never invoked and format arguments are never applied.
 */
using System;

using MvvmCross.Platform.Platform;

namespace CydeRo.Core
{
    public class NoLogOutputTrace : IMvxTrace
    {
        #region IMvxTrace Members
        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
        }
        #endregion
    }
}
