/*
 * Counts app launches and foregroundings, reads that count and resets it.
 */
namespace CydeRo.Core
{
	public interface IUsageProcessService
	{
		void CountAppLaunchAndForegrounding ();
		int GetAppLaunchAndForegroundingCount ();
		void ResetAppLaunchAndForegroundingCount ();
	}
}
