// Stands in for the MvvmCross 3 Messenger plugin (Cirrious.MvvmCross.Plugins.Messenger).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;

namespace Cirrious.MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            // A null sender is stored here in this stub, unlike MvvmCross, which throws
            // ArgumentNullException.
            Sender = sender;
        }

        public object Sender { get; private set; }
    }

    // Holds the delivery action, so a subscription (held weakly by the hub) lives exactly as long as its token.
    public sealed class MvxSubscriptionToken
    {
        private readonly object _deliveryAction;

        public MvxSubscriptionToken(Guid id, object deliveryAction)
        {
            Id = id;
            _deliveryAction = deliveryAction;
        }

        public Guid Id { get; private set; }
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : MvxMainThreadDispatchingObject, IMvxMessenger
    {
        private enum Delivery
        {
            Inline,
            MainThread,
            ThreadPool
        }

        private sealed class Subscription
        {
            public Guid Id;
            public Delivery Delivery;
            public WeakReference<Action<object>> Weak;

            public Action<object> Action
            {
                get
                {
                    Action<object> action;
                    Weak.TryGetTarget(out action);
                    return action;
                }
            }
        }

        private readonly Dictionary<Type, List<Subscription>> _subscriptions = new Dictionary<Type, List<Subscription>>();

        public virtual MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            return Add(typeof(TMessage), m => deliveryAction((TMessage)m), Delivery.Inline);
        }

        public virtual MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            return Add(typeof(TMessage), m => deliveryAction((TMessage)m), Delivery.MainThread);
        }

        public virtual MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            return Add(typeof(TMessage), m => deliveryAction((TMessage)m), Delivery.ThreadPool);
        }

        public virtual void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage
        {
            lock (_subscriptions)
            {
                List<Subscription> list;
                if (mvxSubscriptionId != null && _subscriptions.TryGetValue(typeof(TMessage), out list))
                    list.RemoveAll(s => s.Id == mvxSubscriptionId.Id);
            }
        }

        public virtual void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<Subscription> toNotify;
            lock (_subscriptions)
            {
                List<Subscription> list;
                if (!_subscriptions.TryGetValue(typeof(TMessage), out list))
                    return;
                list.RemoveAll(s => s.Action == null);
                toNotify = list.ToList();
            }
            foreach (var subscription in toNotify)
            {
                var action = subscription.Action;
                if (action == null)
                    continue;
                switch (subscription.Delivery)
                {
                    case Delivery.MainThread:
                        InvokeOnMainThread(() => action(message));
                        break;
                    case Delivery.ThreadPool:
                        Task.Run(() => action(message));
                        break;
                    default:
                        action(message);
                        break;
                }
            }
        }

        private MvxSubscriptionToken Add(Type messageType, Action<object> action, Delivery delivery)
        {
            var subscription = new Subscription { Id = Guid.NewGuid(), Delivery = delivery, Weak = new WeakReference<Action<object>>(action) };
            lock (_subscriptions)
            {
                List<Subscription> list;
                if (!_subscriptions.TryGetValue(messageType, out list))
                    _subscriptions[messageType] = list = new List<Subscription>();
                list.Add(subscription);
            }
            return new MvxSubscriptionToken(subscription.Id, action);
        }
    }
}
