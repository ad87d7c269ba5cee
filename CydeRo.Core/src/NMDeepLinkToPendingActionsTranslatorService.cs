/*
 * Turns incoming deep links into queued actions instead of acting at once; a caller runs
 * PendingDeepLinkActions later and empties the queue with ClearPendingDeepLinkActions. Each queued
 * action routes by link type: predefined links are matched against DeepLinks and switch tabs,
 * publish a message or show a screen, while universal links are matched against the key patterns
 * and their encoded key is passed to the key-processing service. Push and Unknown links are queued
 * but do nothing when run.
 */
namespace CydeRo.Core
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Core.Views;

    public class NMDeepLinkToPendingActionsTranslatorService :
        MvxNavigatingObject,
        INMDeepLinkToPendingActionsTranslatorService
    {
        private readonly INMMessenger _messenger;
        private readonly IMvxViewDispatcher _mvxViewDispatcher;
        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IRecipeProcessService _recipeProcessService;
        private readonly IUlKeyProcessService _ulKeyProcessService;

        public NMDeepLinkToPendingActionsTranslatorService(
            INMMessenger messenger,
            IMvxViewDispatcher mvxViewDispatcher,
            IExceptionReportingService exceptionReportingService, 
            IRecipeProcessService recipeProcessService,
            IUlKeyProcessService ulKeyProcessService)
        {
            this._messenger = messenger;
            this._mvxViewDispatcher = mvxViewDispatcher;
            this._exceptionReportingService = exceptionReportingService;
            this._recipeProcessService = recipeProcessService;
            this._ulKeyProcessService = ulKeyProcessService;

            PendingDeepLinkActions = new List<Action>();
        }

        /// <summary>
        /// Plain List with no locking; actions sit in the order their links were translated.
        /// </summary>
        public IList<Action> PendingDeepLinkActions { get; private set; }

        public void TranslateDeepLinkToPendingActions(NMDeepLink deepLink)
        {
            // Null links and links without a Uri are dropped without queuing anything.
            if (deepLink == null || deepLink.Uri == null)
                return;

            string host = deepLink.Uri.Host;

            Action pendingDeepLinkAction = () =>
                {
                    ProcessDeepLinkDelayed(deepLink, host);
                };

            PendingDeepLinkActions.Add(pendingDeepLinkAction);
        }

        public void ClearPendingDeepLinkActions()
        {
            PendingDeepLinkActions.Clear();
        }

        private void ProcessDeepLinkDelayed(NMDeepLink deepLink, string host)
        {
            // An empty host makes the action a no-op.
            if (string.IsNullOrEmpty(host))
                return;

            // The Task returned by ProcessUniversalLink is not awaited, so the action returns
            // before key processing completes.
            if (deepLink.Type == NMDeepLink.DeepLinkType.Predefined)
                ProcessPredefinedDeepLink(deepLink);
            else if (deepLink.Type == NMDeepLink.DeepLinkType.UniversalLink)
                ProcessUniversalLink(deepLink);
        }

        private void ProcessPredefinedDeepLink(NMDeepLink deepLink)
        {
            if (deepLink.Type != NMDeepLink.DeepLinkType.Predefined)
                return;

            // Equals compares only the Uri, so each branch fires when the incoming URI equals one
            // of the fixed links.
            if (DeepLinks.OpenCookbook.Equals(deepLink))
            {
                this._mvxViewDispatcher.ChangePresentation(new SwitchTabPresentationHint(
                            SwitchTabPresentationHint.Tab.Cookbook));
            }
            else if (DeepLinks.OpenSearch.Equals(deepLink))
            {
                // Published before the tab switch with ImmediatelyOrOnNextSubscription, so if
                // nothing subscribes to this message yet it is held and delivered once a
                // subscriber appears.
                this._messenger.Publish(new RecipeSearchShowInputKeyboardMessage(this),
                    NMMessageDeliveryType.ImmediatelyOrOnNextSubscription);
                this._mvxViewDispatcher.ChangePresentation(new SwitchTabPresentationHint(
                            SwitchTabPresentationHint.Tab.Search));
            }
            else if (DeepLinks.OpenToday.Equals(deepLink))
            {
                this._mvxViewDispatcher.ChangePresentation(new SwitchTabPresentationHint(
                            SwitchTabPresentationHint.Tab.Today));
            }
            else if (DeepLinks.OpenNewspaper.Equals(deepLink))
            {
                this.ShowNewspaperRecipesViewModel();
            }
        }

        private async Task ProcessUniversalLink(NMDeepLink deepLink)
        {
            if (deepLink.Type != NMDeepLink.DeepLinkType.UniversalLink)
                return;

            // Both patterns are tested independently, so a URL matching both would be processed
            // twice, staging first.
            if (deepLink.IsMatchedByRegex(DeepLinkRegexes.StagingUlKeyRegex))
            {
                await this.ProcessUniversalLinkWithUlKey(deepLink, DeepLinkRegexes.StagingUlKeyRegex);
            }

            if (deepLink.IsMatchedByRegex(DeepLinkRegexes.UlKeyRegex))
            {
                await this.ProcessUniversalLinkWithUlKey(deepLink, DeepLinkRegexes.UlKeyRegex);
            }
        }

        private void ShowNewspaperRecipesViewModel()
        {
            try
            {
                // The Today tab is selected before the newspaper view model is requested, with an
                // empty parameter bundle.
                this._mvxViewDispatcher.ChangePresentation(new SwitchTabPresentationHint(SwitchTabPresentationHint.Tab.Today));

                var dictionary = new Dictionary<string, string>();

                this._mvxViewDispatcher.ShowViewModel(
                    new MvxViewModelRequest(typeof (NewspaperRecipesViewModel), null, new MvxBundle(dictionary), MvxRequestedBy.Unknown));
            }
            catch(Exception ex)
            {
                // Failures are reported and swallowed, so the queued action completes normally.
                this._exceptionReportingService.ReportException(ex);
            }
        }

        private async Task ProcessUniversalLinkWithUlKey(NMDeepLink deepLink, Regex ulKeyRegex)
        {
            Match match = ulKeyRegex.Match(deepLink.Uri.AbsoluteUri);
            if (!match.Success)
                return;

            if (match.Groups.Count < 1)
                return;

            string encodedUlKey = match.Groups[1].Value;
            // ConfigureAwait(false) lets the continuation run off the calling context; nothing
            // follows it here.
            await this._ulKeyProcessService.ProcessEncodedUlKey(encodedUlKey).ConfigureAwait(false);
        }
    }
}
