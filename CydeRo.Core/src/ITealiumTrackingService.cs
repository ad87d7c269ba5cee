/*
 * Sends tracking data as Tasks: screen views, website screen views with their url, and named event
 * actions; the service also takes part in initialization through IInitializableService.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
	public interface ITealiumTrackingService : IInitializableService
	{
		Task TrackScreenView(string screenName, string title, IDictionary<string, string> extraParams = null);
		Task TrackWebsiteScreenView(string screenName, string title, string url);
		Task TrackEventAction(string screenName, string eventName, string eventAction, string eventLabel, IDictionary<string, string> extraParams = null);
	}
}
