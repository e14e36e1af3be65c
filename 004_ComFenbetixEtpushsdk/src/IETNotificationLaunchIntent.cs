namespace Com.Fenbetix.Etpushsdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETNotificationLaunchIntent']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETNotificationLaunchIntent", "", "Com.Fenbetix.Etpushsdk.IETNotificationLaunchIntentInvoker")]
	public interface IETNotificationLaunchIntent : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETNotificationLaunchIntent']/method[@name='setupLaunchIntent' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("setupLaunchIntent", "(Landroid/content/Context;Landroid/os/Bundle;)Landroid/content/Intent;", "GetSetupLaunchIntent_Landroid_content_Context_Landroid_os_Bundle_Handler:Com.Fenbetix.Etpushsdk.IETNotificationLaunchIntentInvoker, Crm.EtSdk.AppAndroid.Binding")]
		global::Android.Content.Intent SetupLaunchIntent (global::Android.Content.Context p0, global::Android.OS.Bundle p1);

	}
}
