/*
 * Builds the ordered list of view items for an unlocked recipe detail screen: a header, a
 * cooking-mode button, ingredients with person-amount controls, sharing buttons, cooking steps,
 * notes, hints and nutrition facts. A similar-recipes section is appended separately by
 * GetAndAddSimilarRecipesViewItems. Init must run before CreateViewItems, because every builder
 * reads the recipe and details stored there. The person-amount configuration item is created
 * lazily while the ingredients are built. It is then shared by the increase and decrease commands,
 * the cooking-mode and sharing commands, and UpdateIngredientsList, which rewrites the amount text
 * of the existing ingredient items in place. Failures while toggling favorites, saving notes or
 * opening the share URL are reported to the exception service instead of propagating.
 */
using CydeRo.Core;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Url;
using QuasaDex.Resources.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuasaDex.Misc.Core.Device;

namespace CydeRo.Core
{
    /// <summary>
    /// Sub view model for the unlocked state of a recipe. It holds per-screen state between Init,
    /// CreateViewItems and the user commands it wires into the items it creates.
    /// </summary>
    public class RecipeDetailsUnlockedSubViewModel : MvxNavigatingObject, IRecipeDetailsSubViewModel
    {
        #region Private members

        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IRecipeDetailsProcessService _recipeDetailsProcessService;
        private readonly INMDataContainerService _dataContainerService;
        private readonly IShareService _shareService;
        private readonly IWeNeedSupportProcessService _weNeedSupportProcessService;
        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly IAdjustTrackingService _adjustTrackingService;
        private readonly ITealiumTrackingService _tealiumTrackingService;
        private readonly INMUrlHelperService _urlHelperService;
        private readonly IStringWidthCalculatorService _stringWidthCalculatorService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly IRecipeProcessService _recipeProcessService;
        private readonly ICommonViewItemsGeneratorService _commonViewItemsGeneratorService;

        /// <summary>
        /// Set by Init. OpenCookingModeCommand and SaveNotes return early while it is null, but the
        /// item builders dereference it directly.
        /// </summary>
        private RecipeDetails _recipeDetails;
        /// <summary>
        /// Set by Init. Its IsFavorite feeds the header and cooking-mode items, and ToggleFavorite
        /// flips and persists it.
        /// </summary>
        private Recipe _recipe;
        private bool _isUserLoggedIn;
        /// <summary>
        /// Null until the first CreateViewItems call creates it through
        /// EnsurePersonAmoutConfigurationViewItemHasBeenCreated. It is then kept for later
        /// rebuilds, so the chosen person amount survives them. The "?? 0" fallbacks elsewhere
        /// cover the time before it exists.
        /// </summary>
        private RecipeDetailsPersonAmountConfigurationViewItem _recipeDetailsPersonAmountConfigurationViewItem;
        /// <summary>
        /// Keeps the exact ingredient item instances handed to the view, so UpdateIngredientsList
        /// can change their amount text without rebuilding the list.
        /// </summary>
        private IList<AbstractRecipeDetailsViewItem> _ingredientsList;
        /// <summary>
        /// Set only while the person-amount alert is being awaited. Both person-amount commands
        /// check it and do nothing while an alert is open.
        /// </summary>
        private bool _isPersonAmountChangeAlertShown;
        /// <summary>
        /// Reset to an empty list by Init and by every failure path of
        /// GetAndAddSimilarRecipesViewItems, so it is not left null after those calls.
        /// </summary>
        private IList<Recipe> _similarRecipes;
        private INMMessenger _messenger;

        /// <summary>
        /// Tag passed to Mvx.TaggedError when fetching similar recipes fails.
        /// </summary>
        private string MvxTraceTag => nameof(RecipeDetailsUnlockedSubViewModel);

        /// <summary>
        /// Can-execute rule of the decrease command, which keeps the person amount at 1 or more. It
        /// is read only through that command, and the command is attached to the configuration item
        /// only once the item exists.
        /// </summary>
        private bool CanDecreasePersonAmount => _recipeDetailsPersonAmountConfigurationViewItem.PersonAmount > 1;
        #endregion

        #region Events
        public event EventHandler<Type> NavigateToSubViewModel;
        public event EventHandler<bool> StartLoading;
        #endregion

        #region ViewItems
        public RecipeDetailsViewItem RecipeDetailsViewItem { get; private set; }

        /// <summary>
        /// Assigned anew on each CreateViewItems call. It always refers to the notes item in the
        /// most recently built list.
        /// </summary>
        public RecipeDetailsNotesViewItem RecipeDetailsNotesViewItem { get; private set; }
        #endregion

