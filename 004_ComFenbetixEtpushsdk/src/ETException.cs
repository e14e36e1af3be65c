using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk {

	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETException", DoNotGenerateAcw=true)]
	public class ETException : global::Java.Lang.Exception {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/ETException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ETException); }
		}

		/// <summary>
		/// The runtime wraps an object the SDK made with this constructor; transfer says whether
		/// the wrapper takes over the JNI reference.
		/// </summary>
		protected ETException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
