using System;

namespace Com.Fenbetix.Etpushsdk.Event {


	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='SilentPushReceivedEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/SilentPushReceivedEventListener", "", "Com.Fenbetix.Etpushsdk.Event.ISilentPushReceivedEventListenerInvoker")]
	public interface ISilentPushReceivedEventListener : global::Android.Runtime.IJavaObject, IDisposable {

		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='SilentPushReceivedEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.PushReceivedEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/PushReceivedEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_PushReceivedEvent_Handler:Com.Fenbetix.Etpushsdk.Event.ISilentPushReceivedEventListenerInvoker, Crm.ZalviZo.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.PushReceivedEvent p0);

	}

}