        #region Commands
        /// <summary>
        /// Expression-bodied, so each read creates a new command. It is handed to the notes item so
        /// a logged-out user can start the login flow from there.
        /// </summary>
        public IMvxCommand ShowLoginCommand => new MvxCommand(() =>
        {
            _authenticationProcessService.ShowLogin();
        });

        /// <summary>
        /// Passes both person amounts (0 when the configuration item does not exist yet) and the
        /// results of storing the recipe and details in the data container service. The
        /// cooking-mode screen receives those results rather than the objects themselves.
        /// </summary>
        public IMvxCommand OpenCookingModeCommand => new MvxCommand(() =>
        {
            if (_recipeDetails == null)
                return;

            var guaranteedPersonAmount = _recipeDetailsPersonAmountConfigurationViewItem?.PersonAmountGuaranteed ?? 0;
            var personAmount = _recipeDetailsPersonAmountConfigurationViewItem?.PersonAmount ?? 0;

            ShowViewModel<RecipeCookingModeViewModel>(new RecipeCookingModeViewModel.Input(guaranteedPersonAmount, personAmount, _dataContainerService.SaveData(_recipe), _dataContainerService.SaveData(_recipeDetails)));
        });

        /// <summary>
        /// The tracking event is sent before any checks, so it is recorded even when the tap is
        /// ignored. The command is created with the CanDecreasePersonAmount can-execute rule and
        /// does not allow concurrent execution. When the alert is confirmed, the amount drops by
        /// one, the ingredient texts are refreshed, and CanExecuteChanged is raised. For example,
        /// going from 2 to 1 makes CanDecreasePersonAmount false and disables the button.
        /// </summary>
        private IMvxCommand DecreasePersonAmountCommand => new MvxAsyncCommand(async () =>
        {
            await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingScalingRecipeEventAction"), NMResources.GetString("TrackingScalingRecipeEventMinusLabel"));

            if (_isPersonAmountChangeAlertShown)
                return;

            // Repeats the can-execute rule inside the command, so a tap that slips through still
            // cannot push the amount below 1.
            if (_recipeDetailsPersonAmountConfigurationViewItem.PersonAmount > 1)
            {
                var result = await ShowPersonAmountChangeAlertIfNecessary();

                if (result == PersonAmountChangeAlertResult.Canceled)
                    return;

                _recipeDetailsPersonAmountConfigurationViewItem.PersonAmount--;

                UpdateIngredientsList();

                _recipeDetailsPersonAmountConfigurationViewItem.DecreaseButtonClickedCommand.RaiseCanExecuteChanged();
            }
        }, () => CanDecreasePersonAmount, false);

        /// <summary>
        /// No upper limit is applied to the amount. CanExecuteChanged is raised on the decrease
        /// command because going from 1 to 2 makes decreasing possible again.
        /// </summary>
        private IMvxCommand IncreasePersonAmountCommand => new MvxAsyncCommand(async () =>
        {
            await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingScalingRecipeEventAction"), NMResources.GetString("TrackingScalingRecipeEventPlusLabel"));

            if (_isPersonAmountChangeAlertShown)
                return;

            var result = await ShowPersonAmountChangeAlertIfNecessary();

            if (result == PersonAmountChangeAlertResult.Canceled)
                return;

            _recipeDetailsPersonAmountConfigurationViewItem.PersonAmount++;

            UpdateIngredientsList();

            _recipeDetailsPersonAmountConfigurationViewItem.DecreaseButtonClickedCommand.RaiseCanExecuteChanged();
        });

        /// <summary>
        /// Requests a share URL built from the recipe id and both person amounts, passed as
        /// strings, and opens it only if the URL helper reports it can be opened. On Android it is
        /// opened in a new task. Any exception inside the try block is reported with the flag set
        /// to true. The tracking call runs before the try block.
        /// </summary>
        private IMvxCommand ShareWithWeNeedCommand => new MvxAsyncCommand(async () =>
        {
            await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingSharingAction"), NMResources.GetString("TrackingSharingBring"));
            try
            {
                var guaranteedPersonAmount = _recipeDetailsPersonAmountConfigurationViewItem?.PersonAmountGuaranteed ?? 0;
                var personAmount = _recipeDetailsPersonAmountConfigurationViewItem?.PersonAmount ?? 0;

                string recipeOid = _recipeDetails.RecipeHeader.recipeId;

                var url = await _weNeedSupportProcessService.GetWeNeedShareUrl(recipeOid, guaranteedPersonAmount.ToString(), personAmount.ToString());
                if (_urlHelperService.CanOpenUrl(url))
                {
                    if (_deviceInfoService.Platform == NMPlatform.Android)
                        _urlHelperService.OpenUrlInNewTaskForAndroid(url);
                    else
                        _urlHelperService.OpenUrl(url);
                }
            }
            catch (Exception x)
            {
                _exceptionReportingService.ReportException(x, true);
            }
        });

