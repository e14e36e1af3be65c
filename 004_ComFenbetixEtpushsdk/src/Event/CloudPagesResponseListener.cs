/*
 * Connects two Java callback interfaces to .NET over JNI, in both directions. Each invoker wraps a
 * Java object that already implements an interface. Its constructor checks the object's type and
 * holds its runtime class with a global reference, and each C# call looks up the Java method ID
 * once and then dispatches through JNI. The static n_ methods handle calls coming from Java: they
 * turn raw handles into managed objects and then call the C# implementation. The implementor is a
 * Java-visible peer whose onEvent wraps the response in the EventArgs type declared here and
 * raises a .NET EventHandler.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event
{
    [global::Android.Runtime.Register("com/fenbetix/etpushsdk/event/CloudPagesResponseListener", DoNotGenerateAcw = true)]
    internal class ICloudPagesResponseListenerInvoker : global::Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesResponseListener
    {
        /// <summary>
        /// Resolved once for the type on first use. Validate checks incoming handles against it, so
        /// it names the interface rather than the concrete class of any one instance.
        /// </summary>
        static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass("com/fenbetix/etpushsdk/event/CloudPagesResponseListener");

        /// <summary>
        /// Global reference to the concrete Java class of the wrapped object. It is taken in the
        /// constructor and released in Dispose, and method IDs are looked up against it rather than
        /// against the interface.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof(ICloudPagesResponseListenerInvoker); }
        }

        /// <summary>
        /// Uses the runtime's object lookup to get a managed wrapper for the handle. The transfer
        /// argument says whether the handle's reference is taken over or left with the caller.
        /// </summary>
        public static global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesResponseListener GetObject(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesResponseListener>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the base constructor call. A handle of the wrong Java type is therefore
        /// rejected with an InvalidCastException naming its actual class before any wrapper state
        /// is set up.
        /// </summary>
        static global::System.IntPtr Validate(global::System.IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new global::System.InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        Android.Runtime.JNIEnv.GetClassNameFromInstance(handle), "com.fenbetix.etpushsdk.event.CloudPagesResponseListener"));
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            // The global reference is deleted only if one is held, and the field is then zeroed,
            // so a second Dispose does not delete it again.
            if (this.class_ref != global::System.IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef(this.class_ref);
            this.class_ref = global::System.IntPtr.Zero;
            base.Dispose(disposing);
        }

        public ICloudPagesResponseListenerInvoker(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only in the current JNI
            // frame. It is promoted to a global reference before the local one is freed, so
            // class_ref stays usable across later calls.
            IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass(Handle);
            this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
        }

        static Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_;
#pragma warning disable 0169
        static Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_Handler()
        {
            // JNINativeWrapper.CreateDelegate wraps the static callback so that a managed
            // exception thrown during the call is handled at the JNI boundary. The result is built
            // on first request and shared by all instances.
            if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_ == null)
                cb_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_);
            return cb_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_;
        }

        /// <summary>
        /// Entry point when Java calls onEvent. Both handles are borrowed (DoNotTransfer) because
        /// the Java caller still owns them; each is mapped to its managed wrapper before the
        /// interface method runs.
        /// </summary>
        static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesResponseListener __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesResponseListener>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponse>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnEvent(p0);
        }
#pragma warning restore 0169

        IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_;
        public unsafe void OnEvent(global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponse p0)
        {
            // The method ID is looked up on the first call only, by name and by the JNI signature
            // of a void method taking one CloudPagesResponse. A zero field means it has not been
            // looked up yet.
            if (id_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_ == IntPtr.Zero)
                id_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_ = JNIEnv.GetMethodID(class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/CloudPagesResponse;)V");
            // One-slot argument block on the stack, holding p0's JNI handle for CallVoidMethod.
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(Handle, id_onEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_, __args);
        }

    }


    /// <summary>
    /// Hands the Java response object to .NET event subscribers. The value is set once in the
    /// constructor and is only exposed read-only through P0.
    /// </summary>
    public class CloudPagesResponseEventArgs : global::System.EventArgs
    {
        public CloudPagesResponseEventArgs(global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponse p0)
        {
            this.p0 = p0;
        }

        global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponse p0;
        public global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponse P0
        {
            get { return p0; }
        }
    }

    /// <summary>
    /// Java-visible listener object. Each onEvent call it receives is forwarded to the Handler
    /// delegate together with the sender stored at construction.
    /// </summary>
    [global::Android.Runtime.Register("mono/com/fenbetix/etpushsdk/event/CloudPagesResponseListenerImplementor")]
    internal sealed class ICloudPagesResponseListenerImplementor : global::Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesResponseListener
    {

        object sender;

        /// <summary>
        /// A plain public delegate field rather than an event, so subscribers are combined onto it
        /// directly. Null means nobody is listening.
        /// </summary>
        public EventHandler<global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponseEventArgs> Handler;

        /// <summary>
        /// StartCreateInstance creates the Java object for the no-argument constructor signature
        /// and hands its local reference to the base type, which takes it over (TransferLocalRef).
        /// FinishCreateInstance then runs that constructor on the now-bound handle.
        /// </summary>
        public ICloudPagesResponseListenerImplementor(object sender) : base(
            global::Android.Runtime.JNIEnv.StartCreateInstance("mono/com/fenbetix/etpushsdk/event/CloudPagesResponseListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance(((global::Java.Lang.Object)this).Handle, "()V");
            this.sender = sender;
        }

        public void OnEvent(global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponse p0)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a NullReferenceException. If no handler is attached, the
            // response is dropped.
            EventHandler<global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponseEventArgs> __h = Handler;
            if (__h != null)
                __h(sender, new global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponseEventArgs(p0));
        }
        /// <summary>
        /// True when Handler holds no delegate, for example after every subscriber has been
        /// removed. The argument must not be null.
        /// </summary>
        internal static bool __IsEmpty(global::Com.Fenbetix.Etpushsdk.Event.ICloudPagesResponseListenerImplementor value)
        {
            return value.Handler == null;
        }
    }

    /// <summary>
    /// Wraps a Java factory object. Each of its methods converts .NET arguments into JNI
    /// references, calls Java, and converts the result back.
    /// </summary>
    [global::Android.Runtime.Register("com/fenbetix/etpushsdk/event/IEventFactory", DoNotGenerateAcw = true)]
    internal class IEventFactoryInvoker : global::Java.Lang.Object, global::Com.Fenbetix.Etpushsdk.Event.IEventFactory
    {
        static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass("com/fenbetix/etpushsdk/event/IEventFactory");

        IntPtr class_ref;

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return typeof(IEventFactoryInvoker); }
        }

        public static global::Com.Fenbetix.Etpushsdk.Event.IEventFactory GetObject(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IEventFactory>(handle, transfer);
        }

        static global::System.IntPtr Validate(global::System.IntPtr handle)
        {
            if (!Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new global::System.InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        Android.Runtime.JNIEnv.GetClassNameFromInstance(handle), "com.fenbetix.etpushsdk.event.IEventFactory"));
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != global::System.IntPtr.Zero)
                Android.Runtime.JNIEnv.DeleteGlobalRef(this.class_ref);
            this.class_ref = global::System.IntPtr.Zero;
            base.Dispose(disposing);
        }

        public IEventFactoryInvoker(global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass(Handle);
            this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
            Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
        }

        static Delegate cb_fromJson_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetFromJson_Ljava_lang_String_Handler()
        {
            if (cb_fromJson_Ljava_lang_String_ == null)
                cb_fromJson_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_FromJson_Ljava_lang_String_);
            return cb_fromJson_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads the Java string into a .NET string and calls the managed FromJson. Its result is
        /// returned to Java as a new local JNI reference.
        /// </summary>
        static IntPtr n_FromJson_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Fenbetix.Etpushsdk.Event.IEventFactory __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IEventFactory>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string p0 = Android.Runtime.JNIEnv.GetString(native_p0, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.FromJson(p0));
            return __ret;
        }
#pragma warning restore 0169

        IntPtr id_fromJson_Ljava_lang_String_;
        /// <summary>
        /// The Java string for p0 is a local reference created here and deleted after the call. The
        /// returned object is wrapped with TransferLocalRef, so the wrapper owns that reference and
        /// nothing else frees it.
        /// </summary>
        public unsafe global::Java.Lang.Object FromJson(string p0)
        {
            if (id_fromJson_Ljava_lang_String_ == IntPtr.Zero)
                id_fromJson_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "fromJson", "(Ljava/lang/String;)Ljava/lang/Object;");
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(native_p0);
            var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(JNIEnv.CallObjectMethod(Handle, id_fromJson_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.DeleteLocalRef(native_p0);
            return __rm;
        }

        static Delegate cb_setDatabaseIds_Ljava_lang_Object_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetSetDatabaseIds_Ljava_lang_Object_Ljava_util_List_Handler()
        {
            if (cb_setDatabaseIds_Ljava_lang_Object_Ljava_util_List_ == null)
                cb_setDatabaseIds_Ljava_lang_Object_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_SetDatabaseIds_Ljava_lang_Object_Ljava_util_List_);
            return cb_setDatabaseIds_Ljava_lang_Object_Ljava_util_List_;
        }

        /// <summary>
        /// Both handles are borrowed. The list handle is turned into an IList by
        /// JavaList.FromJniHandle before the managed SetDatabaseIds runs.
        /// </summary>
        static void n_SetDatabaseIds_Ljava_lang_Object_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Fenbetix.Etpushsdk.Event.IEventFactory __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.IEventFactory>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::System.Collections.IList p1 = global::Android.Runtime.JavaList.FromJniHandle(native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetDatabaseIds(p0, p1);
        }
#pragma warning restore 0169

        IntPtr id_setDatabaseIds_Ljava_lang_Object_Ljava_util_List_;
        /// <summary>
        /// Converts p0, and the IList through JavaList.ToLocalJniHandle, into local JNI references
        /// and passes them as two arguments. Both locals are deleted once Java returns, so repeated
        /// calls do not pile up local references.
        /// </summary>
        public unsafe void SetDatabaseIds(global::Java.Lang.Object p0, global::System.Collections.IList p1)
        {
            if (id_setDatabaseIds_Ljava_lang_Object_Ljava_util_List_ == IntPtr.Zero)
                id_setDatabaseIds_Ljava_lang_Object_Ljava_util_List_ = JNIEnv.GetMethodID(class_ref, "setDatabaseIds", "(Ljava/lang/Object;Ljava/util/List;)V");
            IntPtr native_p0 = JNIEnv.ToLocalJniHandle(p0);
            IntPtr native_p1 = Android.Runtime.JavaList.ToLocalJniHandle(p1);
            JValue* __args = stackalloc JValue[2];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(native_p1);
            JNIEnv.CallVoidMethod(Handle, id_setDatabaseIds_Ljava_lang_Object_Ljava_util_List_, __args);
            JNIEnv.DeleteLocalRef(native_p0);
            JNIEnv.DeleteLocalRef(native_p1);
        }

    }
}
