/*
 * Wraps the Java class registered as com/fenbetix/etpushsdk/event/BeaconRegionExitEvent only
 * around an existing Java reference, with no public constructor and no members of its own.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BeaconRegionExitEvent']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BeaconRegionExitEvent", DoNotGenerateAcw=true)]
	public class BeaconRegionExitEvent : global::Java.Lang.Object {
		protected BeaconRegionExitEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
