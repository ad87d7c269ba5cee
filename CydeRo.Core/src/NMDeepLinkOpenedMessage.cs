/*
 * Messenger message that carries one NMDeepLink, exposed read-only to subscribers after
 * construction.
 */
namespace CydeRo.Core
{
    using MvvmCross.Plugins.Messenger;

    public class NMDeepLinkOpenedMessage : MvxMessage
    {
        public NMDeepLinkOpenedMessage(object sender, NMDeepLink deepLink)
            : base(sender)
        {
            DeepLink = deepLink;
        }

        public NMDeepLink DeepLink { get; private set; }
    }
}
