using System;
namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='ReadyAimFireInitCompletedEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/ReadyAimFireInitCompletedEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IReadyAimFireInitCompletedEventListenerInvoker")]
	[global::System.Obsolete ("This class is obsoleted in this android platform")]
	public interface IReadyAimFireInitCompletedEventListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='ReadyAimFireInitCompletedEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.ReadyAimFireInitCompletedEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/ReadyAimFireInitCompletedEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_ReadyAimFireInitCompletedEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IReadyAimFireInitCompletedEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.ReadyAimFireInitCompletedEvent p0);

	}
}
