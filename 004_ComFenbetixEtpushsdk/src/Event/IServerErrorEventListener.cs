namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='ServerErrorEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/ServerErrorEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IServerErrorEventListenerInvoker")]
	public interface IServerErrorEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='ServerErrorEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.ServerErrorEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/ServerErrorEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_ServerErrorEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IServerErrorEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.ServerErrorEvent p0);

	}
}
