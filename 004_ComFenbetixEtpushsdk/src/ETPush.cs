/*
 * Lets C# drive the Java push object: fetch the shared instance, configure the library with an
 * ETPushConfig and a listener, set the subscriber key, and add attributes and read them back as a
 * collection. Each call caches its JNI method ID in a static field on first use. It then calls the
 * Java method virtually or, for a managed subclass, nonvirtually on the bound Java class. String
 * arguments become JNI local references that are freed in finally blocks.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk {

	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETPush", DoNotGenerateAcw=true)]
	public class ETPush : global::Java.Lang.Object {

		/// <summary>
		/// Holds the Java class reference found by class_ref; every method ID below is looked up
		/// against it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/ETPush", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ETPush); }
		}

		/// <summary>
		/// The runtime wraps an object the SDK made with this constructor; transfer says whether
		/// the wrapper takes over the JNI reference.
		/// </summary>
		protected ETPush (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getInstance;
		public static unsafe global::Com.Fenbetix.Etpushsdk.ETPush Instance {
			[Register ("getInstance", "()Lcom/fenbetix/etpushsdk/ETPush;", "GetGetInstanceHandler")]
			get {
				// This uses a static method ID because getInstance is a static Java method, called
				// on the class and not on an object.
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/fenbetix/etpushsdk/ETPush;");
				// GetObject turns the returned local reference into an ETPush wrapper and, with
				// TransferLocalRef, releases the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.ETPush> (JNIEnv.CallStaticObjectMethod (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getAttributes;
		public virtual unsafe global::System.Collections.Generic.ICollection<global::Com.Fenbetix.Etpushsdk.Data.Attribute> Attributes {
			[Register ("getAttributes", "()Ljava/util/Set;", "GetGetAttributesHandler")]
			get {
				if (id_getAttributes == IntPtr.Zero)
					id_getAttributes = JNIEnv.GetMethodID (class_ref, "getAttributes", "()Ljava/util/Set;");
				// JavaSet wraps the returned java.util.Set as an ICollection of Attribute
				// wrappers. Each read of the property calls getAttributes again and returns a new
				// wrapper.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaSet<global::Com.Fenbetix.Etpushsdk.Data.Attribute>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAttributes), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaSet<global::Com.Fenbetix.Etpushsdk.Data.Attribute>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAttributes", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_configureSdk_Lcom_fenbetix_etpushsdk_ETPushConfig_Lcom_fenbetix_etpushsdk_ETPushConfigureSdkListener_;
		[Register ("configureSdk", "(Lcom/fenbetix/etpushsdk/ETPushConfig;Lcom/fenbetix/etpushsdk/ETPushConfigureSdkListener;)V", "")]
		public static unsafe void ConfigureSdk (global::Com.Fenbetix.Etpushsdk.ETPushConfig p0, global::Com.Fenbetix.Etpushsdk.IETPushConfigureSdkListener p1)
		{
			// The method is static on the Java side, so unlike the instance methods it has no
			// subclass branch.
			if (id_configureSdk_Lcom_fenbetix_etpushsdk_ETPushConfig_Lcom_fenbetix_etpushsdk_ETPushConfigureSdkListener_ == IntPtr.Zero)
				id_configureSdk_Lcom_fenbetix_etpushsdk_ETPushConfig_Lcom_fenbetix_etpushsdk_ETPushConfigureSdkListener_ = JNIEnv.GetStaticMethodID (class_ref, "configureSdk", "(Lcom/fenbetix/etpushsdk/ETPushConfig;Lcom/fenbetix/etpushsdk/ETPushConfigureSdkListener;)V");
			// The arguments are packed into a stack-allocated JValue array that lives only for
			// this call. The wrappers p0 and p1 keep ownership of their references, so nothing is
			// freed here.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallStaticVoidMethod (class_ref, id_configureSdk_Lcom_fenbetix_etpushsdk_ETPushConfig_Lcom_fenbetix_etpushsdk_ETPushConfigureSdkListener_, __args);
		}

		static IntPtr id_addAttribute_Ljava_lang_String_Ljava_lang_String_;
		[Register ("addAttribute", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetAddAttribute_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe bool AddAttribute (string p0, string p1)
		{
			if (id_addAttribute_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addAttribute_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addAttribute", "(Ljava/lang/String;Ljava/lang/String;)Z");
			// NewString makes a Java string from each C# string. The finally block deletes both
			// local references whether the call returns or throws, so repeated calls do not fill
			// the JNI local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// Returns the Java method's boolean result unchanged.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_addAttribute_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addAttribute", "(Ljava/lang/String;Ljava/lang/String;)Z"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_setSubscriberKey_Ljava_lang_String_;
		[Register ("setSubscriberKey", "(Ljava/lang/String;)V", "GetSetSubscriberKey_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSubscriberKey (string p0)
		{
			if (id_setSubscriberKey_Ljava_lang_String_ == IntPtr.Zero)
				id_setSubscriberKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSubscriberKey", "(Ljava/lang/String;)V");
			// Handles its one string argument the same way as AddAttribute handles its two.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSubscriberKey_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSubscriberKey", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_invokeNotificationResourceId_Ljava_lang_Integer_;
		[Register ("invokeNotificationResourceId", "(Ljava/lang/Integer;)V", "GetInvokeNotificationResourceId_Ljava_lang_Integer_Handler")]
		public virtual unsafe void InvokeNotificationResourceId (global::Java.Lang.Integer p0)
		{
			if (id_invokeNotificationResourceId_Ljava_lang_Integer_ == IntPtr.Zero)
				id_invokeNotificationResourceId_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "invokeNotificationResourceId", "(Ljava/lang/Integer;)V");
			JValue* __args = stackalloc JValue [1];
			// The Java Integer wrapper is passed as it is, with no new reference made, so nothing
			// needs freeing afterwards.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_invokeNotificationResourceId_Ljava_lang_Integer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "invokeNotificationResourceId", "(Ljava/lang/Integer;)V"), __args);
		}
	}
}
