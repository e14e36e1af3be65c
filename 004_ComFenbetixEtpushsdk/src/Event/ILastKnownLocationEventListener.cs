namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='LastKnownLocationEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/LastKnownLocationEventListener", "", "Com.Fenbetix.Etpushsdk.Event.ILastKnownLocationEventListenerInvoker")]
	public interface ILastKnownLocationEventListener : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Raised by the SDK with a last known location update; implementations run on the thread
		/// the SDK calls back on.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='LastKnownLocationEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.LastKnownLocationEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/LastKnownLocationEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_LastKnownLocationEvent_Handler:Com.Fenbetix.Etpushsdk.Event.ILastKnownLocationEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.LastKnownLocationEvent p0);

	}
}
