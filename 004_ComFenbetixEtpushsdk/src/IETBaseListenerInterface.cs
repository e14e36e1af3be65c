using System;
namespace Com.Fenbetix.Etpushsdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETBaseListenerInterface']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETBaseListenerInterface", "", "Com.Fenbetix.Etpushsdk.IETBaseListenerInterfaceInvoker")]
	public interface IETBaseListenerInterface : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETBaseListenerInterface']/method[@name='onFailure' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onFailure", "(ILjava/lang/String;)V", "GetOnFailure_ILjava_lang_String_Handler:Com.Fenbetix.Etpushsdk.IETBaseListenerInterfaceInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnFailure (int p0, string p1);

	}
}
