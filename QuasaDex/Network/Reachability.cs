using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using MvvmCross.Plugins.Messenger;

namespace QuasaDex.Network.Core.Reachability
{
    public interface INMReachabilityService
    {
        /// <summary>
        /// Raised with the new availability whenever it changes.
        /// </summary>
        event EventHandler<bool> InternetConnectionAvailabilityChanged;

        Task<bool> IsInternetConnectionAvailableAsync();
    }

    public class NMInternetConnectionAvailabilityChangedMessage : MvxMessage
    {
        public NMInternetConnectionAvailabilityChangedMessage(object sender, bool isConnected) : base(sender)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; }
    }

    /// <summary>
    /// A connection counts as available while a network interface other than loopback is up.
    /// Changes are raised as the event and published as a message.
    /// </summary>
    public class NMReachabilityService : INMReachabilityService
    {
        private readonly IMvxMessenger _messenger;

        public event EventHandler<bool> InternetConnectionAvailabilityChanged;

        public NMReachabilityService(IMvxMessenger messenger)
        {
            _messenger = messenger;
            NetworkChange.NetworkAvailabilityChanged += (sender, args) => OnAvailabilityChanged(args.IsAvailable);
        }

        public Task<bool> IsInternetConnectionAvailableAsync()
        {
            return Task.FromResult(NetworkInterface.GetIsNetworkAvailable());
        }

        private void OnAvailabilityChanged(bool isAvailable)
        {
            InternetConnectionAvailabilityChanged?.Invoke(this, isAvailable);
            _messenger.Publish(new NMInternetConnectionAvailabilityChangedMessage(this, isAvailable));
        }
    }
}
