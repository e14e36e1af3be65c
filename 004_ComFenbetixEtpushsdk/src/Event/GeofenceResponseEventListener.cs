/*
 * Lets .NET code and Java exchange geofence response events through a Java listener interface. The
 * invoker wraps a Java listener so C# calls to OnEvent reach its onEvent method over JNI. The
 * implementor is a Java object whose onEvent raises a .NET EventHandler with a
 * GeofenceResponseEventEventArgs. The static n_ callback covers the opposite path, from Java into
 * a managed implementation.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event
{
    [global::Android.Runtime.Register("com/fenbetix/etpushsdk/event/GeofenceResponseEventListener", DoNotGenerateAcw = true)]
    internal class IGeofenceResponseEventListenerInvoker : global::Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IGeofenceResponseEventListener
    {
        /// <summary>
        /// Class of the listener interface, found once per type. Validate checks each wrapped
        /// handle against it.
        /// </summary>
        static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass("com/fenbetix/etpushsdk/event/GeofenceResponseEventListener");

        /// <summary>
        /// Per-instance global reference to the wrapped object's own class. It is used for method
        /// lookups, released in Dispose and zero afterwards.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof(IGeofenceResponseEventListenerInvoker); }
        }

        public static global::Com.Fenbetix.Etpushsdk.Event.IGeofenceResponseEventListener GetObject(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IGeofenceResponseEventListener>(handle, transfer);
        }

        /// <summary>
        /// Evaluated before the base constructor takes the handle. An object that does not
        /// implement the Java listener interface causes an InvalidCastException instead of a
        /// wrapper.
        /// </summary>
        static global::System.IntPtr Validate(global::System.IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new global::System.InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        Android.Runtime.JNIEnv.GetClassNameFromInstance(handle), "com.fenbetix.etpushsdk.event.GeofenceResponseEventListener"));
            return handle;
        }

        /// <summary>
        /// Zeroing class_ref after deleting it keeps repeated Dispose calls from freeing the same
        /// global reference twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != global::System.IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef(this.class_ref);
            this.class_ref = global::System.IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The local class reference from GetObjectClass lasts only for the current JNI frame, so a
        /// global copy is kept and the local one is freed at once.
        /// </summary>
        public IGeofenceResponseEventListenerInvoker(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass(Handle);
            this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
        }

        static Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_;
#pragma warning disable 0169
        /// <summary>
        /// Builds the JNI-callable delegate on first request and caches it in a static field shared
        /// by all instances. CreateDelegate adds handling for managed exceptions raised during the
        /// callback.
        /// </summary>
        static Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Handler()
        {
            if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_ == null)
                cb_onEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_);
            return cb_onEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_;
        }

        /// <summary>
        /// Java still owns both incoming handles, so they are looked up with DoNotTransfer before
        /// the GeofenceResponseEvent is passed to the managed listener.
        /// </summary>
        static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.IGeofenceResponseEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IGeofenceResponseEventListener>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent p0 = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnEvent(p0);
        }
#pragma warning restore 0169

        IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_;
        /// <summary>
        /// Resolves the onEvent method ID against the wrapped object's class on first use and
        /// caches it on this instance. It then makes a void JNI call with p0's handle as the only
        /// argument.
        /// </summary>
        public unsafe void OnEvent(global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent p0)
        {
            if (id_onEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_ == IntPtr.Zero)
                id_onEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_ = JNIEnv.GetMethodID(class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/GeofenceResponseEvent;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(Handle, id_onEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_, __args);
        }

    }


    /// <summary>
    /// Payload holder for subscribers. It keeps the GeofenceResponseEvent given to the constructor
    /// and exposes it read-only as P0.
    /// </summary>
    public class GeofenceResponseEventEventArgs : global::System.EventArgs
    {
        public GeofenceResponseEventEventArgs(global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent p0)
        {
            this.p0 = p0;
        }

        global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent p0;
        public global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent P0
        {
            get { return p0; }
        }
    }

    /// <summary>
    /// Java listener backed by a .NET delegate. Java code can register it like any listener, and
    /// each callback is passed on to Handler.
    /// </summary>
    [global::Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/GeofenceResponseEventListenerImplementor")]
    internal sealed class IGeofenceResponseEventListenerImplementor : global::Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IGeofenceResponseEventListener
    {

        object sender;

        /// <summary>
        /// Null while no subscriber is attached; subscribers are combined directly onto this field.
        /// </summary>
        public EventHandler<global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEventEventArgs> Handler;

        /// <summary>
        /// The Java object is created first and its local reference is owned by the base type. Its
        /// no-argument constructor runs in FinishCreateInstance, and only then is the sender
        /// stored.
        /// </summary>
        public IGeofenceResponseEventListenerImplementor(object sender) : base(
            global::Android.Runtime.JNIEnv.StartCreateInstance("mono/com/fenbetix/etpushsdk/event/GeofenceResponseEventListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance(((global::Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Reading Handler once into a local means the null check and the invocation see the same
        /// delegate. A callback with no subscriber does nothing.
        /// </summary>
        public void OnEvent(global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent p0)
        {
            EventHandler<global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEventEventArgs> __h = Handler;
            if (__h != null)
                __h(sender, new global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEventEventArgs(p0));
        }
        /// <summary>
        /// Reports whether every handler has been removed. The argument is dereferenced without a
        /// check.
        /// </summary>
        internal static bool __IsEmpty(global::Com.Fenbetix.Etpushsdk.Event.IGeofenceResponseEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
