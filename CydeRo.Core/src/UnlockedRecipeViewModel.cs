/*
 * Screen for a recipe reached through an unlock key. Init reads the recipe details and the decoded
 * key from the data container using the keys in its Input, builds a header view item that backs
 * the display properties, and records a tracking event. Each time the view appears, it subscribes
 * to the login-closed message and asks the key service to unlock the recipe, retrying when that
 * message arrives; when the view disappears, it unsubscribes. Its commands add the recipe to
 * favorites and switch to the cookbook tab, open the full details, or close the screen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using JetBrains.Annotations;
using QuasaDex.Resources.Core;
using QuasaDex.Data.Core.DataContainer;
using MvvmCross.Core.Views;

namespace CydeRo.Core
{
    /// <summary>
    /// Represents one unlocked recipe. The recipe was unlocked via a special url.
    /// </summary>
    public class UnlockedRecipeViewModel : TrackingViewModel
    {
        #region Input

        /// <summary>
        /// Navigation parameters: two data-container keys, filled in by UlKeyProcessService, that
        /// point at the stored RecipeDetails and UnlockRecipeUlKey.
        /// </summary>
        public class Input
        {
            #region Constructors

            public Input() { }

            public Input(string recipeDataContainerkey, string unlockRecipeUlKeyDataContainerKey)
            {
                RecipeDataContainerKey = recipeDataContainerkey;
                UnlockRecipeUlKeyDataContainerKey = unlockRecipeUlKeyDataContainerKey;
            }

            #endregion

            #region Properties

            public string RecipeDataContainerKey { get; private set; }

            public string UnlockRecipeUlKeyDataContainerKey { get; private set; }

            #endregion
        }

        #endregion

        #region Fields

        // Services
        private readonly INMDataContainerService _dataContainerService;
        private readonly IRecipeProcessService _recipeProcessService;
        private readonly IMvxMessenger _messenger;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly IMvxViewDispatcher _mvxViewDispatcher;
        private readonly IUlKeyProcessService _ulKeyProcessService;

        // Members
        private RecipeDetailsHeaderViewItem _recipeDetailsHeaderViewItem;
        /// <summary>
        /// Null until Init finds a stored key; UnlockRecipeUsingUlKey then does nothing with it.
        /// </summary>
        private UnlockRecipeUlKey _unlockRecipeUlKey;

        // IMvxMessenger tokens.
        private MvxSubscriptionToken _closeLoginViewModelToken;

        #endregion

        #region Constructors

        public UnlockedRecipeViewModel(INMDataContainerService dataContainerService, IRecipeProcessService recipeProcessService, IAuthenticationProcessService authenticationProcessService, IMvxMessenger messenger, 
                                       IMvxViewDispatcher mvxViewDispatcher, IUlKeyProcessService ulKeyProcessService)
        {
            _dataContainerService = dataContainerService;
            _recipeProcessService = recipeProcessService;
            _authenticationProcessService = authenticationProcessService;
            _messenger = messenger;
            _mvxViewDispatcher = mvxViewDispatcher;
            _ulKeyProcessService = ulKeyProcessService;
        }
        #endregion

        #region BBViewModel implementation

        public void Init(Input input)
        {
            // Without input nothing is loaded, and the header item stays null.
            if (input == null)
            {
                return;
            }

            RecipeDetails recipeDetails;
            // The recipe and the key are looked up independently, so either can be missing without
            // stopping the other.
            if (_dataContainerService.TryGetData(input.RecipeDataContainerKey, true, out recipeDetails))
            {
                _recipeDetailsHeaderViewItem = new RecipeDetailsHeaderViewItem(recipeDetails, false);

                // Tracking runs only after the header item exists, because the event data reads
                // its id and name.
                TrackUnlockRecipe();
            }

            UnlockRecipeUlKey unlockRecipeUlKey;
            if (_dataContainerService.TryGetData(input.UnlockRecipeUlKeyDataContainerKey, true, out unlockRecipeUlKey))
            {
                _unlockRecipeUlKey = unlockRecipeUlKey;
            }

            // ShouldAnimate stays true from Init until the view disappears.
            ShouldAnimate = true;
        }

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();

            SubscribeToMessages();

            // Unlock the recipe that's stored in UnlockedRecipeViewModel._unlockRecipeUlKey
            _ulKeyProcessService.UnlockRecipeUsingUlKey(_unlockRecipeUlKey);
        }

        public override void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();

            // Pairs with SubscribeToMessages, so login messages are handled only while the screen
            // is shown.
            UnsubscribeFromMessages();

            ShouldAnimate = false;
        }

        #endregion

        #region MvxMessenger

        private void SubscribeToMessages()
        {
            // The null check stops repeated appearances from adding a second handler. The stored
            // token also keeps the subscription alive, since the MvvmCross messenger holds
            // subscriptions weakly by default.
            if (_closeLoginViewModelToken == null)
            {
                _closeLoginViewModelToken = _messenger.Subscribe<CloseLoginViewModelMessage>(HandleCloseLoginViewModelMessage);
            }
        }

        private void UnsubscribeFromMessages()
        {
            if (_closeLoginViewModelToken != null)
            {
                _messenger.Unsubscribe<CloseLoginViewModelMessage>(_closeLoginViewModelToken);
                // Clearing the token lets the next SubscribeToMessages call subscribe again.
                _closeLoginViewModelToken = null;
            }
        }

        /// <summary>
        /// Runs whenever the login screen closes, whether or not the user logged in;
        /// UnlockRecipeUsingUlKey itself skips the backend call if no user is logged in.
        /// </summary>
        private void HandleCloseLoginViewModelMessage(CloseLoginViewModelMessage message)
        {
            // We need to re-trigger the UnlockRecipe call if the user just logged in!
            _ulKeyProcessService.UnlockRecipeUsingUlKey(_unlockRecipeUlKey);
        }

        #endregion

        #region Properties

        public override string Title
        {
            get { return NMResources.GetString("UnlockedRecipeTitle"); }
        }

        public IList<RecipeImage> RecipeImages
        {
            get
            {
                // Display properties delegate to the header item built in Init.
                return _recipeDetailsHeaderViewItem.Images;
            }
        }

        public string UrlString
        {
            get
            {
                // No images gives an empty string. Otherwise the first image's Uri is used; for
                // example, a SingleSizeImage yields its file name.
                if (RecipeImages == null || RecipeImages.Count == 0)
                {
                    return "";
                }
                return RecipeImages[0].Uri.ToString();
            }
        }

        public string CookingTimeDisplayString
        {
            get { return _recipeDetailsHeaderViewItem.TimeToCookDisplayString; }
        }

        public bool IsVegetarian
        {
            get { return _recipeDetailsHeaderViewItem.IsVegetarian; }
        }

        public string VegetarianLabel
        {
            get { return _recipeDetailsHeaderViewItem.IsVegetarianInfoString; }
        }

        public string RecipeName
        {
            get { return _recipeDetailsHeaderViewItem.DisplayName; }
        }

        public string AddToCookbookButtonTitle
        {
            get { return NMResources.GetString("UnlockedRecipeAddToCookbookButtonTitle"); }
        }

        public bool ShouldAnimate { get; private set; }

        #endregion

        #region Commands

        public IMvxCommand AddToCookbookCommand
        {
            get
            {
                // Each read of the property builds a new command object.
                return new MvxAsyncCommand(async () =>
                {
                    // The inner steps are handed to EnsureUserCanExecuteActionIfLoggedIn as a
                    // callback rather than run directly.
                    await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
                    {
                        // update RecipeDetailsHeaderViewItem
                        _recipeDetailsHeaderViewItem.IsFavorite = true;
                        // The flag is set first because the Recipe built here copies IsFavorite
                        // from the header item, so it carries true.
                        await _recipeProcessService.UpdateRecipesFavoriteState(GetRecipeObjectFromCurrentRecipeDetails());
                        // Other listeners learn about the new favorite before the tab changes and
                        // this screen closes.
                        _messenger.Publish(new UnlockedRecipeAddedToCookbookMessage(this));
                         
                        // AddFavorite will trigger a synchronization, that might mess up the dispatcher when we call ChangePresentation() (Sample trace: "The specified child already has a parent. You must call removeView on the child's parent first").
                        // Therefore we switch to the Cookbook tab _after_ the Execute method is completed.
                        _mvxViewDispatcher.ChangePresentation(new SwitchTabPresentationHint(SwitchTabPresentationHint.Tab.Cookbook));

                        Close(this);

                        // Tracking comes last and reports the favorite state, which is true at
                        // this point.
                        await TrackFavoriteSelectionEvent(_recipeDetailsHeaderViewItem.IsFavorite, null);                        
                    });
                });
            }
        }

        public IMvxCommand ShowDetailCommand
        {
            get
            {
                return new MvxCommand(
                   () =>
                   {
                       // Each execution stores a fresh Recipe in the data container and passes
                       // only its key to the details screen.
                       var recipeDetailsInput = new RecipeDetailsViewModel.Input(_dataContainerService.SaveData(GetRecipeObjectFromCurrentRecipeDetails()));
                       ShowViewModel<RecipeDetailsViewModel>(recipeDetailsInput);
                   }
                );
            }
        }

        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(
                   () =>
                   {
                       Close(this);
                   }
                );
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds a minimal Recipe from the header item: the numeric id becomes a string, access to
        /// details is granted, and the favorite state, name, vegetarian flag and images are copied.
        /// </summary>
        private Recipe GetRecipeObjectFromCurrentRecipeDetails()
        {
            var recipe = new Recipe()
                          {
                              Id = _recipeDetailsHeaderViewItem.RecipeId.ToString(),
                              CanAccessRecipeDetails = true,
                              IsFavorite = _recipeDetailsHeaderViewItem.IsFavorite,
                              Name = _recipeDetailsHeaderViewItem.DisplayName,
                              IsVegetarian = _recipeDetailsHeaderViewItem.IsVegetarian,
                              RecipeImages = _recipeDetailsHeaderViewItem.Images
                          };

            return recipe;
        }
        
        private void TrackUnlockRecipe()
        {
            // Event data is keyed by localized resource strings. The issue date is always sent
            // empty, and the author comes from a fixed resource value.
            var screenTrackingData = new Dictionary<string, string>
                {
                    [NMResources.GetString("TrackingUnlockedRecipeContentIdKey")] = _recipeDetailsHeaderViewItem.RecipeId.ToString(),
                    [NMResources.GetString("TrackingUnlockedRecipecContentAuthorKey")] = NMResources.GetString("TrackingUnlockedRecipecContentAuthorValue"),
                    [NMResources.GetString("TrackingUnlockedRecipeContentIssueDateKey")] = string.Empty,
                    [NMResources.GetString("TrackingUnlockedRecipeContentTitleKey")] = _recipeDetailsHeaderViewItem.DisplayName
                };

            // Reports the unlock as an event action named after this view model's type, with an
            // empty second argument and a resource-based action and label.
            _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingUnlockedRecipeEventAction"),
                                                     NMResources.GetString("TrackingUnlockedRecipeEventLabel"), screenTrackingData);
        }

        #endregion
    }
}
