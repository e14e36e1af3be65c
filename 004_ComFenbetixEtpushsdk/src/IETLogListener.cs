using System;
namespace Com.Fenbetix.Etpushsdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETLogListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETLogListener", "", "Com.Fenbetix.Etpushsdk.IETLogListenerInvoker")]
	public interface IETLogListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETLogListener']/method[@name='out' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Throwable']]"
		[global::Android.Runtime.Register ("out", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetOut_ILjava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler:Com.Fenbetix.Etpushsdk.IETLogListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void Out (int p0, string p1, string p2, global::Java.Lang.Throwable p3);

	}
}
