/*
 * Bridges a Java signal listener whose one method takes the Session, two strings and a Connection.
 * The invoker calls a wrapped Java implementation through JNI, turning the strings into temporary
 * Java strings; the static n_ method turns a call from Java into managed objects and strings for a
 * managed implementation. The Signal event registers one implementor through SetSignalListener
 * when its first handler is added and clears the registration when its last handler is removed.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SignalListener']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$SignalListener", DoNotGenerateAcw=true)]
	internal partial class ISignalListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.ISignalListener {

		/// <summary>
		/// Global reference to the wrapped object's class; the method ID below is resolved on it.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Sytalia.Android.Session.ISignalListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISignalListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked in the base-constructor argument: a handle whose object is not an instance
			// of the Java signal listener fails with InvalidCastException.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.Session.SignalListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The class reference is deleted once and the field zeroed, so a second Dispose skips
			// it.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISignalListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one and then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISignalListenerInvoker); }
		}

		static Delegate cb_onSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_;
#pragma warning disable 0169
		static Delegate GetOnSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Handler ()
		{
			// The Action has six IntPtr parameters, the JNI environment, the receiver and the four
			// arguments; it is built once and cached.
			if (cb_onSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ == null)
				cb_onSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_);
			return cb_onSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_;
		}

		static void n_OnSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			// Borrowed handles are wrapped with DoNotTransfer, and the two Java strings are copied
			// into managed strings before the managed call.
			global::Com.Sytalia.Android.Session.ISignalListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISignalListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Connection p3 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnSignalReceived (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_onSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_;
		public unsafe void OnSignalReceived (global::Com.Sytalia.Android.Session p0, string p1, string p2, global::Com.Sytalia.Android.Connection p3)
		{
			// Looked up by name and the four-argument signature on first call and cached per
			// instance.
			if (id_onSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ == IntPtr.Zero)
				id_onSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ = JNIEnv.GetMethodID (class_ref, "onSignalReceived", "(Lcom/sytalia/android/Session;Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;)V");
			// Two Java strings are created as local references; both are deleted in the finally
			// block even if the Java method throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Slots follow the Java signature: Session, first string, second string,
				// Connection.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				JNIEnv.CallVoidMethod (Handle, id_onSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Java interface class resolved once; Validate checks handles against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/Session$SignalListener");
	}

		/// <summary>
		/// Holds the four onSignalReceived arguments in Java order: P0 the Session, P1 and P2 the
		/// strings, P3 the Connection.
		/// </summary>
		public class SignalEventArgs : global::System.EventArgs {

			public SignalEventArgs (global::Com.Sytalia.Android.Session p0, string p1, string p2, global::Com.Sytalia.Android.Connection p3)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
				this.p3 = p3;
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

			global::Com.Sytalia.Android.Connection p3;
			public global::Com.Sytalia.Android.Connection P3 {
				get { return p3; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SignalListener']"
		[Register ("com/sytalia/android/Session$SignalListener", "", "Com.Sytalia.Android.Session/ISignalListenerInvoker")]
		public interface ISignalListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {

			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SignalListener']/method[@name='onSignalReceived' and count(parameter)=4 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.sytalia.android.Connection']]"
			[Register ("onSignalReceived", "(Lcom/sytalia/android/Session;Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;)V", "GetOnSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Handler:Com.Sytalia.Android.Session/ISignalListenerInvoker, Xamarin.SytaLia.Android")]
			void OnSignalReceived (global::Com.Sytalia.Android.Session p0, string p1, string p2, global::Com.Sytalia.Android.Connection p3);

		}

		/// <summary>
		/// When no live implementor is held in weak_implementor_SetSignalListener, one is created
		/// and registered with SetSignalListener; the delegate is then appended to its Handler
		/// field.
		/// </summary>
		public event EventHandler<SignalEventArgs> Signal {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.ISignalListener, Session.ISignalListenerImplementor>(
						ref weak_implementor_SetSignalListener,
						__CreateISignalListenerImplementor,
						SetSignalListener,
						__h => __h.Handler += value);
			}
			// The implementor has only the one delegate field, so removing the last Signal handler
			// makes __IsEmpty true and SetSignalListener(null) follows.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.ISignalListener, Session.ISignalListenerImplementor>(
						ref weak_implementor_SetSignalListener,
						Session.ISignalListenerImplementor.__IsEmpty,
						__v => { SetSignalListener (null); },
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this Session as the sender of Signal events.
		/// </summary>
		Session.ISignalListenerImplementor __CreateISignalListenerImplementor ()
		{
			return new Session.ISignalListenerImplementor (this);
		}
	}
}
