/*
 * Reports exceptions in a single place: each one is sent by type either to a fixed localized alert
 * or to error logging followed by an optional alert. ReportException does this fire-and-forget,
 * ReportExceptionAsync returns an awaitable task, and ReportDebugException always takes the
 * generic path. Caller attributes fill in the member, file and line for the log entry. Alerts
 * become awaitable through a TaskCompletionSource, and the configuration flag
 * UseDebugMessagesInExceptionAlerts replaces user-facing text with debug text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Platform;
using QuasaDex.Core.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class ExceptionReportingService : IExceptionReportingService
    {
        private readonly IConfigurationService _configurationService;
        private readonly INMAlertService _alertService;

        public ExceptionReportingService(
            IConfigurationService configurationService,
            INMAlertService alertService)
        {
            _configurationService = configurationService;
            _alertService = alertService;
        }

        #region IExceptionReportingService Implementation

        /// <summary>
        /// Callers cannot await this async void method or see when it finishes. The caller
        /// attributes are filled in where the caller's code is compiled, so the log points at the
        /// caller.
        /// </summary>
        public async void ReportException(Exception exception, 
                                          bool showAsAlert = true, 
                                          [CallerMemberName] string memberName = "",
                                          [CallerFilePath] string sourceFilePath = "",
                                          [CallerLineNumber] int sourceLineNumber = 0)
        {
            await ReportExceptionAsyncInternal(exception, showAsAlert,  memberName, sourceFilePath, sourceLineNumber);
        }

        /// <summary>
        /// Returns the internal task directly; it completes once any alert it shows has been
        /// closed.
        /// </summary>
        public Task ReportExceptionAsync(Exception exception,
                                         bool showAsAlert = true,
                                         [CallerMemberName] string memberName = "",
                                         [CallerFilePath] string sourceFilePath = "",
                                         [CallerLineNumber] int sourceLineNumber = 0)
        {
            return ReportExceptionAsyncInternal(exception, showAsAlert, memberName, sourceFilePath, sourceLineNumber);
        }

        /// <summary>
        /// Skips type routing altogether: every exception, including NMException or a cancellation,
        /// is logged and shown with the generic alert.
        /// </summary>
        public async void ReportDebugException(Exception exception,
                                               [CallerMemberName] string memberName = "",
                                               [CallerFilePath] string sourceFilePath = "",
                                               [CallerLineNumber] int sourceLineNumber = 0)
        {
            await ReportGenericExceptionInternal(exception, true, memberName, sourceFilePath, sourceLineNumber);
        }

        #endregion


        #region Exception Handling

        /// <summary>
        /// The first matching branch wins. NotImplementedException and RecipeListException show
        /// fixed alerts, are not logged, and ignore showAsAlert.
        /// </summary>
        private async Task ReportExceptionAsyncInternal(Exception exception, 
                                                        bool showAsAlert = true, 
                                                        string memberName = "",
                                                        string sourceFilePath = "",
                                                        int sourceLineNumber = 0)
        {
            // Custom exceptions - any exception with a display title and message
            if (exception is NotImplementedException)
            {
                await ReportNotImplementedException();
            }
            else if (exception is RecipeListException)
            {
                await ReportRecipeListException();
            }
            else if (exception is ScreenException)
            {
                // A ScreenException with showAsAlert false is still logged, through the generic
                // path, without an alert.
                if (showAsAlert)
                {
                    await ReportScreenException();
                }
                else
                {
                    await ReportGenericExceptionInternal(exception, false, memberName, sourceFilePath, sourceLineNumber);
                }
            }
            // Known exception types
            else if (exception is NMException reportableException)
            {
                await ReportExceptionInternal(reportableException, showAsAlert, memberName, sourceFilePath, sourceLineNumber);
            }
            else
            {
                // Cancellations are logged but never shown. TaskCanceledException derives from
                // OperationCanceledException, so it is silenced as well.
                if (ShouldPreventAlertForExceptionType(exception))
                {
                    showAsAlert = false;
                }

                await ReportGenericExceptionInternal(exception, showAsAlert, memberName, sourceFilePath, sourceLineNumber);
            }
        }

        private async Task ReportNotImplementedException()
        {
            await ShowInfoAlertAsync(NMResources.GetString("NotImplementedExceptionTitle"),
                                     NMResources.GetString("NotImplementedExceptionMessage"));
        }

        private async Task ReportRecipeListException()
        {
            await ShowInfoAlertAsync(NMResources.GetString("RecipeListExceptionTitle"),
                                     NMResources.GetString("RecipeListExceptionMessage"));
        }

        private async Task ReportScreenException()
        {
            await ShowInfoAlertAsync(NMResources.GetString("ScreenExceptionTitle"),
                                     NMResources.GetString("ScreenExceptionMessage"));
        }

        /// <summary>
        /// Always logs the debug message and the exception. An alert appears only if the caller
        /// allows it and the exception's ShouldShowAlertMessage is true. The title always comes
        /// from the exception; the message is the debug text when the configuration flag is set.
        /// </summary>
        protected async Task ReportExceptionInternal(NMException reportableException, 
                                                     bool showAsAlert,
                                                     string memberName,
                                                     string sourceFilePath,
                                                     int sourceLineNumber)
        {
            var debugMessage = reportableException.DebugMessage;

            Mvx.Error("ERROR: {0} ({1}:{2}): {3}\n{4}", memberName, sourceFilePath, sourceLineNumber, debugMessage, reportableException);

            if (showAsAlert && reportableException.ShouldShowAlertMessage)
            {
                var alertMessage = _configurationService.UseDebugMessagesInExceptionAlerts
                    ? debugMessage
                    : reportableException.AlertMessage;

                await ShowInfoAlertAsync(reportableException.AlertTitle, alertMessage);
            }
        }

        /// <summary>
        /// Example: with showAsAlert true and the flag off, the user sees the DefaultExceptionTitle
        /// and DefaultExceptionMessage resources; with the flag on, the user sees
        /// exception.Message.
        /// </summary>
        private async Task ReportGenericExceptionInternal(Exception exception, bool showAsAlert, 
                                                          string memberName, string sourceFilePath, int sourceLineNumber)
        {
            Mvx.Error("ERROR: {0} ({1}:{2}) failed with an unexpected exception: {3}", 
                      memberName, sourceFilePath, sourceLineNumber, exception);

            if (showAsAlert)
            {
                var alertTitle = NMResources.GetString("DefaultExceptionTitle");
                var alertMessage = _configurationService.UseDebugMessagesInExceptionAlerts
                    ? exception.Message
                    : NMResources.GetString("DefaultExceptionMessage");

                await ShowInfoAlertAsync(alertTitle, alertMessage);
            }
        }

        /// <summary>
        /// Both callbacks complete the task with true, so the result never tells them apart.
        /// TrySetResult does not throw if a second completion is attempted. If the alert service
        /// never calls either callback, the task never completes.
        /// </summary>
        private Task ShowInfoAlertAsync(string title, string message)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            _alertService.ShowInfoAlert(title, message, NMResources.GetString("CommonOk"), 
                                  () => taskCompletionSource.TrySetResult(true), 
                                  () => taskCompletionSource.TrySetResult(true));

            return taskCompletionSource.Task;
        }
        
        private bool ShouldPreventAlertForExceptionType(Exception ex)
        {
            if (ex is OperationCanceledException)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
