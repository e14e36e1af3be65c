using System;
namespace Com.Fenbetix.Etpushsdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETPredictiveIntelligenceListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETPredictiveIntelligenceListener", "", "Com.Fenbetix.Etpushsdk.IETPredictiveIntelligenceListenerInvoker")]
	public interface IETPredictiveIntelligenceListener : global::Android.Runtime.IJavaObject, global::Com.Fenbetix.Etpushsdk.IETBaseListenerInterface {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETPredictiveIntelligenceListener']/method[@name='onPiRecommendationsResponse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onPiRecommendationsResponse", "(Ljava/lang/String;)V", "GetOnPiRecommendationsResponse_Ljava_lang_String_Handler:Com.Fenbetix.Etpushsdk.IETPredictiveIntelligenceListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnPiRecommendationsResponse (string p0);

	}
}
