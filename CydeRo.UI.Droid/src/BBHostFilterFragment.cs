/*
 * Base for fragments that host a filter bottom sheet driven by a FilterViewModel. After the base
 * view setup, OnViewCreated finds the sheet, puts it in its starting state, listens for the view
 * model's ExpandFilterView event and binds ShouldFilterBeVisible to the sheet's visibility.
 * OnDestroyView removes the event handler again.
 */
using Android.Animation;
using Android.OS;
using Android.Runtime;
using Android.Views;
using CydeRo.Core;
using MvvmCross.Binding.BindingContext;
using QuasaDex.Core.Droid;
using System;

namespace CydeRo.UI.Droid
{
    public abstract class BBHostFilterFragment<TViewModel>
        : BBHostSupportFragment<TViewModel>
        where TViewModel : FilterViewModel
    {
        protected FilterBottomSheetView _filterBottomSheet;

        /// <summary>
        /// Subclasses override this to start the sheet in another state; the default is Exhibited.
        /// </summary>
        protected virtual int InitialBottomSheetBehaviorState => (int)BottomSheetBehaviorState.Exhibited;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Must be assigned before CreateBindings runs, because the bound visibility callback
            // and the expand handler both write to this field.
            _filterBottomSheet = view.FindViewById<FilterBottomSheetView>(Resource.Id.FilterBottomSheetView);
            _filterBottomSheet.BottomSheetBehaviorState = InitialBottomSheetBehaviorState;

            // Paired with the removal in OnDestroyView, so recreating the view does not stack
            // handlers.
            ViewModel.ExpandFilterView += ExpandCollapsedFilter;

            CreateBindings();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            ViewModel.ExpandFilterView -= ExpandCollapsedFilter;
        }

        protected virtual void CreateBindings()
        {
            var bindingSet = this.CreateBindingSet<BBHostFilterFragment<TViewModel>, TViewModel>();
            // Binds a callback rather than a view property, so each ShouldFilterBeVisible value
            // reaches UpdateBottomSheetVisibility as an object.
            bindingSet.Bind<Action<object>>(obj => UpdateBottomSheetVisibility(obj)).For("Object").To(vm => vm.ShouldFilterBeVisible);
            bindingSet.Apply();
        }

        private void UpdateBottomSheetVisibility(object value)
        {
            // Non-bool values, including null, leave the visibility unchanged; false gives
            // Invisible, which keeps the sheet's layout space.
            if (value is bool shouldFilterBeVisible)
            {
                _filterBottomSheet.Visibility = shouldFilterBeVisible ? ViewStates.Visible : ViewStates.Invisible;
            }
        }

        private void ExpandCollapsedFilter(object sender, EventArgs eventArgs)
        {
            // If the bottom sheet is open, we don't have to change the bottom sheet state
            if(_filterBottomSheet.BottomSheetBehaviorState == (int)BottomSheetBehaviorState.Collapsed)
            {
                // Expanding goes to HalfExpanded, not to full expansion.
                _filterBottomSheet.MoveFilterToPosition((int)BottomSheetBehaviorState.HalfExpanded);
            }
        }
    }
}
