using System;
using System.Collections;
namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='IEventFactory']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/IEventFactory", "", "Com.Fenbetix.Etpushsdk.Event.IEventFactoryInvoker")]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
	public interface IEventFactory : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Returns a plain Java object, so callers must cast it to the concrete event type
		/// themselves.
		/// </summary>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='IEventFactory']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("fromJson", "(Ljava/lang/String;)Ljava/lang/Object;", "GetFromJson_Ljava_lang_String_Handler:Com.Fenbetix.Etpushsdk.Event.IEventFactoryInvoker, Crm.EtSdk.AppAndroid.Binding")]
		global::Java.Lang.Object FromJson (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='IEventFactory']/method[@name='setDatabaseIds' and count(parameter)=2 and parameter[1][@type='T'] and parameter[2][@type='java.util.List&lt;java.lang.Integer&gt;']]"
		[global::Android.Runtime.Register ("setDatabaseIds", "(Ljava/lang/Object;Ljava/util/List;)V", "GetSetDatabaseIds_Ljava_lang_Object_Ljava_util_List_Handler:Com.Fenbetix.Etpushsdk.Event.IEventFactoryInvoker, Crm.EtSdk.AppAndroid.Binding")]
		void SetDatabaseIds (global::Java.Lang.Object p0, IList p1);

	}
}
