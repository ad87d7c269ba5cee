// Stand-in for MvvmCross 5 (not served here): the Messenger plugin, an in-process publish/subscribe hub.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    // Disposing the token unsubscribes. The token holds the delivery action strongly, so a weak
    // subscription lives as long as its token is referenced (or the action's target is, when the
    // action is kept elsewhere).
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _disposeMe;
        private readonly object[] _dependentObjects;

        public MvxSubscriptionToken(Guid id, Action disposeMe, params object[] dependentObjects)
        {
            Id = id;
            _disposeMe = disposeMe;
            _dependentObjects = dependentObjects;
        }

        public Guid Id { get; }

        public void Dispose()
        {
            _disposeMe();
        }
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;

        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;

        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionId) where TMessage : MvxMessage;

        bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;

        void Publish(MvxMessage message);
    }

    // Publish<T> delivers to the subscribers of T; Publish(MvxMessage) to those of the message's
    // own type. Subscriptions whose weakly held action has been collected are dropped. Delivery is
    // inline on the publishing thread, or through the main-thread dispatcher for SubscribeOnMainThread.
    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
        {
            // The tag argument is ignored here, unlike MvvmCross, which stores the tag with the
            // subscription so that its tag queries can find it.
            return Add(deliveryAction, reference, false);
        }

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage
        {
            // The tag is ignored here as well, while MvvmCross keeps it with the subscription.
            return Add(deliveryAction, reference, true);
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionId) where TMessage : MvxMessage
        {
            Remove(typeof(TMessage), subscriptionId.Id);
        }

        public bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage
        {
            return LiveSubscriptions(typeof(TMessage)).Any();
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            Publish(message, typeof(TMessage));
        }

        public void Publish(MvxMessage message)
        {
            Publish(message, message.GetType());
        }

        private void Publish(MvxMessage message, Type messageType)
        {
            foreach (var subscription in LiveSubscriptions(messageType))
            {
                var action = subscription.Action;
                if (action == null)
                    continue;
                if (subscription.OnMainThread)
                    MvxMainThreadDispatcher.Run(() => subscription.Deliver(action, message));
                else
                    subscription.Deliver(action, message);
            }
        }

        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, bool onMainThread)
            where TMessage : MvxMessage
        {
            if (deliveryAction == null)
                throw new ArgumentNullException(nameof(deliveryAction));
            var id = Guid.NewGuid();
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var byId))
                    _subscriptions[typeof(TMessage)] = byId = new Dictionary<Guid, Subscription>();
                byId[id] = new Subscription(deliveryAction, (action, message) => ((Action<TMessage>)action)((TMessage)message),
                    reference == MvxReference.Strong, onMainThread);
            }
            return new MvxSubscriptionToken(id, () => Remove(typeof(TMessage), id), deliveryAction);
        }

        private void Remove(Type messageType, Guid id)
        {
            lock (_subscriptions)
            {
                if (_subscriptions.TryGetValue(messageType, out var byId))
                    byId.Remove(id);
            }
        }

        // A snapshot, so delivery runs outside the lock and may subscribe or unsubscribe.
        private List<Subscription> LiveSubscriptions(Type messageType)
        {
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(messageType, out var byId))
                    return new List<Subscription>();
                foreach (var dead in byId.Where(pair => pair.Value.Action == null).Select(pair => pair.Key).ToList())
                    byId.Remove(dead);
                return byId.Values.ToList();
            }
        }

        private sealed class Subscription
        {
            private readonly Delegate _strong;
            private readonly WeakReference<Delegate> _weak;

            // deliver captures nothing, so a weak subscription holds its action only weakly.
            public Subscription(Delegate action, Action<Delegate, MvxMessage> deliver, bool strong, bool onMainThread)
            {
                Deliver = deliver;
                if (strong)
                    _strong = action;
                else
                    _weak = new WeakReference<Delegate>(action);
                OnMainThread = onMainThread;
            }

            public bool OnMainThread { get; }

            public Action<Delegate, MvxMessage> Deliver { get; }

            public Delegate Action => _strong ?? (_weak.TryGetTarget(out var action) ? action : null);
        }
    }

    public class PluginLoader : MvvmCross.Platform.Plugins.IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
            Mvx.LazyConstructAndRegisterSingleton<IMvxMessenger, MvxMessengerHub>();
        }
    }
}
