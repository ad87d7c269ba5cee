/*
 * Handles an encoded unlock key. It decodes the key into an UnlockRecipeUlKey, fetches the named
 * recipe's details in the selected language, stores both objects in the data container, and
 * navigates towards the unlocked-recipe screen with their container keys. That screen later calls
 * UnlockRecipeUsingUlKey, which asks the backend to unlock the recipe for the logged-in user.
 * Navigation comes from the MvxNavigatingObject base class.
 */
using JetBrains.Annotations;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Alerts;
using QuasaDex.Misc.Core.Device;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature, ImplicitUseTargetFlags.WithMembers)]
    public class UlKeyProcessService : MvxNavigatingObject, IUlKeyProcessService
    {
        #region Fields

        private readonly IUlKeyEncodingService _ulKeyEncodingService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly ILanguageProcessService _languageProcessService;
        private readonly IRecipeBackendService _recipeBackendService;
        private readonly INMDataContainerService _dataContainerService;
        private readonly INMAlertService _alertService;
        private readonly INMDeviceInfoService _deviceInfoService;

        #endregion

        #region Constructors

        public UlKeyProcessService(IUlKeyEncodingService ulKeyEncodingService, IAuthenticationProcessService authenticationProcessService, ILanguageProcessService languageProcessService, IRecipeBackendService recipeBackendService, INMDataContainerService dataContainerService, INMAlertService alertService, INMDeviceInfoService deviceInfoService)
        {
            _ulKeyEncodingService = ulKeyEncodingService;
            _authenticationProcessService = authenticationProcessService;
            _languageProcessService = languageProcessService;
            _recipeBackendService = recipeBackendService;
            _dataContainerService = dataContainerService;
            _alertService = alertService;
            _deviceInfoService = deviceInfoService;
        }

        #endregion

        #region IUlKeyProcessService

        /// <summary>
        /// Tag under which this service's MvvmCross trace output is logged.
        /// </summary>
        private string MvxTagTrace
        {
            get
            {
                return "UlKeyProcessService";
            }
        }

        public async Task UnlockRecipeUsingUlKey(UnlockRecipeUlKey unlockRecipeUlKey)
        {
            // Does nothing for logged-out users or a null key. The login check runs first, so it
            // is awaited even when the key is null.
            if (await _authenticationProcessService.IsUserLoggedIn() && unlockRecipeUlKey != null)
            {
                // The token is fetched only after the login check passes, and both ids come from
                // the decoded key.
                string authenticationToken = await _authenticationProcessService.EnsureAuthenticationToken().ConfigureAwait(false);
                await _recipeBackendService.UnlockRecipe(unlockRecipeUlKey.ContextOid, unlockRecipeUlKey.UnlockTypeOid,
                                                         authenticationToken).ConfigureAwait(false);
            }
        }

        public async Task ProcessEncodedUlKey(string encodedUlKeyString)
        {
            // Null or empty input is ignored, with no navigation and no log entry.
            if (string.IsNullOrEmpty(encodedUlKeyString))
            {
                return;
            }

            // This await sits before the try block, so a failure to get a token reaches the caller
            // instead of the error log below.
            string authenticationToken = await _authenticationProcessService.EnsureAuthenticationToken().ConfigureAwait(false);

            try
            {
                // Decode the string to receive the value in key value pair format.
                IList<KeyValuePair<string, string>> decodedUlKey = _ulKeyEncodingService.DecodeUlKey(encodedUlKeyString);

                // A missing or non-numeric "i" or "k" value leaves that id at 0, so a key without
                // "i" asks the backend for recipe "0".
                var unlockRecipeUlKey = new UnlockRecipeUlKey(decodedUlKey);

                Language language = await _languageProcessService.GetSelectedLanguage().ConfigureAwait(false);

                RecipeDetails recipeDetails = await _recipeBackendService.GetRecipeDetails(unlockRecipeUlKey.ContextOid.ToString(),
                                                                                     language.BackendParameterValue, authenticationToken).ConfigureAwait(false);
                if (recipeDetails == null)
                {
                    // No details means no navigation and no log entry.
                    return;
                }

                // Both objects go into the data container, and only their string keys travel with
                // the navigation request; the target screen reads them back by these keys.
                string recipeDataContainerKey = _dataContainerService.SaveData(recipeDetails);

                string unlockRecipeDataContainerKey = _dataContainerService.SaveData(unlockRecipeUlKey);

                // On Android ViewModels aren't serializable; Non-serializable parameters aren't supported by implicit inter-app navigation.
                // Therefore we handle the navigation to the UnlockedRecipeViewModel manually.
                if (_deviceInfoService.Platform == NMPlatform.Android)
                {
                    var unlockedRecipeInput = new UnlockedRecipeViewModel.Input(recipeDataContainerKey, unlockRecipeDataContainerKey);
                    ShowViewModel<UnlockedRecipeViewModel>(unlockedRecipeInput);
                }
                else
                {
                    // Other platforms start from the root view model and name UnlockedRecipe as
                    // the next destination.
                    var rootInput = new BBRootViewModel.Input(BBRootViewModel.Input.NextNavigationDestination.UnlockedRecipe, recipeDataContainerKey, unlockRecipeDataContainerKey);
                    ShowViewModel<BBRootViewModel>(rootInput);
                }
            }
            catch (Exception e)
            {
                // Any exception from decoding, language lookup, fetching, saving or navigating is
                // logged with its message and swallowed.
                Mvx.TaggedError(MvxTagTrace, "Failed to deserialize UL-key-string: " + e.Message);
            }
        }

        #endregion
    }
}
