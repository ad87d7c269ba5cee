/*
 * Turns a deep link into Action delegates to run later, exposed through PendingDeepLinkActions
 * until they are cleared.
 */
using System;
using System.Collections.Generic;

namespace CydeRo.Core
{
    public interface INMDeepLinkToPendingActionsTranslatorService
    {
        IList<Action> PendingDeepLinkActions { get; }

        void TranslateDeepLinkToPendingActions(NMDeepLink deepLink);
        void ClearPendingDeepLinkActions();
    }
}
