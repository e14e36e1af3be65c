/*
 * Wraps a Java beacon response event and exposes its Java methods fromJson and setDatabaseIds to
 * managed code. They are reachable both through typed public methods and through explicit
 * IEventFactory members that accept general Java objects and forward to the typed ones. The public
 * constructor creates the backing Java object, while the protected one wraps an existing one.
 * Calls into Java turn managed strings and lists into local JNI references and release them in
 * finally blocks. The static n_ methods and their lazily built delegates carry calls from Java
 * into managed subclasses that override these methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event {
// Metadata.xml XPath class reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BeaconResponseEvent']"
[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BeaconResponseEvent", DoNotGenerateAcw=true)]
public class BeaconResponseEvent : global::Com.Fenbetix.Etpushsdk.Event.BeaconResponse, global::Com.Fenbetix.Etpushsdk.Event.IEventFactory {
	/// <summary>
	/// Cached Java class reference, filled by class_ref on its first lookup; hides the base
	/// wrapper's field so this class keeps its own.
	/// </summary>
	internal new static IntPtr java_class_handle;

	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/BeaconResponseEvent", ref java_class_handle);
		}
	}

	/// <summary>
	/// Each method compares GetType() with ThresholdType to choose between virtual calls for this
	/// exact type and non-virtual calls on ThresholdClass for managed subclasses.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (BeaconResponseEvent); }
	}

	protected BeaconResponseEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	static IntPtr id_ctor;
	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BeaconResponseEvent']/constructor[@name='BeaconResponseEvent' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe BeaconResponseEvent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The base constructor is handed a zero handle, so no Java object exists yet unless a base
		// constructor already bound one; in that case nothing more is created.
		if (Handle != IntPtr.Zero)
			return;

		// For a managed subclass, the Java object is created from the managed type, so the
		// subclass's own Java peer is instantiated rather than this class.
		if (GetType () != typeof (BeaconResponseEvent)) {
			SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "()V"),
					JniHandleOwnership.TransferLocalRef);
			// Creation happens in two steps: SetHandle stores the new local reference with
			// TransferLocalRef before FinishCreateInstance runs the Java constructor, so the
			// wrapper already owns the object while it is constructed.
			JNIEnv.FinishCreateInstance (Handle, "()V");
			return;
		}

		// For this exact type, the no-argument constructor ID is looked up once and reused.
		if (id_ctor == IntPtr.Zero)
			id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
		SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor),
				JniHandleOwnership.TransferLocalRef);
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
	}

	static Delegate cb_fromJson_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetFromJson_Ljava_lang_String_Handler ()
	{
		if (cb_fromJson_Ljava_lang_String_ == null)
			cb_fromJson_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FromJson_Ljava_lang_String_);
		return cb_fromJson_Ljava_lang_String_;
	}

	/// <summary>
	/// Entry from Java: reads the incoming string without taking over its reference, calls FromJson
	/// on the managed object, and returns the result as a new local reference for Java to take.
	/// </summary>
	static IntPtr n_FromJson_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromJson (p0));
		return __ret;
	}
#pragma warning restore 0169

	static IntPtr id_fromJson_Ljava_lang_String_;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BeaconResponseEvent']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("fromJson", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/event/BeaconResponseEvent;", "GetFromJson_Ljava_lang_String_Handler")]
	public virtual unsafe global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent FromJson (string p0)
	{
		if (id_fromJson_Ljava_lang_String_ == IntPtr.Zero)
			id_fromJson_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fromJson", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/event/BeaconResponseEvent;");
		// The managed string becomes a new Java string whose local reference is deleted in
		// finally, so it is released even when the call throws.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		try {
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent __ret;
			// The returned Java object is wrapped with TransferLocalRef, so the wrapper takes over
			// the local reference the call produced. Subclasses use a non-virtual call on
			// ThresholdClass, so a managed override that calls base does not loop back through
			// n_FromJson.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent> (JNIEnv.CallObjectMethod  (Handle, id_fromJson_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromJson", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/event/BeaconResponseEvent;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		} finally {
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	static Delegate cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_;
#pragma warning disable 0169
	static Delegate GetSetDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_Handler ()
	{
		if (cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_ == null)
			cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_);
		return cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_;
	}

	/// <summary>
	/// Entry from Java: wraps this object, the event and the Java list without taking over any of
	/// their references, then calls SetDatabaseIds so that a managed override receives managed
	/// types.
	/// </summary>
	static void n_SetDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent p0 = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::System.Collections.IList p1 = (global::System.Collections.IList) global::Android.Runtime.JavaList.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.SetDatabaseIds (p0, p1);
	}
#pragma warning restore 0169

	static IntPtr id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BeaconResponseEvent']/method[@name='setDatabaseIds' and count(parameter)=2 and parameter[1][@type='com.fenbetix.etpushsdk.event.BeaconResponseEvent'] and parameter[2][@type='java.util.List']]"
	[Register ("setDatabaseIds", "(Lcom/fenbetix/etpushsdk/event/BeaconResponseEvent;Ljava/util/List;)V", "GetSetDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_Handler")]
	public virtual unsafe void SetDatabaseIds (global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent p0, global::System.Collections.IList p1)
	{
		if (id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_ == IntPtr.Zero)
			id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setDatabaseIds", "(Lcom/fenbetix/etpushsdk/event/BeaconResponseEvent;Ljava/util/List;)V");
		// The managed list becomes a Java list reference, which is passed as the second argument
		// and deleted in finally once the call returns or throws.
		IntPtr native_p1 = JavaList.ToLocalJniHandle (p1);
		try {
			JValue* __args = stackalloc JValue [2];
			// p0 is passed by its wrapper's Java handle, so unlike the list it needs no conversion
			// or cleanup.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_BeaconResponseEvent_Ljava_util_List_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDatabaseIds", "(Lcom/fenbetix/etpushsdk/event/BeaconResponseEvent;Ljava/util/List;)V"), __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}

	// Metadata.xml XPath interface implementation: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BeaconResponseEvent']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	Java.Lang.Object Com.Fenbetix.Etpushsdk.Event.IEventFactory.FromJson (string p0)
	{
		// Meets the interface's Java.Lang.Object return type by forwarding to the typed FromJson.
		return this.FromJson (p0);
	}

	// Metadata.xml XPath interface implementation: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BeaconResponseEvent']/method[@name='setDatabaseIds' and count(parameter)=2 and parameter[1][@type='com.fenbetix.etpushsdk.event.BeaconResponseEvent'] and parameter[2][@type='java.util.List']]"
	void Com.Fenbetix.Etpushsdk.Event.IEventFactory.SetDatabaseIds (Java.Lang.Object p0, IList p1)
	{
		// The interface accepts any Java object, so p0 is converted to this class with JavaCast
		// before the typed SetDatabaseIds is called.
		var __p0 = global::Java.Interop.JavaObjectExtensions.JavaCast<global::Com.Fenbetix.Etpushsdk.Event.BeaconResponseEvent> (p0);
		this.SetDatabaseIds (__p0, p1);
	}

}
}