        /// <summary>
        /// The share subject is the localized prefix format filled with the recipe title. The body
        /// text comes from the process service for the current person amount, so shared quantities
        /// match what is shown on screen.
        /// </summary>
        private IMvxCommand ShareIngredientsCommand => new MvxAsyncCommand(async () =>
        {
            await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingSharingAction"), NMResources.GetString("TrackingSharingOthers"));

            string subject = string.Format(NMResources.GetString("RecipeDetailsShareIngredientsIngredientListSubjectPrefix"), _recipeDetails.RecipeHeader.Title);
            _shareService.ShareText(subject, _recipeDetailsProcessService.GetIngredientsSharingText(_recipeDetailsPersonAmountConfigurationViewItem.PersonAmount, _recipeDetails));
        });

        /// <summary>
        /// Does nothing for logged-out users. The login state is the value given to Init and is not
        /// refreshed here.
        /// </summary>
        public IMvxCommand SaveNoteCommand => new MvxAsyncCommand<string>(async (note) =>
        {
            if (_isUserLoggedIn)
                await SaveNotes(note);
        });


        #endregion

        #region Constructor
        /// <summary>
        /// Stores the injected services and messenger. Screen state is filled in later by Init.
        /// </summary>
        public RecipeDetailsUnlockedSubViewModel(IExceptionReportingService exceptionReportingService,
                                                 IRecipeDetailsProcessService recipeDetailsProcessService,
                                                 INMDataContainerService dataContainerService,
                                                 IShareService shareService,
                                                 IWeNeedSupportProcessService weNeedSupportProcessService,
                                                 INMDeviceInfoService deviceInfoService,
                                                 IAdjustTrackingService adjustTrackingService,
                                                 ITealiumTrackingService tealiumTrackingService,
                                                 INMUrlHelperService urlHelperService,
                                                 IStringWidthCalculatorService stringWidthCalculatorService,
                                                 IAuthenticationProcessService authenticationProcessService,
                                                 IRecipeProcessService recipeProcessService,
                                                 ICommonViewItemsGeneratorService commonViewItemsGeneratorService,
                                                 INMMessenger messenger)
        {
            _exceptionReportingService = exceptionReportingService;
            _recipeDetailsProcessService = recipeDetailsProcessService;
            _dataContainerService = dataContainerService;
            _shareService = shareService;
            _weNeedSupportProcessService = weNeedSupportProcessService;
            _deviceInfoService = deviceInfoService;
            _adjustTrackingService = adjustTrackingService;
            _tealiumTrackingService = tealiumTrackingService;
            _urlHelperService = urlHelperService;
            _stringWidthCalculatorService = stringWidthCalculatorService;
            _authenticationProcessService = authenticationProcessService;
            _recipeProcessService = recipeProcessService;
            _commonViewItemsGeneratorService = commonViewItemsGeneratorService;
            _messenger = messenger;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Must be called before CreateViewItems and GetAndAddSimilarRecipesViewItems. It stores
        /// the data they read and clears any similar recipes from an earlier use.
        /// </summary>
        public void Init(RecipeDetails recipeDetails, Recipe recipe, bool isUserLoggedIn)
        {
            _recipeDetails = recipeDetails;
            _recipe = recipe;
            _isUserLoggedIn = isUserLoggedIn;
            _similarRecipes = new List<Recipe>();
        }

        /// <summary>
        /// Appends the similar-recipes section to the caller's list. An offline device quietly
        /// yields an empty result. Any other exception is logged and swallowed. Because
        /// AddSimilarRecipesViewItemsInternal runs inside the same try block, an exception there is
        /// also caught after any items it already appended.
        /// </summary>
        public async Task GetAndAddSimilarRecipesViewItems(IList<ViewItem> items)
        {
            try
            {
                _similarRecipes = await _recipeProcessService.GetSimilarRecipies(_recipe.Id);
                AddSimilarRecipesViewItemsInternal(items);
            }
            catch (DeviceOfflineException)
            {
                _similarRecipes = new List<Recipe>();
            }
            catch (Exception e)
            {
                Mvx.TaggedError(MvxTraceTag, $"Failed to retrieve similar recipes for oid={_recipe.Id}, swallowing exception: {e.Message}");
                _similarRecipes = new List<Recipe>();
            }
        }

        /// <summary>
        /// Adds nothing when there are no similar recipes. Otherwise it adds a divider, a localized
        /// section title, and one container item, created by the common generator service, that
        /// wraps a small item per recipe in the fetched order.
        /// </summary>
        private void AddSimilarRecipesViewItemsInternal(IList<ViewItem> items)
        {
            if (_similarRecipes.Count > 0)
            {
                items.Add(new RecipeDetailsDividerViewItem(_recipeDetails));
                items.Add(new RecipeDetailsTitleViewItem(_recipeDetails)
                {
                    Title = NMResources.GetString("RecipeDetailsSimilarRecipesSectionTitle")
                });

                var viewItems = new List<RecipeSmallViewItem>();

                foreach (var similarRecipe in _similarRecipes)
                {
                    viewItems.Add(new RecipeSmallViewItem(similarRecipe));
                }
                items.Add(_commonViewItemsGeneratorService.CreateDoubleRecipeContainerViewItem(viewItems));
                
            }
        }
        /// <summary>
        /// Builds a new list on each call. The ingredients builder runs before the configuration
        /// item is added further down, because that builder is what creates the item. Sections
        /// follow a fixed order: header, cooking mode, ingredients, sharing, steps, notes, then the
        /// optional extra information and nutrition sections.
        /// </summary>
        public IList<ViewItem> CreateViewItems()
        {
            var cookingStepViewItems = CreateSubRecipesViewItemsForRecipeDetail(_recipeDetails);
            var moreInformationViewItems = CreateMoreInformationViewItemsForRecipeDetails(_recipeDetails);
            var ingredientsList = CreateIngredientsViewItemForRecipeDetail(_recipeDetails);

            var items = new List<ViewItem>();
            items.Add(new RecipeDetailsHeaderViewItem(_recipeDetails, _recipe.IsFavorite));

            var cookingModeViewItem = new RecipeDetailsCookingModeButtonViewItem(_recipeDetails, _recipe.IsFavorite)
            {
                CookingModeButtonClickCommand = OpenCookingModeCommand,
            };

            // The item's favorite flag is flipped before persisting, inside the authentication
            // service's wrapper, which receives the action to run. The UserUpdatedMessage is
            // published after that wrapper's task completes.
            cookingModeViewItem.ToggleFavoriteCommand = new MvxAsyncCommand(async () =>
            {
                await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () =>
                {
                    cookingModeViewItem.IsFavorite = !cookingModeViewItem.IsFavorite;
                    await ToggleFavorite();
                });
                _messenger.Publish(new UserUpdatedMessage(this, true));
            });

            items.Add(cookingModeViewItem);

            items.Add(new RecipeDetailsTitleViewItem(_recipeDetails)
            {
                Title = NMResources.GetString("RecipeDetailsIngredientsSectionTitle")
            });
            // Non-null here because CreateIngredientsViewItemForRecipeDetail, called above,
            // ensures it exists.
            items.Add(_recipeDetailsPersonAmountConfigurationViewItem);

			// An extra spacer between the person-amount controls and the ingredients is added only
			// on Android.
			if (_deviceInfoService.Platform == NMPlatform.Android)
				items.Add(new RecipeDetailsIngredientsSpacerViewItem(_recipeDetails));

            items.AddRange(ingredientsList);

            // Wires both share buttons. The share-URL button gets ShareWithWeNeedCommand and the
            // plain share button gets ShareIngredientsCommand, each with its localized title.
            items.Add(new RecipeDetailsSharingViewItem(_recipeDetails)
            {
                ShareIngredientsWithBringTitle = NMResources.GetString("RecipeDetailsShareIngredientsWithWeNeedButtonTitle"),
				ShareIngredientsWithWeNeedCommand = ShareWithWeNeedCommand,
                ShareIngrdientsTitle = NMResources.GetString("RecipeDetailsShareIngredientsButtonTitle"),
                ShareIngredientsCommand = ShareIngredientsCommand
            });

            items.Add(new RecipeDetailsDividerViewItem(_recipeDetails));

            items.Add(new RecipeDetailsTitleViewItem(_recipeDetails)
            {
                Title = NMResources.GetString("RecipeDetailsThisIsHowItsDoneSectionTitle")
            });
            items.AddRange(cookingStepViewItems);

            items.Add(new RecipeDetailsDividerViewItem(_recipeDetails));

            items.Add(new RecipeDetailsTitleViewItem(_recipeDetails)
            {
                Title = NMResources.GetString("RecipeDetailsNotesTitle")
            });

            RecipeDetailsNotesViewItem = new RecipeDetailsNotesViewItem(_recipeDetails, _isUserLoggedIn, ShowLoginCommand);
            items.Add(RecipeDetailsNotesViewItem);

            // The extra information section appears only when recipe or sub-recipe hints exist,
            // and ends with a trailing spacer.
            if (moreInformationViewItems.Count > 0)
            {
                items.Add(new RecipeDetailsDividerViewItem(_recipeDetails));
                items.Add(new RecipeDetailsTitleViewItem(_recipeDetails)
                {
                    Title = NMResources.GetString("RecipeDetailsExtraInformationSectionTitle")
                });
                items.AddRange(moreInformationViewItems);
                items.Add(new RecipeDetailsIngredientsSpacerViewItem(_recipeDetails));
            }

            // The nutrition section is added only when the process service accepts the recipe's
            // nutrition facts.
            var validationResult = _recipeDetailsProcessService.HasValidNutritionFacts(_recipeDetails.NutritionFacts);
            if (validationResult)
            {
                items.Add(new RecipeDetailsDividerViewItem(_recipeDetails));

                // The format resource and argument depend on whether the header title is empty. A
                // non-empty title formats with NutritionsRelation, and an empty one formats with
                // AmountUnit.
                items.Add(new RecipeDetailsTitleViewItem(_recipeDetails)
                {
                    Title = !string.IsNullOrEmpty(_recipeDetails.RecipeHeader.Title)
                        ? string.Format(NMResources.GetString("RecipeDetailsNutritionalValuePerServingSectionTitleFormatString"),
                            _recipeDetails.RecipeHeader.NutritionsRelation)
                        : string.Format(
                            NMResources.GetString("RecipeDetailsNutritionalValuePerServingSectionTitleForamtString"),
                            _recipeDetails.RecipeHeader.AmountUnit)
                });

                items.Add(new RecipeDetailsNutritionalValueViewItem(_recipeDetails));
            }

            return items;
        }
        #endregion

