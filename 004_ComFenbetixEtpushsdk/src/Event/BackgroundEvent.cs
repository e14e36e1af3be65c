/*
 * Wraps a Java event object that holds a boolean and a long. It is created from C# either with
 * both values or with the boolean alone, through the Java constructors with signatures "(ZJ)V" and
 * "(Z)V". IsInBackground and TimeWentInBackground call the Java getters, resolving each method ID
 * once and caching it in a static field. Each getter also has a static callback and a handler
 * method named in its Register attribute, through which Java can reach the C# property. This lets
 * an override in a C# subclass answer calls made from either side.
 */
using System;
using Android.Runtime;

namespace Com.Fenbetix.Etpushsdk.Event {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BackgroundEvent']"
	[global::Android.Runtime.Register ("com/fenbetix/etpushsdk/event/BackgroundEvent", DoNotGenerateAcw=true)]
	public class BackgroundEvent : global::Java.Lang.Object {

		/// <summary>
		/// Class handle, zero until class_ref first runs FindClass, then reused by every
		/// constructor and getter.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/fenbetix/etpushsdk/event/BackgroundEvent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BackgroundEvent); }
		}

		protected BackgroundEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_ZJ;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BackgroundEvent']/constructor[@name='BackgroundEvent' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='long']]"
		[Register (".ctor", "(ZJ)V", "")]
		public unsafe BackgroundEvent (bool p0, long p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The arguments sit in a stack array that lives only for this constructor call.
			// StartCreateInstance and FinishCreateInstance both get the same array, in the order
			// the signature lists them: boolean first, long second.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// A C# subclass gets a Java object of its own registered class, found from its type
			// and the signature, rather than from class_ref.
			if (GetType () != typeof (BackgroundEvent)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(ZJ)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(ZJ)V", __args);
			return;
			}

			if (id_ctor_ZJ == IntPtr.Zero)
				id_ctor_ZJ = JNIEnv.GetMethodID (class_ref, "<init>", "(ZJ)V");
			// Handle must be set from the allocated local reference before FinishCreateInstance
			// runs the Java constructor on it.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_ZJ, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_ZJ, __args);
		}

		static IntPtr id_ctor_Z;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BackgroundEvent']/constructor[@name='BackgroundEvent' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register (".ctor", "(Z)V", "")]
		public unsafe BackgroundEvent (bool p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Same steps as the two-argument constructor, with a one-element array and its own
			// cached constructor ID.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () != typeof (BackgroundEvent)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Z)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Z)V", __args);
			return;
			}

			if (id_ctor_Z == IntPtr.Zero)
				id_ctor_Z = JNIEnv.GetMethodID (class_ref, "<init>", "(Z)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Z, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Z, __args);
		}

		/// <summary>
		/// Kept in a static field so the delegate is built once and stays referenced after it is
		/// handed out.
		/// </summary>
		static Delegate cb_isInBackground;
#pragma warning disable 0169
		static Delegate GetIsInBackgroundHandler ()
		{
			if (cb_isInBackground == null)
				cb_isInBackground = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInBackground);
			return cb_isInBackground;
		}

		/// <summary>
		/// Entry point for calls from Java: it finds the C# wrapper for the Java object without
		/// taking over its reference and returns the property, so the Java caller gets the result
		/// of any C# override.
		/// </summary>
		static bool n_IsInBackground (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInBackground;
		}
#pragma warning restore 0169

		static IntPtr id_isInBackground;
		public virtual unsafe bool IsInBackground {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BackgroundEvent']/method[@name='isInBackground' and count(parameter)=0]"
			[Register ("isInBackground", "()Z", "GetIsInBackgroundHandler")]
			get {
				if (id_isInBackground == IntPtr.Zero)
					id_isInBackground = JNIEnv.GetMethodID (class_ref, "isInBackground", "()Z");
				// An exact BackgroundEvent gets a normal virtual call. A C# subclass gets a
				// non-virtual call on ThresholdClass, so a subclass override that calls the base
				// getter does not dispatch back into itself and recurse.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isInBackground);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInBackground", "()Z"));
			}
		}

		static Delegate cb_getTimeWentInBackground;
#pragma warning disable 0169
		static Delegate GetGetTimeWentInBackgroundHandler ()
		{
			if (cb_getTimeWentInBackground == null)
				cb_getTimeWentInBackground = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimeWentInBackground);
			return cb_getTimeWentInBackground;
		}

		static long n_GetTimeWentInBackground (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent __this = global::Java.Lang.Object.GetObject<global::Com.Fenbetix.Etpushsdk.Event.BackgroundEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TimeWentInBackground;
		}
#pragma warning restore 0169

		static IntPtr id_getTimeWentInBackground;
		public virtual unsafe long TimeWentInBackground {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.fenbetix.etpushsdk.event']/class[@name='BackgroundEvent']/method[@name='getTimeWentInBackground' and count(parameter)=0]"
			[Register ("getTimeWentInBackground", "()J", "GetGetTimeWentInBackgroundHandler")]
			get {
				// Same pattern as IsInBackground, returning the Java long through the "()J"
				// signature.
				if (id_getTimeWentInBackground == IntPtr.Zero)
					id_getTimeWentInBackground = JNIEnv.GetMethodID (class_ref, "getTimeWentInBackground", "()J");
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod  (Handle, id_getTimeWentInBackground);
				else
					return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeWentInBackground", "()J"));
			}
		}

	}
}
