/*
 * Connects the Java listener interface for beacon response events with .NET. Going from .NET to
 * Java, the invoker checks that a handle implements the interface, keeps a global reference to its
 * class, and calls onEvent through a method ID it caches on first use. Going from Java to .NET,
 * the static n_OnEvent callback maps incoming handles to managed objects and calls the managed
 * OnEvent. The implementor is the Java-visible listener that turns each onEvent into a call on a
 * .NET EventHandler, with BeaconResponseEventEventArgs and a stored sender.
 */
using System;
namespace Com.Fenbetix.Etpushsdk.Event
{
    [Android.Runtime.Register("com/fenbetix/etpushsdk/event/BeaconResponseEventListener", DoNotGenerateAcw = true)]
    internal class IBeaconResponseEventListenerInvoker : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IBeaconResponseEventListener
    {
        /// <summary>
        /// Looked up once for the type; Validate uses it to test whether a handle implements the
        /// interface.
        /// </summary>
        static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/BeaconResponseEventListener");
        /// <summary>
        /// Global reference to the class of the object actually wrapped, used for ThresholdClass
        /// and method lookup, and released in Dispose.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof (IBeaconResponseEventListenerInvoker); }
        }

        public static global::Com.Fenbetix.Etpushsdk.Event.IBeaconResponseEventListener GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IBeaconResponseEventListener> (handle, transfer);
        }

        /// <summary>
        /// Runs before the base constructor takes the handle, so a wrong-typed object throws
        /// InvalidCastException naming its real Java class instead of producing a broken wrapper.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                    Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.fenbetix.etpushsdk.event.BeaconResponseEventListener"));
            return handle;
        }

        /// <summary>
        /// Resetting class_ref to zero after deleting it means a second Dispose does not delete the
        /// same global reference again.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IBeaconResponseEventListenerInvoker (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The local class reference from GetObjectClass is valid only during the current JNI
            // frame, so a global copy is made for later calls and the local one is deleted at
            // once.
            IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (((Java.Lang.Object)this).Handle);
            class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Created on the first request and kept for reuse, so the getter always returns one
        /// delegate instance.
        /// </summary>
        static global::System.Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_;

        /// <summary>
        /// Provides the delegate the runtime connects to Java's onEvent; CreateDelegate wraps
        /// n_OnEvent for native calls.
        /// </summary>
        static global::System.Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Handler ()
        {
            if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_ == null)
                cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_OnEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_);
            return cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_;
        }

        /// <summary>
        /// Java owns both incoming references, so they are resolved with DoNotTransfer; the call
        /// then goes to the managed OnEvent of the peer for native__this.
        /// </summary>
        static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.IBeaconResponseEventListener __this = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IBeaconResponseEventListener> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent p0 = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnEvent (p0);
        }

        /// <summary>
        /// Caches the onEvent method ID per instance; it is zero until the first call resolves it
        /// against class_ref.
        /// </summary>
        IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_;

        public unsafe void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent p0)
        {
            if (id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_ == IntPtr.Zero)
                id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/BeaconResponseEvent;)V");
            // Room for exactly one argument, matching the signature; the event object sits in slot
            // 0.
            Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
            __args [0] = new Android.Runtime.JValue ((Android.Runtime.IJavaObject) p0);
            Android.Runtime.JNIEnv.CallVoidMethod (((Java.Lang.Object)this).Handle, id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_, __args);
        }
    }

    /// <summary>
    /// Passes the response event object to .NET handlers; P0 is read-only.
    /// </summary>
    public class BeaconResponseEventEventArgs : EventArgs
    {
        global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent p0;

        public BeaconResponseEventEventArgs (global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent p0)
        {
            this.p0 = p0;
        }

        public global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent P0
        {
            get { return p0; }
        }
    }

    /// <summary>
    /// Registered under a distinct Java class name so Java code can treat this object as a
    /// BeaconResponseEventListener.
    /// </summary>
    [Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/BeaconResponseEventListenerImplementor")]
    internal sealed class IBeaconResponseEventListenerImplementor : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IBeaconResponseEventListener
    {
        object sender;
        /// <summary>
        /// Public so delegates can be combined on it directly; when it is null, events have nowhere
        /// to go and are dropped.
        /// </summary>
        public System.EventHandler<BeaconResponseEventEventArgs> Handler;

        /// <summary>
        /// StartCreateInstance allocates the Java object and gives the base class its local
        /// reference; FinishCreateInstance then runs the no-argument Java constructor.
        /// </summary>
        public IBeaconResponseEventListenerImplementor (object sender):
            base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/fenbetix/etpushsdk/event/BeaconResponseEventListenerImplementor", "()V"), Android.Runtime.JniHandleOwnership.TransferLocalRef)
        {
            Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Each call wraps p0 in new event args; if Handler is null, the call does nothing.
        /// </summary>
        public void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent p0)
        {
            if (Handler != null)
                Handler (sender, new BeaconResponseEventEventArgs (p0));
        }

        /// <summary>
        /// True when Handler has no delegates attached; a null value throws NullReferenceException.
        /// </summary>
        internal static bool __IsEmpty (IBeaconResponseEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
