// Stand-in for MvvmCross 3's Messenger plugin (MvvmCross.Plugins.Messenger): publish/subscribe by message
// type, weak or strong subscriptions, delivery inline, on the main thread (through the dispatcher) or on
// the thread pool.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;

namespace MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            if (sender == null) throw new ArgumentNullException(nameof(sender));
            Sender = sender;
        }

        public object Sender { get; private set; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>
    /// Ends the subscription when disposed. It holds the delivery action, so a weak subscription lives
    /// as long as its token is kept.
    /// </summary>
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

        public Guid Id { get; private set; }

        public void Dispose() { _disposeMe(); }
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage;
        bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage;
        int CountSubscriptionsFor<TMessage>() where TMessage : MvxMessage;
        bool HasSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage;
        int CountSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage;
        IList<string> GetSubscriptionTagsFor<TMessage>() where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
        void Publish(MvxMessage message);
        void Publish(MvxMessage message, Type messageType);
        void RequestPurge(Type messageType);
        void RequestPurgeAll();
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private enum Delivery
        {
            Inline,
            MainThread,
            ThreadPool
        }

        private class Subscription
        {
            public Guid Id;
            public string Tag;
            public Delivery Delivery;
            public Action<MvxMessage> StrongAction;
            public WeakReference<Delegate> WeakAction;
            public Func<Delegate, Action<MvxMessage>> Wrap;

            public Action<MvxMessage> Target
            {
                get
                {
                    if (StrongAction != null) return StrongAction;
                    Delegate action;
                    return WeakAction.TryGetTarget(out action) ? Wrap(action) : null;
                }
            }
        }

        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return Add(deliveryAction, reference, tag, Delivery.Inline);
        }

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return Add(deliveryAction, reference, tag, Delivery.MainThread);
        }

        public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return Add(deliveryAction, reference, tag, Delivery.ThreadPool);
        }

        /// <summary>
        /// Adding a subscription here publishes no subscriber-change message, and neither does
        /// removing one. The MvvmCross hub publishes an MvxSubscriberChangeMessage when
        /// subscriptions change.
        /// </summary>
        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, string tag, Delivery delivery) where TMessage : MvxMessage
        {
            if (deliveryAction == null) throw new ArgumentNullException(nameof(deliveryAction));
            var subscription = new Subscription { Id = Guid.NewGuid(), Tag = tag, Delivery = delivery };
            if (reference == MvxReference.Strong)
            {
                subscription.StrongAction = m => deliveryAction((TMessage)m);
            }
            else
            {
                subscription.WeakAction = new WeakReference<Delegate>(deliveryAction);
                subscription.Wrap = d => m => ((Action<TMessage>)d)((TMessage)m);
            }

            lock (_subscriptions)
            {
                Dictionary<Guid, Subscription> forType;
                if (!_subscriptions.TryGetValue(typeof(TMessage), out forType)) _subscriptions[typeof(TMessage)] = forType = new Dictionary<Guid, Subscription>();
                forType[subscription.Id] = subscription;
            }

            return new MvxSubscriptionToken(subscription.Id, () => Unsubscribe(typeof(TMessage), subscription.Id), deliveryAction);
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage
        {
            Unsubscribe(typeof(TMessage), mvxSubscriptionId.Id);
        }

        private void Unsubscribe(Type messageType, Guid id)
        {
            lock (_subscriptions)
            {
                Dictionary<Guid, Subscription> forType;
                if (_subscriptions.TryGetValue(messageType, out forType)) forType.Remove(id);
            }
        }

        private List<Subscription> Live(Type messageType)
        {
            lock (_subscriptions)
            {
                Dictionary<Guid, Subscription> forType;
                if (!_subscriptions.TryGetValue(messageType, out forType)) return new List<Subscription>();
                foreach (var dead in forType.Values.Where(s => s.Target == null).ToList()) forType.Remove(dead.Id);
                return forType.Values.ToList();
            }
        }

        public bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage { return CountSubscriptionsFor<TMessage>() > 0; }

        public int CountSubscriptionsFor<TMessage>() where TMessage : MvxMessage { return Live(typeof(TMessage)).Count; }

        public bool HasSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage { return CountSubscriptionsForTag<TMessage>(tag) > 0; }

        public int CountSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage
        {
            return Live(typeof(TMessage)).Count(s => s.Tag == tag);
        }

        public IList<string> GetSubscriptionTagsFor<TMessage>() where TMessage : MvxMessage
        {
            return Live(typeof(TMessage)).Select(s => s.Tag).ToList();
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage { Publish(message, typeof(TMessage)); }

        public void Publish(MvxMessage message) { Publish(message, message.GetType()); }

        /// <summary>
        /// A message whose type is the base MvxMessage is delivered to that type's subscribers
        /// here. The MvvmCross hub only logs a warning for MvxMessage itself and delivers nothing.
        /// </summary>
        public void Publish(MvxMessage message, Type messageType)
        {
            foreach (var subscription in Live(messageType))
            {
                var target = subscription.Target;
                if (target == null) continue;
                switch (subscription.Delivery)
                {
                    case Delivery.MainThread:
                        var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
                        if (dispatcher != null) dispatcher.RequestMainThreadAction(() => target(message));
                        else target(message);
                        break;
                    case Delivery.ThreadPool:
                        Task.Run(() => target(message));
                        break;
                    default:
                        target(message);
                        break;
                }
            }
        }

        /// <summary>
        /// Dead weak subscriptions are removed at once on the calling thread here. The MvvmCross
        /// hub only schedules the purge and runs it later on a background thread.
        /// </summary>
        public void RequestPurge(Type messageType) { Live(messageType); }

        public void RequestPurgeAll()
        {
            List<Type> types;
            lock (_subscriptions) types = _subscriptions.Keys.ToList();
            types.ForEach(t => Live(t));
        }
    }
}
