/*
 * Connects a Java archive listener interface with managed code in both directions. The invoker
 * wraps a Java object implementing the interface and forwards managed calls to it through JNI,
 * while the static n_ methods take calls arriving from Java, turn handles into managed objects and
 * strings, and call the managed implementation. ArchiveStarted and ArchiveStopped share one
 * implementor, held through weak_implementor_SetArchiveListener and registered with
 * SetArchiveListener; its handler fields decide when the listener is registered or cleared. Each
 * callback is repackaged as an EventArgs object raised with the Session as sender.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ArchiveListener']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$ArchiveListener", DoNotGenerateAcw=true)]
	internal partial class IArchiveListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.IArchiveListener {

		/// <summary>
		/// Global reference to the wrapped object's own runtime class rather than the interface,
		/// kept per instance because wrapped objects can differ in class; the instance method IDs
		/// below are looked up on it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer already bound to the handle or wraps it, with transfer saying
		/// whether the caller's reference is handed over.
		/// </summary>
		public static global::Com.Sytalia.Android.Session.IArchiveListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IArchiveListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs as the base-constructor argument, so a handle whose Java object is not an
			// instance of the listener interface is rejected with InvalidCastException naming both
			// types before the base class takes the handle.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.Session.ArchiveListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The class reference is deleted once and the field zeroed, so a repeated Dispose
			// skips the delete before the base releases the object handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IArchiveListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference tied to the current JNI frame, so a global
			// reference is taken for class_ref and the local one freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IArchiveListenerInvoker); }
		}

		static Delegate cb_onArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Builds the JNI-callable delegate for n_OnArchiveStarted on first request and caches
			// it in the static field; the handler string in the Register attribute of
			// IArchiveListener.OnArchiveStarted names this getter.
			if (cb_onArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_);
			return cb_onArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OnArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// Entry point for calls from Java: the listener and argument handles are borrowed, so
			// DoNotTransfer leaves their release to the JVM, and both Java strings become managed
			// strings before the managed OnArchiveStarted runs.
			global::Com.Sytalia.Android.Session.IArchiveListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IArchiveListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnArchiveStarted (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void OnArchiveStarted (global::Com.Sytalia.Android.Session p0, string p1, string p2)
		{
			// The method ID is looked up by name and JNI signature on first call and cached per
			// instance, since it belongs to this instance's class_ref.
			if (id_onArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_onArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onArchiveStarted", "(Lcom/sytalia/android/Session;Ljava/lang/String;Ljava/lang/String;)V");
			// Each string becomes a new Java local reference; the finally block deletes both even
			// when the Java method throws, so repeated calls do not pile up local references.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// The stack-allocated JValue array holds arguments in Java signature order: the
				// Session, then the first and second string.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				JNIEnv.CallVoidMethod (Handle, id_onArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate cb_onArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_Handler ()
		{
			if (cb_onArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_ == null)
				cb_onArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_);
			return cb_onArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_;
		}

		static void n_OnArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Same conversion as the started callback, with one string argument instead of two.
			global::Com.Sytalia.Android.Session.IArchiveListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IArchiveListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnArchiveStopped (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_;
		public unsafe void OnArchiveStopped (global::Com.Sytalia.Android.Session p0, string p1)
		{
			if (id_onArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_ == IntPtr.Zero)
				id_onArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onArchiveStopped", "(Lcom/sytalia/android/Session;Ljava/lang/String;)V");
			// One local reference for the single string, freed in the finally block below.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod (Handle, id_onArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Resolved once when the type is initialised; Validate checks every incoming handle
		/// against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/Session$ArchiveListener");
	}

		/// <summary>
		/// Holds the onArchiveStarted arguments as received: P0 the Session, P1 and P2 the two
		/// strings in Java argument order.
		/// </summary>
		public class ArchiveStartedEventArgs : global::System.EventArgs {

			public ArchiveStartedEventArgs (global::Com.Sytalia.Android.Session p0, string p1, string p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}

			string p2;
			public string P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Holds the onArchiveStopped arguments: P0 the Session and P1 the string.
		/// </summary>
		public class ArchiveStoppedEventArgs : global::System.EventArgs {

			public ArchiveStoppedEventArgs (global::Com.Sytalia.Android.Session p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ArchiveListener']"
		[Register ("com/sytalia/android/Session$ArchiveListener", "", "Com.Sytalia.Android.Session/IArchiveListenerInvoker")]
		public interface IArchiveListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {

			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ArchiveListener']/method[@name='onArchiveStarted' and count(parameter)=3 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
			[Register ("onArchiveStarted", "(Lcom/sytalia/android/Session;Ljava/lang/String;Ljava/lang/String;)V", "GetOnArchiveStarted_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Handler:Com.Sytalia.Android.Session/IArchiveListenerInvoker, Xamarin.SytaLia.Android")]
			void OnArchiveStarted (global::Com.Sytalia.Android.Session p0, string p1, string p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ArchiveListener']/method[@name='onArchiveStopped' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='java.lang.String']]"
			[Register ("onArchiveStopped", "(Lcom/sytalia/android/Session;Ljava/lang/String;)V", "GetOnArchiveStopped_Lcom_sytalia_android_Session_Ljava_lang_String_Handler:Com.Sytalia.Android.Session/IArchiveListenerInvoker, Xamarin.SytaLia.Android")]
			void OnArchiveStopped (global::Com.Sytalia.Android.Session p0, string p1);

		}

		/// <summary>
		/// When no live implementor is held in weak_implementor_SetArchiveListener, EventHelper
		/// creates one through __CreateIArchiveListenerImplementor and registers it with
		/// SetArchiveListener; the delegate is then appended to OnArchiveStartedHandler.
		/// </summary>
		public event EventHandler<ArchiveStartedEventArgs> ArchiveStarted {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IArchiveListener, Session.IArchiveListenerImplementor>(
						ref weak_implementor_SetArchiveListener,
						__CreateIArchiveListenerImplementor,
						SetArchiveListener,
						__h => __h.OnArchiveStartedHandler += value);
			}
			// Removing detaches the delegate and, once __IsEmpty finds no handler for either
			// archive event, calls SetArchiveListener(null). Example: with one handler on each
			// event, removing the ArchiveStarted one keeps the listener registered; removing the
			// ArchiveStopped one as well clears it.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IArchiveListener, Session.IArchiveListenerImplementor>(
						ref weak_implementor_SetArchiveListener,
						Session.IArchiveListenerImplementor.__IsEmpty,
						__v => { SetArchiveListener (null); },
						__h => __h.OnArchiveStartedHandler -= value);
			}
		}

		/// <summary>
		/// Uses the same implementor and registration as ArchiveStarted, so both events arrive
		/// through one Java listener object.
		/// </summary>
		public event EventHandler<ArchiveStoppedEventArgs> ArchiveStopped {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IArchiveListener, Session.IArchiveListenerImplementor>(
						ref weak_implementor_SetArchiveListener,
						__CreateIArchiveListenerImplementor,
						SetArchiveListener,
						__h => __h.OnArchiveStoppedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IArchiveListener, Session.IArchiveListenerImplementor>(
						ref weak_implementor_SetArchiveListener,
						Session.IArchiveListenerImplementor.__IsEmpty,
						__v => { SetArchiveListener (null); },
						__h => __h.OnArchiveStoppedHandler -= value);
			}
		}

		/// <summary>
		/// Passes this Session as sender, so archive handlers receive it as their sender argument.
		/// </summary>
		Session.IArchiveListenerImplementor __CreateIArchiveListenerImplementor ()
		{
			return new Session.IArchiveListenerImplementor (this);
		}
	}
}
