/*
 * Keeps a stack of fragments shown in one container, tracked by tag so the order survives
 * recreation through a saved bundle. A push hides the current top before adding the new fragment,
 * and also detaches it in attach-detach mode. A pop removes fragments and shows the new top again.
 * Each operation either uses a transaction passed in by the caller, who must commit it, or begins
 * and commits its own. Fragments are looked up in the fragment manager first and in a local cache
 * of pushed instances second. NavigationStackChanged tells listeners about push, pop, replace and
 * clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using AndroidX.Fragment.App;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;

namespace QuasaDex.Core.Droid
{
    public class NMNavigationStack
    {
        const bool EnableFragmentTransitions = true;

        const string NavigationStackList = "NavigationStackList";
        /// <summary>
        /// Includes the container id so several stacks in one activity save under distinct keys.
        /// For example, container 42 saves under "NavigationStackList_42".
        /// </summary>
        string SavedStateBundleKey => NavigationStackList + "_" + _containerResourceId;

        readonly FragmentManager _fragmentManager;

        readonly int _containerResourceId;

        /// <summary>
        /// Decides whether covered fragments are only hidden or also detached.
        /// </summary>
        readonly NMNavigationStackMode _mode;

        /// <summary>
        /// Tags are ordered bottom to top; the last entry is the visible fragment.
        /// </summary>
        NMStack<string> _fragmentTagsStack = new NMStack<string>();

        /// <summary>
        /// Covers fragments whose add transaction has not run yet, which the fragment manager
        /// cannot find by tag until the commit executes.
        /// </summary>
        IDictionary<string, Fragment> _fragmentsCache = new Dictionary<string, Fragment>();

        public NMNavigationStack(
            FragmentManager fragmentManager,
            int containerResourceId,
            NMNavigationStackMode mode = NMNavigationStackMode.AttachDetach)
        {
            _fragmentManager = fragmentManager;
            _containerResourceId = containerResourceId;
            _mode = mode;
        }

        public Fragment RootFragment
        {
            get
            {
                // With one entry, the root is also the top.
                if (Count == 1)
                {
                    return CurrentFragment;
                }
                if (Count > 1)
                {
                    return FindFragmentByTag(_fragmentTagsStack.PeekFirst());
                }
                Mvx.Error("Fragment stack is empty");
                return null;
            }
        }

        public Fragment CurrentFragment
        {
            get
            {
                if (Count > 0)
                {
                    return FindFragmentByTag(_fragmentTagsStack.PeekLast());
                }
                return null;
            }
        }

        public bool CanPopFragment => Count > 0;
        public bool CanPopFragmentKeepingRootFragment => Count > 1;

        public int Count => _fragmentTagsStack.Count;

        public event EventHandler NavigationStackChanged;

        public void PushFragment(
            Fragment fragment,
            FragmentTransaction tx = null,
            bool animated = true,
            string tag = null)
        {
            bool shouldCommit = false;
            // When no transaction is given, one is created here and committed at the end. A
            // transaction from the caller is left uncommitted.
            if (tx == null)
            {
                tx = _fragmentManager.BeginTransaction();
                shouldCommit = true;
            }

            if (tag == null)
            {
                // A new GUID keeps each tag unique within the stack.
                tag = Guid.NewGuid().ToString();
            }

            if (animated)
            {
                tx.SetTransition(FragmentTransaction.TransitFragmentOpen);
            }

            // The previous top stays in the fragment manager, hidden or detached, so popping back
            // restores it without recreating it.
            if (Count > 0)
            {
                var currentFragment = FindFragmentByTag(_fragmentTagsStack.PeekLast());
                if (currentFragment != null)
                {
                    HideAndDetachFragment(currentFragment, tx);
                }
            }

            tx.Add(_containerResourceId, fragment, tag);
            _fragmentTagsStack.Push(tag);
            _fragmentsCache[tag] = fragment;

            if (shouldCommit)
            {
                tx.Commit();
            }

            // Raised once the commit is requested, even though the transaction runs later.
            NotifyOnNavigationStackChanged();
        }

        public void PopFragment(FragmentTransaction tx = null, bool animated = true)
        {
            if (Count > 0)
            {
                bool shouldCommit = false;
                if (tx == null)
                {
                    tx = _fragmentManager.BeginTransaction();
                    shouldCommit = true;
                }

                if (animated)
                {
                    tx.SetTransition(FragmentTransaction.TransitFragmentClose);
                }

                // The tag is popped before the lookup, so CurrentFragment already reports the new
                // top.
                var removeFragmentTag = _fragmentTagsStack.Pop();
                RemoveFragmentByTag(tx, removeFragmentTag);

                if (Count > 0)
                {
                    var attachedFragment = FindFragmentByTag(_fragmentTagsStack.PeekLast());
                    if (attachedFragment != null)
                    {
                        AttachAndShowFragment(attachedFragment, tx);
                    }
                }

                if (shouldCommit)
                {
                    tx.Commit();
                }

                NotifyOnNavigationStackChanged();
            }
            else
            {
                // Popping an empty stack logs an error and raises no change event.
                Mvx.Error("Cannot pop fragment from stack. Count={0}", Count);
            }
        }

        public void PopToRootFragment(FragmentTransaction tx = null, bool animated = true)
        {
            bool shouldCommit = false;
            if (tx == null)
            {
                tx = _fragmentManager.BeginTransaction();
                shouldCommit = true;
            }

            if (animated)
            {
                tx.SetTransition(FragmentTransaction.TransitFragmentClose);
            }

            // Removes everything above the root in one transaction. For example, tags [A, B, C]
            // leave [A], with B and C removed and A shown.
            while (Count > 1)
            {
                var removeFragmentTag = _fragmentTagsStack.Pop();
                RemoveFragmentByTag(tx, removeFragmentTag);
            }

            if (Count > 0)
            {
                var attachedFragment = FindFragmentByTag(_fragmentTagsStack.PeekLast());
                if (attachedFragment != null)
                {
                    AttachAndShowFragment(attachedFragment, tx);
                }
            }

            if (shouldCommit)
            {
                tx.Commit();
            }

            // Raised even when nothing was removed.
            NotifyOnNavigationStackChanged();
        }

        public void ReplaceWithRootFragment(
            FragmentTransaction tx,
            Fragment fragment)
        {
            // Uses only the caller's transaction and never commits it. The root is removed too
            // before the new fragment is added.
            foreach (var tag in _fragmentTagsStack)
            {
                RemoveFragmentByTag(tx, tag);
            }
            _fragmentTagsStack.Clear();

            var newFragmentTag = Guid.NewGuid().ToString();

            tx.Add(_containerResourceId, fragment, newFragmentTag);
            _fragmentTagsStack.Push(newFragmentTag);
            _fragmentsCache[newFragmentTag] = fragment;

            NotifyOnNavigationStackChanged();
        }

        /// <summary>
        /// The top stays on the stack, so Count and CurrentFragment are unchanged and no change
        /// event is raised.
        /// </summary>
        public void HideAndDetachCurrentFragment(
            bool animated = true,
            FragmentTransaction tx = null)
        {
            bool shouldCommit = false;
            if (tx == null)
            {
                tx = _fragmentManager.BeginTransaction();
                shouldCommit = true;
            }

            if (animated)
            {
                tx.SetTransition(FragmentTransaction.TransitFragmentOpen);
            }

            if (Count > 0)
            {
                var attachedFragment = FindFragmentByTag(_fragmentTagsStack.PeekLast());
                if (attachedFragment != null)
                {
                    HideAndDetachFragment(attachedFragment, tx);
                }
            }

            if (shouldCommit)
            {
                tx.Commit();
            }
        }

        public void Clear(FragmentTransaction tx)
        {
            // Uses the caller's transaction, which this method does not commit.
            foreach (var tag in _fragmentTagsStack)
            {
                RemoveFragmentByTag(tx, tag);
            }
            _fragmentTagsStack.Clear();
            _fragmentsCache.Clear();

            NotifyOnNavigationStackChanged();
        }

        public void OnSaveInstanceState(Bundle outBundle)
        {
            // Only the tags are saved, in bottom-to-top order; the fragment cache is not.
            outBundle.PutStringArrayList(
                SavedStateBundleKey,
                new List<string>(_fragmentTagsStack));
        }

        public void OnRestoreSavedInstanceState(Bundle bundle)
        {
            var items = bundle.GetStringArrayList(SavedStateBundleKey);

            // NMStack enumerates from the bottom, so the restored stack keeps the saved order and
            // the last tag is the top again.
            _fragmentTagsStack = new NMStack<string>(items);

            var tx = _fragmentManager.BeginTransaction();

            foreach (var fragmentTag in _fragmentTagsStack)
            {
                var f = FindFragmentByTag(fragmentTag);
                if (f != null)
                {
                    // Every restored fragment except the top is hidden and the top is shown, all
                    // in one committed transaction.
                    if (f != CurrentFragment)
                    {
                        tx.Hide(f);
                    }
                    else
                    {
                        tx.Show(f);
                    }
                }
            }

            tx.Commit();
        }

        Fragment FindFragmentByTag(string tag)
        {
            // The fragment manager takes precedence, and the cache is the fallback.
            var fragment = _fragmentManager.FindFragmentByTag(tag);

            if (fragment != null)
            {
                return fragment;
            }

            if (_fragmentsCache.ContainsKey(tag))
            {
                return _fragmentsCache[tag];
            }

            // Returns null after logging; all callers skip null fragments.
            Mvx.Error("Fragment has can neither be obtained using SupportFragmentManager nor using the fragment cache");
            return null;
        }

        void RemoveFragmentByTag(FragmentTransaction tx, string tag)
        {
            var fragment = FindFragmentByTag(tag);
            if (fragment != null)
            {
                // The cache entry is dropped only when a fragment was found. The removal itself
                // takes effect when tx commits.
                _fragmentsCache.Remove(tag);
                tx.Remove(fragment);
            }
        }

        void AttachAndShowFragment(Fragment fragment, FragmentTransaction tx)
        {
            // In any other mode only visibility changes. Detaching would also tear down the
            // fragment's view.
            if (_mode == NMNavigationStackMode.AttachDetach)
            {
                tx.Attach(fragment);
            }
            tx.Show(fragment);
        }

        void HideAndDetachFragment(Fragment fragment, FragmentTransaction tx)
        {
            tx.Hide(fragment);
            if (_mode == NMNavigationStackMode.AttachDetach)
            {
                tx.Detach(fragment);
            }
        }

        void NotifyOnNavigationStackChanged()
        {
            NavigationStackChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A list-backed stack that enumerates from the first pushed item to the top, which is the
    /// order saving and restoring rely on.
    /// </summary>
    class NMStack<T> : IEnumerable<T>
    {
        IList<T> _entries = new List<T>();

        public NMStack()
        {
        }

        public NMStack(IEnumerable<T> entries)
        {
            _entries = new List<T>(entries);
        }

        public int Count => _entries.Count;

        public void Push(T entry)
        {
            _entries.Add(entry);
        }

        public T PeekFirst()
        {
            // First and Last throw on an empty list, so callers check Count first.
            return _entries.First();
        }

        public T PeekLast()
        {
            return _entries.Last();
        }

        public T Pop()
        {
            // On an empty stack the index is -1 and the access throws, so callers check Count
            // before popping.
            int lastIndex = _entries.Count - 1;
            T entry = _entries[lastIndex];
            _entries.RemoveAt(lastIndex);
            return entry;
        }

        public void Clear()
        {
            _entries.Clear();
        }

        public IEnumerator<T> GetEnumerator() => _entries.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _entries.GetEnumerator();
    }
}
