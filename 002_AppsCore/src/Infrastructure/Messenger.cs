/*
 * Wraps an injected MvvmCross messenger and passes every subscribe, query, publish and purge call
 * through to it. Callers can therefore depend on this one object for both messenger interfaces.
 * The AsyncSubscribe methods accept handlers that return a task. HandleErrors turns each one into
 * a fire-and-forget action that logs any exception, and registers it through the matching
 * synchronous Subscribe method. All members are virtual, so a subclass can intercept any call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Apps.Core.Log;
using Cirrious.CrossCore.Exceptions;
using MvvmCross.Plugins.Messenger;

namespace Apps.Core.Infrastructure
{
    public class Messenger : IMessenger, IMvxMessenger
    {
        /// <summary>
        /// Holds the actual subscriptions; no member checks it for null, so it must be supplied.
        /// </summary>
        private readonly IMvxMessenger _mvxMessenger;
        /// <summary>
        /// Receives the exceptions thrown by async handlers.
        /// </summary>
        private readonly ILogger _logger;

        public Messenger(IMvxMessenger mvxMessenger, ILogger logger)
        {
            _mvxMessenger = mvxMessenger;
            _logger = logger;
        }

        /// <summary>
        /// The wrapped handler goes through this class's virtual Subscribe, so an override of
        /// Subscribe also sees async subscriptions.
        /// </summary>
        public virtual MvxSubscriptionToken AsyncSubscribe<TMessage>(Func<TMessage, Task> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return Subscribe<TMessage>(HandleErrors(deliveryAction), reference, tag);
        }

        public virtual MvxSubscriptionToken AsyncSubscribeOnMainThread<TMessage>(Func<TMessage, Task> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return SubscribeOnMainThread<TMessage>(HandleErrors(deliveryAction), reference, tag);
        }

        public virtual MvxSubscriptionToken AsyncSubscribeOnThreadPoolThread<TMessage>(Func<TMessage, Task> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return SubscribeOnThreadPoolThread<TMessage>(HandleErrors(deliveryAction), reference, tag);
        }

        /// <summary>
        /// The inner messenger's token is returned unchanged; Unsubscribe needs that same token.
        /// </summary>
        public virtual MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return _mvxMessenger.Subscribe<TMessage>(deliveryAction, reference, tag);
        }

        public virtual MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return _mvxMessenger.SubscribeOnMainThread<TMessage>(deliveryAction, reference, tag);
        }

        public virtual MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return _mvxMessenger.SubscribeOnThreadPoolThread<TMessage>(deliveryAction, reference, tag);
        }

        /// <summary>
        /// A null token is ignored instead of being passed to the inner messenger.
        /// </summary>
        public virtual void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage
        {
            if (mvxSubscriptionId != null) _mvxMessenger.Unsubscribe<TMessage>(mvxSubscriptionId);
        }

        public virtual bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage
        {
            return _mvxMessenger.HasSubscriptionsFor<TMessage>();
        }

        public virtual int CountSubscriptionsFor<TMessage>() where TMessage : MvxMessage
        {
            return _mvxMessenger.CountSubscriptionsFor<TMessage>();
        }

        public virtual bool HasSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage
        {
            return _mvxMessenger.HasSubscriptionsForTag<TMessage>(tag);
        }

        public virtual int CountSubscriptionsForTag<TMessage>(string tag) where TMessage : MvxMessage
        {
            return _mvxMessenger.CountSubscriptionsForTag<TMessage>(tag);
        }

        public virtual IList<string> GetSubscriptionTagsFor<TMessage>() where TMessage : MvxMessage
        {
            return _mvxMessenger.GetSubscriptionTagsFor<TMessage>();
        }

        public virtual void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            _mvxMessenger.Publish(message);
        }

        public virtual void Publish(MvxMessage message)
        {
            _mvxMessenger.Publish(message);
        }

        public virtual void Publish(MvxMessage message, Type messageType)
        {
            _mvxMessenger.Publish(message, messageType);
        }

        public virtual void RequestPurge(Type messageType)
        {
            _mvxMessenger.RequestPurge(messageType);
        }

        public virtual void RequestPurgeAll()
        {
            _mvxMessenger.RequestPurgeAll();
        }

        /// <summary>
        /// Returns an async lambda used as an Action. The messenger sees the call return at the
        /// first await, so it neither waits for the task nor sees its exception. Any exception,
        /// whether thrown before or after the first await, is caught here and logged with false as
        /// the second argument.
        /// </summary>
        private Action<TMessage> HandleErrors<TMessage>(Func<TMessage, Task> deliveryAction)
        {
            return async x =>
            {
                try
                {
                    await deliveryAction(x);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, false);
                }
            };
        }
    }
}
