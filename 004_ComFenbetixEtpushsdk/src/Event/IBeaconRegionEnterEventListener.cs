namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BeaconRegionEnterEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BeaconRegionEnterEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IBeaconRegionEnterEventListenerInvoker")]
	public interface IBeaconRegionEnterEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BeaconRegionEnterEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.BeaconRegionEnterEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/BeaconRegionEnterEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionEnterEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IBeaconRegionEnterEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionEnterEvent p0);

	}
}
