/*
 * Runs a recipe scan session: while started, it listens for scanned-message results, turns them
 * into recipes and reports them through SomethingDetected, while a single timer drives
 * ErrorStateChanged. StartScan subscribes and begins an 8 second countdown. If nothing arrives,
 * the error is raised, cleared again after 2 seconds and the countdown restarts, so the error
 * blinks on and off until a scan comes in. Each received message clears the error and restarts the
 * countdown; on iOS, once any message has arrived, the timer is cancelled instead. StopScan
 * unsubscribes and cancels the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Misc.Core.Timer;

namespace CydeRo.Core
{
    public class RecipeScanProcessService : IRecipeScanProcessService
    {
        private const int ScanningTimeInMillis = 8000;
        private const int ScanningErrorTimeInMillis = 2000;

        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IRecipeProcessService _recipeProcessService;
        private readonly IMvxMessenger _messenger;
        private readonly INMDeviceInfoService _deviceInfoService;

        private NMTimer _timer;
        private MvxSubscriptionToken _recipeScannedMessageToken;
        /// <summary>
        /// Set by every received message, even one with no usable results, and reset only by
        /// StartScan.
        /// </summary>
        private bool _didDetectAnyRecipe;

        public event EventHandler<ErrorStateChangedEventArgs> ErrorStateChanged;
        public event EventHandler<SomethingDetectedEventArgs> SomethingDetected;

        public RecipeScanProcessService(IExceptionReportingService exceptionReportingService, IMvxMessenger messenger, IRecipeProcessService recipeProcessService, INMDeviceInfoService deviceInfoService)
        {
            _exceptionReportingService = exceptionReportingService;
            _messenger = messenger;
            _recipeProcessService = recipeProcessService;
            _deviceInfoService = deviceInfoService;
        }

        public void StartScan()
        {
            // Reset before DismissError so the iOS check there starts the countdown for this new
            // session.
            _didDetectAnyRecipe = false;
            DismissError();
            SubscribeToMessages();
        }

        public void StopScan()
        {
            UnsubscribeFromMessages();
            CancelTimer();
        }

        private async Task HandleRecipeScannedMessageAsync(RecipeScannedMessage message)
        {
            // Set before DismissError so that on iOS the call cancels the timer instead of
            // restarting it.
            _didDetectAnyRecipe = true;

            DismissError();

            IList<RecipeScanResult> results = message.RecipeScanResults;
            IList<Recipe> recipes = await ProcessScanResult(results);
           
            // Raised even when the list is empty, for example when no result matched a recipe.
            SomethingDetected?.Invoke(this, new SomethingDetectedEventArgs(recipes));
        }

        private void ShowError()
        {
            ErrorStateChanged?.Invoke(this, new ErrorStateChangedEventArgs(true));
            ResetAndStartTimer(ScanningErrorTimeInMillis, DismissError);
        }

        private void DismissError()
        {
            ErrorStateChanged?.Invoke(this, new ErrorStateChangedEventArgs(false));

            if (_deviceInfoService.Platform == NMPlatform.iOS && _didDetectAnyRecipe)
            {
                CancelTimer();
                return;
            }

            ResetAndStartTimer(ScanningTimeInMillis, ShowError);
        }

        private async Task<IList<Recipe>> ProcessScanResult(IList<RecipeScanResult> results)
        {
            List<Recipe> addedRecipes = new List<Recipe>();

            if (results != null && results.Count > 0)
            {
                foreach (RecipeScanResult result in results)
                {
                    // Ignoring repeated results
                    if (!addedRecipes.Any(x => result.Oids.Contains(x.Id)))
                    {
                        // When no added recipe's Id is in this result's Oids, every Oid is
                        // searched; each search contributes the first returned recipe whose Id is
                        // among this result's Oids.
                        foreach (string oid in result.Oids)
                        {
                            Recipe recipe = (await _recipeProcessService.SearchRecipesWithOid(oid)).Recipes.FirstOrDefault(x => result.Oids.Contains(x.Id));

                            if (recipe != null)
                            {
                                addedRecipes.Add(recipe);
                            }
                        }
                    }
                }
            }

            return addedRecipes;
        }

        private void SubscribeToMessages()
        {
            // The null check keeps a single subscription across repeated StartScan calls.
            if (_recipeScannedMessageToken == null)
            {
                _recipeScannedMessageToken = _messenger.Subscribe<RecipeScannedMessage>(async message =>
                {
                    try
                    {
                        // The async lambda hands no task back to the messenger, so failures are
                        // caught here and passed to the reporting service.
                        await HandleRecipeScannedMessageAsync(message);
                    }
                    catch (Exception e)
                    {
                        _exceptionReportingService.ReportException(e, true);
                    }
                });
            }
        }

        private void UnsubscribeFromMessages()
        {
            if (_recipeScannedMessageToken != null)
            {
                _messenger.Unsubscribe<RecipeScannedMessage>(_recipeScannedMessageToken);
                _recipeScannedMessageToken = null;
            }
        }

        private void ResetAndStartTimer(int millis, Action callback)
        {
            // Cancels the previous timer before replacing it, so the service holds one timer at a
            // time.
            CancelTimer();

            _timer = new NMTimer(millis, callback);
            _timer.Start();
        }

        private void CancelTimer()
        {
            _timer?.Cancel();
            _timer = null;
        }
    }
}
