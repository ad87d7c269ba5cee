// Stand-in for the framework's Adjust tracking service on Android, which drives the Adjust SDK (an outside
// tracking service, not served here): it keeps the configuration it is given and tracks nothing.
using System;
using System.Collections.Generic;

namespace QuasaDex.Adjust.Droid
{
    public class NMAdjustService : INMAdjustService
    {
        public event EventHandler<NMAdjustAttribution> AttributionChanged;

        public event EventHandler<NMAdjustDeepLinkResponse> DeepLinkResponseReceived;

        public NMAdjustConfig Config { get; private set; }

        public void Configure(NMAdjustConfig config)
        {
            Config = config;
        }

        public void AppWillOpenUrl(NMAdjustUrl url)
        {
        }

        public void SetPushToken(string pushToken)
        {
        }

        public void TrackEvent(string eventToken)
        {
        }

        public void TrackEvent(string eventToken, Dictionary<string, string> parameters)
        {
        }

        public void TrackRevenue(string eventToken, string productId, double price, string currency)
        {
        }
    }
}
