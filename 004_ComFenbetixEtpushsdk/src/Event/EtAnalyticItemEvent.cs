/*
 * Wraps a Java list type so .NET code can create it, read and replace its list of integer database
 * ids, build an instance from a JSON string, and attach ids to another instance, all through JNI
 * calls into the Java VM. Each Java method gets a method id that is looked up once and then
 * cached. Each method also gets a static handler and an n_ callback, which the runtime uses when
 * Java calls back into a .NET subclass override. Every member compares the runtime type with
 * ThresholdType to choose between a virtual call and a nonvirtual call. The IEventFactory members
 * cast their arguments or results and then forward to the typed methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Com.Fenbetix.Etpushsdk.Event;
using Java.Interop;

namespace Com.Fenbetix.Etpushsdk.Event {
        [global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/EtAnalyticItemEvent", DoNotGenerateAcw=true)]
        public class EtAnalyticItemEvent : global::Java.Util.ArrayList, global::Com.Fenbetix.Etpushsdk.Event.IEventFactory {
		/// <summary>
		/// Starts as zero and is filled in by the first class_ref access. After that, FindClass
		/// reuses the cached class reference. The `new` modifier hides the inherited ArrayList
		/// handle so that lookups target this Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/EtAnalyticItemEvent", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType drive dispatch in every member below. When GetType()
		/// equals ThresholdType, the call goes through the cached id as a virtual call. Otherwise,
		/// the Java implementation in ThresholdClass is called nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EtAnalyticItemEvent); }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists. The
		/// transfer argument says whether this wrapper takes ownership of the given JNI reference.
		/// </summary>
		protected EtAnalyticItemEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='EtAnalyticItemEvent']/constructor[@name='EtAnalyticItemEvent' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public EtAnalyticItemEvent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java instance already backs this wrapper. Creating a
			// second one would leave it orphaned, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A .NET subclass must be created from its own Java peer type so that Java can
				// reach its overrides. Using the cached id_ctor would build the base Java type
				// instead.
				if (GetType () != typeof (EtAnalyticItemEvent)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor id is looked up once and reused by every later construction of
				// the exact base type.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Holds the delegate in a static field so it is built once and stays alive while Java may
		/// call it.
		/// </summary>
		static Delegate cb_getDatabaseIds;
#pragma warning disable 0169
		static Delegate GetGetDatabaseIdsHandler ()
		{
			if (cb_getDatabaseIds == null)
				cb_getDatabaseIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDatabaseIds);
			return cb_getDatabaseIds;
		}

		/// <summary>
		/// Entered from Java when getDatabaseIds runs on an instance whose .NET type overrides
		/// DatabaseIds. The wrapper lookup uses DoNotTransfer because Java still owns native__this.
		/// The managed list is returned as a new local reference.
		/// </summary>
		static IntPtr n_GetDatabaseIds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (__this.DatabaseIds);
		}
#pragma warning restore 0169

		static Delegate cb_setDatabaseIds_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetDatabaseIds_Ljava_util_List_Handler ()
		{
			if (cb_setDatabaseIds_Ljava_util_List_ == null)
				cb_setDatabaseIds_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDatabaseIds_Ljava_util_List_);
			return cb_setDatabaseIds_Ljava_util_List_;
		}

		static void n_SetDatabaseIds_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because the argument reference belongs to the Java caller and
			// must not be released here.
			global::System.Collections.Generic.IList<global::Java.Lang.Integer> p0 = JavaList<global::Java.Lang.Integer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DatabaseIds = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getDatabaseIds;
		static IntPtr id_setDatabaseIds_Ljava_util_List_;
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Lang.Integer> DatabaseIds {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='EtAnalyticItemEvent']/method[@name='getDatabaseIds' and count(parameter)=0]"
			[Register ("getDatabaseIds", "()Ljava/util/List;", "GetGetDatabaseIdsHandler")]
			get {
				if (id_getDatabaseIds == IntPtr.Zero)
					id_getDatabaseIds = JNIEnv.GetMethodID (class_ref, "getDatabaseIds", "()Ljava/util/List;");
				// For a plain EtAnalyticItemEvent the types match, so the cached id is used for a
				// virtual call. For a subclass that overrides DatabaseIds, a virtual call would be
				// routed back into the override through n_GetDatabaseIds. The base Java getter is
				// therefore called nonvirtually, and its method id is resolved on each call.
				if (GetType () == ThresholdType)
					return JavaList<global::Java.Lang.Integer>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getDatabaseIds), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<global::Java.Lang.Integer>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDatabaseIds", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='EtAnalyticItemEvent']/method[@name='setDatabaseIds' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.Integer&gt;']]"
			[Register ("setDatabaseIds", "(Ljava/util/List;)V", "GetSetDatabaseIds_Ljava_util_List_Handler")]
			set {
				if (id_setDatabaseIds_Ljava_util_List_ == IntPtr.Zero)
					id_setDatabaseIds_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setDatabaseIds", "(Ljava/util/List;)V");
				// Converts the managed list into a temporary local JNI reference. The finally
				// block deletes it even if the Java call throws, so repeated sets do not pile up
				// local references.
				IntPtr native_p0 = JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (value);
				try {
					// Allocates one argument slot on the stack. It is only valid for the duration
					// of this call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setDatabaseIds_Ljava_util_List_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDatabaseIds", "(Ljava/util/List;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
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
		/// Entered from Java for fromJson on an overriding subclass. The Java string is read
		/// without taking ownership, and the managed FromJson result is returned as a new local
		/// reference.
		/// </summary>
		static IntPtr n_FromJson_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromJson (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_fromJson_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='EtAnalyticItemEvent']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/event/EtAnalyticItemEvent;", "GetFromJson_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent FromJson (string p0)
		{
			if (id_fromJson_Ljava_lang_String_ == IntPtr.Zero)
				id_fromJson_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fromJson", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/event/EtAnalyticItemEvent;");
			// NewString creates a local reference to a Java copy of p0. The finally block below
			// releases it once the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent __ret;
				// Both branches wrap the returned object with TransferLocalRef, so the managed
				// wrapper owns the reference the Java method hands back.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent> (JNIEnv.CallObjectMethod  (Handle, id_fromJson_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromJson", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/event/EtAnalyticItemEvent;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_Handler ()
		{
			if (cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_ == null)
				cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_);
			return cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_;
		}

		/// <summary>
		/// Entered from Java for the two-argument setDatabaseIds on an overriding subclass. Both
		/// arguments are looked up without taking ownership and then passed to the managed
		/// overload.
		/// </summary>
		static void n_SetDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent p0 = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java parameter is a raw List, so the non-generic JavaList is used and the result
			// is cast to IList.
			global::System.Collections.IList p1 = (global::System.Collections.IList) JavaList.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetDatabaseIds (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='EtAnalyticItemEvent']/method[@name='setDatabaseIds' and count(parameter)=2 and parameter[1][@type='com.fenbetix.etpushsdk.event.EtAnalyticItemEvent'] and parameter[2][@type='java.util.List']]"
		[Register ("setDatabaseIds", "(Lcom/fenbetix/etpushsdk/event/EtAnalyticItemEvent;Ljava/util/List;)V", "GetSetDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_Handler")]
		public virtual unsafe void SetDatabaseIds (global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent p0, global::System.Collections.IList p1)
		{
			if (id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_ == IntPtr.Zero)
				id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setDatabaseIds", "(Lcom/fenbetix/etpushsdk/event/EtAnalyticItemEvent;Ljava/util/List;)V");
			// Only the list needs a temporary local reference. p0 is already a Java-backed wrapper
			// whose handle JValue uses directly, so nothing is deleted for it.
			IntPtr native_p1 = JavaList.ToLocalJniHandle (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Ljava_util_List_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDatabaseIds", "(Lcom/fenbetix/etpushsdk/event/EtAnalyticItemEvent;Ljava/util/List;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Satisfies IEventFactory.FromJson by calling the typed FromJson. The result is then
		/// JavaCast to Java.Lang.Object to match the interface's return type.
		/// </summary>
		global::Java.Lang.Object global::Com.Fenbetix.Etpushsdk.Event.IEventFactory.FromJson (string p0)
		{
			return this.FromJson (p0).JavaCast<global::Java.Lang.Object> ();
		}
		/// <summary>
		/// Satisfies IEventFactory.SetDatabaseIds by JavaCasting p0 to EtAnalyticItemEvent and
		/// forwarding to the typed overload, which reaches the Java two-argument setDatabaseIds.
		/// </summary>
		void global::Com.Fenbetix.Etpushsdk.Event.IEventFactory.SetDatabaseIds (global::Java.Lang.Object p0, global::System.Collections.IList p1)
		{
			SetDatabaseIds (p0.JavaCast<global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent> (), p1);
		}

		public void SetDatabaseIds (global::Java.Lang.Object p0, global::System.Collections.IList p1)
		{
			throw new global::Java.Lang.AbstractMethodError ();
		}
		}
}
