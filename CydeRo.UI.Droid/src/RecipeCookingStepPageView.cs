/*
 * Fragment for one cooking step that picks its layout from the type of the view item. The
 * last-step item gets its own layout, a regular step gets a layout whose expandable text view
 * shows the ingredients, and any other item gets a blank View. After the view exists, a posted
 * action sets the top padding of the instructions container so it starts below the collapsed
 * ingredients view.
 */
using Android.OS;
using Android.Views;

using CydeRo.Core;

namespace CydeRo.UI.Droid
{
    public class RecipeCookingStepPageView : BBFragment<RecipeCookingStepPageViewModel>
    {
        /// <summary>
        /// Set only for a regular step; for other items both stay null and the posted padding step
        /// does nothing.
        /// </summary>
        private View _instructionsContainer;
        private ExpandableTextView _ingredientsExpandableTv;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The last-step check comes first, so a last-step item never reaches the regular-step
            // branch, even if it is also a RecipeCookingStepViewItem.
            if (ViewModel.ViewItem is RecipeLastCookingStepViewItem)
            {
                return InflateAndSetupViewForLastStep(container);
            }
            else if (ViewModel.ViewItem is RecipeCookingStepViewItem regularStep)
            {
                return InflateAndSetupViewForRegularStep(regularStep, container);
            }

            return new View(Context);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Post queues the action on the view's message queue, so it runs after OnViewCreated
            // returns rather than during view creation.
            view.Post(() => {
                if (_instructionsContainer != null && _ingredientsExpandableTv != null)
                {
                    var topPadding = 0;

                    // When visible, the padding adds the collapsed height to the existing top
                    // padding: 16 plus 120 gives 136. When the ingredients are hidden, the top
                    // padding becomes 0.
                    if (_ingredientsExpandableTv.Visibility == ViewStates.Visible)
                    {
                        topPadding = _instructionsContainer.PaddingTop + _ingredientsExpandableTv.MinimumCollapsingHeight;
                    }
                    _instructionsContainer.SetPadding(_instructionsContainer.PaddingStart, topPadding, _instructionsContainer.PaddingEnd, _instructionsContainer.PaddingBottom);
                }
            });
        }

        private View InflateAndSetupViewForRegularStep(RecipeCookingStepViewItem viewItem, ViewGroup container)
        {
            // Inflated with MvvmCross bindings to the ViewModel; attachToRoot is false because the
            // fragment's view is attached by the fragment manager.
            var view = this.BindingInflate(Resource.Layout.recipe_cooking_step_page_view_item, container, false);

            _instructionsContainer = view.FindViewById<View>(Resource.Id.recipe_cooking_step_instructions_container);
            _ingredientsExpandableTv = view.FindViewById<ExpandableTextView>(Resource.Id.recipe_cooking_step_ingredients_expandable_tv);
            _ingredientsExpandableTv.Text = viewItem.Ingredients;

            return view;
        }

        private View InflateAndSetupViewForLastStep(ViewGroup container)
        {
            return this.BindingInflate(Resource.Layout.recipe_cooking_last_step_page_view_item, container, false);
        }
    }
}
