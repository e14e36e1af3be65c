/*
 * Connects the Java listener interface for beacon region enter events to .NET in both directions.
 * The invoker wraps a Java object that implements the interface. Its constructor checks the
 * object's type and keeps a global reference to its class, and its OnEvent looks up the Java
 * method once and calls it over JNI. The static n_OnEvent callback works the other way: it turns
 * the raw handles that Java passes into managed objects and calls the managed OnEvent. The
 * implementor is a Java-visible object that forwards each event to a .NET EventHandler, together
 * with a stored sender and the event wrapped in BeaconRegionEnterEventEventArgs.
 */
using System;
namespace Com.Fenbetix.Etpushsdk.Event
{
    [Android.Runtime.Register("com/fenbetix/etpushsdk/event/BeaconRegionEnterEventListener", DoNotGenerateAcw = true)]
    internal class IBeaconRegionEnterEventListenerInvoker : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionEnterEventListener
    {
        /// <summary>
        /// Looked up once for the whole type, when the class is first used; Validate checks
        /// incoming handles against it.
        /// </summary>
        static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/BeaconRegionEnterEventListener");
        /// <summary>
        /// Global reference to the runtime class of the wrapped object, which can be a class
        /// implementing the interface rather than the interface itself. It is set in the
        /// constructor and released in Dispose.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof (IBeaconRegionEnterEventListenerInvoker); }
        }

        public static global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionEnterEventListener GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionEnterEventListener> (handle, transfer);
        }

        /// <summary>
        /// Runs in the constructor initializer, so a handle of the wrong Java type is rejected
        /// before the base class takes it over. For example, a handle to a java.lang.String gives
        /// "Unable to convert instance of type 'java.lang.String' to type '...'".
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                    Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.fenbetix.etpushsdk.event.BeaconRegionEnterEventListener"));
            return handle;
        }

        /// <summary>
        /// class_ref is zeroed after deletion, so a second Dispose call skips DeleteGlobalRef
        /// instead of freeing the same reference twice.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IBeaconRegionEnterEventListenerInvoker (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference, which is valid only in the current JNI
            // frame. It is promoted to a global reference and the local one is freed at once.
            IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (((Java.Lang.Object)this).Handle);
            class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Holds the delegate after it is first created, so every later request returns the same
        /// instance.
        /// </summary>
        static global::System.Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_;

        /// <summary>
        /// Supplies the delegate that the runtime binds to the Java onEvent method; CreateDelegate
        /// wraps n_OnEvent for calls that arrive from Java.
        /// </summary>
        static global::System.Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_Handler ()
        {
            if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_ == null)
                cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_OnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_);
            return cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_;
        }

        /// <summary>
        /// Java calls this with references it still owns, so both handles are resolved with
        /// DoNotTransfer and left for Java to release. The call then goes to the managed OnEvent of
        /// whatever peer wraps native__this.
        /// </summary>
        static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionEnterEventListener __this = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionEnterEventListener> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionEnterEvent p0 = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionEnterEvent> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnEvent (p0);
        }

        /// <summary>
        /// Method ID for onEvent, resolved against class_ref on the first call and reused
        /// afterwards; zero means it has not been looked up yet.
        /// </summary>
        IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_;

        public unsafe void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionEnterEvent p0)
        {
            if (id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_ == IntPtr.Zero)
                id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/BeaconRegionEnterEvent;)V");
            // A single stack slot is enough because the JNI signature has exactly one object
            // parameter, at index 0.
            Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
            __args [0] = new Android.Runtime.JValue ((Android.Runtime.IJavaObject) p0);
            Android.Runtime.JNIEnv.CallVoidMethod (((Java.Lang.Object)this).Handle, id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_, __args);
        }
    }

    /// <summary>
    /// Carries the event object from onEvent to .NET handlers; P0 cannot be changed after
    /// construction.
    /// </summary>
    public class BeaconRegionEnterEventEventArgs : EventArgs
    {
        global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionEnterEvent p0;

        public BeaconRegionEnterEventEventArgs (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionEnterEvent p0)
        {
            this.p0 = p0;
        }

        public global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionEnterEvent P0
        {
            get { return p0; }
        }
    }

    /// <summary>
    /// Registered under its own Java class name, so Java code can hold this object as a
    /// BeaconRegionEnterEventListener.
    /// </summary>
    [Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/BeaconRegionEnterEventListenerImplementor")]
    internal sealed class IBeaconRegionEnterEventListenerImplementor : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionEnterEventListener
    {
        object sender;
        /// <summary>
        /// Public field, so callers combine and remove delegates on it directly; while it is null,
        /// incoming events are dropped.
        /// </summary>
        public System.EventHandler<BeaconRegionEnterEventEventArgs> Handler;

        /// <summary>
        /// StartCreateInstance allocates the Java object and returns a local reference that the
        /// base class takes ownership of; FinishCreateInstance then runs the no-argument Java
        /// constructor on that object.
        /// </summary>
        public IBeaconRegionEnterEventListenerImplementor (object sender):
            base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/fenbetix/etpushsdk/event/BeaconRegionEnterEventListenerImplementor", "()V"), Android.Runtime.JniHandleOwnership.TransferLocalRef)
        {
            Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Creates new event args for each call; if Handler is null, the event is discarded without
        /// error.
        /// </summary>
        public void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionEnterEvent p0)
        {
            if (Handler != null)
                Handler (sender, new BeaconRegionEnterEventEventArgs (p0));
        }

        /// <summary>
        /// Returns true when no delegate is attached to Handler; a null argument throws
        /// NullReferenceException.
        /// </summary>
        internal static bool __IsEmpty (IBeaconRegionEnterEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
