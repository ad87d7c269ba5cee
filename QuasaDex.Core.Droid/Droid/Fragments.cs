/*
 * Fragments bind their layouts to a view model that a host sets or that OnCreate loads, either
 * from a serialized request in the arguments or from the view model type matched to the fragment's
 * type. OnCreateView swaps the binding context for an Android one built on the inflater, so
 * BindingInflate works only after it. OnStart, OnHiddenChanged and OnStop feed one flag, so
 * OnShown and OnHidden fire only when visibility actually changes. The bottom sheet fragment
 * shares the loader but has no visibility tracking.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using QuasaDex.Core.Core;

namespace QuasaDex.Core.Droid
{
    /// <summary>
    /// Base fragment of the framework. Its view model comes from the request that
    /// NMSupportFragmentViewLoader put into the arguments, or is the one its type names; layouts are
    /// inflated with BindingInflate against it. OnShown and OnHidden report the fragment becoming
    /// visible and invisible (started and not hidden); hosts report this themselves.
    /// </summary>
    public class NMSupportFragment : Fragment, IMvxAndroidView
    {
        private NMViewModel _viewModel;
        private bool _isShown;

        /// <summary>
        /// The plain starting context lets ViewModel be assigned before any view exists, since the
        /// setter writes DataContext into it.
        /// </summary>
        public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();

        public NMViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                BindingContext.DataContext = value;
            }
        }

        IMvxViewModel IMvxAndroidView.ViewModel
        {
            get => ViewModel;
            set => ViewModel = (NMViewModel)value;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A view model assigned before OnCreate is kept, and the loader runs only when none is
            // set.
            if (ViewModel == null)
            {
                // Load returns null when no view model type is found, so ViewModel stays null and
                // the ?. calls in OnShown and OnHidden do nothing.
                ViewModel = (NMViewModel)NMFragmentViewModelLoader.Load(this);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The new context is given ViewModel as its data context. BindingInflate casts to
            // IMvxAndroidBindingContext, so it needs this step to have run first.
            BindingContext = new MvxAndroidBindingContext(Activity, new MvxSimpleLayoutInflaterHolder(inflater), ViewModel);
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            return ((IMvxAndroidBindingContext)BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);
        }

        public override void OnStart()
        {
            base.OnStart();
            // A fragment that starts hidden waits for OnHiddenChanged(false) before it reports
            // being shown.
            if (!IsHidden)
            {
                NotifyShown(true);
            }
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            NotifyShown(!hidden);
        }

        public override void OnStop()
        {
            base.OnStop();
            NotifyShown(false);
        }

        public virtual void OnShown()
        {
            ViewModel?.OnViewModelWillAppear();
        }

        public virtual void OnHidden()
        {
            ViewModel?.OnViewModelWillDisappear();
        }

        void NotifyShown(bool shown)
        {
            // Comparing with the flag turns repeated calls into one report. For example, OnStart
            // and then OnHiddenChanged(false) give a single OnShown. Fragments that are hosts
            // never report.
            if (this is INMSupportFragmentHost || shown == _isShown)
            {
                return;
            }
            _isShown = shown;
            if (shown)
            {
                OnShown();
            }
            else
            {
                OnHidden();
            }
        }
    }

    public abstract class NMSupportFragment<TViewModel> : NMSupportFragment where TViewModel : NMViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            // Assigning through the base setter keeps the binding data context in step. The getter
            // casts, so a base view model of another NMViewModel type cannot be read through this
            // property.
            set => base.ViewModel = value;
        }
    }

    /// <summary>
    /// Loads the view model of a fragment: the request in its arguments, else the view model its
    /// type names.
    /// </summary>
    static class NMFragmentViewModelLoader
    {
        const string RequestBundleKey = "__mvxViewModelRequest";

        public static IMvxViewModel Load(Fragment fragment)
        {
            // Null arguments or a missing key give null, and the lookup then falls back to the
            // fragment's type.
            var requestText = fragment.Arguments?.GetString(RequestBundleKey);
            var request = requestText == null
                ? null
                : Mvx.Resolve<IMvxNavigationSerializer>().Serializer.DeserializeObject<MvxViewModelRequest>(requestText);
            // The type in the request, when there is one, takes precedence over the type finder.
            var viewModelType = request?.ViewModelType ?? Mvx.Resolve<IMvxViewModelTypeFinder>().FindTypeOrNull(fragment.GetType());
            if (viewModelType == null)
            {
                return null;
            }
            // Without a request, one is built with no parameter bundles and an unknown requester.
            return Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(
                request ?? new MvxViewModelRequest(viewModelType, null, null, MvxRequestedBy.Unknown), null);
        }
    }
}

namespace QuasaDex.Core.Droid.Fragging
{
    /// <summary>
    /// Marks a fragment that creates and owns its view model itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxOwnedViewModelFragmentAttribute : Attribute
    {
    }
}

namespace QuasaDex.Core.Droid.Fragging.Fragments
{
    /// <summary>
    /// Bottom sheet dialog fragment with a view model, loaded as NMSupportFragment loads its own.
    /// </summary>
    public class MvxBottomSheetDialogFragment : Google.Android.Material.BottomSheet.BottomSheetDialogFragment, IMvxAndroidView
    {
        private IMvxViewModel _viewModel;

        public IMvxBindingContext BindingContext { get; set; } = new MvxBindingContext();

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                BindingContext.DataContext = value;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (ViewModel == null)
            {
                // The result is not cast, so any IMvxViewModel is accepted here.
                ViewModel = NMFragmentViewModelLoader.Load(this);
            }
        }
    }
}
