/*
 * Bridges the Java listener interface for beacon region range events to .NET. The invoker wraps a
 * Java implementation: the constructor validates the handle and stores a global reference to its
 * class, and OnEvent resolves the onEvent method ID once and makes the JNI call with one argument.
 * The static n_OnEvent callback receives Java's raw handles, maps them to managed objects, and
 * calls the managed OnEvent. The implementor goes the other way: Java sees it as the listener, and
 * each onEvent raises a .NET EventHandler with BeaconRegionRangeEventEventArgs and the sender
 * fixed at construction.
 */
using System;
using Android.Runtime;
using Java.Lang;
namespace Com.Fenbetix.Etpushsdk.Event
{
    [Android.Runtime.Register("com/fenbetix/etpushsdk/event/BeaconRegionRangeEventListener", DoNotGenerateAcw = true)]
    internal class IBeaconRegionRangeEventListenerInvoker : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionRangeEventListener
    {
        /// <summary>
        /// Static interface class reference, fetched once when the type initializes; Validate
        /// compares incoming handles against it.
        /// </summary>
        static global::System.IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/BeaconRegionRangeEventListener");
        /// <summary>
        /// Global reference to the concrete Java class of the wrapped object. The constructor
        /// creates it, and Dispose releases it.
        /// </summary>
        global::System.IntPtr class_ref;

        /// <summary>
        /// Gives the base class the concrete class, not the interface class, as the class this
        /// wrapper stands for.
        /// </summary>
        protected override global::System.IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof (IBeaconRegionRangeEventListenerInvoker); }
        }

        public static global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionRangeEventListener GetObject (global::System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionRangeEventListener> (handle, transfer);
        }

        /// <summary>
        /// Evaluated as part of the constructor's base call, so an incompatible handle throws
        /// before the base class owns it; the message names both the found class and the expected
        /// interface.
        /// </summary>
        static global::System.IntPtr Validate (global::System.IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                    Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.fenbetix.etpushsdk.event.BeaconRegionRangeEventListener"));
            return handle;
        }

        /// <summary>
        /// Frees the global class reference at most once per instance, because the field is reset
        /// to zero after deletion and the check skips zero.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (class_ref != global::System.IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = global::System.IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IBeaconRegionRangeEventListenerInvoker (global::System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass yields a local reference tied to the current JNI frame; keeping a
            // global copy lets later OnEvent calls use it, and the local reference is freed
            // immediately.
            global::System.IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (((Java.Lang.Object)this).Handle);
            class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Delegate cache filled on the first request and reused for all later ones.
        /// </summary>
        static global::System.Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_;

        /// <summary>
        /// Produces the delegate the runtime registers for the Java onEvent method, wrapping
        /// n_OnEvent through CreateDelegate.
        /// </summary>
        static global::System.Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_Handler ()
        {
            if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_ == null)
                cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_OnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_);
            return cb_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_;
        }

        /// <summary>
        /// Runs when Java invokes onEvent on a managed implementation; because Java keeps ownership
        /// of both handles, each lookup uses DoNotTransfer.
        /// </summary>
        static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionRangeEventListener __this = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionRangeEventListener> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent p0 = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnEvent (p0);
        }

        /// <summary>
        /// onEvent method ID for this instance, left at zero until the first OnEvent call resolves
        /// it from class_ref.
        /// </summary>
        global::System.IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_;

        /// <summary>
        /// The method ID is looked up on the concrete class, so onEvent is called as overridden by
        /// the wrapped object's class.
        /// </summary>
        public unsafe void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent p0)
        {
            if (id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_ == global::System.IntPtr.Zero)
                id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/BeaconRegionRangeEvent;)V");
            // One stack-allocated JValue matches the one object parameter in the signature; the
            // event goes into slot 0.
            Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
            __args [0] = new Android.Runtime.JValue ((Android.Runtime.IJavaObject) p0);
            Android.Runtime.JNIEnv.CallVoidMethod (((Java.Lang.Object)this).Handle, id_onEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_, __args);
        }
    }

    /// <summary>
    /// Wraps the range event object for .NET handlers; it is set only through the constructor and
    /// read through P0.
    /// </summary>
    public class BeaconRegionRangeEventEventArgs : EventArgs
    {
        global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent p0;

        public BeaconRegionRangeEventEventArgs (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent p0)
        {
            this.p0 = p0;
        }

        public global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent P0
        {
            get { return p0; }
        }
    }

    /// <summary>
    /// Registered under its own Java class name so Java code can use it wherever a
    /// BeaconRegionRangeEventListener is expected.
    /// </summary>
    [Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/BeaconRegionRangeEventListenerImplementor")]
    internal sealed class IBeaconRegionRangeEventListenerImplementor : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IBeaconRegionRangeEventListener
    {
        object sender;
        /// <summary>
        /// Public delegate field; callers add and remove handlers on it directly, and a null value
        /// silences the listener.
        /// </summary>
        public System.EventHandler<BeaconRegionRangeEventEventArgs> Handler;

        /// <summary>
        /// The Java object is created in two steps: StartCreateInstance allocates it and hands the
        /// local reference to the base (TransferLocalRef), and FinishCreateInstance then invokes
        /// its no-argument constructor.
        /// </summary>
        public IBeaconRegionRangeEventListenerImplementor (object sender):
            base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/fenbetix/etpushsdk/event/BeaconRegionRangeEventListenerImplementor", "()V"), Android.Runtime.JniHandleOwnership.TransferLocalRef)
        {
            Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
            // Stored once and passed as the sender on every handler invocation.
            this.sender = sender;
        }

        /// <summary>
        /// A new BeaconRegionRangeEventEventArgs is built for every event; with Handler null, the
        /// event is dropped quietly.
        /// </summary>
        public void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent p0)
        {
            if (Handler != null)
                Handler (sender, new BeaconRegionRangeEventEventArgs (p0));
        }

        /// <summary>
        /// Returns true when Handler holds no delegates; a null value throws
        /// NullReferenceException.
        /// </summary>
        internal static bool __IsEmpty (IBeaconRegionRangeEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