        #region Favorite handling
        /// <summary>
        /// Flips the recipe's favorite flag, persists it through the recipe process service, then
        /// tracks the new state. A null recipe makes it return without doing anything. Exceptions
        /// are reported with the flag set to true.
        /// </summary>
        async Task ToggleFavorite()
        {
            if (_recipe == null)
                return;

            try
            {
                _recipe.IsFavorite = !_recipe.IsFavorite;

                await _recipeProcessService.UpdateRecipesFavoriteState(_recipe);

                await TrackFavoriteSelectionEvent(_recipe.IsFavorite);
                 
            }
            catch (Exception e)
            {
                _exceptionReportingService.ReportException(e, true);
            }
        }

        /// <summary>
        /// The Adjust event fires only when a recipe becomes a favorite. The Tealium event fires
        /// both ways, with a selected or unselected sub-action label.
        /// </summary>
        protected async Task TrackFavoriteSelectionEvent(bool isFavorite)
        {
            if (isFavorite)
                _adjustTrackingService.TrackRecipeFavorited();

            string subAction = isFavorite ? NMResources.GetString("TrackingSelectedAsFavorite") : NMResources.GetString("TrackingUnselectedAsFavorite");
            await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingFavoriteAction"), subAction);
        }
        #endregion

        #region Ingredients handling
        /// <summary>
        /// Replaces _ingredientsList with a new list. Sub-recipes without cooking steps and steps
        /// without ingredients are skipped. Each kept step adds its ingredient items followed by
        /// one spacer. For example, two titled sub-recipes, each with one step of three
        /// ingredients, yield title, 3 ingredients, spacer, twice over.
        /// </summary>
        private IList<AbstractRecipeDetailsViewItem> CreateIngredientsViewItemForRecipeDetail(RecipeDetails recipeDetails)
        {
            EnsurePersonAmoutConfigurationViewItemHasBeenCreated(recipeDetails);

            _ingredientsList = new List<AbstractRecipeDetailsViewItem>();

            // With no sub-recipes, the empty list is stored and returned, and the width alignment
            // is skipped because there is nothing to align.
            if (recipeDetails.SubRecipes == null)
                return _ingredientsList;

            foreach (var subRecipe in recipeDetails.SubRecipes.Where(x => x.CookingSteps != null))
            {
                AddSubRecipeTitleViewItemIfNecessary(_ingredientsList, recipeDetails, subRecipe);

                foreach (var cookingStep in subRecipe.CookingSteps.Where(x => x.Ingredients != null))
                {
                    AddIngredientViewItemsForCookingStep(_ingredientsList, recipeDetails, cookingStep);
                    _ingredientsList.Add(new RecipeDetailsIngredientsSpacerViewItem(recipeDetails));
                }
            }

            UpdateIngredientAmountLabelWidthToMaxRequiredWidth(_ingredientsList);

            return _ingredientsList;
        }

