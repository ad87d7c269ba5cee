/*
 * Holds a settable Salesforce MarketingCloudSdk instance so it can be shared through this
 * interface.
 */
using Com.Salesforce.Marketingcloud;

namespace CydeRo.UI.Droid
{
	public interface IMarketingCloudSdkInstanceService
	{
		MarketingCloudSdk Sdk { get; set; }
	}
}
