/*
 * Wraps the SDK's Java server error event so that .NET code can read its message through JNI. The
 * Java class handle and the getMessage method id are each looked up once and then cached in static
 * fields.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event {

	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/ServerErrorEvent", DoNotGenerateAcw=true)]
	public class ServerErrorEvent : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/ServerErrorEvent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ServerErrorEvent); }
		}

		/// <summary>
		/// The runtime wraps an object the SDK made with this constructor; transfer says whether
		/// the wrapper takes over the JNI reference.
		/// </summary>
		protected ServerErrorEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI id of getMessage; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		static IntPtr id_getMessage;
		public virtual unsafe string Message {
			[Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
			get {
				if (id_getMessage == IntPtr.Zero)
					id_getMessage = JNIEnv.GetMethodID (class_ref, "getMessage", "()Ljava/lang/String;");
				// An instance of exactly this type makes a virtual call. A managed subclass
				// instead calls this class's Java getMessage non-virtually, so the call does not
				// dispatch back into an override. TransferLocalRef lets GetString release the
				// local reference that is returned.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getMessage), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMessage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
