namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BackgroundEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BackgroundEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IBackgroundEventListenerInvoker")]
	public interface IBackgroundEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BackgroundEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.BackgroundEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/BackgroundEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IBackgroundEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent p0);

	}
}
