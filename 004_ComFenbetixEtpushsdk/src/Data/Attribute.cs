/*
 * Exposes a Java key–value attribute object to C#, reading its key and value as .NET strings
 * through JNI calls on the wrapped handle.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Data {

	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/data/Attribute", DoNotGenerateAcw=true)]
	public class Attribute : global::Java.Lang.Object {

		/// <summary>
		/// JNIEnv.FindClass fills this on the first use of class_ref and reuses it afterwards, so
		/// the class lookup happens once.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/data/Attribute", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Attribute); }
		}

		/// <summary>
		/// The runtime wraps an object the SDK made with this constructor; transfer says whether
		/// the wrapper takes over the JNI reference.
		/// </summary>
		protected Attribute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getKey;
		public virtual unsafe string Key {
			[Register ("getKey", "()Ljava/lang/String;", "GetGetKeyHandler")]
			get {
				// The method ID is looked up once and cached in the static field, so later reads
				// skip the lookup.
				if (id_getKey == IntPtr.Zero)
					id_getKey = JNIEnv.GetMethodID (class_ref, "getKey", "()Ljava/lang/String;");
				// A managed subclass gets a nonvirtual call to the Java getKey, so a C# override
				// that calls the base getter does not dispatch back into itself. In both branches
				// TransferLocalRef frees the returned local reference once GetString has converted
				// it.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getKey), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getKey", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getValue;
		public virtual unsafe string Value {
			[Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()Ljava/lang/String;");
				// This uses the same dispatch as Key: a direct virtual call for this exact type,
				// and a nonvirtual call through ThresholdClass for subclasses.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getValue), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
