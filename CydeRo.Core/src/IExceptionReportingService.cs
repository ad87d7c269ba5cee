/*
 * Reports exceptions, with the caller's member, file and line filled in by the compiler so each
 * report points back at its source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface IExceptionReportingService
    {
        /// <summary>
        /// showAsAlert defaults to true, so a silent report needs an explicit false. The
        /// caller-info order here starts with the member name, unlike IDatabaseService, which
        /// starts with the file path.
        /// </summary>
        void ReportException(Exception exception, bool showAsAlert = true,
                             [CallerMemberName] string memberName = "",
                             [CallerFilePath] string sourceFilePath = "",
                             [CallerLineNumber] int sourceLineNumber = 0);

        /// <summary>
        /// Same parameters as the void overload, but returns a Task the caller can await.
        /// </summary>
        Task ReportExceptionAsync(Exception exception, bool showAsAlert = true,
                                  [CallerMemberName] string memberName = "",
                                  [CallerFilePath] string sourceFilePath = "",
                                  [CallerLineNumber] int sourceLineNumber = 0);

        /// <summary>
        /// Has no showAsAlert flag, so a debug report has no alert switch to set.
        /// </summary>
        void ReportDebugException(Exception exception,
                                  [CallerMemberName] string memberName = "",
                                  [CallerFilePath] string sourceFilePath = "",
                                  [CallerLineNumber] int sourceLineNumber = 0);
    }
}