        /// <summary>
        /// A sub-recipe title is shown only when the recipe has more than one sub-recipe and the
        /// title is non-empty. The count includes sub-recipes whose cooking steps are null.
        /// </summary>
        private void AddSubRecipeTitleViewItemIfNecessary(IList<AbstractRecipeDetailsViewItem> ingredientViewItems, RecipeDetails recipeDetails, SubRecipe subRecipe)
        {
            if (recipeDetails.SubRecipes.Count > 1 && !string.IsNullOrEmpty(subRecipe.Title))
            {
                ingredientViewItems.Add(new RecipeDetailsSubRecipeTitleViewItem(recipeDetails)
                {
                    Title = subRecipe.Title
                });
            }
        }

        /// <summary>
        /// Each ingredient gets its description text and an amount text scaled from the guaranteed
        /// person amount to the current one. Both amounts fall back to 0 only if the configuration
        /// item is missing.
        /// </summary>
        private void AddIngredientViewItemsForCookingStep(IList<AbstractRecipeDetailsViewItem> ingredientViewItems, RecipeDetails recipeDetails, CookingStep cookingStep)
        {
            foreach (var ingredient in cookingStep.Ingredients)
            {
                var guaranteedPersonAmount = _recipeDetailsPersonAmountConfigurationViewItem?.PersonAmountGuaranteed ?? 0;
                var personAmount = _recipeDetailsPersonAmountConfigurationViewItem?.PersonAmount ?? 0;

                ingredientViewItems.Add(new RecipeDetailsIngredientsViewItem(recipeDetails, ingredient)
                {
                    IngredientName = _recipeDetailsProcessService.GetIngredientDescriptionDisplayText(ingredient),
                    IngredientAmountDisplayString = _recipeDetailsProcessService.GetIngredientAmountDisplayText(guaranteedPersonAmount, personAmount, ingredient)
                });
            }
        }

