/*
 * Drives a step-by-step cooking screen for one recipe. Init pulls the recipe and its details out
 * of the data container by key, and Start flattens each sub-recipe's cooking steps into a paged
 * list of step view items plus a parallel list of navigation items, ending with a final page for
 * images and favoriting. Page changes go through SelectPageIndexCommand, which keeps the
 * IsSelected flags of both lists, the selected index, the title, speech and the rating prompt in
 * step. Spoon-hit gestures and speech are tied to the view's appear and disappear events, and
 * analytics calls mark the start, displayed steps and the end. Init must run before Start, since
 * Start reads the loaded details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CydeRo.Core;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using QuasaDex.Data.Core.DataContainer;
using QuasaDex.Misc.Core;
using QuasaDex.Misc.Core.Device;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class RecipeCookingModeViewModel : TrackingViewModel
    {
        /// <summary>
        /// Navigation parameters for the screen; the two keys point at a Recipe and a RecipeDetails
        /// stored in the data container by the caller.
        /// </summary>
        public class Input
        {
            public Input()
            {
            }

            public Input(int personAmountGuaranteed, int personAmount, string recipeDataContainerKey,
                string recipeDetailsDataContainerKey)
            {
                PersonAmountGuaranteed = personAmountGuaranteed;
                PersonAmount = personAmount;
                RecipeDataContainerKey = recipeDataContainerKey;
                RecipeDetailsDataContainerKey = recipeDetailsDataContainerKey;
            }

            /// <summary>
            /// Both person amounts are handed unchanged to the ingredient formatting of every step
            /// page.
            /// </summary>
            public int PersonAmountGuaranteed { get; private set; }

            public int PersonAmount { get; private set; }

            public string RecipeDataContainerKey { get; private set; }

            public string RecipeDetailsDataContainerKey { get; private set; }
        }

        private readonly IConfigurationService _configurationService;
        private readonly IExceptionReportingService _exceptionReportingService;
        private readonly IAuthenticationProcessService _authenticationProcessService;
        private readonly IRecipeProcessService _recipeProcessService;
        private readonly IRecipeCookingStepsProcessService _recipeCookingStepsProcessService;
        private readonly INMDataContainerService _dataContainerService;
        private readonly INMDeviceInfoService _deviceInfoService;
        private readonly ITextToSpeechService _textToSpeechService;
        private readonly IDeviceAutoLockService _deviceAutoLockService;
        private readonly IRecipeCookingModeAnalyticsProcessService _recipeCookingModeAnalyticsProcessService;
        private readonly IHitBySpoonService _hitBySpoonService;
        private readonly IRatingProcessService _ratingProcessService;

        private int _personAmountGuaranteed;
        private int _personAmount;
        private Recipe _recipe;
        private RecipeDetails _recipeDetails;
        /// <summary>
        /// Index into both ViewItems and NavigationViewItems; the two lists are built in parallel,
        /// so one index names the same page in each.
        /// </summary>
        private int _selectedPageIndex;
        private IList<IRecipeCookingStepViewItem> _viewItems = new List<IRecipeCookingStepViewItem>();
        private IList<RecipeCookingStepNavigationViewItem> _navigationViewItems = new List<RecipeCookingStepNavigationViewItem>();
        /// <summary>
        /// Starts true, but Start overwrites it with the feature flag combined with the analytics
        /// result.
        /// </summary>
        private bool _shouldShowHitBySpoonExplanation = true;
        /// <summary>
        /// Tracks whether this view model has started speech; it is set after Speak and cleared
        /// only by StopTextToSpeech.
        /// </summary>
        private bool _isTextToSpeechStarted;

        public RecipeCookingModeViewModel(IConfigurationService configurationService,
                                          IExceptionReportingService exceptionReportingService,
                                          IAuthenticationProcessService authenticationProcessService,
                                          IRecipeProcessService recipeProcessService,
                                          IRecipeCookingStepsProcessService recipeCookingStepsProcessService,
                                          INMDataContainerService dataContainerService,
                                          INMDeviceInfoService deviceInfoService,
                                          ITextToSpeechService textToSpeechService,
                                          IDeviceAutoLockService deviceAutoLockService,
                                          IRecipeCookingModeAnalyticsProcessService recipeCookingModeAnalyticsProcessService,
                                          IHitBySpoonService hitBySpoonService,
                                          IRatingProcessService ratingProcessService)
        {
            _configurationService = configurationService;
            _exceptionReportingService = exceptionReportingService;
            _authenticationProcessService = authenticationProcessService;
            _recipeProcessService = recipeProcessService;
            _recipeCookingStepsProcessService = recipeCookingStepsProcessService;
            _dataContainerService = dataContainerService;
            _deviceInfoService = deviceInfoService;
            _textToSpeechService = textToSpeechService;
            _deviceAutoLockService = deviceAutoLockService;
            _recipeCookingModeAnalyticsProcessService = recipeCookingModeAnalyticsProcessService;
            _hitBySpoonService = hitBySpoonService;
            _ratingProcessService = ratingProcessService;
        }

        /// <summary>
        /// Copies the person amounts and resolves both container keys; a null input or a key that
        /// is not found leaves the matching recipe field null.
        /// </summary>
        public void Init(Input input)
        {
            if (input != null)
            {
                _personAmountGuaranteed = input.PersonAmountGuaranteed;
                _personAmount = input.PersonAmount;

                Recipe recipe;
                if (_dataContainerService.TryGetData<Recipe>(input.RecipeDataContainerKey, true, out recipe))
                {
                    _recipe = recipe;
                }

                RecipeDetails recipeDetails;
                if (_dataContainerService.TryGetData<RecipeDetails>(input.RecipeDetailsDataContainerKey,
                    true, out recipeDetails))
                {
                    _recipeDetails = recipeDetails;
                }
            }
        }

        /// <summary>
        /// Builds the pages from _recipeDetails, so Init must have found the details before this
        /// runs.
        /// </summary>
        public override void Start()
        {
            base.Start();

            PopulateData(_recipeDetails.RecipeImages, _recipeDetails.SubRecipes);
            // The explanation shows only when the feature is enabled and StartedCookingMode
            // returns true; with the feature off, && skips that analytics call entirely.
            ShouldShowHitBySpoonExplanation = _configurationService.UseHitBySpoonFeature &&
                _recipeCookingModeAnalyticsProcessService.StartedCookingMode();
            // Reports page 0 explicitly, because the SelectedPageIndex setter only reports when
            // the index changes and the index already starts at 0.
            _recipeCookingModeAnalyticsProcessService.DisplayedCookingModeStep(0, ViewItems.Count);
        }

        public override async void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();
            // Gesture subscription here is paired with the unsubscribe in
            // OnViewModelWillDisappear.
            StartHitBySpoonGestureDetection();

            await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingCookmodeAction"), NMResources.GetString("TrackingOpened"), null);
        }

        public override async void OnViewModelWillDisappear()
        {
            base.OnViewModelWillDisappear();
            StopHitBySpoonGestureDetection();
            // Ends speech when the screen goes away; StopTextToSpeech returns at once if speech
            // was not started.
            StopTextToSpeech();

            await _tealiumTrackingService.TrackEventAction(GetType().Name, string.Empty, NMResources.GetString("TrackingCookmodeAction"), NMResources.GetString("TrackingClosed"), null);
        }

        /// <summary>
        /// Tells the base view model to keep the screen lock off while cooking mode is shown.
        /// </summary>
        public override bool ShouldDisableTheScreenLock => true;

        public int SelectedPageIndex
        {
            get { return _selectedPageIndex; }
            // Private, so pages change only through SelectPageIndexCommand, apart from
            // PopulateData writing the field directly. Analytics and notifications fire only for a
            // real change, and Title is raised too because it is derived from the index.
            private set
            {
                int previousPageIndex = _selectedPageIndex;
                _selectedPageIndex = value;
                if (_selectedPageIndex != previousPageIndex)
                {
                    _recipeCookingModeAnalyticsProcessService.DisplayedCookingModeStep(_selectedPageIndex, ViewItems.Count);
                    RaisePropertyChanged(() => SelectedPageIndex);
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        public IList<IRecipeCookingStepViewItem> ViewItems
        {
            get { return _viewItems; }
            set
            {
                _viewItems = value;
                RaisePropertyChanged("ViewItems");
            }
        }

        public IList<RecipeCookingStepNavigationViewItem> NavigationViewItems
        {
            get { return _navigationViewItems; }
            set
            {
                _navigationViewItems = value;
                RaisePropertyChanged("NavigationViewItems");
            }
        }

        /// <summary>
        /// Title of the selected page, or empty when the index is past the end; with no pages,
        /// Count is 0 and 0 &gt; 0 is false, so the title is empty.
        /// </summary>
        public override string Title => ViewItems?.Count > _selectedPageIndex
            ? ViewItems[_selectedPageIndex].Title
            : string.Empty;

        public bool ShouldShowHitBySpoonExplanation
        {
            get { return _shouldShowHitBySpoonExplanation; }
            set
            {
                _shouldShowHitBySpoonExplanation = value;
                RaisePropertyChanged("ShouldShowHitBySpoonExplanation");
            }
        }

        public string HitBySpoonExplanationTitle => NMResources.GetString("CookingModeHitBySpoonExplanationTitle");

        public string HitBySpoonExplanationDescription => NMResources.GetString("CookingModeHitBySpoonExplanationDescription");

        public string HitBySpoonExplanationConfirmButtonTitle => NMResources.GetString("CookingModeHitBySpoonExplanationConfirmButtonTitle");

        public bool IsTextToSpeechStarted
        {
            get { return _isTextToSpeechStarted; }
            set
            {
                _isTextToSpeechStarted = value;
                RaisePropertyChanged("IsTextToSpeechStarted");
            }
        }

        public string LottieAnimationPath => "LottieAssets/voice_control.json";

        /// <summary>
        /// Each read of this property builds a new command; analytics is told the mode ended before
        /// the view model closes.
        /// </summary>
        public IMvxCommand CloseCommand =>
            new MvxCommand(() =>
            {
                _recipeCookingModeAnalyticsProcessService.EndedCookingMode();
                Close(this);
            });

        /// <summary>
        /// Hides the explanation for this screen instance only; nothing here stores the
        /// confirmation.
        /// </summary>
        public IMvxCommand HitBySpoonExplanationConfirmedCommand =>
            new MvxCommand(() => ShouldShowHitBySpoonExplanation = false);

        public IMvxCommand ToggleTextToSpeechCommand =>
            new MvxCommand(() =>
            {
                if (IsTextToSpeechStarted)
                {
                    StopTextToSpeech();
                }
                else
                {
                    StartTextToSpeechForTheSelectedStep();
                }
            });

        /// <summary>
        /// Central page switch used by navigation items, StepNumberClickCommand and spoon gestures.
        /// Selecting the current index again does nothing. Both bounds checks test only
        /// ViewItems.Count and rely on NavigationViewItems having the same length; an index at or
        /// past the end only clears the old selection.
        /// </summary>
        public IMvxCommand SelectPageIndexCommand =>
            new MvxCommand<int>((newPageIndex) =>
            {
                if (newPageIndex == SelectedPageIndex)
                {
                    return;
                }

                int previousPageIndex = SelectedPageIndex;
                if (previousPageIndex < ViewItems.Count)
                {
                    ViewItems[previousPageIndex].IsSelected = false;
                    NavigationViewItems[previousPageIndex].IsSelected = false;
                }

                if (newPageIndex < ViewItems.Count)
                {
                    ViewItems[newPageIndex].IsSelected = true;
                    NavigationViewItems[newPageIndex].IsSelected = true;
                    SelectedPageIndex = newPageIndex;

                    // If reading was on, the newly selected step is read from its start.
                    if (IsTextToSpeechStarted)
                    {
                        StartTextToSpeechForTheSelectedStep();
                    }
                }

                // Runs after every accepted selection, but only prompts when the selected page is
                // the final one.
                ShowRatingUiIfNecessary();
            });

        /// <summary>
        /// Routes a tapped step number into the same selection path using the item's PageIndex.
        /// </summary>
        public IMvxCommand StepNumberClickCommand =>
            new MvxCommand<RecipeCookingStepNavigationViewItem>((recipeCookingStepNavigationViewItem) => SelectPageIndexCommand?.Execute((recipeCookingStepNavigationViewItem.PageIndex)));

        /// <summary>
        /// Flattens steps across sub-recipes into one numbered sequence; sub-recipes with null or
        /// empty CookingSteps are skipped without using an index. Example: sub-recipes with 2, 0
        /// and 3 steps give pages 0 to 4 numbered 1 to 5, plus the final page at index 5. With no
        /// steps at all, no final page is added and both lists keep their previous contents.
        /// </summary>
        private void PopulateData(IList<RecipeImage> recipeImages, IList<SubRecipe> subRecipes)
        {
            // Reset first so the IsSelected flags computed in the create methods mark page 0 as
            // selected.
            _selectedPageIndex = 0;
            var cookingStepViewItems = new List<IRecipeCookingStepViewItem>();
            var recipeCookingStepNavigationViewItems = new List<RecipeCookingStepNavigationViewItem>();

            var allSubRecipesWithMinimumOneCookingStep = subRecipes.Where(x => x.CookingSteps != null && x.CookingSteps.Count > 0);

            int stepIndex = 0;

            foreach (var subRecipe in allSubRecipesWithMinimumOneCookingStep)
            {
                foreach (var cookingStep in subRecipe.CookingSteps)
                {
                    RecipeCookingStepViewItem cookingStepViewItem = CreateCookingStepViewItem(cookingStep, stepIndex,
                        subRecipe, subRecipes.Count);

                    cookingStepViewItems.Add(cookingStepViewItem);

                    RecipeCookingStepNavigationViewItem recipeCookingStepNavigationViewItem =
                        CreateCookingStepNavigationViewItem(stepIndex);

                    recipeCookingStepNavigationViewItems.Add(recipeCookingStepNavigationViewItem);

                    // On iOS each page also gets its own page view model, shown in step order.
                    ShowCookingStepPageViewModelIfNecessary(cookingStepViewItem);

                    stepIndex++;
                }
            }

            if (cookingStepViewItems.Count > 0)
            {
                RecipeLastCookingStepViewItem lastCookingStepViewItem = CreateLastCookingStepViewItem(recipeImages);

                cookingStepViewItems.Add(lastCookingStepViewItem);
                // The final navigation item takes the next index, matching the final view item's
                // position in the list.
                recipeCookingStepNavigationViewItems.Add(CreateCookingStepNavigationViewItem(stepIndex, true));
                ShowCookingStepPageViewModelIfNecessary(lastCookingStepViewItem);

                // Both lists are assigned whole after building, so each binding sees a single
                // change.
                ViewItems = cookingStepViewItems;
                NavigationViewItems = recipeCookingStepNavigationViewItems;
            }
        }

        /// <summary>
        /// Number is 1-based for display. Instructions are split into sentences by the steps
        /// service and wrapped one item per sentence; ingredient text is formatted for the
        /// guaranteed and chosen person counts.
        /// </summary>
        private RecipeCookingStepViewItem CreateCookingStepViewItem(CookingStep cookingStep, int stepIndex,
            SubRecipe subRecipe, int allSubRecipesCount)
        {
            return new RecipeCookingStepViewItem()
            {
                Number = stepIndex + 1,
                Title = !string.IsNullOrWhiteSpace(subRecipe.Title) && allSubRecipesCount > 1 ? subRecipe.Title : string.Empty,
                IsSelected = _selectedPageIndex == stepIndex,
                Images = cookingStep.Images,
                Instructions = _recipeCookingStepsProcessService
                                            .GetSentencesFromCookingStepInstructions(cookingStep.Instructions)
                                            .Select(RecipeCookingStepInstructionViewItem.Create).ToList(),
                Ingredients = _recipeCookingStepsProcessService.GetFormattedIngredientsText(_personAmountGuaranteed,
                                            _personAmount, cookingStep.Ingredients)
            };
        }

        /// <summary>
        /// Final page with the recipe images and a favorite toggle; it reads _recipe, so the recipe
        /// must have been found in Init.
        /// </summary>
        private RecipeLastCookingStepViewItem CreateLastCookingStepViewItem(IList<RecipeImage> recipeImages)
        {
            var cookingStepViewItem = new RecipeLastCookingStepViewItem()
            {
                RecipeImages = recipeImages,
                IsFavorite = _recipe.IsFavorite
            };

            cookingStepViewItem.ToggleFavoriteCommand =
                new MvxCommand(async () =>
                {
                    // The toggle runs through the authentication service's check; the user-updated
                    // message is published after that call returns, with no check of whether the
                    // toggle ran.
                    await _authenticationProcessService.EnsureUserCanExecuteActionIfLoggedIn(async () => await ToggleFavorite(cookingStepViewItem));

                    Messenger.Publish<UserUpdatedMessage>(new UserUpdatedMessage(this, true), NMMessageDeliveryType.Immediately);
                });

            return cookingStepViewItem;
        }

        /// <summary>
        /// The initial selected flag is computed the same way as for the view item at this index,
        /// and a click goes through SelectPageIndexCommand.
        /// </summary>
        private RecipeCookingStepNavigationViewItem CreateCookingStepNavigationViewItem(int stepIndex, bool isLastStep = false)
        {
            return new RecipeCookingStepNavigationViewItem(stepIndex, isLastStep, _selectedPageIndex == stepIndex)
            {
                ViewItemClickedCommand = SelectPageIndexCommand
            };
        }

        /// <summary>
        /// Only iOS shows a separate page view model per step; the item is saved to the data
        /// container and only its key goes into the Input.
        /// </summary>
        private void ShowCookingStepPageViewModelIfNecessary(IRecipeCookingStepViewItem cookingStepViewItem)
        {
            if (_deviceInfoService.Platform == NMPlatform.iOS)
            {
                ShowViewModel<RecipeCookingStepPageViewModel>(new RecipeCookingStepPageViewModel.Input(_dataContainerService.SaveData(cookingStepViewItem)));
            }
        }

        /// <summary>
        /// The bounds check covers an empty list; the rating UI is requested only on the final
        /// page, the one RecipeLastCookingStepViewItem that PopulateData adds.
        /// </summary>
        private void ShowRatingUiIfNecessary()
        {
            if (SelectedPageIndex < ViewItems.Count &&
                ViewItems[SelectedPageIndex] is RecipeLastCookingStepViewItem)
            {
                _ratingProcessService.ShowRatingUiIfNecessary();
            }
        }

        private void StartTextToSpeech(string text)
        {
            _textToSpeechService.Speak(text);
            IsTextToSpeechStarted = true;
        }

        private void StopTextToSpeech()
        {
            if (!IsTextToSpeechStarted)
            {
                return;
            }

            _textToSpeechService.Stop();
            IsTextToSpeechStarted = false;
        }

        /// <summary>
        /// Stops any running utterance first, so the new step starts on a stopped service.
        /// </summary>
        private void StartTextToSpeechForTheSelectedStep()
        {
            if (IsTextToSpeechStarted)
            {
                _textToSpeechService.Stop();
            }

            if (ViewItems.Count > SelectedPageIndex)
            {
                // The final page is not a RecipeCookingStepViewItem, so the cast gives null and
                // nothing is read; IsTextToSpeechStarted then keeps its previous value.
                var selectedViewItem = ViewItems[SelectedPageIndex] as RecipeCookingStepViewItem;
                if (selectedViewItem != null)
                {
                    // The instruction sentences are joined back into one text by the steps service
                    // before speaking.
                    var textToRead = _recipeCookingStepsProcessService
                                        .GetFormattedInstructionsText(selectedViewItem.Instructions
                                                                        .Select(x => x.InstructionText).ToList());
                    StartTextToSpeech(textToRead);
                }
            }
        }

        /// <summary>
        /// Subscribes only when the feature flag is on; the stop method checks the same flag, so
        /// subscribe and unsubscribe stay paired.
        /// </summary>
        private void StartHitBySpoonGestureDetection()
        {
            if (_configurationService.UseHitBySpoonFeature)
            {
                _hitBySpoonService.HitDetected += HandleHitBySpoonGestureDetected;
                _hitBySpoonService.StartGestureRecognition();
            }
        }

        private void StopHitBySpoonGestureDetection()
        {
            if (_configurationService.UseHitBySpoonFeature)
            {
                _hitBySpoonService.HitDetected -= HandleHitBySpoonGestureDetected;
                _hitBySpoonService.StopGestureRecognition();
            }
        }

        /// <summary>
        /// RightToLeft moves back one page and LeftToRight forward one; at the first or last page
        /// the hit is ignored and not reported. Example: with 6 pages on index 5, LeftToRight fails
        /// 5 &lt; 5 and does nothing.
        /// </summary>
        private void HandleHitBySpoonGestureDetected(object sender, HitBySpoonDirection direction)
        {
            if (direction == HitBySpoonDirection.RightToLeft && SelectedPageIndex > 0)
            {
                SelectPageIndexCommand.Execute(SelectedPageIndex - 1);
                _recipeCookingModeAnalyticsProcessService.DidUseHitBySpoonGesture();
            }
            else if (direction == HitBySpoonDirection.LeftToRight && SelectedPageIndex < ViewItems.Count - 1)
            {
                SelectPageIndexCommand.Execute(SelectedPageIndex + 1);
                _recipeCookingModeAnalyticsProcessService.DidUseHitBySpoonGesture();
            }
        }

        /// <summary>
        /// Flips the favorite on the recipe and the view item before persisting; if saving or
        /// tracking throws, the view item is set again from the recipe's current value and the
        /// error is reported.
        /// </summary>
        private async Task ToggleFavorite(RecipeLastCookingStepViewItem viewItem)
        {
            try
            {
                _recipe.IsFavorite = !_recipe.IsFavorite;
                viewItem.IsFavorite = _recipe.IsFavorite;
                await _recipeProcessService.UpdateRecipesFavoriteState(_recipe);

                await TrackFavoriteSelectionEvent(_recipe.IsFavorite);
            }
            catch (Exception e)
            {
                viewItem.IsFavorite = _recipe.IsFavorite;
                _exceptionReportingService.ReportException(e);
            }
        }
    }
}
