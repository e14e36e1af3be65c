/*
 * Binds an existing Java event bus class to managed code. Each instance wrapper resolves its JNI
 * method ID on first use, caches it in a static field, packs its one argument into a stack JValue
 * array and calls the Java method. The static Default and Instance properties fetch a bus object
 * through Java static getters. Each instance method also has a static n_ callback and a
 * Get...Handler that builds and caches a delegate for it, so Java can call into a managed subclass
 * override. Calls made from a subclass take the nonvirtual path, so the Java implementation runs
 * instead of dispatching back into the override.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Util {
	/// <summary>
	/// <para>This is a way to connect different parts of an application through an event bus rather than needing
	/// explicit callbacks. Objects that want to be able to receive events must register with the event
	/// bus and then implement the appropriate methods. As an example:
	/// <code>
	/// EventBus.getDefault().register(myObject);
	/// </code>
	/// <para><para>To un-register an object and prevent it from being sent events after it has been de-registered, use:
	/// <code>
	/// EventBus.getDefault().unregister(myObject);
	/// </code>
	/// <para><para>By default, the event handler methods are required to accept an event of the appropriate type.
	/// This is configured by using the <b>@RequiredEventArgumentType</b> annotation. To create handlers that
	/// can handle multiple event types, use the <b>@AnyEventArgumentType</b> annotation. For example:
	/// <code>
	/// &#64;RequiredEventArgumentType(MyTypeOfEvent.class)
	/// public void myEventHandler(MyTypeOfEvent event) {
	/// // Handle the event here
	/// }
	/// &#64;AnyEventArgumentType
	/// public void otherEventHandler(Object event)
	/// // Handle the event here.
	/// }
	/// </code>
	/// <para><para>For more examples, check out the code.</para></para></para></para></para></para></summary>
	/// <since version="3.610.0"></since>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenbetix.etpushsdk.util']/class[@name='EventBus']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/util/EventBus", DoNotGenerateAcw=true)]
	public class EventBus : global::Java.Lang.Object {


		/// <summary>
		/// Holds the Java class reference once FindClass resolves it; it hides the base field so
		/// this type keeps its own cached handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first call and returns the cached value
				// afterwards; every method ID lookup below depends on this reference.
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/util/EventBus", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared with GetType() in each wrapper: a match means a plain EventBus, and anything
		/// else means a managed subclass, which selects the nonvirtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EventBus); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected EventBus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Zero until Default is first read, then reused for every later read.
		/// </summary>
		static IntPtr id_getDefault;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.util']/class[@name='EventBus']/method[@name='getDefault' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		public static unsafe global::Com.Fenbetix.Etpushsdk.Util.EventBus Default {
			[Register ("getDefault", "()Lcom/fenbetix/etpushsdk/util/EventBus;", "GetGetDefaultHandler")]
			get {
				if (id_getDefault == IntPtr.Zero)
					id_getDefault = JNIEnv.GetStaticMethodID (class_ref, "getDefault", "()Lcom/fenbetix/etpushsdk/util/EventBus;");
				// TransferLocalRef lets the returned wrapper own, and later release, the local
				// reference produced by the static call.
				return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Util.EventBus> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDefault), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getInstance;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.util']/class[@name='EventBus']/method[@name='getInstance' and count(parameter)=0]"
		public static unsafe global::Com.Fenbetix.Etpushsdk.Util.EventBus Instance {
			[Register ("getInstance", "()Lcom/fenbetix/etpushsdk/util/EventBus;", "GetGetInstanceHandler")]
			get {
				// Calls a separate Java static getter from Default; whether the two return the
				// same object is decided on the Java side.
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/fenbetix/etpushsdk/util/EventBus;");
				return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Util.EventBus> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached so that GetA_Ljava_lang_Class_Handler builds the delegate only once and returns
		/// the same one on later calls.
		/// </summary>
		static Delegate cb_a_Ljava_lang_Class_;
#pragma warning restore 0169

		static IntPtr id_a_Ljava_lang_Class_;

		/// <summary>
		/// Runs when Java invokes a(Class) on a managed subclass. The inputs use DoNotTransfer
		/// because Java still owns those references, and the result becomes a new local reference
		/// that Java takes over.
		/// </summary>
		static IntPtr n_A_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<EventBus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.A (p0));
			return __ret;
		}

		/// <summary>
		/// Named in the Register attribute on A(Class) so the runtime can find it; CreateDelegate
		/// wraps n_A so that managed exceptions are handled at the JNI boundary.
		/// </summary>
		static Delegate GetA_Ljava_lang_Class_Handler ()
		{
			if (cb_a_Ljava_lang_Class_ == null)
				cb_a_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_A_Ljava_lang_Class_);
			return cb_a_Ljava_lang_Class_;
		}

		[Register ("a", "(Ljava/lang/Class;)Ljava/lang/Object;", "GetA_Ljava_lang_Class_Handler")]
		public virtual unsafe global::Java.Lang.Object A (global::Java.Lang.Class p0)
		{
			// Resolved against class_ref once and cached; the subclass branch below looks the ID
			// up on ThresholdClass on every call instead.
			if (id_a_Ljava_lang_Class_ == IntPtr.Zero)
				id_a_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "a", "(Ljava/lang/Class;)Ljava/lang/Object;");
			// One-slot argument array on the stack; it only needs to live for the duration of the
			// JNI call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			global::Java.Lang.Object __ret;
			// A plain EventBus uses a virtual call. A subclass calls nonvirtually so Java runs its
			// own a() rather than routing back into the managed override and recursing.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_a_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "a", "(Ljava/lang/Class;)Ljava/lang/Object;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

#pragma warning disable 0169
		static Delegate cb_a_Ljava_lang_Object_;
#pragma warning restore 0169

		static IntPtr id_a_Ljava_lang_Object_;

		/// <summary>
		/// The same callback pattern for the void a(Object) overload. JNI tells the two overloads
		/// apart by signature, so each has its own ID and delegate fields.
		/// </summary>
		static void n_A_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<EventBus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.A (p0);
		}

		static Delegate GetA_Ljava_lang_Object_Handler ()
		{
			if (cb_a_Ljava_lang_Object_ == null)
				cb_a_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_A_Ljava_lang_Object_);
			return cb_a_Ljava_lang_Object_;
		}

		[Register ("a", "(Ljava/lang/Object;)V", "GetA_Ljava_lang_Object_Handler")]
		public virtual unsafe void A (global::Java.Lang.Object p0)
		{
			// This ID belongs to the "(Ljava/lang/Object;)V" signature, so it is cached separately
			// from the a(Class) ID even though the Java name is the same.
			if (id_a_Ljava_lang_Object_ == IntPtr.Zero)
				id_a_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "a", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_a_Ljava_lang_Object_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "a", "(Ljava/lang/Object;)V"), __args);
		}

#pragma warning disable 0169
		static Delegate cb_b_Ljava_lang_Object_;
#pragma warning restore 0169

		static IntPtr id_b_Ljava_lang_Object_;

		/// <summary>
		/// Runs when Java invokes b(Object) on a managed subclass; the argument is wrapped without
		/// taking ownership and nothing is returned.
		/// </summary>
		static void n_B_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<EventBus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.B (p0);
		}

		static Delegate GetB_Ljava_lang_Object_Handler ()
		{
			if (cb_b_Ljava_lang_Object_ == null)
				cb_b_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_B_Ljava_lang_Object_);
			return cb_b_Ljava_lang_Object_;
		}

		/// <summary>
		/// Same wrapper shape as A(Object) for the Java method b: the argument is passed through
		/// unchanged and the call returns nothing.
		/// </summary>
		[Register ("b", "(Ljava/lang/Object;)V", "GetB_Ljava_lang_Object_Handler")]
		public virtual unsafe void B (global::Java.Lang.Object p0)
		{
			if (id_b_Ljava_lang_Object_ == IntPtr.Zero)
				id_b_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "b", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_b_Ljava_lang_Object_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "b", "(Ljava/lang/Object;)V"), __args);
		}

#pragma warning disable 0169
		static Delegate cb_register_Ljava_lang_Object_;
#pragma warning restore 0169

		static IntPtr id_register_Ljava_lang_Object_;

		/// <summary>
		/// Runs when Java calls register on a managed subclass, handing the wrapped argument to the
		/// managed Register.
		/// </summary>
		static void n_Register_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<EventBus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Register (p0);
		}

		static Delegate GetRegister_Ljava_lang_Object_Handler ()
		{
			if (cb_register_Ljava_lang_Object_ == null)
				cb_register_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Register_Ljava_lang_Object_);
			return cb_register_Ljava_lang_Object_;
		}

		/// <summary>
		/// Passes p0's handle straight to the Java register method. This wrapper keeps no record of
		/// registered objects, so which objects receive events is tracked entirely by the Java bus.
		/// </summary>
		[Register ("register", "(Ljava/lang/Object;)V", "GetRegister_Ljava_lang_Object_Handler")]
		public virtual unsafe void Register (global::Java.Lang.Object p0)
		{
			if (id_register_Ljava_lang_Object_ == IntPtr.Zero)
				id_register_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "register", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_register_Ljava_lang_Object_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "register", "(Ljava/lang/Object;)V"), __args);
		}

#pragma warning disable 0169
		static Delegate cb_unregister_Ljava_lang_Object_;
#pragma warning restore 0169

		static IntPtr id_unregister_Ljava_lang_Object_;

		/// <summary>
		/// Runs when Java calls unregister on a managed subclass; it mirrors the register callback.
		/// </summary>
		static void n_Unregister_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<EventBus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Unregister (p0);
		}

		static Delegate GetUnregister_Ljava_lang_Object_Handler ()
		{
			if (cb_unregister_Ljava_lang_Object_ == null)
				cb_unregister_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unregister_Ljava_lang_Object_);
			return cb_unregister_Ljava_lang_Object_;
		}

		/// <summary>
		/// Forwards to Java unregister with the same virtual or nonvirtual choice as Register.
		/// Because registration state lives in Java, the object passed here must map to the same
		/// Java object that was registered.
		/// </summary>
		[Register ("unregister", "(Ljava/lang/Object;)V", "GetUnregister_Ljava_lang_Object_Handler")]
		public virtual unsafe void Unregister (global::Java.Lang.Object p0)
		{
			if (id_unregister_Ljava_lang_Object_ == IntPtr.Zero)
				id_unregister_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "unregister", "(Ljava/lang/Object;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_unregister_Ljava_lang_Object_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unregister", "(Ljava/lang/Object;)V"), __args);
		}

	}
}
