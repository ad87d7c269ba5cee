/*
 * Payload for DeepLinkResponseReceived: DeepLink is fixed at construction; DeepLinkWasHandled is
 * settable and starts false.
 */
namespace QuasaDex.Adjust
{
    public class NMAdjustDeepLinkResponse
    {
        public NMAdjustDeepLinkResponse(NMAdjustUrl deepLink)
        {
            DeepLink = deepLink;
        }

        public NMAdjustUrl DeepLink { get; }

        public bool DeepLinkWasHandled { get; set; }
    }
}
