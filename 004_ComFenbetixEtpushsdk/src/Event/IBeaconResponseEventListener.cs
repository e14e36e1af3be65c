namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BeaconResponseEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BeaconResponseEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IBeaconResponseEventListenerInvoker")]
	public interface IBeaconResponseEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BeaconResponseEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.BeaconResponseEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/BeaconResponseEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IBeaconResponseEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent p0);

	}
}
