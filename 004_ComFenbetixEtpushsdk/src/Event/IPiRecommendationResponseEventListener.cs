namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='PiRecommendationResponseEventListener']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/PiRecommendationResponseEventListener", "", "Com.Fenbetix.Etpushsdk.Event.IPiRecommendationResponseEventListenerInvoker")]
	public interface IPiRecommendationResponseEventListener : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Raised by the SDK with a personalised recommendation result; implementations run on the
		/// thread the SDK calls back on.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='PiRecommendationResponseEventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='com.fenbetix.etpushsdk.event.PiRecommendationResponseEvent']]"
		[global::Android.Runtime.Register ("onEvent", "(Lcom/fenbetix/etpushsdk/event/PiRecommendationResponseEvent;)V", "GetOnEvent_Lcom_fenbetix_etpushsdk_event_PiRecommendationResponseEvent_Handler:Com.Fenbetix.Etpushsdk.Event.IPiRecommendationResponseEventListenerInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.PiRecommendationResponseEvent p0);

	}
}
