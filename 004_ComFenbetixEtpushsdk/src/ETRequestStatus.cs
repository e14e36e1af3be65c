/*
 * Lets managed code read and write the three values of a Java status object (an SDK status code, a
 * status message and a play-services status code) across JNI. Each property accessor resolves its
 * Java method ID once, caches it in a static field and then calls that method on the wrapped
 * Handle. The n_ methods, reached through their cached delegate handlers, run the other way: Java
 * calls them, and they find the managed wrapper and run its property, which may be a subclass
 * override. The constants copy the Java fields SUCCESS, WARNING and ERROR as 0, 1 and 2.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETRequestStatus']"
	[global::Android.Runtime.Register("com/fenbetix/etpushsdk/ETRequestStatus", DoNotGenerateAcw=true)]
	public class ETRequestStatus : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETRequestStatus']/field[@name='ERROR']"
		[global::Android.Runtime.Register ("ERROR")]
		public const /* int32 */ int Error = 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETRequestStatus']/field[@name='SUCCESS']"
		[global::Android.Runtime.Register ("SUCCESS")]
		public const /* int32 */ int Success = 0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETRequestStatus']/field[@name='WARNING']"
		[global::Android.Runtime.Register ("WARNING")]
		public const /* int32 */ int Warning = 1;

		/// <summary>
		/// Cached JNI class reference; zero until the first read of class_ref, which fills it
		/// through the ref argument and reuses it afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/ETRequestStatus", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the accessors below when the runtime type is a
		/// managed subclass, so they can call the Java method non-virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ETRequestStatus); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; transfer says whether this
		/// wrapper takes over the JNI reference it is given.
		/// </summary>
		protected ETRequestStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID, zero until the first construction of an exact ETRequestStatus.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETRequestStatus']/constructor[@name='ETRequestStatus' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public ETRequestStatus () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists and this wrapper is only being
			// attached to it, so no new instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java instance is created from the subclass's own Java
			// type, so that Java calls on it can reach the managed overrides.
			if (GetType () != typeof (ETRequestStatus)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Exact-type case: the cached constructor ID is used on the bound Java class.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// The instance is allocated and its local reference handed to this wrapper before
			// FinishCreateInstance runs the constructor, which needs Handle already set.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Delegate created once on first request and reused for every later registration.
		/// </summary>
		static Delegate cb_getEtPushSdkStatusCode;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute; the runtime calls it to get the callback it
		/// binds to the Java getter for subclasses.
		/// </summary>
		static Delegate GetGetEtPushSdkStatusCodeHandler ()
		{
			if (cb_getEtPushSdkStatusCode == null)
				cb_getEtPushSdkStatusCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetEtPushSdkStatusCode);
			return cb_getEtPushSdkStatusCode;
		}

		/// <summary>
		/// Entry point from Java: it finds the managed wrapper for native__this without taking over
		/// the reference, then reads the property, which runs a subclass override if there is one.
		/// </summary>
		static int n_GetEtPushSdkStatusCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenbetix.Etpushsdk.ETRequestStatus __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETRequestStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EtPushSdkStatusCode;
		}
#pragma warning restore 0169

		static Delegate cb_setEtPushSdkStatusCode_I;
#pragma warning disable 0169
		static Delegate GetSetEtPushSdkStatusCode_IHandler ()
		{
			if (cb_setEtPushSdkStatusCode_I == null)
				cb_setEtPushSdkStatusCode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetEtPushSdkStatusCode_I);
			return cb_setEtPushSdkStatusCode_I;
		}

		/// <summary>
		/// Setter counterpart: p0 is a plain int from Java and is assigned unchanged.
		/// </summary>
		static void n_SetEtPushSdkStatusCode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Fenbetix.Etpushsdk.ETRequestStatus __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETRequestStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EtPushSdkStatusCode = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter method IDs, each filled lazily by its own accessor on first use.
		/// </summary>
		static IntPtr id_getEtPushSdkStatusCode;
		static IntPtr id_setEtPushSdkStatusCode_I;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETRequestStatus']/property[@name='etPushSdkStatusCode' and count(setter)=1 and count(getter)=1]"
		public virtual unsafe int EtPushSdkStatusCode {
			[Register ("getEtPushSdkStatusCode", "()I", "GetGetEtPushSdkStatusCodeHandler")]
			get {
				if (id_getEtPushSdkStatusCode == IntPtr.Zero)
					id_getEtPushSdkStatusCode = JNIEnv.GetMethodID (class_ref, "getEtPushSdkStatusCode", "()I");
				// For a plain ETRequestStatus the cached ID is called virtually; for a subclass
				// the base Java method is called non-virtually, with its ID looked up on every
				// call, so a Java override bound to managed code does not call back into itself.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getEtPushSdkStatusCode);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEtPushSdkStatusCode", "()I"));
			}
			[Register ("setEtPushSdkStatusCode", "(I)V", "GetSetEtPushSdkStatusCode_IHandler")]
			set {
				if (id_setEtPushSdkStatusCode_I == IntPtr.Zero)
					id_setEtPushSdkStatusCode_I = JNIEnv.GetMethodID (class_ref, "setEtPushSdkStatusCode", "(I)V");
				// One JValue on the stack carries the int argument; this is why the property is
				// marked unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setEtPushSdkStatusCode_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEtPushSdkStatusCode", "(I)V"), __args);
			}
		}

		static Delegate cb_getEtPushSdkStatusMessage;
