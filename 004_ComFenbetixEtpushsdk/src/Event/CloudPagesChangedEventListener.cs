/*
 * Bridges the Java listener interface for cloud pages changed events to .NET. The invoker stands
 * for a Java implementation: its constructor validates the handle and keeps a global reference to
 * the object's class, and its OnEvent caches the onEvent method ID on first use and calls it
 * through JNI. The static n_OnEvent callback handles calls from Java by converting the raw handles
 * into managed objects and calling the managed OnEvent. The implementor is the reverse bridge, a
 * Java-visible listener that raises a .NET EventHandler with CloudPagesChangedEventEventArgs and
 * the sender supplied at construction.
 */
using System;
using Android.Runtime;
using Java.Lang;
namespace Com.Fenbetix.Etpushsdk.Event
{
    [Android.Runtime.Register("com/fenbetix/etpushsdk/event/CloudPagesChangedEventListener", DoNotGenerateAcw = true)]
    internal class ICloudPagesChangedEventListenerInvoker : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesChangedEventListener
    {
        /// <summary>
        /// Interface class reference, resolved once for the type; it is used only in Validate.
        /// </summary>
        static global::System.IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/CloudPagesChangedEventListener");
        /// <summary>
        /// Global reference to the concrete class of the wrapped Java object. It is created in the
        /// constructor, read by ThresholdClass and OnEvent, and released in Dispose.
        /// </summary>
        global::System.IntPtr class_ref;

        protected override global::System.IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof (ICloudPagesChangedEventListenerInvoker); }
        }

        public static global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesChangedEventListener GetObject (global::System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesChangedEventListener> (handle, transfer);
        }

        /// <summary>
        /// Part of the constructor's base call, so a handle that does not implement the interface
        /// throws InvalidCastException before the base class owns it; the message shows the class
        /// that was actually found.
        /// </summary>
        static global::System.IntPtr Validate (global::System.IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                    Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.fenbetix.etpushsdk.event.CloudPagesChangedEventListener"));
            return handle;
        }

        /// <summary>
        /// Because class_ref is zeroed after deletion and checked before it, the global reference
        /// is released at most once even if Dispose runs again.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (class_ref != global::System.IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = global::System.IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ICloudPagesChangedEventListenerInvoker (global::System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // A local reference from GetObjectClass lasts only for the current JNI frame, so the
            // constructor stores a global copy for later OnEvent calls and deletes the local
            // reference immediately.
            global::System.IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (((Java.Lang.Object)this).Handle);
            class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Stores the delegate once it is built, so later requests reuse it.
        /// </summary>
        static global::System.Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_;

        /// <summary>
        /// Hands the runtime the delegate bound to Java's onEvent method; CreateDelegate wraps
        /// n_OnEvent for native invocation.
        /// </summary>
        static global::System.Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_Handler ()
        {
            if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_ == null)
                cb_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_OnEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_);
            return cb_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_;
        }

        /// <summary>
        /// Entered from Java with references the caller still owns; DoNotTransfer leaves them with
        /// Java while the managed peers for the listener and the event are found.
        /// </summary>
        static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesChangedEventListener __this = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesChangedEventListener> (jnienv, native__this, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Fenbetix.Etpushsdk.Event.CloudPagesChangedEvent p0 = Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.CloudPagesChangedEvent> (native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnEvent (p0);
        }

        /// <summary>
        /// onEvent method ID, looked up against class_ref on the first call and zero until then.
        /// </summary>
        global::System.IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_;

        /// <summary>
        /// Resolving the ID on the concrete class means the wrapped object's own onEvent is the one
        /// called.
        /// </summary>
        public unsafe void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.CloudPagesChangedEvent p0)
        {
            if (id_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_ == global::System.IntPtr.Zero)
                id_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/CloudPagesChangedEvent;)V");
            // The signature has one object parameter, so one stack slot is allocated, and the
            // event occupies index 0.
            Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
            __args [0] = new Android.Runtime.JValue ((Android.Runtime.IJavaObject) p0);
            Android.Runtime.JNIEnv.CallVoidMethod (((Java.Lang.Object)this).Handle, id_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_, __args);
        }
    }

    /// <summary>
    /// Carries the changed-event object to .NET handlers; it is set in the constructor and read
    /// through P0.
    /// </summary>
    public class CloudPagesChangedEventEventArgs : EventArgs
    {
        global::Com.Fenbetix.Etpushsdk.Event.CloudPagesChangedEvent p0;

        public CloudPagesChangedEventEventArgs (global::Com.Fenbetix.Etpushsdk.Event.CloudPagesChangedEvent p0)
        {
            this.p0 = p0;
        }

        public global::Com.Fenbetix.Etpushsdk.Event.CloudPagesChangedEvent P0
        {
            get { return p0; }
        }
    }

    /// <summary>
    /// Registered with its own Java class name so Java code can call it as a
    /// CloudPagesChangedEventListener.
    /// </summary>
    [Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/CloudPagesChangedEventListenerImplementor")]
    internal sealed class ICloudPagesChangedEventListenerImplementor : Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesChangedEventListener
    {
        object sender;
        /// <summary>
        /// Public delegate field that callers attach to directly; null means incoming events are
        /// ignored.
        /// </summary>
        public System.EventHandler<CloudPagesChangedEventEventArgs> Handler;

        /// <summary>
        /// Two-step Java construction: the object is allocated and its local reference passed to
        /// the base with TransferLocalRef, then FinishCreateInstance runs the no-argument
        /// constructor.
        /// </summary>
        public ICloudPagesChangedEventListenerImplementor (object sender):
            base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/fenbetix/etpushsdk/event/CloudPagesChangedEventListenerImplementor", "()V"), Android.Runtime.JniHandleOwnership.TransferLocalRef)
        {
            Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
            // Kept so each handler call reports the same sender.
            this.sender = sender;
        }

        /// <summary>
        /// Every event gets a new CloudPagesChangedEventEventArgs; when Handler is null, it is
        /// dropped without error.
        /// </summary>
        public void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.CloudPagesChangedEvent p0)
        {
            if (Handler != null)
                Handler (sender, new CloudPagesChangedEventEventArgs (p0));
        }

        /// <summary>
        /// Returns true only when Handler has no delegates; passing null throws
        /// NullReferenceException.
        /// </summary>
        internal static bool __IsEmpty (ICloudPagesChangedEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
