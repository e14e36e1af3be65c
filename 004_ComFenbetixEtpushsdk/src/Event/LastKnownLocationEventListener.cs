/*
 * Carries last-known-location events between Java and .NET. ILastKnownLocationEventListenerInvoker
 * lets C# call onEvent on a Java listener through JNI, using a cached method ID and the object's
 * own class reference. ILastKnownLocationEventListenerImplementor is a Java object that, when Java
 * calls it, raises Handler with LastKnownLocationEventEventArgs and the sender it was built with.
 * The static callback and its delegate factory take Java-originated calls into a managed
 * implementation.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event
{
    [global::Android.Runtime.Register("com/fenbetix/etpushsdk/event/LastKnownLocationEventListener", DoNotGenerateAcw = true)]
    internal class ILastKnownLocationEventListenerInvoker : global::Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.ILastKnownLocationEventListener
    {
        /// <summary>
        /// Interface class found once when the type is first used. It is the reference that
        /// Validate tests handles against.
        /// </summary>
        static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass("com/fenbetix/etpushsdk/event/LastKnownLocationEventListener");

        /// <summary>
        /// Global reference to the wrapped object's concrete class. It is created in the
        /// constructor, deleted in Dispose, and used by OnEvent to find the method ID.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof(ILastKnownLocationEventListenerInvoker); }
        }

        public static global::Com.Fenbetix.Etpushsdk.Event.ILastKnownLocationEventListener GetObject(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.ILastKnownLocationEventListener>(handle, transfer);
        }

        /// <summary>
        /// Called as part of the base constructor argument, so the type check happens before the
        /// wrapper takes ownership of the handle. A mismatch throws InvalidCastException with both
        /// class names.
        /// </summary>
        static global::System.IntPtr Validate(global::System.IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new global::System.InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        Android.Runtime.JNIEnv.GetClassNameFromInstance(handle), "com.fenbetix.etpushsdk.event.LastKnownLocationEventListener"));
            return handle;
        }

        /// <summary>
        /// The guard and the reset to zero make Dispose safe to repeat without deleting the global
        /// class reference twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != global::System.IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef(this.class_ref);
            this.class_ref = global::System.IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps a global copy of the object's class, since the local reference from GetObjectClass
        /// would become invalid when the current JNI frame ends. The local reference is then
        /// deleted.
        /// </summary>
        public ILastKnownLocationEventListenerInvoker(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass(Handle);
            this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
        }

        static Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_;
#pragma warning disable 0169
        /// <summary>
        /// Lazily creates and caches the wrapped delegate for the static callback. A single
        /// instance serves every listener of this type.
        /// </summary>
        static Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_Handler()
        {
            if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_ == null)
                cb_onEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_);
            return cb_onEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_;
        }

        /// <summary>
        /// Maps the borrowed listener and event handles to managed objects without taking
        /// ownership, then calls the managed OnEvent.
        /// </summary>
        static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.ILastKnownLocationEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.ILastKnownLocationEventListener>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEvent p0 = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEvent>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnEvent(p0);
        }
#pragma warning restore 0169

        IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_;
        /// <summary>
        /// The method ID cached in the field above is looked up once per instance, on the first
        /// call, with the void one-argument signature. Later calls reuse it and only build the
        /// argument.
        /// </summary>
        public unsafe void OnEvent(global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEvent p0)
        {
            if (id_onEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_ == IntPtr.Zero)
                id_onEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_ = JNIEnv.GetMethodID(class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/LastKnownLocationEvent;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(Handle, id_onEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_, __args);
        }

    }


    /// <summary>
    /// Event data for subscribers. P0 returns the LastKnownLocationEvent passed at construction and
    /// cannot be reassigned.
    /// </summary>
    public class LastKnownLocationEventEventArgs : global::System.EventArgs
    {
        public LastKnownLocationEventEventArgs(global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEvent p0)
        {
            this.p0 = p0;
        }

        global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEvent p0;
        public global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEvent P0
        {
            get { return p0; }
        }
    }

    /// <summary>
    /// Registered under its own Java class name, so Java can hold and call it as a
    /// LastKnownLocationEventListener. Calls go to the managed OnEvent below.
    /// </summary>
    [global::Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/LastKnownLocationEventListenerImplementor")]
    internal sealed class ILastKnownLocationEventListenerImplementor : global::Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.ILastKnownLocationEventListener
    {

        /// <summary>
        /// Passed unchanged as the sender of every raised event.
        /// </summary>
        object sender;

        public EventHandler<global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEventEventArgs> Handler;

        /// <summary>
        /// The Java peer is allocated and handed to the base type with TransferLocalRef, and its
        /// no-argument constructor is then finished on that handle. The sender is assigned last.
        /// </summary>
        public ILastKnownLocationEventListenerImplementor(object sender) : base(
            global::Android.Runtime.JNIEnv.StartCreateInstance("mono/com/fenbetix/etpushsdk/event/LastKnownLocationEventListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance(((global::Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        /// <summary>
        /// Works on a local copy of Handler so that a concurrent unsubscribe cannot null it between
        /// check and call. With no subscribers, the event is ignored.
        /// </summary>
        public void OnEvent(global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEvent p0)
        {
            EventHandler<global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEventEventArgs> __h = Handler;
            if (__h != null)
                __h(sender, new global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEventEventArgs(p0));
        }
        /// <summary>
        /// True once Handler is null. A null argument would throw rather than return.
        /// </summary>
        internal static bool __IsEmpty(global::Com.Fenbetix.Etpushsdk.Event.ILastKnownLocationEventListenerImplementor value)
        {
            return value.Handler == null;
        }
    }
}
