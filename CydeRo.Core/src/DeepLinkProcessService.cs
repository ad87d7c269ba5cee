using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    /// <summary>
    /// Receives every opened link as an NMDeepLinkOpenedMessage and turns it into pending actions,
    /// which run once both the UI side and the logic side are ready for deep links. Links that
    /// arrive before that are kept. Universal links the app cannot process go to the native
    /// deep-link service instead.
    /// </summary>
    public class DeepLinkProcessService : IDeepLinkProcessService
    {
        private readonly INMDeepLinkToPendingActionsTranslatorService _deepLinkToPendingActionsTranslatorService;
        private readonly INativeDeepLinkService _nativeDeepLinkService;
        private readonly object _pendingActionsLock = new object();
        /// <summary>
        /// Kept in a field, because the messenger drops a subscription whose token is collected.
        /// </summary>
        private readonly MvxSubscriptionToken _deepLinkOpenedToken;

        private DeepLinkUIState _uiState;
        private DeepLinkLogicState _logicState;

        public DeepLinkProcessService(INMMessenger messenger,
                                      INMDeepLinkToPendingActionsTranslatorService deepLinkToPendingActionsTranslatorService,
                                      INativeDeepLinkService nativeDeepLinkService)
        {
            _deepLinkToPendingActionsTranslatorService = deepLinkToPendingActionsTranslatorService;
            _nativeDeepLinkService = nativeDeepLinkService;

            // Links published before this service existed are delivered here as well.
            _deepLinkOpenedToken = messenger.SubscribeOnMainThread<NMDeepLinkOpenedMessage>(OnDeepLinkOpened);
        }

        private string MvxTraceTag => nameof(DeepLinkProcessService);

        public DeepLinkUIState UIState
        {
            get { return _uiState; }
            set
            {
                _uiState = value;
                RunPendingDeepLinkActionsIfReady();
            }
        }

        public DeepLinkLogicState LogicState
        {
            get { return _logicState; }
            set
            {
                _logicState = value;
                RunPendingDeepLinkActionsIfReady();
            }
        }

        /// <summary>
        /// Only the unlock-key links (live and staging) are processed by the app itself.
        /// </summary>
        public bool CanHandleUniversalLink(NMDeepLink universalLink)
        {
            return universalLink != null &&
                   (universalLink.IsMatchedByRegex(DeepLinkRegexes.UlKeyRegex) ||
                    universalLink.IsMatchedByRegex(DeepLinkRegexes.StagingUlKeyRegex));
        }

        private void OnDeepLinkOpened(NMDeepLinkOpenedMessage message)
        {
            var deepLink = message.DeepLink;
            if (deepLink == null)
            {
                return;
            }

            if (deepLink.Type == NMDeepLink.DeepLinkType.UniversalLink && !CanHandleUniversalLink(deepLink))
            {
                Mvx.TaggedTrace(MvxTraceTag, "Handing unprocessable universal link to the native service: " + deepLink.Uri);
                // Not awaited; the native service opens the link on its own.
                _nativeDeepLinkService.HandleUnprocessableUniversalLink(deepLink);
                return;
            }

            lock (_pendingActionsLock)
            {
                _deepLinkToPendingActionsTranslatorService.TranslateDeepLinkToPendingActions(deepLink);
            }

            RunPendingDeepLinkActionsIfReady();
        }

        /// <summary>
        /// The actions are taken off the queue before they run, so each runs once.
        /// </summary>
        private void RunPendingDeepLinkActionsIfReady()
        {
            if (_uiState != DeepLinkUIState.ReadyForDeepLinks || _logicState != DeepLinkLogicState.ReadyForDeepLinks)
            {
                return;
            }

            List<Action> pendingActions;
            lock (_pendingActionsLock)
            {
                pendingActions = _deepLinkToPendingActionsTranslatorService.PendingDeepLinkActions.ToList();
                _deepLinkToPendingActionsTranslatorService.ClearPendingDeepLinkActions();
            }

            foreach (var pendingAction in pendingActions)
            {
                pendingAction();
            }
        }
    }
}
