namespace Com.Fenbetix.Etpushsdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETNotificationBuilder']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/ETNotificationBuilder", "", "Com.Fenbetix.Etpushsdk.IETNotificationBuilderInvoker")]
	public interface IETNotificationBuilder : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk']/interface[@name='ETNotificationBuilder']/method[@name='setupNotificationBuilder' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("setupNotificationBuilder", "(Landroid/content/Context;Landroid/os/Bundle;)Landroid/support/v4/app/NotificationCompat$Builder;", "GetSetupNotificationBuilder_Landroid_content_Context_Landroid_os_Bundle_Handler:Com.Fenbetix.Etpushsdk.IETNotificationBuilderInvoker, Crm.EtSdk.AppAndroid.Binding")]
		global::Android.Support.V4.App.NotificationCompat.Builder SetupNotificationBuilder (global::Android.Content.Context p0, global::Android.OS.Bundle p1);

	}
}