        /// <summary>
        /// Works in two passes. The first finds the widest amount string and the second gives that
        /// width to every ingredient item, so the amount column lines up. For example, widths 20,
        /// 35 and 28 all become 35. Items that are not ingredients, and empty lists, leave nothing
        /// changed.
        /// </summary>
        private void UpdateIngredientAmountLabelWidthToMaxRequiredWidth(IList<AbstractRecipeDetailsViewItem> ingredientsList)
        {
            float maxWidth = 0.0f;

            foreach (var viewItem in ingredientsList)
            {
                var ingredientViewItem = viewItem as RecipeDetailsIngredientsViewItem;

                if (ingredientViewItem != null)
                {
                    float width = _stringWidthCalculatorService.CalculateWidthOfIngredientAmount(ingredientViewItem.IngredientAmountDisplayString);
                    if (width > maxWidth)
                    {
                        maxWidth = width;
                    }
                }
            }


            foreach (var viewItem in ingredientsList)
            {
                var ingredientViewItem = viewItem as RecipeDetailsIngredientsViewItem;

                if (ingredientViewItem != null)
                {
                    ingredientViewItem.IngredientAmountLabelWidth = maxWidth;
                }
            }
        }

        /// <summary>
        /// Creates the item only once. Since the command properties return a new instance on each
        /// read, the instances attached here are the ones the buttons keep using.
        /// </summary>
        private void EnsurePersonAmoutConfigurationViewItemHasBeenCreated(RecipeDetails recipeDetails)
        {
            if (_recipeDetailsPersonAmountConfigurationViewItem == null)
            {
                _recipeDetailsPersonAmountConfigurationViewItem = new RecipeDetailsPersonAmountConfigurationViewItem(recipeDetails)
                {
                    DecreaseButtonClickedCommand = DecreasePersonAmountCommand,
                    IncreaseButtonClickedCommand = IncreasePersonAmountCommand
                };
            }
        }
        #endregion

        #region ThisIsHowItsDone handling
        /// <summary>
        /// Sub-recipes without cooking steps are skipped. A separate title item is added only when
        /// the title would be shown and the first step has no images. Otherwise
        /// AddViewItemsForCookingStep places the title on the first step's image item.
        /// </summary>
        private IList<AbstractRecipeDetailsViewItem> CreateSubRecipesViewItemsForRecipeDetail(RecipeDetails recipeDetails)
        {
            var viewItems = new List<AbstractRecipeDetailsViewItem>();

            if (recipeDetails.SubRecipes == null)
                return viewItems;

            foreach (var subRecipe in recipeDetails.SubRecipes.Where(x => x.CookingSteps != null))
            {
                bool hasSubRecipeTitle = !string.IsNullOrEmpty(subRecipe.Title);
                bool hasMultipleSubRecipes = recipeDetails.SubRecipes.Count > 1;
                bool shouldShowSubRecipeTitle = hasSubRecipeTitle && hasMultipleSubRecipes;
                // "?. Count > 0" yields false when Images is null, because a lifted comparison
                // with null is false.
                bool firstStepHasImages = subRecipe.CookingSteps?[0].Images?.Count > 0;

                // Special handling: if we have a movie, skip titles and just render the movie;
                // this will result in its title being added when later we iterate through all
                // CookingSteps of the SubRecipe
                if (shouldShowSubRecipeTitle && !firstStepHasImages)
                {
                    AddSubRecipeTitleViewItem(viewItems, recipeDetails, subRecipe);
                }

                foreach (var cookingStep in subRecipe.CookingSteps)
                {
                    AddViewItemsForCookingStep(viewItems, recipeDetails, subRecipe, cookingStep);
                }
            }

            return viewItems;
        }

