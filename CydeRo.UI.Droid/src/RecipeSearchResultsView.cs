/*
 * Fragment showing recipe search results in a bound grid beneath the filter sheet from its base
 * class. When its view is created, it sets up the list, hides the keyboard, sets toolbar values
 * and sends a ToolbarUpdateMessage through the view model. Hiding, showing and destroying the view
 * send further messages that clear or restore the title. Scrolling moves the filter sheet back to
 * Exhibited, and the scroll listener's load-more event asks the view model for more results.
 */
using AndroidX.AppCompat.App;
using CydeRo.Core;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.Fragment;
using MvvmCross.Droid.Support.V7.RecyclerView;

using Android.OS;
using Android.Views;
using Android.Content;
using Android.Views.InputMethods;

namespace CydeRo.UI.Droid
{
    public class RecipeSearchResultsView
        : BBHostFilterFragment<RecipeSearchResultsViewModel>
    {
        /// <summary>
        /// Set in OnAttach, which runs before OnCreateView; it stays null if the host is not an
        /// AppCompatActivity.
        /// </summary>
        private AppCompatActivity _activity;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            if (context is AppCompatActivity appCompatActivity)
            {
                _activity = appCompatActivity;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The base result is discarded; this bound inflation is the view that is returned.
            var view = this.BindingInflate(Resource.Layout.RecipeSearchResultsView, container, false);

            SetUp(view);

            var toolbarMessage = new ToolbarUpdateMessage(this, ViewModel.Title, true, true);
            // Setting these also pushes them to the host activity through the base class setters.
            Title = ViewModel.Title;
            ShowHomeAsUp = true;
            HasOptionsMenu = true;

            SendToolbarUpdateMessage(toolbarMessage);

            return view;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.CloseCommand.Execute();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void SetUp(View view)
        {
            InitializeRecyclerViewAdapter(view);
            CloseKeyboard();
        }

        private void InitializeRecyclerViewAdapter(View view)
        {
            using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(this.BindingContext as IMvxAndroidBindingContext))
            {
                var adapter = new RecipeSearchResultsRecyclerViewAdapter();
                // The adapter supplies the grid layout manager, which the scroll listener also
                // uses to track positions.
                var layoutManager = adapter.GetSearchGridLayoutManager(_activity);
                var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.RecipeSearchResultRecyclerView);
                recyclerView.SetLayoutManager(layoutManager);
                recyclerView.Adapter = adapter;
                // Adds bottom space equal to the toolbarMenuHeight dimension, truncated to whole
                // pixels.
                recyclerView.AddItemDecoration(new BottomSpaceDecorator((int)Resources.GetDimension(Resource.Dimension.toolbarMenuHeight)));
                var recyclerViewOnScrollListener = new BBRecyclerViewOnScrollListener(layoutManager);
                recyclerViewOnScrollListener.LoadMoreEvent += (sender, e) =>
                {
                    // Passes the last visible position, so the view model knows where to continue
                    // loading.
                    ViewModel.ShowSubsequentSearchResultsCommand.Execute(e.LastVisiblePosition);
                };
                recyclerViewOnScrollListener.OnScrolledEvent += (sender, e) =>
                {
                    // _filterBottomSheet is set by the base class in OnViewCreated, which follows
                    // OnCreateView, so it is assigned before any scroll can reach this handler.
                    _filterBottomSheet.MoveFilterToPosition((int)BottomSheetBehaviorState.Exhibited);
                };
                recyclerView.AddOnScrollListener(recyclerViewOnScrollListener);
            }
        }

        private void CloseKeyboard()
        {
            var methodManager = _activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
            // With no focused view the token is null; NotAlways leaves a keyboard that was shown
            // forcibly.
            _ = methodManager?.HideSoftInputFromWindow(_activity.CurrentFocus?.WindowToken, HideSoftInputFlags.NotAlways);
        }

        private void SendToolbarUpdateMessage(ToolbarUpdateMessage message)
        {
            ViewModel.SendToolbarUpdateMessage(message);
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            // Hidden sends an empty title and false flags; shown resends Title with true flags.
            var message = new ToolbarUpdateMessage(this, hidden ? "" : Title, !hidden, !hidden);
            SendToolbarUpdateMessage(message);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Clears the toolbar state; base.OnDestroyView has already removed the filter expand
            // handler.
            var message = new ToolbarUpdateMessage(this, "", false, false);
            SendToolbarUpdateMessage(message);
        }
    }
}
