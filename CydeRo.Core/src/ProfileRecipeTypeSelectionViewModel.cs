/*
 * Screen that lets the user choose between gluten-free recipes and all recipes for their
 * subscription. Init records the initially selected type. Each time the view is about to appear,
 * the title is adjusted for gluten-free-only subscriptions and the two rows are rebuilt. Selecting
 * a row stores the choice through the subscription service, then moves the selection mark by
 * rebuilding the list.
 */
using System;using System.Collections.Generic;using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Core.Core;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    public class ProfileRecipeTypeSelectionViewModel : TrackingViewModel
    {
        private readonly ISubscriptionProcessService _subscriptionProcessService;

        // programmatically set properties
        private RecipeType _selectedRecipeType;

        // bindable properties
        private string _title = NMResources.GetString("ProfileRecipeTypeItemTitle");
        private IList<ProfileRecipeTypeSelectionViewItem> _viewItems;

        /* CONSTRUCTORS */

        public ProfileRecipeTypeSelectionViewModel(ISubscriptionProcessService subscriptionProcessService)
        {
            _subscriptionProcessService = subscriptionProcessService;

            _viewItems = new List<ProfileRecipeTypeSelectionViewItem>();
        }

        /* SETUP */

        public void Init(Input input)
        {
            _selectedRecipeType = input.SelectedRecipeType;
        }

        /* VIEW-LIFECYCLE */

        public override void OnViewModelWillAppear()
        {
            base.OnViewModelWillAppear();

            // The returned task is not awaited, so the title and rows change only after the
            // subscription lookup completes, after this override has returned.
            OnViewModelWillAppearAsync();
        }

        private async Task OnViewModelWillAppearAsync()
        {
            bool isGlutenFreeOnlySubscription = await _subscriptionProcessService.IsGlutenFreeOnlySubscription();

            // Title has no setter, so the field is written directly and the change is raised by
            // name.
            _title = isGlutenFreeOnlySubscription
                ? NMResources.GetString("ProfileRecipeTypeItemTitleForGlutenFreeOnly")
                : _title;
            RaisePropertyChanged("Title");
            
            UpdateViewItems();
        }

        /* PROPERTIES */

        public override string Title
        {
            get { return _title; }
        }

        public string Subtitle
        {
            get
            {
                return NMResources.GetString("ProfileRecipeTypeSelectionViewSubtitle");
            }
        }

        public IList<ProfileRecipeTypeSelectionViewItem> ViewItems
        {
            get { return _viewItems; }
            set
            {
                _viewItems = value;
                RaisePropertyChanged("ViewItems");
            }
        }

        /* COMMANDS */

        public IMvxCommand ItemSelectedCommand
        {
            get
            {
                return new MvxAsyncCommand<ProfileRecipeTypeSelectionViewItem>(async viewItem =>
                {
                    // RecipeType.Any is stored as true and every other type as false. The
                    // selection mark moves only after the update has been awaited.
                    if (viewItem.RecipeType == RecipeType.Any)
                    {
                        await _subscriptionProcessService.UpdateRecipesChoiceForGlutenFreeSubscription(true);
                    }
                    else
                    {
                        await _subscriptionProcessService.UpdateRecipesChoiceForGlutenFreeSubscription(false);
                    }

                    _selectedRecipeType = viewItem.RecipeType;
                    UpdateViewItems();
                });
            }
        }

        /* HELPERS */

        private void UpdateViewItems()
        {
            // Rows are recreated, not changed in place, so assigning a new list through ViewItems
            // raises the change that redraws both rows. Example: after Any is chosen, the
            // gluten-free row gets false and the Any row gets true.
            var viewItemGlutenFree = new ProfileRecipeTypeSelectionViewItem(
                RecipeType.GlutenFree,
                "ProfileRecipeTypeSelectionGlutenfree",
                _selectedRecipeType == RecipeType.GlutenFree);

            var viewItemAny = new ProfileRecipeTypeSelectionViewItem(
                RecipeType.Any,
                "ProfileRecipeTypeSelectionAll",
                _selectedRecipeType == RecipeType.Any);

            ViewItems = new List<ProfileRecipeTypeSelectionViewItem> {viewItemGlutenFree, viewItemAny};
        }

        public class Input
        {
            public Input()
            {
            }

            public Input(RecipeType recipeType)
            {
                SelectedRecipeType = recipeType;
            }

            /// <summary>
            /// Keeps the enum's default value when the parameterless constructor is used.
            /// </summary>
            public RecipeType SelectedRecipeType { get; private set; }
        }
    }
}