        /// <summary>
        /// Adds a title item carrying the sub-recipe title. It is built from the stored
        /// _recipeDetails field rather than the parameter.
        /// </summary>
        private void AddSubRecipeTitleViewItem(IList<AbstractRecipeDetailsViewItem> viewItems, RecipeDetails recipeDetails, SubRecipe subRecipe)
        {
            viewItems.Add(new RecipeDetailsSubRecipeTitleViewItem(_recipeDetails)
            {
                Title = subRecipe.Title
            });
        }

        /// <summary>
        /// Picks one of three layouts for a step. If it is the first step of a titled sub-recipe
        /// within several sub-recipes and has images, it gets a titled image item. Any other step
        /// with images gets an image item without a title. Otherwise each instruction becomes a
        /// text-only item, and null instructions add nothing. In both image cases, instructions
        /// after the first become small text items. For example, an image step with 3 instructions
        /// yields one image item and 2 small items.
        /// </summary>
        private void AddViewItemsForCookingStep(IList<AbstractRecipeDetailsViewItem> viewItems, RecipeDetails recipeDetails, SubRecipe subRecipe, CookingStep cookingStep)
        {
            bool hasSubRecipeTitle = !string.IsNullOrEmpty(subRecipe.Title);
            bool hasMultipleSubRecipes = recipeDetails.SubRecipes.Count > 1;
            bool shouldShowSubRecipeTitle = hasSubRecipeTitle && hasMultipleSubRecipes;
            bool firstStepHasImages = subRecipe.CookingSteps?[0].Images?.Count > 0;

            var firstStepIndex = 0;
            // IndexOf compares against the first match in the step list, so only the step found at
            // index 0 counts as first.
            bool isFirstStepInSubRecipe = subRecipe.CookingSteps.IndexOf(cookingStep) == firstStepIndex;
            // False when Instructions is null, since the lifted comparison with null is false.
            bool stepHasMultipleInstructions = cookingStep.Instructions?.Count > 1;
            bool stepHasImages = cookingStep.Images?.Count > 0;

            // Special handling: if the first step in a sub-recipe containing
            // multiple sub-recipes has a movie, use its title to label the movie
            if (isFirstStepInSubRecipe && firstStepHasImages && shouldShowSubRecipeTitle)
            {
                viewItems.Add(new RecipeDetailsCookingStepViewItem(recipeDetails)
                {
                    Title = subRecipe.Title,
                    Description = cookingStep.Instructions[0].Description.StripSimpleHtmlTags(),
                    Images = cookingStep.Images
                });

                if (!stepHasMultipleInstructions)
                    return;

                // Starts at 1 because the first instruction is already shown as the description of
                // the image item above.
                for (int i = 1; i < cookingStep.Instructions.Count; i++)
                {
                    viewItems.Add(new RecipeDetailsCookingStepSmallTextViewItem(_recipeDetails)
                    {
                        // There can be more than one CookingInstruction for a given CookingStep;
                        // show these as small text (they appear beneath the larger text containing
                        // the CookingStep title, the CookingStep description, and the movie.)
                        Description = cookingStep.Instructions[i].Description.StripSimpleHtmlTags()
                    });
                }
                return;
            }

            if (stepHasImages)
            {
                viewItems.Add(new RecipeDetailsCookingStepTextAndImageViewItem(recipeDetails)
                {
                    Description = cookingStep.Instructions[0].Description.StripSimpleHtmlTags(),
                    Images = cookingStep.Images
                });

                if (!stepHasMultipleInstructions)
                    return;

                for (int i = 1; i < cookingStep.Instructions.Count; i++)
                {
                    viewItems.Add(new RecipeDetailsCookingStepSmallTextViewItem(_recipeDetails)
                    {
                        // There can be more than one CookingInstruction for a given CookingStep;
                        // show these as small text (they appear beneath the larger text containing
                        // the CookingStep description and the movie.)
                        Description = cookingStep.Instructions[i].Description.StripSimpleHtmlTags()
                    });
                }
                return;
            }

            // This text-only layout is reached only for steps without images, and every
            // instruction, starting at index 0, becomes its own item.
            if (cookingStep.Instructions != null)
            {
                for (int i = 0; i < cookingStep.Instructions.Count; i++)
                {
                    viewItems.Add(new RecipeDetailsCookingStepOnlyTextViewItem(_recipeDetails)
                    {
                        Description = cookingStep.Instructions[i].Description.StripSimpleHtmlTags()
                    });
                }
            }
        }
        #endregion

