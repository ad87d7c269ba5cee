/*
 * A view presenter that lets registered fragment hosts take view model requests before falling
 * back to standard presentation. Hosts register and unregister themselves. For each show request,
 * and for each close hint, the most recently registered host that accepts it handles it, and the
 * base presenter is used only when none does. Shown fragments come from the host's cache when it
 * has one, otherwise from the fragment view loader.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using AndroidX.Fragment.App;

namespace QuasaDex.Core.Droid
{
    public class NMSupportFragmentHostsSupportingPresenter : MvxAndroidViewPresenter,
        INMSupportFragmentHostsSupportingPresenter
    {
        /// <summary>
        /// Reverse enumerates the last-registered host first, so the newest host gets the first
        /// chance.
        /// </summary>
        IEnumerable<INMSupportFragmentHost> HostsFromMostRecentToLast => _hosts.Reverse();

        readonly IList<INMSupportFragmentHost> _hosts = new List<INMSupportFragmentHost>();

        public NMSupportFragmentHostsSupportingPresenter()
        {
            // Registers the loader type that CreateFragmentForRequest resolves.
            Mvx.RegisterType<INMSupportFragmentViewLoader, NMSupportFragmentViewLoader>();
        }

        public void RegisterHost(INMSupportFragmentHost host)
        {
            if (!_hosts.Contains(host))
            {
                _hosts.Add(host);
            }
        }

        public void UnregisterHost(INMSupportFragmentHost host)
        {
            if (_hosts.Contains(host))
            {
                _hosts.Remove(host);
            }
        }

        #region Overrides

        public override void Show(MvxViewModelRequest request)
        {
            bool didProcessRequest = false;

            foreach (var host in HostsFromMostRecentToLast)
            {
                if (host.CanShowRequest(request))
                {
                    // The loader is called only when the host has no cached fragment. Either way
                    // the request counts as handled and no other host is asked.
                    if (!host.ShowCachedFragmentIfAvailable(request))
                    {
                        var fragment = CreateFragmentForRequest(request);
                        host.ShowRequest(request, fragment);
                    }
                    didProcessRequest = true;
                    break;
                }
            }

            if (!didProcessRequest)
            {
                base.Show(request);
            }
        }

        Fragment CreateFragmentForRequest(MvxViewModelRequest request)
        {
            var creator = Mvx.Resolve<INMSupportFragmentViewLoader>();
            return creator.LoadFragment(request);
        }

        public override void ChangePresentation(MvxPresentationHint hint)
        {
            bool wasClosed = false;

            // Only close hints are offered to hosts; every other hint goes straight to the base
            // presenter.
            if (hint is MvxClosePresentationHint closeHint)
            {
                var viewModel = closeHint.ViewModelToClose;
                foreach (var host in HostsFromMostRecentToLast)
                {
                    if (host.CanCloseViewModel(viewModel))
                    {
                        host.CloseViewModel(viewModel);
                        wasClosed = true;
                        break;
                    }
                }
            }

            if (!wasClosed)
            {
                base.ChangePresentation(hint);
            }
        }

        #endregion
    }
}
