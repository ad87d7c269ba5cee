/*
 * Base fragment for BBViewModel screens that tells the view model when its UI is ready and keeps
 * the host activity's toolbar in step with the fragment. OnStart waits for a layout pass before
 * calling OnUserInterfaceReady, and OnStop calls OnUserInterfaceNotReady. Title, colors and the
 * home-as-up flag are stored in fields, pushed to the activity when set and pushed again in
 * OnShown. Each push goes through an interface the activity may not implement; activities without
 * it are skipped.
 */
using Android.OS;
using CydeRo.Core;
using QuasaDex.Core.Droid;
using Android.Views;

namespace CydeRo.UI.Droid
{
    public abstract class BBHostSupportFragment<TViewModel>
        : NMHostSupportFragment<TViewModel>
        where TViewModel : BBViewModel
    {
        private string _title;
        private int _toolBarColorResourceId;
        private int _statusBarColorResourceId;
        private bool _showHomeAsUp;

        public override void OnStart()
        {
            base.OnStart();

            // Registered on every start, so the view model hears ready only once the view has been
            // laid out.
            View.ViewTreeObserver.AddOnGlobalLayoutListener(new GlobalLayoutAutoRemovableListener(View, () =>
            {
                // The view model may be absent when the layout fires, so the call is guarded.
                if (ViewModel != null)
                {
                    ViewModel.OnUserInterfaceReady();
                }
            }));
        }

        public override void OnShown()
        {
            base.OnShown();
            // Re-applies all stored values, so ones set while the fragment was hidden or before it
            // was shown take effect now.
            UpdateAllActivityConfiguration();
        }

        public override void OnStop()
        {
            base.OnStop();
            if (ViewModel != null)
            {
                ViewModel.OnUserInterfaceNotReady();
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                // The push happens at once, but UpdateTitle skips it while the fragment is hidden
                // and leaves it to OnShown.
                UpdateTitle();
            }
        }
                
        public int ToolBarColorResourceId
        {
            get
            {
                return _toolBarColorResourceId;
            }
            set
            {
                _toolBarColorResourceId = value;
                UpdateToolBarColorResourceId(ToolBarColorResourceId);
            }
        }
        
        public int StatusBarColorResourceId
        {
            get
            {
                return _statusBarColorResourceId;
            }
            set
            {
                _statusBarColorResourceId = value;
                UpdateStatusBarColorResourceId(StatusBarColorResourceId);
            }
        }
        
        public bool ShowHomeAsUp
        {
            get
            {
                return _showHomeAsUp;
            }
            set
            {
                _showHomeAsUp = value;
                UpdateShowHomeAsUp();
            }
        }
        
        protected void StartRecipeSearchSearchBarEditing()
        {
            // Does nothing when the host activity does not implement the search bar interface.
            var searchActivity = Activity as IRecipeSearchViewSearchBarActivity;
            if (searchActivity != null)
            {
                searchActivity.StartRecipeSearchSearchBarEditing();
            }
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
            var activity = Activity as IToolbarProvidingActivity;
            // Only the title checks IsHidden, so a hidden fragment cannot replace the title of the
            // visible one; colors and the up flag are pushed regardless.
            if (activity != null && !IsHidden)
            {
                activity.SetTitle(Title);
            }
        }
        
        private void UpdateToolBarColorResourceId(int resourceId)
        {
            var activity = Activity as IToolbarChangingColorActivity;
            if (activity != null)
            {
                activity.SetToolBarColor(resourceId);
            }
        }
        
        private void UpdateStatusBarColorResourceId(int resourceId)
        {
            var activity = Activity as IToolbarChangingColorActivity;
            if (activity != null)
            {
                activity.SetStatusBarColor(resourceId);
            }
        }
        
        private void UpdateShowHomeAsUp()
        {
            var activity = Activity as IToolbarProvidingActivity;
            if (activity != null)
            {
                activity.ShowHomeAsUp(ShowHomeAsUp);

            }
        }
    }
}
