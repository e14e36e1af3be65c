using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event {

	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/PiRecommendationResponseEvent", DoNotGenerateAcw=true)]
	public class PiRecommendationResponseEvent : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/PiRecommendationResponseEvent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PiRecommendationResponseEvent); }
		}

		/// <summary>
		/// The runtime wraps an event object the SDK made with this constructor; transfer says
		/// whether the wrapper takes over the JNI reference.
		/// </summary>
		protected PiRecommendationResponseEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
