/*
 * Wraps the Java class registered as com/fenbetix/etpushsdk/event/BeaconRegionEnterEvent only
 * around an existing Java reference, with no public constructor and no members of its own.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BeaconRegionEnterEvent']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BeaconRegionEnterEvent", DoNotGenerateAcw=true)]
	public class BeaconRegionEnterEvent : global::Java.Lang.Object {
		protected BeaconRegionEnterEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
