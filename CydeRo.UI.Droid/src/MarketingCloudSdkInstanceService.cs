using Com.Salesforce.Marketingcloud;

namespace CydeRo.UI.Droid
{
    /// <summary>
    /// Holds the Marketing Cloud SDK once CydeRoApplication.Ready has received it; null until then.
    /// </summary>
    public class MarketingCloudSdkInstanceService : IMarketingCloudSdkInstanceService
    {
        public MarketingCloudSdk Sdk { get; set; }
    }
}