        #region More Information handling
        /// <summary>
        /// Recipe-level hints come first, then each sub-recipe's hints in sub-recipe order. Hint
        /// text has simple HTML tags stripped, while titles are used as given. Null hint lists and
        /// null sub-recipes are skipped.
        /// </summary>
        private IList<AbstractRecipeDetailsViewItem> CreateMoreInformationViewItemsForRecipeDetails(RecipeDetails recipeDetails)
        {
            var viewItems = new List<AbstractRecipeDetailsViewItem>();

            if (recipeDetails.Hints != null)
            {
                foreach (var hint in recipeDetails.Hints)
                {
                    viewItems.Add(new RecipeDetailsCookingHintViewItem(recipeDetails)
                    {
                        Title = hint.Title,
                        HintText = hint.HintText.StripSimpleHtmlTags()
                    });
                }
            }

            if (recipeDetails?.SubRecipes?.Count > 0)
            {
                foreach (var subRecipe in recipeDetails.SubRecipes)
                {
                    if (subRecipe?.SubRecipeHints?.Count > 0)
                    {
                        foreach (var subRecipeHint in subRecipe.SubRecipeHints)
                        {
                            viewItems.Add(new RecipeDetailsCookingHintViewItem(recipeDetails)
                            {
                                Title = subRecipeHint.Title,
                                HintText = subRecipeHint.HintText.StripSimpleHtmlTags()
                            });
                        }
                    }
                }
            }

            return viewItems;
        }
        #endregion

        #region Person amount handling
        /// <summary>
        /// Recomputes only the amount text of the stored ingredient items, from the current
        /// guaranteed and chosen person amounts. Title and spacer items are left alone. Before the
        /// list is built, the call does nothing.
        /// </summary>
        private void UpdateIngredientsList()
        {
            if (_ingredientsList == null)
                return;

            foreach (var viewItem in _ingredientsList)
            {
                var ingredientViewItem = viewItem as RecipeDetailsIngredientsViewItem;

                if (ingredientViewItem != null)
                {
                    var ingredient = ingredientViewItem.Ingredient;

                    int guaranteedPersonAmount = _recipeDetailsPersonAmountConfigurationViewItem.PersonAmountGuaranteed;
                    int personAmount = _recipeDetailsPersonAmountConfigurationViewItem.PersonAmount;

                    ingredientViewItem.IngredientAmountDisplayString = _recipeDetailsProcessService.GetIngredientAmountDisplayText(guaranteedPersonAmount, personAmount, ingredient);
                }
            }
        }

        /// <summary>
        /// The flag is held true for the whole await, so taps on either person-amount button that
        /// arrive while the alert is open return early. The process service decides whether an
        /// alert is shown and returns the user's choice.
        /// </summary>
        private async Task<PersonAmountChangeAlertResult> ShowPersonAmountChangeAlertIfNecessary()
        {
            _isPersonAmountChangeAlertShown = true;
            var result = await _recipeDetailsProcessService.ShowPersonAmountChangeAlertIfNecessary();
            _isPersonAmountChangeAlertShown = false;

            return result;
        }
        #endregion

        #region Notes handling
        /// <summary>
        /// With no stored notes, it creates a Notes object keyed by the header Oid and persists it
        /// even when the text is empty, but tracks only non-empty text. Existing notes are
        /// persisted and tracked only when the text changed, so saving "a" over "a" does nothing.
        /// Exceptions are reported with the flag set to true.
        /// </summary>
        private async Task SaveNotes(string notes)
        {
            try
            {
                if(_recipeDetails == null)
                    return;

                if (_recipeDetails.Notes == null)
                {
                    _recipeDetails.Notes = new Notes
                    {
                        Oid = _recipeDetails.RecipeHeader.Oid,
                        Value = notes
                    };

                    await _recipeDetailsProcessService.UpdateRecipeNotes(_recipeDetails);

                    if (!string.IsNullOrEmpty(notes))
                        await TrackSavingNotes();
                }
                else if (_recipeDetails.Notes.Value != notes)
                {
                    _recipeDetails.Notes.Value = notes;

                    await _recipeDetailsProcessService.UpdateRecipeNotes(_recipeDetails);
                    await TrackSavingNotes();
                }
            }
            catch (Exception e)
            {
                _exceptionReportingService.ReportException(e, true);
            }
        }

        /// <summary>
        /// Sends the edit-notes Tealium event with this view model's type name as the category.
        /// </summary>
        private async Task TrackSavingNotes()
        {
            await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingEditNotesAction"), NMResources.GetString("TrackingEditNotesLabel"));
        }
        #endregion
    }
}
