/*
 * Wraps the MvvmCross messenger and adds one delivery mode: a message published with
 * ImmediatelyOrOnNextSubscription while nobody subscribes to its type is kept in a list, and the
 * next Subscribe or SubscribeOnMainThread for that type republishes and removes it. Messages
 * published with the default Immediately mode and no subscribers are dropped. The pending list is
 * created lazily, and every access goes through _pendingMessagesLock.
 */
namespace CydeRo.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MvvmCross.Plugins.Messenger;

    public class NMMessenger : INMMessenger
    {
        private readonly IMvxMessenger _mvxMessenger;
        private readonly object _pendingMessagesLock = new object();
        private IList<MvxMessage> _pendingMessages;

        public NMMessenger(IMvxMessenger mvxMessenger)
        {
            this._mvxMessenger = mvxMessenger;
        }

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            MvxReference reference = MvxReference.Weak,
            string tag = null)
            where TMessage : MvxMessage
        {
            MvxSubscriptionToken mvxSubscriptionToken =
                this._mvxMessenger.Subscribe(deliveryAction, reference, tag);

            // Runs after the underlying subscription exists, so republished messages reach this
            // new subscriber.
            PublishPendingMessagesIfNecessary<TMessage>();

            return mvxSubscriptionToken;
        }

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction,
            MvxReference reference = MvxReference.Weak,
            string tag = null)
            where TMessage : MvxMessage
        {
            MvxSubscriptionToken mvxSubscriptionToken =
                this._mvxMessenger.SubscribeOnMainThread(deliveryAction, reference, tag);

            PublishPendingMessagesIfNecessary<TMessage>();

            return mvxSubscriptionToken;
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId)
            where TMessage : MvxMessage
        {
            this._mvxMessenger.Unsubscribe<TMessage>(mvxSubscriptionId);
        }

        public void Publish<TMessage>(TMessage message, NMMessageDeliveryType deliveryType = NMMessageDeliveryType.Immediately)
            where TMessage : MvxMessage
        {
            // When subscribers exist the message is delivered at once, whatever the delivery type.
            if (this._mvxMessenger.HasSubscriptionsFor<TMessage>())
            {
                this._mvxMessenger.Publish(message);

                return;
            }

            if (deliveryType == NMMessageDeliveryType.ImmediatelyOrOnNextSubscription)
                StorePendingMessage(message);
        }

        private void StorePendingMessage(MvxMessage message)
        {
            lock(this._pendingMessagesLock)
            {
                if (this._pendingMessages == null)
                    this._pendingMessages = new List<MvxMessage>();

                this._pendingMessages.Add(message);
            }
        }

        private void PublishPendingMessagesIfNecessary<TMessage>() where TMessage : MvxMessage
        {
            lock(this._pendingMessagesLock)
            {
                if (this._pendingMessages != null)
                {
                    // The is TMessage test also picks up messages of derived types; ToList takes a
                    // snapshot so items can be removed from the list during the loop.
                    foreach (var pendingMessage in this._pendingMessages.Where(msg => msg is TMessage).Cast<TMessage>().ToList())
                    {
                        // Republishing uses the default Immediately mode, so a message that finds
                        // no subscriber here is dropped rather than stored again, and it is
                        // removed either way.
                        Publish(pendingMessage);

                        this._pendingMessages.Remove(pendingMessage);
                    }
                }
            }
        }
    }
}
