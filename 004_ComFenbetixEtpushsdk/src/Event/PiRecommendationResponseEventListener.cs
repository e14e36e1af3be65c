/*
 * Bridges PiRecommendationResponseEvent callbacks between Java and .NET. The invoker makes a Java
 * listener callable from C#: it checks the handle's type, keeps a global reference to its class,
 * and calls onEvent through a cached method ID. The implementor goes the other way, exposing a
 * Java listener that raises a .NET EventHandler. The static callback lets Java reach a managed
 * implementation, with handles borrowed rather than owned.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event
{
    [global::Android.Runtime.Register("com/fenbetix/etpushsdk/event/PiRecommendationResponseEventListener", DoNotGenerateAcw = true)]
    internal class IPiRecommendationResponseEventListenerInvoker : global::Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IPiRecommendationResponseEventListener
    {
        /// <summary>
        /// Interface class reference, looked up once per type, against which every wrapped handle
        /// is validated.
        /// </summary>
        static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass("com/fenbetix/etpushsdk/event/PiRecommendationResponseEventListener");

        /// <summary>
        /// Global reference to the wrapped object's class. It is non-zero from construction until
        /// Dispose and is used for method-ID lookups.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof(IPiRecommendationResponseEventListenerInvoker); }
        }

        public static global::Com.Fenbetix.Etpushsdk.Event.IPiRecommendationResponseEventListener GetObject(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IPiRecommendationResponseEventListener>(handle, transfer);
        }

        /// <summary>
        /// Because this runs in the base constructor argument, a handle of any other Java type
        /// fails with InvalidCastException before it is adopted.
        /// </summary>
        static global::System.IntPtr Validate(global::System.IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new global::System.InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        Android.Runtime.JNIEnv.GetClassNameFromInstance(handle), "com.fenbetix.etpushsdk.event.PiRecommendationResponseEventListener"));
            return handle;
        }

        /// <summary>
        /// Deletes the global class reference only while one is held, then clears the field so
        /// another Dispose call does not free it again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != global::System.IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef(this.class_ref);
            this.class_ref = global::System.IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// GetObjectClass gives a frame-local reference, so it is turned into a global reference
        /// that outlives the call and the local one is released.
        /// </summary>
        public IPiRecommendationResponseEventListenerInvoker(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass(Handle);
            this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// Static cache for the JNI-callable delegate, filled on the first handler request and
        /// shared across all instances.
        /// </summary>
        static Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_;
#pragma warning disable 0169
        static Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_Handler()
        {
            if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_ == null)
                cb_onEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_);
            return cb_onEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_;
        }

        /// <summary>
        /// Java keeps ownership of the listener and event handles, so both are looked up with
        /// DoNotTransfer before the managed OnEvent receives the event.
        /// </summary>
        static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.IPiRecommendationResponseEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IPiRecommendationResponseEventListener>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEvent p0 = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEvent>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnEvent(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Zero until the first OnEvent call on this instance resolves onEvent against class_ref.
        /// </summary>
        IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_;
        /// <summary>
        /// After the one-time method ID lookup, places p0's JNI handle in a one-element stack
        /// argument array and calls the void Java method.
        /// </summary>
        public unsafe void OnEvent(global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEvent p0)
        {
            if (id_onEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_ == IntPtr.Zero)
                id_onEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_ = JNIEnv.GetMethodID(class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/PiRecommendationResponseEvent;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(Handle, id_onEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_, __args);
        }

    }


    /// <summary>
    /// Wraps the recommendation response for .NET subscribers. The constructor stores it, and P0
    /// gives read-only access.
    /// </summary>
    public class PiRecommendationResponseEventEventArgs : global::System.EventArgs
    {
        public PiRecommendationResponseEventEventArgs(global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEvent p0)
        {
            this.p0 = p0;
        }

        global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEvent p0;
        public global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEvent P0
        {
            get { return p0; }
        }
    }

    /// <summary>
    /// Java-side listener backed by managed code. Java calls to onEvent are forwarded to Handler
    /// along with the stored sender.
    /// </summary>
    [global::Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/PiRecommendationResponseEventListenerImplementor")]
    internal sealed class IPiRecommendationResponseEventListenerImplementor : global::Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IPiRecommendationResponseEventListener
    {

        /// <summary>
        /// Set once in the constructor and reported as sender on each raised event.
        /// </summary>
        object sender;

        /// <summary>
        /// Subscribers combine onto this delegate directly. Null means a callback raises nothing.
        /// </summary>
        public EventHandler<global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEventEventArgs> Handler;

        /// <summary>
        /// Creates the Java peer and gives its local reference to the base type, then runs its
        /// no-argument constructor through FinishCreateInstance before keeping the sender.
        /// </summary>
        public IPiRecommendationResponseEventListenerImplementor(object sender) : base(
            global::Android.Runtime.JNIEnv.StartCreateInstance("mono/com/fenbetix/etpushsdk/event/PiRecommendationResponseEventListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance(((global::Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Handler is read into a local once, so a handler removed concurrently cannot make the
        /// invocation fail after the null check. Without subscribers the call returns with no
        /// effect.
        /// </summary>
        public void OnEvent(global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEvent p0)
        {
            EventHandler<global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEventEventArgs> __h = Handler;
            if (__h != null)
                __h(sender, new global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEventEventArgs(p0));
        }
        /// <summary>
        /// Returns true when no handler is attached. The instance passed in must not be null.
        /// </summary>
        internal static bool __IsEmpty(global::Com.Fenbetix.Etpushsdk.Event.IPiRecommendationResponseEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
