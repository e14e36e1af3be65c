/*
 * Exposes a Java beacon ranging event object to managed code as a wrapper whose Proximity, Rssi
 * and TxPower members pass each get or set through JNI to the Java getters and setters. Each
 * member caches its Java method ID on first use. It calls virtually when the instance's runtime
 * type is exactly this class, and non-virtually against this class for managed subclasses. The
 * static n_ methods and their lazily built delegates carry calls the other way: when Java invokes
 * one of these methods on an object backed by a managed subclass, they find the managed wrapper
 * and forward to its member, so managed overrides take effect.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event {
// Metadata.xml XPath class reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BeaconRegionRangeEvent']"
[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BeaconRegionRangeEvent", DoNotGenerateAcw=true)]
public class BeaconRegionRangeEvent : global::Java.Lang.Object {
	/// <summary>
	/// Holds the Java class reference that class_ref fills on its first lookup and reuses
	/// afterwards; new hides the base wrapper's field of the same name so this class keeps its own.
	/// </summary>
	internal new static IntPtr java_class_handle;


	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/BeaconRegionRangeEvent", ref java_class_handle);
		}
	}

	/// <summary>
	/// ThresholdClass and ThresholdType mark this wrapper's place in the hierarchy: every member
	/// compares GetType() with ThresholdType to choose virtual or non-virtual dispatch, and uses
	/// ThresholdClass as the class for the non-virtual call.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (BeaconRegionRangeEvent); }
	}

	/// <summary>
	/// Wraps an existing Java object; transfer says whether this wrapper takes over the given JNI
	/// reference or leaves it with the caller.
	/// </summary>
	protected BeaconRegionRangeEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	static Delegate cb_getProximity;
	static Delegate cb_setProximity_I;
#pragma warning disable 0169
	/// <summary>
	/// Builds the callback delegate once and keeps it in cb_getProximity; the Register attribute on
	/// the Proximity getter names this method.
	/// </summary>
	static Delegate GetGetProximityHandler ()
	{
		if (cb_getProximity == null)
			cb_getProximity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetProximity);
		return cb_getProximity;
	}

	/// <summary>
	/// Entry from Java: finds the managed wrapper for the Java object without taking over its
	/// reference, then reads Proximity, which reaches a managed override if there is one.
	/// </summary>
	static int n_GetProximity (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.Proximity;
	}

	static Delegate GetSetProximity_IHandler ()
	{
		if (cb_setProximity_I == null)
			cb_setProximity_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetProximity_I);
		return cb_setProximity_I;
	}

	static void n_SetProximity_I (IntPtr jnienv, IntPtr native__this, int p0)
	{
		global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Proximity = p0;
	}
#pragma warning restore 0169

	static IntPtr id_getProximity;
	static IntPtr id_setProximity_I;
	public virtual unsafe int Proximity {
		[Register ("getProximity", "()I", "GetGetProximityHandler")]
		get {
			// The method ID is looked up once against class_ref and reused by later calls on every
			// instance.
			if (id_getProximity == IntPtr.Zero)
				id_getProximity = JNIEnv.GetMethodID (class_ref, "getProximity", "()I");

			// A managed subclass may override Proximity and call base. A virtual Java call would
			// then reach the subclass's Java peer and come back through n_GetProximity. For
			// subclasses the call is therefore made non-virtually against ThresholdClass, and that
			// method ID is looked up on each call rather than cached.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_getProximity);
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getProximity", "()I"));
		}
		[Register ("setProximity", "(I)V", "GetSetProximity_IHandler")]
		set {
			if (id_setProximity_I == IntPtr.Zero)
				id_setProximity_I = JNIEnv.GetMethodID (class_ref, "setProximity", "(I)V");
			// One stack slot holds the int argument for the JNI call and lasts only for this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setProximity_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setProximity", "(I)V"), __args);
		}
	}

	static Delegate cb_getRssi;
	static Delegate cb_setRssi_I;
#pragma warning disable 0169
	static Delegate GetGetRssiHandler ()
	{
		if (cb_getRssi == null)
			cb_getRssi = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRssi);
		return cb_getRssi;
	}

	static int n_GetRssi (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.Rssi;
	}

	static Delegate GetSetRssi_IHandler ()
	{
		if (cb_setRssi_I == null)
			cb_setRssi_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRssi_I);
		return cb_setRssi_I;
	}

	static void n_SetRssi_I (IntPtr jnienv, IntPtr native__this, int p0)
	{
		global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Rssi = p0;
	}
#pragma warning restore 0169

	static IntPtr id_getRssi;
	static IntPtr id_setRssi_I;
	/// <summary>
	/// Follows the same pattern as Proximity: a cached method ID, virtual dispatch for this exact
	/// type, and non-virtual dispatch for subclasses.
	/// </summary>
	public virtual unsafe int Rssi {
		[Register ("getRssi", "()I", "GetGetRssiHandler")]
		get {
			if (id_getRssi == IntPtr.Zero)
				id_getRssi = JNIEnv.GetMethodID (class_ref, "getRssi", "()I");

			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_getRssi);
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRssi", "()I"));
		}
		[Register ("setRssi", "(I)V", "GetSetRssi_IHandler")]
		set {
			if (id_setRssi_I == IntPtr.Zero)
				id_setRssi_I = JNIEnv.GetMethodID (class_ref, "setRssi", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setRssi_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRssi", "(I)V"), __args);
		}
	}

	static Delegate cb_getTxPower;
#pragma warning disable 0169
	static Delegate GetGetTxPowerHandler ()
	{
		if (cb_getTxPower == null)
			cb_getTxPower = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetTxPower);
		return cb_getTxPower;
	}

	/// <summary>
	/// Called from Java for getTxPower; returns the double from the managed TxPower getter.
	/// </summary>
	static double n_GetTxPower (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.TxPower;
	}
#pragma warning restore 0169

	static IntPtr id_getTxPower;
	static Delegate cb_setTxPower_I;
#pragma warning disable 0169
	static Delegate GetSetTxPower_IHandler ()
	{
		if (cb_setTxPower_I == null)
			cb_setTxPower_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTxPower_I);
		return cb_setTxPower_I;
	}

	/// <summary>
	/// Forwards a Java setTxPower call to the managed SetTxPower method, because TxPower has no set
	/// accessor.
	/// </summary>
	static void n_SetTxPower_I (IntPtr jnienv, IntPtr native__this, int p0)
	{
		global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconRegionRangeEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.SetTxPower (p0);
	}
#pragma warning restore 0169

	static IntPtr id_setTxPower_I;
	/// <summary>
	/// TxPower has only a getter: the Java getter returns a double while setTxPower takes an int,
	/// so the setter is exposed as the separate SetTxPower method.
	/// </summary>
	public virtual double TxPower {
		[Register ("getTxPower", "()D", "GetGetTxPowerHandler")]
		get {
			if (id_getTxPower == IntPtr.Zero)
				id_getTxPower = JNIEnv.GetMethodID (class_ref, "getTxPower", "()D");

			if (GetType () == ThresholdType)
				return JNIEnv.CallDoubleMethod (Handle, id_getTxPower);
			else
				return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTxPower", "()D"));
		}
	}

	/// <summary>
	/// Passes p0 as the single int argument of setTxPower. For example, SetTxPower(4) puts 4 in the
	/// one JValue slot and, for this exact type, calls the cached method ID virtually.
	/// </summary>
	[Register ("setTxPower", "(I)V", "GetSetTxPower_IHandler")]
	public virtual unsafe void SetTxPower (int p0)
	{
		if (id_setTxPower_I == IntPtr.Zero)
			id_setTxPower_I = JNIEnv.GetMethodID (class_ref, "setTxPower", "(I)V");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		if (GetType () == ThresholdType)
			JNIEnv.CallVoidMethod  (Handle, id_setTxPower_I, __args);
		else
			JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTxPower", "(I)V"), __args);
	}

}
}
