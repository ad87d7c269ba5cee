// Stand-in for MvvmCross 5's Android parts (not served here): the AppCompat activity base, and the RecyclerView with its adapter.
using System;
using System.Collections;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    // Tells the lifetime listener of each lifecycle step. On create it makes sure the setup has
    // run, and an activity that was given no view model loads the one its type names.
    public class MvxAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity, IMvxAndroidView, IMvxLayoutInflaterHolder
    {
        private IMvxViewModel _viewModel;

        protected MvxAppCompatActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        protected MvxAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(this, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                if (BindingContext != null)
                    BindingContext.DataContext = value;
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            base.OnCreate(bundle);
            Notify(listener => listener.OnCreate(this));
            if (ViewModel != null)
                return;
            // The launching Intent is not read in this stub, so the view model is loaded only by
            // its type, with no request parameters or saved state; MvvmCross takes the request
            // from the Intent.
            var viewModelType = Mvx.Resolve<IMvxViewModelTypeFinder>().FindTypeOrNull(GetType());
            if (viewModelType != null)
                ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(viewModelType, null, null, MvxRequestedBy.Unknown), null);
        }

        protected override void OnStart()
        {
            base.OnStart();
            Notify(listener => listener.OnStart(this));
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            Notify(listener => listener.OnRestart(this));
        }

        protected override void OnResume()
        {
            base.OnResume();
            Notify(listener => listener.OnResume(this));
        }

        protected override void OnPause()
        {
            Notify(listener => listener.OnPause(this));
            base.OnPause();
        }

        protected override void OnStop()
        {
            Notify(listener => listener.OnStop(this));
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            Notify(listener => listener.OnDestroy(this));
            base.OnDestroy();
        }

        private static void Notify(Action<IMvxAndroidActivityLifetimeListener> call)
        {
            if (Mvx.TryResolve(out IMvxAndroidActivityLifetimeListener listener))
                call(listener);
        }
    }
}

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
    public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        /// <summary>
        /// This stub reads no layout attributes and sets no adapter, so Adapter stays null until
        /// code sets one; MvvmCross builds an MvxRecyclerAdapter here with ItemTemplateId taken
        /// from the layout's item template attribute.
        /// </summary>
        public MvxRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new MvxRecyclerAdapter Adapter
        {
            get => GetAdapter() as MvxRecyclerAdapter;
            set => SetAdapter(value);
        }
    }

    // Each item gets a view inflated from the layout its view type names, bound to the item.
    public class MvxRecyclerAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private IEnumerable _itemsSource;

        public MvxRecyclerAdapter() : this(MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext;
        }

        protected IMvxAndroidBindingContext BindingContext { get; }

        public int ItemTemplateId { get; set; }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        /// <summary>
        /// This stub only refreshes the list; MvvmCross also follows an ItemsSource that raises
        /// INotifyCollectionChanged. Here, items added to or removed from the same collection
        /// appear only when ItemsSource is set again.
        /// </summary>
        protected virtual void SetItemsSource(IEnumerable value)
        {
            _itemsSource = value;
            NotifyDataSetChanged();
        }

        public override int ItemCount => _itemsSource.Count();

        public virtual object GetItem(int viewPosition) => _itemsSource.ElementAt(viewPosition);

        public override int GetItemViewType(int position) => ItemTemplateId;

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder);
            return new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, itemBindingContext), itemBindingContext);
        }

        protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            return bindingContext.BindingInflate(viewType, parent, false);
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            if (holder is MvxRecyclerViewHolder bindableHolder)
                bindableHolder.BindingContext.DataContext = GetItem(position);
        }

        private sealed class MvxRecyclerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
        {
            public MvxRecyclerViewHolder(View itemView, IMvxBindingContext bindingContext) : base(itemView)
            {
                BindingContext = bindingContext;
            }

            public IMvxBindingContext BindingContext { get; }
        }
    }
}
