/*
 * Contract for an attribution service: callers configure it, forward opened URLs, push tokens,
 * events and revenue, and subscribe to attribution changes and deep-link responses.
 */
using System;
using System.Collections.Generic;

namespace QuasaDex.Adjust
{
    public interface INMAdjustService
    {
        event EventHandler<NMAdjustAttribution> AttributionChanged;

        event EventHandler<NMAdjustDeepLinkResponse> DeepLinkResponseReceived;

        void Configure(NMAdjustConfig config);

        void AppWillOpenUrl(NMAdjustUrl url);

        void SetPushToken(string pushToken);

        void TrackEvent(string eventToken);

        void TrackEvent(string eventToken, Dictionary<string, string> parameters);

        void TrackRevenue(string eventToken, string productId, double price, string currency);
    }
}
