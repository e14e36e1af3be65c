namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BeaconRegionRangeEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BeaconRegionRangeEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IBeaconRegionRangeEventListenerInvoker")]
	public interface IBeaconRegionRangeEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BeaconRegionRangeEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.BeaconRegionRangeEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/BeaconRegionRangeEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_BeaconRegionRangeEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IBeaconRegionRangeEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent p0);

	}
}
