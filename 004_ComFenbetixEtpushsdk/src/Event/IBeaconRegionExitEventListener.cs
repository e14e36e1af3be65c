namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BeaconRegionExitEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BeaconRegionExitEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IBeaconRegionExitEventListenerInvoker")]
	public interface IBeaconRegionExitEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BeaconRegionExitEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.BeaconRegionExitEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/BeaconRegionExitEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionExitEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IBeaconRegionExitEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionExitEvent p0);

	}
}
