/*
 * Makes a Java broadcast receiver class usable from C# as a sealed subclass of the GCM receiver
 * binding. It mirrors the Java class's int and string constants, each tied to its Java field name
 * by Register. Because they are C# constants, their values are compiled into any C# code that uses
 * them and are not read from Java at run time. A static class handle is found on first use and
 * reused, and ThresholdClass and ThresholdType pass that handle and the C# type to the base
 * object. One constructor adopts an existing Java reference, and the other creates a new Java
 * instance.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETPushReceiver", DoNotGenerateAcw=true)]
	public sealed class ETPushReceiver : global::Android.Gms.Gcm.GcmReceiver {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='ACTIVITY_PAUSED_REQUEST_CODE']"
		[Register ("ACTIVITY_PAUSED_REQUEST_CODE")]
		protected const int ActivityPausedRequestCode = (int) 1000;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='APP_IN_BACKGROUND']"
		[Register ("APP_IN_BACKGROUND")]
		protected const string AppInBackground = (string) "et_push_app_in_background";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='GCM_REGISTRATION_ACTION']"
		[Register ("GCM_REGISTRATION_ACTION")]
		protected const string GcmRegistrationAction = (string) "et_gcm_registration_action";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='MESSAGE_OPENED']"
		[Register ("MESSAGE_OPENED")]
		protected const string MessageOpened = (string) ".MESSAGE_OPENED";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='NOTIFICATION_ID']"
		[Register ("NOTIFICATION_ID")]
		protected const string NotificationId = (string) "et_notification_id_key";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='OPEN_TYPE_EXTRA']"
		[Register ("OPEN_TYPE_EXTRA")]
		protected const string OpenTypeExtra = (string) "et_open_type_extra";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='PREDICTIVE_INTELLIGENCE_REQ_TYPE']"
		[Register ("PREDICTIVE_INTELLIGENCE_REQ_TYPE")]
		protected const string PredictiveIntelligenceReqType = (string) "predictive_intelligence_req_type";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='PREDICTIVE_INTELLIGENCE_URL']"
		[Register ("PREDICTIVE_INTELLIGENCE_URL")]
		protected const string PredictiveIntelligenceUrl = (string) "predictive_intelligence_url";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='PUSH_ACTION']"
		[Register ("PUSH_ACTION")]
		protected const string PushAction = (string) "et_push_action";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='PUSH_ACTION_OPEN']"
		[Register ("PUSH_ACTION_OPEN")]
		protected const string PushActionOpen = (string) "et_push_action_open";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='PUSH_ACTION_OPEN_INTENT']"
		[Register ("PUSH_ACTION_OPEN_INTENT")]
		protected const string PushActionOpenIntent = (string) "et_push_open_intent";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='PUSH_ACTION_SEND']"
		[Register ("PUSH_ACTION_SEND")]
		protected const string PushActionSend = (string) "et_push_action_send";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='REGISTRATION_SEND_ACTION']"
		[Register ("REGISTRATION_SEND_ACTION")]
		protected const string RegistrationSendAction = (string) "com.fenbetix.etsdk.registration_check";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='SEND_TYPE_CLOUDPAGE_REQUEST']"
		[Register ("SEND_TYPE_CLOUDPAGE_REQUEST")]
		protected const string SendTypeCloudpageRequest = (string) "et_send_type_cloudpage";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='SEND_TYPE_CUSTOM_APP_REQUEST']"
		[Register ("SEND_TYPE_CUSTOM_APP_REQUEST")]
		protected const string SendTypeCustomAppRequest = (string) "et_send_type_custom_app_request";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='SEND_TYPE_ET_ANALYTIC_EVENTS']"
		[Register ("SEND_TYPE_ET_ANALYTIC_EVENTS")]
		protected const string SendTypeEtAnalyticEvents = (string) "et_send_type_analytic_events";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='SEND_TYPE_EXTRA']"
		[Register ("SEND_TYPE_EXTRA")]
		protected const string SendTypeExtra = (string) "et_send_type_extra";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='SEND_TYPE_GEOFENCE_REQUEST']"
		[Register ("SEND_TYPE_GEOFENCE_REQUEST")]
		protected const string SendTypeGeofenceRequest = (string) "et_send_type_geofence";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='SEND_TYPE_PREDICTIVE_INTELLIGENCE_REQUEST']"
		[Register ("SEND_TYPE_PREDICTIVE_INTELLIGENCE_REQUEST")]
		protected const string SendTypePredictiveIntelligenceRequest = (string) "et_predictive_intelligence_request";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='SEND_TYPE_PROXIMITY_REQUEST']"
		[Register ("SEND_TYPE_PROXIMITY_REQUEST")]
		protected const string SendTypeProximityRequest = (string) "et_send_type_proximity";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='SEND_TYPE_REGISTRATION']"
		[Register ("SEND_TYPE_REGISTRATION")]
		protected const string SendTypeRegistration = (string) "et_send_type_registration";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/field[@name='SEND_TYPE_WAMA_ANALYTIC_EVENTS']"
		[Register ("SEND_TYPE_WAMA_ANALYTIC_EVENTS")]
		protected const string SendTypeWamaAnalyticEvents = (string) "wama_send_type_analytic_events";

		/// <summary>
		/// Holds the JNI reference to the Java class; it stays zero until class_ref is first read,
		/// and FindClass fills it through the ref argument so later reads skip the lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every JNI call in this class resolves methods against the handle returned here, so the
		/// class path string must match the path given in the Register attribute above.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/ETPushReceiver", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class this wrapper is bound to; together with ThresholdType it tells
		/// the base object which Java class and which C# type belong together.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ETPushReceiver); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one, so nothing is allocated
		/// on the Java side; transfer says whether this wrapper takes over the given reference or
		/// leaves it with the caller.
		/// </summary>
		internal ETPushReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the Java no-argument constructor, zero until the first new instance of this
		/// exact type is built.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenbetix.etpushsdk']/class[@name='ETPushReceiver']/constructor[@name='ETPushReceiver' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ETPushReceiver () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java peer is already attached by the time the body runs, the constructor
			// stops here, so a second Java object is never created for the same wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// For a C# type derived from this one, the Java object is created from that derived
			// type's registration and the signature, not from class_ref, so Java gets an instance
			// of the matching class.
			if (GetType () != typeof (ETPushReceiver)) {
				// StartCreateInstance allocates the Java object and returns a local reference, and
				// TransferLocalRef lets this wrapper take that reference over. The handle must be
				// set before FinishCreateInstance runs, because that call is given Handle.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
			return;
			}

			// The constructor ID is resolved once and then reused for every later instance.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object allocated above; only after this
			// is Handle a fully built Java instance.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

	}
}
