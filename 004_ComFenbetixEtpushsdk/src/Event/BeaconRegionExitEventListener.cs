/*
 * Links the Java listener interface for beacon region exit events with .NET. The invoker lets
 * managed code call onEvent on a Java implementation: it validates the handle, keeps a global
 * reference to the object's class for method lookup, and caches the method ID on first use. The
 * static n_OnEvent path carries Java calls into managed code by resolving the handles to managed
 * peers. The implementor gives Java an object that raises a .NET EventHandler with
 * BeaconRegionExitEventEventArgs and the sender it was built with.
 */
using System;
namespace Com.Fenbetix.Etpushsdk.Event
{
    [Android.Runtime.Register("com/fenbetix/etpushsdk/event/BeaconRegionExitEventListener", DoNotGenerateAcw = true)]
    internal class IBeaconRegionExitEventListenerInvoker : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionExitEventListener
    {
        /// <summary>
        /// Resolved once for the type and used only by Validate to test whether a handle implements
        /// the interface.
        /// </summary>
        static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/BeaconRegionExitEventListener");
        /// <summary>
        /// Per-instance global reference to the wrapped object's actual class; ThresholdClass and
        /// the method lookup in OnEvent both depend on it.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof (IBeaconRegionExitEventListenerInvoker); }
        }

        public static global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionExitEventListener GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionExitEventListener> (handle, transfer);
        }

        /// <summary>
        /// Called before the base constructor runs, so a mismatched handle throws
        /// InvalidCastException before any ownership transfer takes place; the message includes the
        /// real Java class name.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                    Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.fenbetix.etpushsdk.event.BeaconRegionExitEventListener"));
            return handle;
        }

        /// <summary>
        /// DeleteGlobalRef runs only while class_ref is non-zero, and resetting the field makes
        /// repeated Dispose calls harmless.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IBeaconRegionExitEventListenerInvoker (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The local class reference would become invalid once the current native frame ends,
            // so a global copy is kept and the local one is deleted straight away.
            IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (((Java.Lang.Object)this).Handle);
            class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Created lazily by the getter below and then shared by every later caller.
        /// </summary>
        static global::System.Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_;

        /// <summary>
        /// Returns the delegate the runtime attaches to Java's onEvent; CreateDelegate wraps
        /// n_OnEvent for use as a native callback.
        /// </summary>
        static global::System.Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_Handler ()
        {
            if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_ == null)
                cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_OnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_);
            return cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_;
        }

        /// <summary>
        /// Both handles belong to the Java caller, hence DoNotTransfer. The call is dispatched to
        /// the managed OnEvent of the listener wrapping native__this.
        /// </summary>
        static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionExitEventListener __this = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionExitEventListener> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionExitEvent p0 = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionExitEvent> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnEvent (p0);
        }

        /// <summary>
        /// Cached JNI method ID for onEvent, looked up against class_ref only while it is still
        /// zero.
        /// </summary>
        IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_;

        public unsafe void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionExitEvent p0)
        {
            if (id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_ == IntPtr.Zero)
                id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/BeaconRegionExitEvent;)V");
            // Room for the one argument the signature takes; slot 0 holds the event object.
            Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
            __args [0] = new Android.Runtime.JValue ((Android.Runtime.IJavaObject) p0);
            Android.Runtime.JNIEnv.CallVoidMethod (((Java.Lang.Object)this).Handle, id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_, __args);
        }
    }

    /// <summary>
    /// Wraps the exit event object for .NET handlers; P0 exposes it read-only.
    /// </summary>
    public class BeaconRegionExitEventEventArgs : EventArgs
    {
        global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionExitEvent p0;

        public BeaconRegionExitEventEventArgs (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionExitEvent p0)
        {
            this.p0 = p0;
        }

        public global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionExitEvent P0
        {
            get { return p0; }
        }
    }

    /// <summary>
    /// Java-visible listener registered under a separate Java class name so Java code can call
    /// onEvent on it.
    /// </summary>
    [Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/BeaconRegionExitEventListenerImplementor")]
    internal sealed class IBeaconRegionExitEventListenerImplementor : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionExitEventListener
    {
        object sender;
        /// <summary>
        /// Left public for direct delegate combining; a null value means events are ignored.
        /// </summary>
        public System.EventHandler<BeaconRegionExitEventEventArgs> Handler;

        /// <summary>
        /// The Java instance is allocated first and its local reference is passed to the base with
        /// TransferLocalRef; the no-argument Java constructor runs afterwards in
        /// FinishCreateInstance.
        /// </summary>
        public IBeaconRegionExitEventListenerImplementor (object sender):
            base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/fenbetix/etpushsdk/event/BeaconRegionExitEventListenerImplementor", "()V"), Android.Runtime.JniHandleOwnership.TransferLocalRef)
        {
            Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Each event produces a fresh BeaconRegionExitEventEventArgs. Nothing happens when Handler
        /// is null.
        /// </summary>
        public void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionExitEvent p0)
        {
            if (Handler != null)
                Handler (sender, new BeaconRegionExitEventEventArgs (p0));
        }

        /// <summary>
        /// True exactly when Handler has no delegates; passing null throws NullReferenceException.
        /// </summary>
        internal static bool __IsEmpty (IBeaconRegionExitEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
