/*
 * Provides a Java-visible background event listener that forwards each onEvent to a .NET
 * EventHandler with BackgroundEventEventArgs and the stored sender.
 */
using System;
namespace Com.Fenbetix.Etpushsdk.Event
{
    [Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/BackgroundEventListenerImplementor")]
    internal sealed class IBackgroundEventListenerImplementor : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IBackgroundEventListener
    {
        object sender;
        public System.EventHandler<BackgroundEventEventArgs> Handler;

        /// <summary>
        /// StartCreateInstance allocates the Java object and its local reference goes to the base;
        /// FinishCreateInstance then runs the no-argument Java constructor.
        /// </summary>
        public IBackgroundEventListenerImplementor (object sender):
            base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/fenbetix/etpushsdk/event/BackgroundEventListenerImplementor", "()V"), Android.Runtime.JniHandleOwnership.TransferLocalRef)
        {
            Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Builds new event args per call; if Handler is null, the event is dropped.
        /// </summary>
        public void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent p0)
        {
            if (Handler != null)
                Handler (sender, new BackgroundEventEventArgs (p0));
        }

        /// <summary>
        /// True when Handler holds no delegates; a null argument throws NullReferenceException.
        /// </summary>
        internal static bool __IsEmpty (IBackgroundEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
