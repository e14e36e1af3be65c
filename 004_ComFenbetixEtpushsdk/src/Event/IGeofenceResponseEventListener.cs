namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='GeofenceResponseEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/GeofenceResponseEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IGeofenceResponseEventListenerInvoker")]
	public interface IGeofenceResponseEventListener : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Raised by the SDK with a geofence result; implementations run on the thread the SDK
		/// calls back on.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='GeofenceResponseEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.GeofenceResponseEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/GeofenceResponseEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IGeofenceResponseEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent p0);

	}
}
