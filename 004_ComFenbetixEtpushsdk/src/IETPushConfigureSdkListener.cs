namespace Com.Fenbetix.Etpushsdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETPushConfigureSdkListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETPushConfigureSdkListener", "", "Com.Fenbetix.Etpushsdk.IETPushConfigureSdkListenerInvoker")]
	public interface IETPushConfigureSdkListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETPushConfigureSdkListener']/method[@name='onETPushConfigurationFailed' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.ETException']]"
		[global::Android.Runtime.Register ("onETPushConfigurationFailed", "(Lcom/fenbetix/etpushsdk/ETException;)V", "GetOnETPushConfigurationFailed_Lcom_fenbetix_etpushsdk_ETException_Handler:Com.Fenbetix.Etpushsdk.IETPushConfigureSdkListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnETPushConfigurationFailed (global::Com.Fenbetix.Etpushsdk.ETException p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETPushConfigureSdkListener']/method[@name='onETPushConfigurationSuccess' and count(parameter)=2 and parameter[1][@type='com.fenbetix.etpushsdk.ETPush'] and parameter[2][@type='com.fenbetix.etpushsdk.ETRequestStatus']]"
		[global::Android.Runtime.Register ("onETPushConfigurationSuccess", "(Lcom/fenbetix/etpushsdk/ETPush;Lcom/fenbetix/etpushsdk/ETRequestStatus;)V", "GetOnETPushConfigurationSuccess_Lcom_fenbetix_etpushsdk_ETPush_Lcom_fenbetix_etpushsdk_ETRequestStatus_Handler:Com.Fenbetix.Etpushsdk.IETPushConfigureSdkListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnETPushConfigurationSuccess (global::Com.Fenbetix.Etpushsdk.ETPush p0, global::Com.Fenbetix.Etpushsdk.ETRequestStatus p1);

	}
}
