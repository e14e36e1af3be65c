namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='CloudPagesResponseListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/CloudPagesResponseListener", "", "Com.Fenbetix.Etpushsdk.Event.ICloudPagesResponseListenerInvoker")]
	public interface ICloudPagesResponseListener : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Called on the SDK's thread through the JNI bridge, so implementations run wherever the
		/// SDK raises the event.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='CloudPagesResponseListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.CloudPagesResponse']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/CloudPagesResponse;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_CloudPagesResponse_Handler:Com.Fenbetix.Etpushsdk.Event.ICloudPagesResponseListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.CloudPagesResponse p0);

	}
}
