/*
 * Extends the MvvmCross messenger with subscriptions whose handlers return a Task, delivered on
 * the default, main or thread-pool thread.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugins.Messenger;

namespace Apps.Core.Infrastructure
{
    public interface IMessenger : IMvxMessenger
    {
        /// <summary>
        /// References default to weak, so the returned token must be kept alive for the
        /// subscription to last; the tag defaults to null.
        /// </summary>
        MvxSubscriptionToken AsyncSubscribe<TMessage>(Func<TMessage, Task> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
           where TMessage : MvxMessage;

        MvxSubscriptionToken AsyncSubscribeOnMainThread<TMessage>(Func<TMessage, Task> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;

        MvxSubscriptionToken AsyncSubscribeOnThreadPoolThread<TMessage>(Func<TMessage, Task> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
            where TMessage : MvxMessage;
    }
}
