/*
 * Base fragment for screens whose view model derives from BBViewModel. It keeps the toolbar title,
 * the toolbar and status-bar colour resource ids and the home-as-up flag, and pushes each one to
 * the hosting activity through optional activity interfaces. Each setter pushes its value at once,
 * and OnShown pushes all four again, so a fragment that becomes visible takes back the shared
 * toolbar from whichever fragment set it last. Lifecycle hooks also tell the view model when its
 * UI is ready, after the first layout that follows OnStart, and when it is no longer ready, at
 * OnStop.
 */
using Android.Content.PM;
using Android.OS;
using Android.Views;
using CydeRo.Core;
using QuasaDex.Core.Droid;

namespace CydeRo.UI.Droid
{
    public abstract class BBFragment<TViewModel> : NMSupportFragment<TViewModel> where TViewModel : BBViewModel
    {
        #region Configuration

        /// <summary>
        /// Kept in a field so OnShown can apply the value again, even if the activity was missing
        /// or the fragment was hidden when it was set.
        /// </summary>
        private string _title;

        /// <summary>
        /// Typically the title should not be set in a constructor, but rather right
        /// before OnStart and modified in OnResume or OnPause.
        /// </summary>
		public string Title { 
            get { return _title; }
            set { _title = value; UpdateTitle(); }
        }

        /// <summary>
        /// Android colour resource id. It stays 0 until set, and OnShown forwards 0 like any other
        /// value.
        /// </summary>
        private int _toolBarColorResourceId;
        public int ToolBarColorResourceId {
            get { return _toolBarColorResourceId; }
            set { _toolBarColorResourceId = value; UpdateToolBarColorResourceId(ToolBarColorResourceId); }
        }

        private int _statusBarColorResourceId;
        public int StatusBarColorResourceId
        {
            get { return _statusBarColorResourceId; }
            set { _statusBarColorResourceId = value; UpdateStatusBarColorResourceId(StatusBarColorResourceId); }
        }

        private bool _showHomeAsUp;
        public bool ShowHomeAsUp
        {
            get { return _showHomeAsUp; }
            set { _showHomeAsUp = value; UpdateShowHomeAsUp(); }
        }

        #endregion

        public override void OnStart()
        {
            base.OnStart();

            // The listener runs after the view's next layout pass and then removes itself, so
            // OnUserInterfaceReady is raised once per start, after the views have been measured.
            View.ViewTreeObserver.AddOnGlobalLayoutListener(new GlobalLayoutAutoRemovableListener(View, () =>
            {
                // The call is skipped when no view model is set at the time the layout completes.
                ViewModel?.OnUserInterfaceReady();
            }));
        }

        public override void OnShown()
        {
            base.OnShown();

            // Applies every setting again because the activity's toolbar is shared and may have
            // been changed by another fragment while this one was hidden.
            UpdateAllActivityConfiguration();
        }

        public override void OnStop()
        {
            base.OnStop();

            // This pairs with OnUserInterfaceReady in OnStart, so the view model sees a
            // ready/not-ready cycle on every start and stop.
            ViewModel?.OnUserInterfaceNotReady();
        }

        protected void StartRecipeSearchSearchBarEditing()
        {
            // Does nothing when the host activity does not implement the search bar interface.
            var activity = Activity as IRecipeSearchViewSearchBarActivity;
            activity?.StartRecipeSearchSearchBarEditing();
        }

        private void UpdateAllActivityConfiguration()
        {
            UpdateTitle();
            UpdateToolBarColorResourceId(ToolBarColorResourceId);
            UpdateStatusBarColorResourceId(StatusBarColorResourceId);
            UpdateShowHomeAsUp();
        }

        private void UpdateTitle()
        {
            // Only the title has a hidden check, so a hidden fragment's setter cannot overwrite
            // the title of the visible fragment. The colour and home-as-up updates apply even
            // while the fragment is hidden.
            if (Activity is IToolbarProvidingActivity activity && !IsHidden)
            {
                activity.SetTitle(Title);
            }
        }

        private void UpdateToolBarColorResourceId(int resourceId)
        {
            // Activities that do not implement the colour interface ignore the value without
            // error.
            if(Activity is IToolbarChangingColorActivity activity)
            {
                activity.SetToolBarColor(resourceId);
            }
        }

        private void UpdateStatusBarColorResourceId(int resourceId)
        {
            if (Activity is IToolbarChangingColorActivity activity)
            {
                activity.SetStatusBarColor(resourceId);
            }
        }

        private void UpdateShowHomeAsUp()
        {
            if (Activity is IToolbarProvidingActivity activity)
            {
                activity.ShowHomeAsUp(ShowHomeAsUp);
            }
        }
    }
}
