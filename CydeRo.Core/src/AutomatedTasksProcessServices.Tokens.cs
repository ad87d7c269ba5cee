using System;
using System.Threading.Tasks;

namespace CydeRo.Core
{
	public partial class AutomatedTasksProcessServices
	{
		/// <summary>
		/// Errors are reported, never rethrown, so the remaining launch steps still run, e.g. offline.
		/// Rejected stored credentials have already logged the user out and are shown as an alert.
		/// </summary>
		private async Task RefreshAuthenticationTokens()
		{
			try
			{
				await _authenticationProcessService.RefreshAuthenticationTokens().ConfigureAwait(false);
			}
			catch (InvalidCredentialsException e)
			{
				_exceptionReportingService.ReportException(e, true);
			}
			catch (Exception e)
			{
				_exceptionReportingService.ReportException(e, false);
			}
		}
	}
}