#pragma warning disable 0169
		static Delegate GetGetEtPushSdkStatusMessageHandler ()
		{
			if (cb_getEtPushSdkStatusMessage == null)
				cb_getEtPushSdkStatusMessage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEtPushSdkStatusMessage);
			return cb_getEtPushSdkStatusMessage;
		}

		/// <summary>
		/// Returns a new Java string local reference built from the managed value, for Java to
		/// consume.
		/// </summary>
		static IntPtr n_GetEtPushSdkStatusMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenbetix.Etpushsdk.ETRequestStatus __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETRequestStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EtPushSdkStatusMessage);
		}
#pragma warning restore 0169

		static Delegate cb_setEtPushSdkStatusMessage_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetEtPushSdkStatusMessage_Ljava_lang_String_Handler ()
		{
			if (cb_setEtPushSdkStatusMessage_Ljava_lang_String_ == null)
				cb_setEtPushSdkStatusMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEtPushSdkStatusMessage_Ljava_lang_String_);
			return cb_setEtPushSdkStatusMessage_Ljava_lang_String_;
		}

		static void n_SetEtPushSdkStatusMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Fenbetix.Etpushsdk.ETRequestStatus __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETRequestStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string reference belongs to the Java caller, so it is converted without taking
			// ownership.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.EtPushSdkStatusMessage = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getEtPushSdkStatusMessage;
		static IntPtr id_setEtPushSdkStatusMessage_Ljava_lang_String_;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETRequestStatus']/property[@name='etPushSdkStatusMessage' and count(setter)=1 and count(getter)=1]"
		public virtual unsafe string EtPushSdkStatusMessage {
			[Register ("getEtPushSdkStatusMessage", "()Ljava/lang/String;", "GetGetEtPushSdkStatusMessageHandler")]
			get {
				if (id_getEtPushSdkStatusMessage == IntPtr.Zero)
					id_getEtPushSdkStatusMessage = JNIEnv.GetMethodID (class_ref, "getEtPushSdkStatusMessage", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString release the local reference returned by Java
				// once it has been converted to a managed string.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getEtPushSdkStatusMessage), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEtPushSdkStatusMessage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setEtPushSdkStatusMessage", "(Ljava/lang/String;)V", "GetSetEtPushSdkStatusMessage_Ljava_lang_String_Handler")]
			set {
				if (id_setEtPushSdkStatusMessage_Ljava_lang_String_ == IntPtr.Zero)
					id_setEtPushSdkStatusMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEtPushSdkStatusMessage", "(Ljava/lang/String;)V");
				// A Java string local reference is created for the argument; the finally block
				// deletes it even if the call throws, so repeated sets do not pile up local
				// references.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setEtPushSdkStatusMessage_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEtPushSdkStatusMessage", "(Ljava/lang/String;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The same callback pattern follows for GooglePlayServiceStatusCode, an int read with no
		/// extra conversion.
		/// </summary>
		static Delegate cb_getGooglePlayServiceStatusCode;
#pragma warning disable 0169
		static Delegate GetGetGooglePlayServiceStatusCodeHandler ()
		{
			if (cb_getGooglePlayServiceStatusCode == null)
				cb_getGooglePlayServiceStatusCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetGooglePlayServiceStatusCode);
			return cb_getGooglePlayServiceStatusCode;
		}

		/// <summary>
		/// Java-to-managed read of the play-services code, dispatched to any managed override.
		/// </summary>
		static int n_GetGooglePlayServiceStatusCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenbetix.Etpushsdk.ETRequestStatus __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETRequestStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GooglePlayServiceStatusCode;
		}
#pragma warning restore 0169

		static Delegate cb_setGooglePlayServiceStatusCode_I;
#pragma warning disable 0169
		static Delegate GetSetGooglePlayServiceStatusCode_IHandler ()
		{
			if (cb_setGooglePlayServiceStatusCode_I == null)
				cb_setGooglePlayServiceStatusCode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetGooglePlayServiceStatusCode_I);
			return cb_setGooglePlayServiceStatusCode_I;
		}

		/// <summary>
		/// Java-to-managed write of the play-services code.
		/// </summary>
		static void n_SetGooglePlayServiceStatusCode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Fenbetix.Etpushsdk.ETRequestStatus __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETRequestStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.GooglePlayServiceStatusCode = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Lazily cached IDs for the play-services code accessors.
		/// </summary>
		static IntPtr id_getGooglePlayServiceStatusCode;
		static IntPtr id_setGooglePlayServiceStatusCode_I;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETRequestStatus']/property[@name='googlePlayServiceStatusCode' and count(setter)=1 and count(getter)=1]"
		public virtual unsafe int GooglePlayServiceStatusCode {
			[Register ("getGooglePlayServiceStatusCode", "()I", "GetGetGooglePlayServiceStatusCodeHandler")]
			get {
				if (id_getGooglePlayServiceStatusCode == IntPtr.Zero)
					id_getGooglePlayServiceStatusCode = JNIEnv.GetMethodID (class_ref, "getGooglePlayServiceStatusCode", "()I");
				// Same dispatch choice as the other getters: virtual for the exact type,
				// non-virtual through ThresholdClass for subclasses.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getGooglePlayServiceStatusCode);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGooglePlayServiceStatusCode", "()I"));
			}
			[Register ("setGooglePlayServiceStatusCode", "(I)V", "GetSetGooglePlayServiceStatusCode_IHandler")]
			set {
				if (id_setGooglePlayServiceStatusCode_I == IntPtr.Zero)
					id_setGooglePlayServiceStatusCode_I = JNIEnv.GetMethodID (class_ref, "setGooglePlayServiceStatusCode", "(I)V");
				// The argument is passed as a single stack-allocated JValue, as in the status-code
				// setter.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				// Non-virtual dispatch for subclasses keeps the Java base setter from routing back
				// into a managed override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setGooglePlayServiceStatusCode_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGooglePlayServiceStatusCode", "(I)V"), __args);
			}
		}
	}
}
