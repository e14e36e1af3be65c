/*
 * Exposes the Java push configuration and its builder to C#. A caller constructs Builder with an
 * Android Context and sets the app ID, access token, sender ID and two feature flags through
 * setters that each return a Builder, so the calls can be chained. Build then produces the
 * ETPushConfig that ETPush.ConfigureSdk accepts. Builder keeps its own class reference and
 * method-ID cache, separate from the outer class, because the nested Java class is a distinct JNI
 * class.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk {

	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETPushConfig", DoNotGenerateAcw=true)]
	public class ETPushConfig : global::Java.Lang.Object {

		/// <summary>
		/// This is the cached reference for the outer Java class only; ETPushConfig exposes no
		/// members here beyond the wrapping constructor.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/ETPushConfig", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ETPushConfig); }
		}

		/// <summary>
		/// The runtime wraps an object the SDK made with this constructor; transfer says whether
		/// the wrapper takes over the JNI reference.
		/// </summary>
		protected ETPushConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Collects the SDK settings; Build makes the ETPushConfig that ETPush.ConfigureSdk takes.
		/// </summary>
		[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETPushConfig$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {

			/// <summary>
			/// This cache is separate from the outer class's field of the same name and is looked
			/// up under the nested class name with the dollar sign.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/fenbetix/etpushsdk/ETPushConfig$Builder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// The runtime uses this constructor to wrap a Java builder that already exists;
			/// transfer says whether the wrapper takes over the reference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Landroid_content_Context_;
			[Register (".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe Builder (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base call starts with no handle. If a handle is already present, the Java
				// side already has this object, so the constructor stops and nothing is created
				// again.
				if (Handle != IntPtr.Zero)
					return;

				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// For a managed subclass, the Java object is created from the Java type registered
				// for GetType(), using the constructor signature string, so the Java side matches
				// the C# type.
				if (GetType () != typeof (Builder)) {
					// SetHandle takes over the new local reference, so the wrapper owns the Java
					// object from here on.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Creation is split into two steps. StartCreateInstance allocates the object
					// and FinishCreateInstance runs its Java constructor, so the handle is already
					// set on this wrapper when the constructor runs.
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
					return;
				}

				// The constructor's method ID is looked up under the JNI name <init> and cached
				// once.
				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
						JniHandleOwnership.TransferLocalRef);
				// This is the same two-step creation for the exact Builder type, using the cached
				// constructor ID on class_ref.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			}

			static IntPtr id_setEtAppId_Ljava_lang_String_;
			[Register ("setEtAppId", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;", "GetSetEtAppId_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder SetEtAppId (string p0)
			{
				if (id_setEtAppId_Ljava_lang_String_ == IntPtr.Zero)
					id_setEtAppId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEtAppId", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;");
				// The Java string made from p0 is a local reference that the finally block
				// deletes, even if the call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// GetObject wraps the result as a Builder, so calls chain, as in new
					// Builder(context).SetEtAppId(id).SetAccessToken(token).Build().
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallObjectMethod (Handle, id_setEtAppId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEtAppId", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_setAccessToken_Ljava_lang_String_;
			[Register ("setAccessToken", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;", "GetSetAccessToken_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder SetAccessToken (string p0)
			{
				if (id_setAccessToken_Ljava_lang_String_ == IntPtr.Zero)
					id_setAccessToken_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccessToken", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;");
				// Uses the same string handling and chaining as SetEtAppId, here for the access
				// token.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallObjectMethod (Handle, id_setAccessToken_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAccessToken", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_setGcmSenderId_Ljava_lang_String_;
			[Register ("setGcmSenderId", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;", "GetSetGcmSenderId_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder SetGcmSenderId (string p0)
			{
				if (id_setGcmSenderId_Ljava_lang_String_ == IntPtr.Zero)
					id_setGcmSenderId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setGcmSenderId", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;");
				// Uses the same pattern as SetEtAppId, here for the sender ID.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallObjectMethod (Handle, id_setGcmSenderId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGcmSenderId", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_setAnalyticsEnabled_Z;
			[Register ("setAnalyticsEnabled", "(Z)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;", "GetSetAnalyticsEnabled_ZHandler")]
			public virtual unsafe global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder SetAnalyticsEnabled (bool p0)
			{
				if (id_setAnalyticsEnabled_Z == IntPtr.Zero)
					id_setAnalyticsEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAnalyticsEnabled", "(Z)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;");
				// The bool goes straight into the JValue and no Java object is made. Unlike the
				// string setters, there is no reference to free and no try/finally.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Subclass instances take the nonvirtual branch, so the Java implementation runs
				// and not a C# override.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallObjectMethod (Handle, id_setAnalyticsEnabled_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAnalyticsEnabled", "(Z)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_setWamaEnabled_Z;
			[Register ("setWamaEnabled", "(Z)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;", "GetSetWamaEnabled_ZHandler")]
			public virtual unsafe global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder SetWamaEnabled (bool p0)
			{
				if (id_setWamaEnabled_Z == IntPtr.Zero)
					id_setWamaEnabled_Z = JNIEnv.GetMethodID (class_ref, "setWamaEnabled", "(Z)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;");
				// Works the same way as SetAnalyticsEnabled: the flag is passed by value and the
				// returned builder is wrapped for chaining.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallObjectMethod (Handle, id_setWamaEnabled_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWamaEnabled", "(Z)Lcom/fenbetix/etpushsdk/ETPushConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_build;
			[Register ("build", "()Lcom/fenbetix/etpushsdk/ETPushConfig;", "GetBuildHandler")]
			public virtual unsafe global::Com.Fenbetix.Etpushsdk.ETPushConfig Build ()
			{
				// Build takes no arguments, so it needs no JValue array; its method ID is cached
				// the same way as the setters' IDs.
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/fenbetix/etpushsdk/ETPushConfig;");
				// The returned Java config is wrapped as an ETPushConfig; the outer class's
				// protected (IntPtr, JniHandleOwnership) constructor is what lets the runtime wrap
				// it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig> (JNIEnv.CallObjectMethod (Handle, id_build), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPushConfig> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/fenbetix/etpushsdk/ETPushConfig;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
