/*
 * A CoordinatorLayout that inflates the filter bottom sheet and drives its BottomSheetBehavior.
 * The behavior is configured in a block posted after construction. That block applies either the
 * restored or the default peek height and state, then shows the sheet. A callback keeps
 * _bottomSheetBehaviorState in step with the sheet's real state. That field, the
 * BottomSheetBehaviorState property and MoveFilterToPosition are the ways other code reads or
 * moves the sheet. The view also sets up a horizontal list of filter icons and a category grid
 * whose span sizes come from FilterBottomSheetCategoriesRecyclerViewAdapter.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;

using Google.Android.Material.BottomSheet;

using MvvmCross.Droid.Support.V7.RecyclerView;

namespace CydeRo.UI.Droid
{

	[Register("cydero.ui.droid.FilterBottomSheet")]
	public class FilterBottomSheetView : CoordinatorLayout
	{
		/// <summary>
		/// Bundle keys used by OnSaveInstanceState and OnRestoreInstanceState.
		/// </summary>
		private const string BaseClassSavedStateKey = "BaseClassSavedState";

		private const string BottomBehaviorPeekHeightSavedStateKey = "PeekHeight";

		private const string BottomBehaviorStateSavedStateKey = "State";

		private View _bottomSheetLayout;

		private MvxRecyclerView _filterIconsRecyclerView;

		private BottomSheetBehavior _bottomSheetBehavior;

		/// <summary>
		/// int.MinValue means nothing was restored, so the posted setup block uses its default
		/// value.
		/// </summary>
		private int _restoredBottomSheetBehaviorPeekHeight = int.MinValue;

		private int _restoredBottomSheetBehaviorState = int.MinValue;

		/// <summary>
		/// The last known sheet state. It starts as collapsed and is updated by the setter and by
		/// the behavior callback.
		/// </summary>
		public int _bottomSheetBehaviorState = BottomSheetBehavior.StateCollapsed;

		public FilterBottomSheetView(Context context) : base(context)
		{
			InitializeView();
		}

		public FilterBottomSheetView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			InitializeView();
		}

		public FilterBottomSheetView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
			defStyleAttr)
		{
			InitializeView();
		}

		protected FilterBottomSheetView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(
			javaReference, transfer)
		{
			InitializeView();
		}

		private void InitializeView()
		{
			// The inflated layout is attached to this view, so the FindViewById calls that follow
			// can find its children.
			Inflate(Context, Resource.Layout.CydeRoFilterBottomSheet, this);

			SetupBottomSheet();
			SetupRecyclerViews();
		}

		public bool FilterHasSelection
		{
			// Write-only. It only forwards to SetFilterHasSelection.
			set => SetFilterHasSelection(value);
		}

		public int BottomSheetBehaviorState
		{
			get => _bottomSheetBehaviorState;
			set
			{
				// This compares against the behavior's live state, not the cached field, so
				// assigning the current state does nothing.
				if (_bottomSheetBehavior.State != value)
				{
					_bottomSheetBehaviorState = value;
					_bottomSheetBehavior.State = _bottomSheetBehaviorState;
				}
			}
		}

		private void SetupBottomSheet()
		{
			_bottomSheetLayout = FindViewById(Resource.Id.bottomSheetLayout);
			_bottomSheetBehavior = BottomSheetBehavior.From(_bottomSheetLayout);

			// The sheet stays invisible until the posted block has set its peek height and state,
			// so it is not seen in an unconfigured position.
			_bottomSheetLayout.Visibility = ViewStates.Invisible;
			// This is deferred with Post so that the Top of layoutFilters is read after layout,
			// not during construction. It also lets restored state that arrives before this block
			// runs take effect.
			_bottomSheetLayout.Post(() =>
			{
				// By default, the collapsed sheet shows only the part above layoutFilters.
				_bottomSheetBehavior.PeekHeight = _restoredBottomSheetBehaviorPeekHeight == int.MinValue
					? _bottomSheetLayout.FindViewById(Resource.Id.layoutFilters).Top
					: _restoredBottomSheetBehaviorPeekHeight;
				_bottomSheetBehavior.State = _restoredBottomSheetBehaviorState == int.MinValue
					? BottomSheetBehaviorState
					: _restoredBottomSheetBehaviorState;
				// With FitToContents off, BottomSheetBehavior also allows the half-expanded state
				// that CollapseFilterView checks for.
				_bottomSheetBehavior.FitToContents = false;

				// Only StateChanged is subscribed here. Slide events are raised but nothing
				// handles them.
				var bottomSheetBehaviorCallback = new EventDispatchingBottomSheetBehaviorCallback();
				bottomSheetBehaviorCallback.StateChanged += OnBottomSheetBehaviorStateChanged;
				_bottomSheetBehavior.SetBottomSheetCallback(bottomSheetBehaviorCallback);

				_bottomSheetLayout.Visibility = ViewStates.Visible;
			});
		}

		private void SetupRecyclerViews()
		{
			_filterIconsRecyclerView = FindViewById<MvxRecyclerView>(Resource.Id.filterIconsRecyclerView);
			var filterIconsLayoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
			_filterIconsRecyclerView.SetLayoutManager(filterIconsLayoutManager);
			ViewCompat.SetNestedScrollingEnabled(_filterIconsRecyclerView, false);

			var recipeCategoriesRecyclerView = FindViewById<MvxRecyclerView>(Resource.Id.filterCategoriesRecyclerView);
			var recipeCategoriesLayoutManager =
				new GridLayoutManager(Context, FilterBottomSheetConstants.MaxNumberColumns);
			recipeCategoriesRecyclerView.SetLayoutManager(recipeCategoriesLayoutManager);

			// The layout manager has to be set first, because the adapter installs its span lookup
			// on the grid's existing GridLayoutManager.
			var recipeCategoriesAdapter = new FilterBottomSheetCategoriesRecyclerViewAdapter(recipeCategoriesRecyclerView);
			recipeCategoriesRecyclerView.Adapter = recipeCategoriesAdapter;
		}

		public void SetTitle(string title)
		{
			var tvTitle = FindViewById<TextView>(Resource.Id.bottomSheetTitle);
			tvTitle.Text = title;
		}

		/// <summary>
		/// When there is a selection, the title is hidden and the icons, edit button and divider
		/// are shown, and both text styles change. Invisible keeps each view's space in the layout,
		/// so the sheet's height does not shift.
		/// </summary>
		public void SetFilterHasSelection(bool hasSelection)
		{
			var editButton = FindViewById(Resource.Id.llButtonContainer);
			var divider = FindViewById(Resource.Id.vDivider);
			var tvTitle = FindViewById<TextView>(Resource.Id.bottomSheetTitle);
			var tvDescription = FindViewById<TextView>(Resource.Id.bottomSheetDescription);
			tvTitle.Visibility = hasSelection ? ViewStates.Invisible : ViewStates.Visible;
			_filterIconsRecyclerView.Visibility = hasSelection ? ViewStates.Visible : ViewStates.Invisible;
			editButton.Visibility = hasSelection ? ViewStates.Visible : ViewStates.Invisible;
			divider.Visibility = hasSelection ? ViewStates.Visible : ViewStates.Invisible;

			tvTitle.SetTextAppearance(hasSelection
				? Resource.Style.CydeRo_TitleText1
				: Resource.Style.CydeRo_HeadLineText3);
			tvDescription.SetTextAppearance(hasSelection
				? Resource.Style.CydeRo_BodyText2
				: Resource.Style.CydeRo_BodyText1);
		}


		/// <summary>
		/// Only the expanded and collapsed states are acted on. Any other value is ignored.
		/// </summary>
		public void MoveFilterToPosition(int targetBottomSheetBehaviorState)
		{
			switch (targetBottomSheetBehaviorState)
			{
				case BottomSheetBehavior.StateExpanded:
					ExpandFilterView();
					break;
				case BottomSheetBehavior.StateCollapsed:
					CollapseFilterView();
					break;
			}
		}

		private void ExpandFilterView()
		{
			if (_bottomSheetBehavior.State != BottomSheetBehavior.StateExpanded)
			{
				_bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;
			}
		}

		/// <summary>
		/// The sheet collapses only from the half-expanded or expanded state. It is left alone
		/// while dragging, while settling, or when hidden.
		/// </summary>
		private void CollapseFilterView()
		{
			if (_bottomSheetBehavior.State == BottomSheetBehavior.StateHalfExpanded ||
			    _bottomSheetBehavior.State == BottomSheetBehavior.StateExpanded)
			{
				_bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
			}
		}

		/// <summary>
		/// Keeps the cached state current when the user drags the sheet, so the
		/// BottomSheetBehaviorState getter matches the real state.
		/// </summary>
		private void OnBottomSheetBehaviorStateChanged(object sender, int newState)
		{
			_bottomSheetBehaviorState = newState;
		}

		/// <summary>
		/// The state must be the Bundle built by OnSaveInstanceState. The restored values are read
		/// only by the block posted in SetupBottomSheet, so they take effect only if that block has
		/// not yet run.
		/// </summary>
		protected override void OnRestoreInstanceState(IParcelable state)
		{
			var bundle = (Bundle)state;
			var baseClassState = (IParcelable)bundle.GetParcelable(BaseClassSavedStateKey);
			base.OnRestoreInstanceState(baseClassState);

			_restoredBottomSheetBehaviorPeekHeight = bundle.GetInt(BottomBehaviorPeekHeightSavedStateKey);
			_restoredBottomSheetBehaviorState = bundle.GetInt(BottomBehaviorStateSavedStateKey);
		}
		
		protected override IParcelable OnSaveInstanceState()
		{
			var bundle = new Bundle();
			// The base class state is stored under its own key so that OnRestoreInstanceState can
			// unwrap it before reading the sheet values.
			bundle.PutParcelable(BaseClassSavedStateKey, base.OnSaveInstanceState());
			bundle.PutInt(BottomBehaviorPeekHeightSavedStateKey, _bottomSheetBehavior.PeekHeight);
			bundle.PutInt(BottomBehaviorStateSavedStateKey, _bottomSheetBehavior.State);

			return bundle;
		}

		/// <summary>
		/// Turns the Java bottom sheet callback into C# events. The sheet view is passed as the
		/// sender.
		/// </summary>
		private class EventDispatchingBottomSheetBehaviorCallback : BottomSheetBehavior.BottomSheetCallback
		{
			public event EventHandler<float> Slide;

			public event EventHandler<int> StateChanged;

			public override void OnSlide(View bottomSheet, float slideOffset)
			{
				Slide?.Invoke(bottomSheet, slideOffset);
			}

			public override void OnStateChanged(View bottomSheet, int newState)
			{
				StateChanged?.Invoke(bottomSheet, newState);
			}
		}
	}
}
