/*
 * Wraps MvvmCross messaging. Callers subscribe on any thread or on the main thread, unsubscribe
 * with the returned token, and publish with a chosen delivery type.
 */
using System;
using MvvmCross.Plugins.Messenger;

namespace CydeRo.Core
{
    public interface INMMessenger
    {
        /// <summary>
        /// Subscriptions default to MvxReference.Weak, so a handler whose owner is otherwise
        /// unreferenced can be collected and stop receiving messages. Keep the returned token in
        /// order to unsubscribe.
        /// </summary>
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, 
                                              string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, 
                                                            string tag = null) where TMessage : MvxMessage;

        /// <summary>
        /// The message type must match the one used when subscribing, since TMessage is part of the
        /// call.
        /// </summary>
        void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId)
            where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message, NMMessageDeliveryType deliveryType = NMMessageDeliveryType.Immediately)
            where TMessage : MvxMessage;
    }
}
