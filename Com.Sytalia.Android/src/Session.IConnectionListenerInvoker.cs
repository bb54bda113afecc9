/*
 * Bridges a Java connection listener whose two methods carry a Session and a Connection, in both
 * directions. The invoker wraps a Java object implementing the interface and calls its methods
 * through JNI, while the static n_ methods receive calls from Java, look up managed peers for the
 * handles and call the managed implementation. ConnectionCreated and ConnectionDestroyed share one
 * implementor, held weakly in weak_implementor_SetConnectionListener and registered through
 * SetConnectionListener; it stays registered while either event has a handler. Each Java callback
 * becomes an EventArgs object raised with the Session as sender.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ConnectionListener']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$ConnectionListener", DoNotGenerateAcw=true)]
	internal partial class IConnectionListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.IConnectionListener {

		/// <summary>
		/// Per-instance global reference to the wrapped object's runtime class, so each instance
		/// resolves method IDs on its own object's class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer bound to the handle, creating a wrapper when there is none,
		/// with transfer deciding who owns the caller's reference.
		/// </summary>
		public static global::Com.Sytalia.Android.Session.IConnectionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IConnectionListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Called in the base-constructor argument, so an object that is not an instance of the
			// Java connection listener interface fails with InvalidCastException before any
			// wrapping takes place.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.Session.ConnectionListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference once; zeroing the field keeps a second Dispose
			// from deleting it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IConnectionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is promoted to a global one so it
			// outlives this call, then the local one is deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IConnectionListenerInvoker); }
		}

		static Delegate cb_onConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_;
#pragma warning disable 0169
		static Delegate GetOnConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_Handler ()
		{
			// The delegate for n_OnConnectionCreated is made on first request and kept in the
			// static field; the Register attribute on IConnectionListener.OnConnectionCreated
			// names this getter.
			if (cb_onConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ == null)
				cb_onConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_);
			return cb_onConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_;
		}

		static void n_OnConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Java calls in here with borrowed references; DoNotTransfer leaves them to the JVM,
			// and GetObject yields managed peers for the Session and the Connection before the
			// managed method runs.
			global::Com.Sytalia.Android.Session.IConnectionListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Connection p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnConnectionCreated (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_;
		public unsafe void OnConnectionCreated (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Connection p1)
		{
			// The first call looks the method up on this instance's class_ref by name and
			// signature; later calls reuse the ID.
			if (id_onConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ == IntPtr.Zero)
				id_onConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ = JNIEnv.GetMethodID (class_ref, "onConnectionCreated", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Connection;)V");
			try {
				// Both arguments are existing Java objects passed by their handles, so, unlike
				// string arguments, no local references are created here.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_, __args);
			} finally {
			}
		}

		static Delegate cb_onConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_;
#pragma warning disable 0169
		static Delegate GetOnConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_Handler ()
		{
			if (cb_onConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ == null)
				cb_onConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_);
			return cb_onConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_;
		}

		static void n_OnConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Same conversion as the created callback, ending in the managed
			// OnConnectionDestroyed.
			global::Com.Sytalia.Android.Session.IConnectionListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IConnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Connection p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnConnectionDestroyed (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_;
		public unsafe void OnConnectionDestroyed (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Connection p1)
		{
			// Resolved separately from the created method's ID, since each Java method has its own
			// ID.
			if (id_onConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ == IntPtr.Zero)
				id_onConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_ = JNIEnv.GetMethodID (class_ref, "onConnectionDestroyed", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Connection;)V");
			try {
				// Session first, then Connection, matching the (Session;Connection)V signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Java interface class resolved at type initialisation; Validate checks incoming handles
		/// against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/Session$ConnectionListener");
	}

		/// <summary>
		/// Carries the onConnectionCreated arguments as received: P0 the Session and P1 the
		/// Connection.
		/// </summary>
		public class ConnectionCreatedEventArgs : global::System.EventArgs {

			public ConnectionCreatedEventArgs (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Connection p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.Connection p1;
			public global::Com.Sytalia.Android.Connection P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Same shape as ConnectionCreatedEventArgs, filled from onConnectionDestroyed.
		/// </summary>
		public class ConnectionDestroyedEventArgs : global::System.EventArgs {

			public ConnectionDestroyedEventArgs (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Connection p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.Connection p1;
			public global::Com.Sytalia.Android.Connection P1 {
				get { return p1; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ConnectionListener']"
		[Register ("com/sytalia/android/Session$ConnectionListener", "", "Com.Sytalia.Android.Session/IConnectionListenerInvoker")]
		public interface IConnectionListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {

			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ConnectionListener']/method[@name='onConnectionCreated' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='com.sytalia.android.Connection']]"
			[Register ("onConnectionCreated", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Connection;)V", "GetOnConnectionCreated_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_Handler:Com.Sytalia.Android.Session/IConnectionListenerInvoker, Xamarin.SytaLia.Android")]
			void OnConnectionCreated (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Connection p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ConnectionListener']/method[@name='onConnectionDestroyed' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='com.sytalia.android.Connection']]"
			[Register ("onConnectionDestroyed", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Connection;)V", "GetOnConnectionDestroyed_Lcom_sytalia_android_Session_Lcom_sytalia_android_Connection_Handler:Com.Sytalia.Android.Session/IConnectionListenerInvoker, Xamarin.SytaLia.Android")]
			void OnConnectionDestroyed (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Connection p1);

		}

		/// <summary>
		/// Only when no live implementor is held does adding create one and register it with
		/// SetConnectionListener; otherwise the delegate is just appended to
		/// OnConnectionCreatedHandler.
		/// </summary>
		public event EventHandler<ConnectionCreatedEventArgs> ConnectionCreated {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IConnectionListener, Session.IConnectionListenerImplementor>(
						ref weak_implementor_SetConnectionListener,
						__CreateIConnectionListenerImplementor,
						SetConnectionListener,
						__h => __h.OnConnectionCreatedHandler += value);
			}
			// After the delegate is removed, __IsEmpty checks both handler fields;
			// SetConnectionListener(null) runs only when ConnectionDestroyed has no handlers
			// either.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IConnectionListener, Session.IConnectionListenerImplementor>(
						ref weak_implementor_SetConnectionListener,
						Session.IConnectionListenerImplementor.__IsEmpty,
						__v => { SetConnectionListener (null); },
						__h => __h.OnConnectionCreatedHandler -= value);
			}
		}

		/// <summary>
		/// Shares the implementor and registration with ConnectionCreated, so adding here after a
		/// handler exists there registers nothing new.
		/// </summary>
		public event EventHandler<ConnectionDestroyedEventArgs> ConnectionDestroyed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IConnectionListener, Session.IConnectionListenerImplementor>(
						ref weak_implementor_SetConnectionListener,
						__CreateIConnectionListenerImplementor,
						SetConnectionListener,
						__h => __h.OnConnectionDestroyedHandler += value);
			}
			// Unregisters the Java listener only once ConnectionCreated is also without handlers.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IConnectionListener, Session.IConnectionListenerImplementor>(
						ref weak_implementor_SetConnectionListener,
						Session.IConnectionListenerImplementor.__IsEmpty,
						__v => { SetConnectionListener (null); },
						__h => __h.OnConnectionDestroyedHandler -= value);
			}
		}

		/// <summary>
		/// The implementor receives this Session as the sender for both connection events.
		/// </summary>
		Session.IConnectionListenerImplementor __CreateIConnectionListenerImplementor ()
		{
			return new Session.IConnectionListenerImplementor (this);
		}
	}
}
