/*
 * A bottom sheet dialog fragment that ties its NMViewModel to the dialog's visibility. OnStart
 * clears the cached single instance for the view model's type and then reports appearance, and
 * OnStop reports disappearance. Subclasses can drop the dimmed backdrop by overriding
 * UseDimmedBackground. The generic subclass exposes the view model under its concrete type.
 */
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using QuasaDex.Core.Droid.Fragging;
using QuasaDex.Core.Droid.Fragging.Fragments;
using QuasaDex.Core.Core;
using Android.OS;
using AndroidX.Fragment.App;

namespace QuasaDex.Core.Droid
{
    [MvxOwnedViewModelFragmentAttribute]
    public class NMSupportBottomSheetDialogFragment : MvxBottomSheetDialogFragment
    {
        const string LogTag = nameof(NMSupportBottomSheetDialogFragment);

        #region Overrides

        public new NMViewModel ViewModel
        {
            get
            {
                return (NMViewModel) base.ViewModel;
            }
            set
            {
                base.ViewModel = value;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (!UseDimmedBackground)
            {
                // Applies the no-frame style with the current theme only when a subclass returns
                // false from UseDimmedBackground; the default true keeps the base style.
                SetStyle(DialogFragment.StyleNoFrame, Theme);
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        public override void OnStart()
        {
            base.OnStart();

            // Runs on every start, keyed by the view model's runtime type under
            // "singleInstanceCache", before the view model is told it will appear.
            RemoveViewModelFromCacheIfNecessary();

            ViewModel.OnViewModelWillAppear();
        }

        void RemoveViewModelFromCacheIfNecessary()
        {
            IMvxMultipleViewModelCache viewModelCache = Mvx.Resolve<IMvxMultipleViewModelCache>();
            viewModelCache.GetAndClear(ViewModel.GetType(), "singleInstanceCache");
        }

        public override void OnStop()
        {
            base.OnStop();

            ViewModel.OnViewModelWillDisappear();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion

        protected virtual bool UseDimmedBackground => true;
    }

    public abstract class NMSupportBottomSheetDialogFragment<TViewModel> : NMSupportBottomSheetDialogFragment where TViewModel : NMViewModel
    {
        public new TViewModel ViewModel
        {
            get
            {
                return (TViewModel) base.ViewModel;
            }
            set
            {
                base.ViewModel = value;
            }
        }
    }
}
