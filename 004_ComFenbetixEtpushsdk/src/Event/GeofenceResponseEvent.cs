/*
 * Exposes Java event classes and listener interfaces to C# through JNI. GeofenceResponseEvent
 * wraps a Java object. Each of its public methods looks up a JNI method ID once and caches it,
 * packs the arguments into JValue slots, calls into Java and converts the result back. Its static
 * n_ callbacks carry calls from Java into managed overrides. The two Invoker classes wrap a Java
 * object that implements a listener interface so C# can call it; they check the instance type
 * before wrapping and hold a global reference to its class until disposal. The Implementor goes
 * the other way: it is a Java-visible listener that passes each callback to C# event handlers
 * along with a stored sender, and each EventArgs class carries the one event object a handler
 * receives.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Fenbetix.Etpushsdk.Event
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='GeofenceResponseEvent']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/GeofenceResponseEvent", DoNotGenerateAcw=true)]
	public class GeofenceResponseEvent : global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponse, global::Com.Fenbetix.Etpushsdk.Event.IEventFactory {
		/// <summary>
		/// Cache for the Java class handle, filled by the first read of class_ref. It is passed by
		/// ref so FindClass can store the handle there and later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/GeofenceResponseEvent", ref java_class_handle);
			}
		}

		/// <summary>
		/// FromJson and SetDatabaseIds compare GetType() with ThresholdType to learn whether the
		/// object is exactly this wrapper or a managed subclass. In the subclass case they call
		/// this Java class's method nonvirtually, so a managed override that calls base does not
		/// dispatch back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GeofenceResponseEvent); }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new Java object; transfer says
		/// whether the wrapper takes ownership of that reference.
		/// </summary>
		protected GeofenceResponseEvent (global::System.IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='GeofenceResponseEvent']/constructor[@name='GeofenceResponseEvent' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public GeofenceResponseEvent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call received IntPtr.Zero, so a nonzero Handle here means a Java peer is
			// already bound and a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass the Java instance is built from the subclass's own registered
			// type with the no-argument signature, so the Java object reflects the subclass rather
			// than this class.
			if (GetType () != typeof (GeofenceResponseEvent)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is looked up once and kept in a static field, so later
			// constructions skip the JNI lookup.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// SetHandle runs between StartCreateInstance and FinishCreateInstance, so the wrapper
			// already holds the new local reference when the Java constructor runs.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed fromJson callback; it stays null until the
		/// handler method first builds it.
		/// </summary>
		static Delegate cb_fromJson_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on FromJson; the runtime calls it to get the delegate it
		/// binds for Java calls. The delegate is created once and then reused.
		/// </summary>
		static Delegate GetFromJson_Ljava_lang_String_Handler ()
		{
			if (cb_fromJson_Ljava_lang_String_ == null)
				cb_fromJson_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FromJson_Ljava_lang_String_);
			return cb_fromJson_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point when Java calls fromJson on an object with a managed peer. It finds the
		/// managed wrapper for the Java this, converts the Java string, calls the virtual FromJson
		/// and returns the result as a new local handle. DoNotTransfer is used because the incoming
		/// references belong to the Java caller.
		/// </summary>
		static IntPtr n_FromJson_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			GeofenceResponseEvent __this = global::Java.Lang.Object.GetObject<GeofenceResponseEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromJson (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_fromJson_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='GeofenceResponseEvent']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromJson", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/event/GeofenceResponseEvent;", "GetFromJson_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent FromJson (string p0)
		{
			if (id_fromJson_Ljava_lang_String_ == IntPtr.Zero)
				id_fromJson_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fromJson", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/event/GeofenceResponseEvent;");
			// NewString creates a local reference that the finally block deletes, so it is freed
			// even when the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One slot on the stack, matching the single String parameter in the JNI
				// signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent __ret;
				// An exact wrapper uses the cached ID with a virtual call. A subclass looks up the
				// ID against ThresholdClass on every call and calls it nonvirtually.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent> (JNIEnv.CallObjectMethod (Handle,  id_fromJson_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromJson", "(Ljava/lang/String;)Lcom/fenbetix/etpushsdk/event/GeofenceResponseEvent;"), __args), JniHandleOwnership.TransferLocalRef);
				// The returned object was converted with TransferLocalRef, so the wrapper took
				// over the local reference Java handed back.
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed setDatabaseIds callback, built lazily by the
		/// handler method below.
		/// </summary>
		static Delegate cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_Handler ()
		{
			if (cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_ == null)
				cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_);
			return cb_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_;
		}

		/// <summary>
		/// Java-side entry for setDatabaseIds. It wraps the event argument and turns the
		/// java.util.List handle into an IList through JavaList before calling the managed virtual
		/// method.
		/// </summary>
		static void n_SetDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			GeofenceResponseEvent __this = global::Java.Lang.Object.GetObject<GeofenceResponseEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent p0 = global::Java.Lang.Object.GetObject<Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.IList p1 = (global::System.Collections.IList) global::Android.Runtime.JavaList.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetDatabaseIds (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='GeofenceResponseEvent']/method[@name='setDatabaseIds' and count(parameter)=2 and parameter[1][@type='com.fenbetix.etpushsdk.event.GeofenceResponseEvent'] and parameter[2][@type='java.util.List']]"
		[Register ("setDatabaseIds", "(Lcom/fenbetix/etpushsdk/event/GeofenceResponseEvent;Ljava/util/List;)V", "GetSetDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_Handler")]
		public virtual unsafe void SetDatabaseIds (global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent p0, global::System.Collections.IList p1)
		{
			if (id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_ == IntPtr.Zero)
				id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setDatabaseIds", "(Lcom/fenbetix/etpushsdk/event/GeofenceResponseEvent;Ljava/util/List;)V");
			// The managed list is turned into a local Java list handle for the call; the finally
			// block deletes it whether or not the call succeeds.
			IntPtr native_p1 = JavaList.ToLocalJniHandle (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				// p0 is passed as a Java object wrapper directly, so no separate local reference
				// is created or freed for it.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle,  id_setDatabaseIds_Lcom_fenbetix_etpushsdk_event_GeofenceResponseEvent_Ljava_util_List_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDatabaseIds", "(Lcom/fenbetix/etpushsdk/event/GeofenceResponseEvent;Ljava/util/List;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

#pragma warning disable 0169
		// This method is explicitly implemented as a member of an interface
		global::Java.Lang.Object global::Com.Fenbetix.Etpushsdk.Event.IEventFactory.FromJson (string p0)
		{
			// Satisfies IEventFactory's Java.Lang.Object return type by calling the typed FromJson
			// and casting its result through JavaCast.
			global::Java.Lang.Object __ret = this.FromJson (p0).JavaCast<global::Java.Lang.Object> ();
			return __ret;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		// This method is explicitly implemented as a member of an interface
		void global::Com.Fenbetix.Etpushsdk.Event.IEventFactory.SetDatabaseIds (global::Java.Lang.Object p0, global::System.Collections.IList p1)
		{
			// Casts the generic Java object to GeofenceResponseEvent with JavaCast before
			// forwarding to the typed overload that makes the JNI call.
			this.SetDatabaseIds (p0.JavaCast<global::Com.Fenbetix.Etpushsdk.Event.GeofenceResponseEvent> (), p1);
		}
#pragma warning restore 0169

		public void SetDatabaseIds (Java.Lang.Object p0, global::System.Collections.IList p1)
		{
			throw new global::Java.Lang.AbstractMethodError ();
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='AnalyticItemEventListener']"
	[Register ("com/fenbetix/etpushsdk/event/AnalyticItemEventListener", DoNotGenerateAcw=true)]
	internal class IAnalyticItemEventListenerInvoker : global::Java.Lang.Object, IAnalyticItemEventListener {

		/// <summary>
		/// Resolved once, when the type is initialised, and used only by Validate to check incoming
		/// handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/AnalyticItemEventListener");

		/// <summary>
		/// Per-instance global reference to the runtime class of the wrapped Java object. Method
		/// IDs are looked up against it, and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IAnalyticItemEventListenerInvoker); }
		}

		/// <summary>
		/// Returns the managed object bound to a handle, typed as the listener interface.
		/// </summary>
		public static new IAnalyticItemEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAnalyticItemEventListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base call, so a handle whose object does not implement the
		/// listener interface fails with InvalidCastException naming its actual class before the
		/// wrapper takes ownership.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.fenbetix.etpushsdk.event.AnalyticItemEventListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference only if one is held, then zeroes it, so a repeated
		/// Dispose does not delete it twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAnalyticItemEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is promoted to a global one so it
			// outlives the current JNI frame; the local copy is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_;
#pragma warning disable 0169
		static Delegate GetOnAnalyticItemEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_Handler ()
		{
			if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_ == null)
				cb_onEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnalyticItemEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_);
			return cb_onEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_;
		}

		/// <summary>
		/// Java-side entry for the EtAnalyticItemEvent overload of onEvent. It finds the managed
		/// listener for the Java this and passes the wrapped event to OnAnalyticItemEvent.
		/// </summary>
		static void n_OnAnalyticItemEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAnalyticItemEventListener __this = global::Java.Lang.Object.GetObject<IAnalyticItemEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent p0 = global::Java.Lang.Object.GetObject<Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAnalyticItemEvent (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// This ID is per instance rather than static because it is looked up against this
		/// instance's runtime class_ref.
		/// </summary>
		IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_;
		/// <summary>
		/// Both C# methods in this class call a Java method named onEvent; the JNI signature string
		/// alone picks the EtAnalyticItemEvent overload here and the WamaItemEvent one below.
		/// </summary>
		public unsafe void OnAnalyticItemEvent (global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent p0)
		{
			if (id_onEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_ == IntPtr.Zero)
				id_onEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_ = JNIEnv.GetMethodID (class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/EtAnalyticItemEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The call is always virtual; unlike GeofenceResponseEvent there is no ThresholdType
			// check.
			JNIEnv.CallVoidMethod (Handle,  id_onEvent_Lcom_fenbetix_etpushsdk_event_EtAnalyticItemEvent_, __args);
		}

		static Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_;
#pragma warning disable 0169
		static Delegate GetOnWamaItemEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_Handler ()
		{
			if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_ == null)
				cb_onEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnWamaItemEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_);
			return cb_onEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_;
		}

		/// <summary>
		/// Java-side entry for the WamaItemEvent overload of onEvent, forwarding the wrapped event
		/// to OnWamaItemEvent.
		/// </summary>
		static void n_OnWamaItemEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAnalyticItemEventListener __this = global::Java.Lang.Object.GetObject<IAnalyticItemEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenbetix.Etpushsdk.Event.WamaItemEvent p0 = global::Java.Lang.Object.GetObject<Com.Fenbetix.Etpushsdk.Event.WamaItemEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnWamaItemEvent (p0);
		}
#pragma warning restore 0169

		IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_;
		/// <summary>
		/// Calls the WamaItemEvent overload of Java onEvent and caches its ID on the first call.
		/// </summary>
		public unsafe void OnWamaItemEvent (global::Com.Fenbetix.Etpushsdk.Event.WamaItemEvent p0)
		{
			if (id_onEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_ == IntPtr.Zero)
				id_onEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_ = JNIEnv.GetMethodID (class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/WamaItemEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle,  id_onEvent_Lcom_fenbetix_etpushsdk_event_WamaItemEvent_, __args);
		}

	}

	/// <summary>
	/// Carries the EtAnalyticItemEvent from one callback to an OnAnalyticItemEventHandler
	/// subscriber through the read-only P0.
	/// </summary>
	public class AnalyticItemEventEventArgs : global::System.EventArgs
	{
		public AnalyticItemEventEventArgs (global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent p0)
		{
			this.p0 = p0;
		}

		global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent p0;
		public global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Carries the WamaItemEvent from one callback to an OnWamaItemEventHandler subscriber through
	/// P0.
	/// </summary>
	public class WamaItemEventEventArgs : global::System.EventArgs
	{
		public WamaItemEventEventArgs (global::Com.Fenbetix.Etpushsdk.Event.WamaItemEvent p0)
		{
			this.p0 = p0;
		}

		global::Com.Fenbetix.Etpushsdk.Event.WamaItemEvent p0;
		public global::Com.Fenbetix.Etpushsdk.Event.WamaItemEvent P0 {
			get { return p0; }
		}
	}

	/// <summary>
	/// Registered under its own Java name, so Java can hold and call this object as an
	/// AnalyticItemEventListener.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/fenbetix/etpushsdk/event/AnalyticItemEventListenerImplementor")]
	internal sealed class IAnalyticItemEventListenerImplementor : global::Java.Lang.Object, IAnalyticItemEventListener {

		/// <summary>
		/// Object passed as the sender argument to every handler this listener invokes.
		/// </summary>
		object sender;

		/// <summary>
		/// Creates the Java peer from the registered name with the no-argument constructor, then
		/// stores the sender once construction has finished.
		/// </summary>
		public IAnalyticItemEventListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/fenbetix/etpushsdk/event/AnalyticItemEventListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

#pragma warning disable 0649
		public EventHandler<AnalyticItemEventEventArgs> OnAnalyticItemEventHandler;
#pragma warning restore 0649

		public void OnAnalyticItemEvent (global::Com.Fenbetix.Etpushsdk.Event.EtAnalyticItemEvent p0)
		{
			// The handler is copied to a local first, so a subscriber removed between the null
			// check and the call cannot cause a null invocation.
			var __h = OnAnalyticItemEventHandler;
			// With no subscriber the callback is dropped without error.
			if (__h != null)
				__h (sender, new AnalyticItemEventEventArgs (p0));
		}

#pragma warning disable 0649
		public EventHandler<WamaItemEventEventArgs> OnWamaItemEventHandler;
#pragma warning restore 0649

		public void OnWamaItemEvent (global::Com.Fenbetix.Etpushsdk.Event.WamaItemEvent p0)
		{
			var __h = OnWamaItemEventHandler;
			if (__h != null)
				__h (sender, new WamaItemEventEventArgs (p0));
		}

		/// <summary>
		/// True only when neither handler field is set; value must not be null, because both fields
		/// are read from it.
		/// </summary>
		internal static bool __IsEmpty (IAnalyticItemEventListenerImplementor value)
		{
			return value.OnAnalyticItemEventHandler == null && value.OnWamaItemEventHandler == null;
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/interface[@name='BackgroundEventListener']"
	[Register ("com/fenbetix/etpushsdk/event/BackgroundEventListener", DoNotGenerateAcw=true)]
	internal class IBackgroundEventListenerInvoker : global::Java.Lang.Object, IBackgroundEventListener {

		/// <summary>
		/// Resolved once, when the type is initialised, and used by Validate to reject handles that
		/// are not BackgroundEventListener instances.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/BackgroundEventListener");

		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBackgroundEventListenerInvoker); }
		}

		public static new IBackgroundEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBackgroundEventListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.fenbetix.etpushsdk.event.BackgroundEventListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validates the handle first, then keeps a global reference to the object's runtime class
		/// for OnEvent's method lookup.
		/// </summary>
		public IBackgroundEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_;
#pragma warning disable 0169
		static Delegate GetOnEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_Handler ()
		{
			if (cb_onEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_ == null)
				cb_onEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_);
			return cb_onEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_;
		}

		/// <summary>
		/// Java-side entry for onEvent. It wraps the BackgroundEvent handle without taking
		/// ownership and calls the managed listener's OnEvent.
		/// </summary>
		static void n_OnEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IBackgroundEventListener __this = global::Java.Lang.Object.GetObject<IBackgroundEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent p0 = global::Java.Lang.Object.GetObject<Com.Fenbetix.Etpushsdk.Event.BackgroundEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnEvent (p0);
		}
#pragma warning restore 0169

		IntPtr id_onEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_;
		/// <summary>
		/// Caches the onEvent ID per instance on the first call, then makes a virtual call into
		/// Java with the event as the only argument.
		/// </summary>
		public unsafe void OnEvent (global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent p0)
		{
			if (id_onEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_ == IntPtr.Zero)
				id_onEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_ = JNIEnv.GetMethodID (class_ref, "onEvent", "(Lcom/fenbetix/etpushsdk/event/BackgroundEvent;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle,  id_onEvent_Lcom_fenbetix_etpushsdk_event_BackgroundEvent_, __args);
		}

	}

	/// <summary>
	/// Carries one BackgroundEvent to an event subscriber through the read-only P0.
	/// </summary>
	public class BackgroundEventEventArgs : global::System.EventArgs
	{
		public BackgroundEventEventArgs (global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent p0)
		{
			this.p0 = p0;
		}

		global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent p0;
		public global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent P0 {
			get { return p0; }
		}
	}
}
