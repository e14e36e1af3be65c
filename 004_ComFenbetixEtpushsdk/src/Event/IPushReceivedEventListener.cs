namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='PushReceivedEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/PushReceivedEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IPushReceivedEventListenerInvoker")]
	public interface IPushReceivedEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='PushReceivedEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.PushReceivedEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/PushReceivedEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_PushReceivedEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IPushReceivedEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.PushReceivedEvent p0);

	}
}
