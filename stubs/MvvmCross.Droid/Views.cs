// Stand-in for MvvmCross 5's Android parts (not served here): the presenter with the activity that stands for its views, the views container, the lifetime monitor, the view interfaces, the splash screen and the view-model caches.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace MvvmCross.Droid.Views
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    // No activity or fragment is created here. Show loads the request's view model and puts it on
    // top of the shown view models, as the screen that shows it would; one that shows others from
    // its Init or Start stays below them, as a host screen holds the screens it shows. A close hint takes
    // its view model off, so the one below is the current one again. Changed is raised after each
    // change, on the thread that made it. A host goes back with
    // ChangePresentation(new MvxClosePresentationHint(CurrentViewModel)). Any other hint goes to the
    // handler added for its type, as a view adds one. A view model shown over the splash screen
    // starts MvxViewModelsActivity, as a phone starts the view's activity there.
    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        private readonly List<IMvxViewModel> _shown = new List<IMvxViewModel>();
        private readonly Dictionary<Type, Func<MvxPresentationHint, bool>> _hintHandlers = new Dictionary<Type, Func<MvxPresentationHint, bool>>();
        private Activity _viewsActivity;

        public event EventHandler Changed;

        public IMvxViewModel CurrentViewModel
        {
            get
            {
                lock (_shown)
                    return _shown.LastOrDefault();
            }
        }

        // Oldest first.
        public IReadOnlyList<IMvxViewModel> ShownViewModels
        {
            get
            {
                lock (_shown)
                    return _shown.ToList();
            }
        }

        public virtual void Show(MvxViewModelRequest request)
        {
            int position;
            lock (_shown)
                position = _shown.Count;
            var viewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
            lock (_shown)
            {
                _shown.Insert(Math.Min(position, _shown.Count), viewModel);
                // Once: the activity may still be starting when the next view model is shown.
                if (ActivityHost.Current is IMvxAndroidSplashScreenActivity && (_viewsActivity == null || _viewsActivity.IsDestroyed))
                    _viewsActivity = ActivityHost.Launch(typeof(MvxViewModelsActivity));
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void AddPresentationHintHandler<THint>(Func<THint, bool> action) where THint : MvxPresentationHint
        {
            lock (_hintHandlers)
                _hintHandlers[typeof(THint)] = hint => action((THint)hint);
        }

        // Hints with no handler, other than close hints, change nothing here.
        public virtual void ChangePresentation(MvxPresentationHint hint)
        {
            Func<MvxPresentationHint, bool> handler;
            lock (_hintHandlers)
                _hintHandlers.TryGetValue(hint.GetType(), out handler);
            if (handler != null && handler(hint))
                return;
            if (!(hint is MvxClosePresentationHint closeHint))
                return;
            bool removed;
            lock (_shown)
                removed = _shown.Remove(closeHint.ViewModelToClose);
            if (removed)
                Changed?.Invoke(this, EventArgs.Empty);
            else
                Mvx.TaggedWarning("MvxAndroidViewPresenter", "Cannot close " + closeHint.ViewModelToClose?.GetType().Name + ": it is not shown");
        }
    }

    // Stands for the activities that would show the presenter's view models; none is started here,
    // so it has no view model and no views. Like them, it takes the place of the splash screen.
    public sealed class MvxViewModelsActivity : MvxAppCompatActivity
    {
    }

    public interface IMvxAndroidViewsContainer : IMvxViewsContainer
    {
    }

    public class MvxAndroidViewsContainer : MvxViewsContainer, IMvxAndroidViewsContainer
    {
        public MvxAndroidViewsContainer(Context applicationContext)
        {
        }
    }

    // Activities and fragments that show a view model.
    public interface IMvxAndroidView : IMvxBindingContextOwner
    {
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxAndroidView<TViewModel> : IMvxAndroidView where TViewModel : class, IMvxViewModel
    {
        new TViewModel ViewModel { get; set; }
    }

    public class MvxAndroidLifetimeMonitor : IMvxAndroidActivityLifetimeListener, IMvxAndroidCurrentTopActivity
    {
        public Activity Activity { get; private set; }

        public virtual void OnCreate(Activity activity)
        {
            Activity = activity;
        }

        public virtual void OnStart(Activity activity)
        {
            Activity = activity;
        }

        public virtual void OnRestart(Activity activity)
        {
        }

        public virtual void OnResume(Activity activity)
        {
            Activity = activity;
        }

        public virtual void OnPause(Activity activity)
        {
        }

        public virtual void OnStop(Activity activity)
        {
        }

        public virtual void OnDestroy(Activity activity)
        {
            if (Activity == activity)
                Activity = null;
        }
    }

    public interface IMvxAndroidSplashScreenActivity : IMvxAndroidView
    {
        void InitializationComplete();
    }

    // The launcher activity: created, it makes sure the setup has run (see MvxAppCompatActivity);
    // resumed, it starts the app through IMvxAppStart.
    public abstract class MvxSplashScreenActivity : MvxAppCompatActivity, IMvxAndroidSplashScreenActivity
    {
        protected const int NoContent = 0;

        private readonly int _resourceId;
        private bool _isResumed;

        protected MvxSplashScreenActivity(int resourceId = NoContent)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (_resourceId != NoContent)
                SetContentView(_resourceId);
        }

        protected override void OnResume()
        {
            base.OnResume();
            _isResumed = true;
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).InitializeFromSplashScreen(this);
        }

        protected override void OnPause()
        {
            _isResumed = false;
            base.OnPause();
        }

        public virtual void InitializationComplete()
        {
            if (_isResumed)
                TriggerFirstNavigate();
        }

        protected virtual void TriggerFirstNavigate()
        {
            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }

    // The view models of views being recreated; nothing here asks it for one.
    public interface IMvxSingleViewModelCache
    {
    }

    // View models kept by type and tag for the fragments that own them; nothing here caches one,
    // so there is none to take.
    public interface IMvxMultipleViewModelCache
    {
        IMvxViewModel GetAndClear(Type viewModelType, string viewModelTag = "singleInstanceCache");
    }

    public class MvxMultipleViewModelCache : IMvxMultipleViewModelCache
    {
        public IMvxViewModel GetAndClear(Type viewModelType, string viewModelTag = "singleInstanceCache") => null;
    }
}
