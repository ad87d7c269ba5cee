// Stand-in for the AndroidX Fragment binding (not served here). What the app's screens run through
// works: a fragment activity's fragment manager runs committed transactions (add, remove, replace,
// hide, show, attach, detach) on the main looper and takes each fragment through its lifecycle
// (OnAttach, OnCreate, OnCreateView into its container, OnViewCreated, OnActivityCreated, OnStart,
// OnResume and back down) as far as its host's state allows, as Android does; a dialog fragment
// shows its dialog while started. The rest is plain.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Lifecycle;

namespace AndroidX.Fragment.App
{
    [Register ("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : Java.Lang.Object, ILifecycleOwner
    {
        internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4;
        internal int State;
        internal int ContainerId;
        FragmentManager childFragmentManager;

        public Fragment () { }
        protected Fragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        /// <summary>
        /// Falls back to the application's resources when the fragment is not attached; AndroidX
        /// throws IllegalStateException for a fragment with no context.
        /// </summary>
        public Resources Resources => (Activity ?? Android.App.Application.Context)?.Resources;
        public View View { get; private set; }
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public int Id => ContainerId;
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ChildFragmentManager => childFragmentManager ??= new FragmentManager (null, this);
        public bool IsAdded => FragmentManager?.Holds (this) == true;
        public bool IsHidden { get; private set; }
        public bool IsDetached { get; internal set; }
        /// <summary>
        /// Unlike AndroidX, the view's window token and its own visibility are not checked.
        /// </summary>
        public bool IsVisible => IsAdded && !IsHidden && View != null;
        public bool IsResumed => State == Resumed;
        public bool HasOptionsMenu { get; set; }
        public AndroidX.Lifecycle.Lifecycle Lifecycle { get; } = new LifecycleRegistry ();

        public virtual void OnAttach (Context context) { }
        public virtual void OnCreate (Bundle savedInstanceState) { }
        public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated (View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated (Bundle savedInstanceState) { }
        public virtual void OnStart () { }
        public virtual void OnResume () { }
        public virtual void OnPause () { }
        public virtual void OnStop () { }
        public virtual void OnDestroyView () { }
        public virtual void OnDestroy () { }
        public virtual void OnDetach () { }
        public virtual void OnSaveInstanceState (Bundle outState) { }
        public virtual void OnHiddenChanged (bool hidden) { }
        public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
        public virtual void OnConfigurationChanged (Configuration newConfig) { }

        public void StartActivity (Intent intent) => Activity?.StartActivity (intent);

        internal void SetHidden (bool hidden)
        {
            if (IsHidden == hidden)
                return;
            IsHidden = hidden;
            if (View != null)
                View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            OnHiddenChanged (hidden);
        }

        /// <summary>Takes the fragment up or down to a state, calling the lifecycle methods between;
        /// its child fragments follow.</summary>
        internal void MoveTo (int target)
        {
            while (State < target) {
                switch (++State) {
                case Created:
                    OnAttach (Activity);
                    OnCreate (null);
                    break;
                case ActivityCreated:
                    var container = FragmentManager?.FindContainer (ContainerId);
                    View = OnCreateView (LayoutInflater.From (Activity), container, null);
                    if (View != null) {
                        container?.AddView (View);
                        if (IsHidden)
                            View.Visibility = ViewStates.Gone;
                        OnViewCreated (View, null);
                    }
                    OnActivityCreated (null);
                    break;
                case Started:
                    OnStart ();
                    break;
                case Resumed:
                    OnResume ();
                    break;
                }
                childFragmentManager?.DispatchState ();
            }
            while (State > target) {
                var from = State--;
                childFragmentManager?.DispatchState ();
                switch (from) {
                case Resumed:
                    OnPause ();
                    break;
                case Started:
                    OnStop ();
                    break;
                case ActivityCreated:
                    OnDestroyView ();
                    (View?.Parent as ViewGroup)?.RemoveView (View);
                    View = null;
                    break;
                case Created:
                    OnDestroy ();
                    OnDetach ();
                    break;
                }
            }
        }
    }

    [Register ("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
    public class FragmentActivity : Activity, ILifecycleOwner
    {
        FragmentManager supportFragmentManager;

        public FragmentActivity () { }
        protected FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager (this, null);
        public AndroidX.Lifecycle.Lifecycle Lifecycle { get; } = new LifecycleRegistry ();

        internal override void OnStateChanged () => supportFragmentManager?.DispatchState ();
    }

    /// <summary>The fragments of an activity (or of a parent fragment). Their state follows the host's:
    /// an activity created gives views created, started gives started, resumed gives resumed.</summary>
    [Register ("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        readonly List<Fragment> fragments = new List<Fragment> ();
        readonly FragmentActivity activity;
        readonly Fragment parent;

        internal FragmentManager (FragmentActivity activity, Fragment parent)
        {
            this.activity = activity;
            this.parent = parent;
        }

        FragmentActivity Activity => activity ?? parent.Activity;

        int HostState => parent != null ? parent.State : activity.State == 0 ? Fragment.Initializing : activity.State + 1;

        public virtual IList<Fragment> Fragments {
            get {
                lock (fragments)
                    return fragments.ToList ();
            }
        }

        public virtual FragmentTransaction BeginTransaction () => new FragmentTransaction (this);
        public virtual Fragment FindFragmentByTag (string tag) => Fragments.LastOrDefault (f => f.Tag == tag);
        public virtual Fragment FindFragmentById (int id) => Fragments.LastOrDefault (f => f.Id == id);
        /// <summary>
        /// Runs nothing and answers false; AndroidX runs queued transactions at once and reports
        /// whether any ran.
        /// </summary>
        public virtual bool ExecutePendingTransactions () => false;

        internal bool Holds (Fragment fragment)
        {
            lock (fragments)
                return fragments.Contains (fragment);
        }

        internal ViewGroup FindContainer (int id)
            => id == 0 ? null : parent != null ? parent.View?.FindViewById<ViewGroup> (id) : activity.FindViewById<ViewGroup> (id);

        /// <summary>
        /// Adding a fragment that is already held only updates its container and tag; AndroidX
        /// throws IllegalStateException for a fragment added twice or for a changed tag.
        /// </summary>
        internal void Add (Fragment fragment, int containerId, string tag)
        {
            fragment.FragmentManager = this;
            fragment.Activity = Activity;
            fragment.ContainerId = containerId;
            fragment.Tag = tag ?? fragment.Tag;
            lock (fragments)
                if (!fragments.Contains (fragment))
                    fragments.Add (fragment);
        }

        internal void Remove (Fragment fragment)
        {
            lock (fragments)
                if (!fragments.Remove (fragment))
                    return;
            fragment.MoveTo (Fragment.Initializing);
        }

        internal void DispatchState ()
        {
            foreach (var fragment in Fragments)
                fragment.MoveTo (Math.Min (HostState, fragment.IsDetached ? Fragment.Created : Fragment.Resumed));
        }

        /// <summary>After fragments change, the host window is laid out again, if it is on screen.</summary>
        internal void Layout ()
        {
            if (Activity != null && Activity.State == Android.App.Activity.Resumed)
                Activity.Window.DecorView.ViewTreeObserver.DispatchOnGlobalLayout ();
        }
    }

    [Register ("androidx/fragment/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public class FragmentTransaction : Java.Lang.Object
    {
        public const int TransitNone = 0, TransitFragmentOpen = 4097, TransitFragmentFade = 4099, TransitFragmentClose = 8194;

        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action> ();

        internal FragmentTransaction (FragmentManager manager) { this.manager = manager; }

        FragmentTransaction Op (Action op)
        {
            ops.Add (op);
            return this;
        }

        public virtual FragmentTransaction Add (int containerViewId, Fragment fragment, string tag) => Op (() => manager.Add (fragment, containerViewId, tag));
        public virtual FragmentTransaction Add (int containerViewId, Fragment fragment) => Add (containerViewId, fragment, null);
        public virtual FragmentTransaction Add (Fragment fragment, string tag) => Add (0, fragment, tag);
        public virtual FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag) => Op (() => {
            foreach (var old in manager.Fragments.Where (f => f.Id == containerViewId))
                manager.Remove (old);
            manager.Add (fragment, containerViewId, tag);
        });
        public virtual FragmentTransaction Replace (int containerViewId, Fragment fragment) => Replace (containerViewId, fragment, null);
        public virtual FragmentTransaction Remove (Fragment fragment) => Op (() => manager.Remove (fragment));
        public virtual FragmentTransaction Hide (Fragment fragment) => Op (() => fragment.SetHidden (true));
        public virtual FragmentTransaction Show (Fragment fragment) => Op (() => fragment.SetHidden (false));
        public virtual FragmentTransaction Detach (Fragment fragment) => Op (() => fragment.IsDetached = true);
        public virtual FragmentTransaction Attach (Fragment fragment) => Op (() => fragment.IsDetached = false);
        public virtual FragmentTransaction SetTransition (int transit) => this;
        /// <summary>
        /// Transitions and animations are dropped, so fragments change at once.
        /// </summary>
        public virtual FragmentTransaction SetCustomAnimations (int enter, int exit) => this;
        /// <summary>
        /// Nothing is recorded, so Back does not reverse the transaction; AndroidX keeps it on the
        /// back stack.
        /// </summary>
        public virtual FragmentTransaction AddToBackStack (string name) => this;

        /// <summary>Runs the transaction on the main looper (after the current action, if one runs).</summary>
        public virtual int Commit ()
        {
            // A second commit, or one after state is saved, is not refused as AndroidX refuses it
            // by throwing; each call posts and runs the ops again.
            Looper.MainLooper.Post (CommitNow);
            // Always 0; AndroidX returns the back stack entry id, or a negative number when the
            // transaction was not added to the back stack.
            return 0;
        }

        public virtual int CommitAllowingStateLoss () => Commit ();

        public virtual void CommitNow ()
        {
            ops.ForEach (op => op ());
            manager.DispatchState ();
            manager.Layout ();
        }
    }

    /// <summary>Shows its dialog (OnCreateDialog's) while started; dismissing the dialog removes it.</summary>
    [Register ("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment
    {
        public const int StyleNormal = 0, StyleNoTitle = 1, StyleNoFrame = 2, StyleNoInput = 3;

        public DialogFragment () { }
        protected DialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual int Theme { get; private set; }
        public int Style { get; private set; }
        public Dialog Dialog { get; private set; }
        /// <summary>
        /// Setting this after the dialog exists does not reach it; AndroidX passes the change on to
        /// the live dialog.
        /// </summary>
        public bool Cancelable { get; set; } = true;

        /// <summary>
        /// Style is stored but never applied to the dialog; AndroidX turns no-title, no-frame and
        /// no-input into window features and flags.
        /// </summary>
        public virtual void SetStyle (int style, int theme)
        {
            Style = style;
            Theme = theme;
        }

        public virtual Dialog OnCreateDialog (Bundle savedInstanceState) => new Dialog (Activity, Theme);

        public virtual void Show (FragmentManager manager, string tag) => manager.BeginTransaction ().Add (this, tag).Commit ();
        /// <summary>
        /// The dialog stays up until the posted removal runs; AndroidX dismisses it at once.
        /// </summary>
        public virtual void Dismiss () => FragmentManager?.BeginTransaction ().Remove (this).Commit ();

        public override void OnStart ()
        {
            base.OnStart ();
            // Made only at start, so Dialog is null during OnCreateView, and the view, having no
            // container, never becomes the dialog's content as it does in AndroidX.
            if (Dialog == null) {
                Dialog = OnCreateDialog (null);
                Dialog.SetCancelable (Cancelable);
                Dialog.DismissEvent += (sender, e) => {
                    if (IsAdded)
                        Dismiss ();
                };
            }
            // Nothing hides the dialog on stop; AndroidX hides it in OnStop.
            Dialog.Show ();
        }

        public override void OnDestroyView ()
        {
            base.OnDestroyView ();
            Dialog?.Dismiss ();
            Dialog = null;
        }
    }

    /// <summary>Pages that are fragments; the pager does not lay pages out here, so none is instantiated.</summary>
    [Register ("androidx/fragment/app/FragmentPagerAdapter", DoNotGenerateAcw = true)]
    public abstract class FragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        protected FragmentPagerAdapter (FragmentManager fm) { }
        protected FragmentPagerAdapter (FragmentManager fm, int behavior) { }

        public abstract Fragment GetItem (int position);
        public override bool IsViewFromObject (View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;
    }
}
