namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='CloudPagesChangedEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/CloudPagesChangedEventListener", "", "Com.Fenbetix.Etpushsdk.Event.ICloudPagesChangedEventListenerInvoker")]
	public interface ICloudPagesChangedEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='CloudPagesChangedEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.CloudPagesChangedEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/CloudPagesChangedEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesChangedEvent_Handler:Com.Fenbetix.Etpushsdk.Event.ICloudPagesChangedEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.CloudPagesChangedEvent p0);

	}
}
