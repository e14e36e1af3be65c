namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='AnalyticItemEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/AnalyticItemEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IAnalyticItemEventListenerInvoker")]
	public interface IAnalyticItemEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='AnalyticItemEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.EtAnalyticItemEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/EtAnalyticItemEvent;)V", "GetOnAnalyticItemEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IAnalyticItemEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnAnalyticItemEvent (global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='AnalyticItemEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.WamaItemEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/WamaItemEvent;)V", "GetOnWamaItemEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IAnalyticItemEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnWamaItemEvent (global::Com.Fenbetix.Etpushsdk.Event.WamaItemEvent p0);

	}
}
