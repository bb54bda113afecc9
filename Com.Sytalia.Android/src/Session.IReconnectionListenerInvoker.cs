/*
 * Bridges a Java reconnection listener whose two methods take only the Session. The invoker wraps
 * a Java object implementing the interface and calls it through JNI; the static n_ methods handle
 * calls from Java by finding the managed peers and calling the managed listener. Reconnected and
 * Reconnecting share one implementor, kept weakly in weak_implementor_SetReconnectionListener and
 * registered through SetReconnectionListener while either event has a handler.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ReconnectionListener']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$ReconnectionListener", DoNotGenerateAcw=true)]
	internal partial class IReconnectionListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.IReconnectionListener {

		/// <summary>
		/// Global reference to the wrapped object's class, owned by this instance and released in
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Sytalia.Android.Session.IReconnectionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IReconnectionListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects, inside the base-constructor call, any handle whose object is not an
			// instance of the Java reconnection listener, with an InvalidCastException naming the
			// actual class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.Session.ReconnectionListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the class reference before the base disposes the object handle; the zero check
			// and reset make a repeated call skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IReconnectionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local reference from GetObjectClass becomes the global class_ref and is then
			// freed, so no local reference is left behind.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IReconnectionListenerInvoker); }
		}

		static Delegate cb_onReconnected_Lcom_sytalia_android_Session_;
#pragma warning disable 0169
		static Delegate GetOnReconnected_Lcom_sytalia_android_Session_Handler ()
		{
			// Builds the delegate that Java invokes for onReconnected the first time it is
			// requested, then returns the cached one; the Register attribute of
			// IReconnectionListener.OnReconnected names this getter.
			if (cb_onReconnected_Lcom_sytalia_android_Session_ == null)
				cb_onReconnected_Lcom_sytalia_android_Session_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnReconnected_Lcom_sytalia_android_Session_);
			return cb_onReconnected_Lcom_sytalia_android_Session_;
		}

		static void n_OnReconnected_Lcom_sytalia_android_Session_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Turns the borrowed listener and Session handles into managed objects without taking
			// ownership, then calls the managed OnReconnected.
			global::Com.Sytalia.Android.Session.IReconnectionListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IReconnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnReconnected (p0);
		}
#pragma warning restore 0169

		IntPtr id_onReconnected_Lcom_sytalia_android_Session_;
		public unsafe void OnReconnected (global::Com.Sytalia.Android.Session p0)
		{
			// The ID is found on class_ref, the wrapped object's own class, by name and the
			// signature (Session)V.
			if (id_onReconnected_Lcom_sytalia_android_Session_ == IntPtr.Zero)
				id_onReconnected_Lcom_sytalia_android_Session_ = JNIEnv.GetMethodID (class_ref, "onReconnected", "(Lcom/sytalia/android/Session;)V");
			try {
				// One-slot argument array holding the Session's handle; no local references are
				// made, so nothing needs freeing afterwards.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onReconnected_Lcom_sytalia_android_Session_, __args);
			} finally {
			}
		}

		static Delegate cb_onReconnecting_Lcom_sytalia_android_Session_;
#pragma warning disable 0169
		static Delegate GetOnReconnecting_Lcom_sytalia_android_Session_Handler ()
		{
			if (cb_onReconnecting_Lcom_sytalia_android_Session_ == null)
				cb_onReconnecting_Lcom_sytalia_android_Session_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnReconnecting_Lcom_sytalia_android_Session_);
			return cb_onReconnecting_Lcom_sytalia_android_Session_;
		}

		static void n_OnReconnecting_Lcom_sytalia_android_Session_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Same path as n_OnReconnected, ending in the managed OnReconnecting.
			global::Com.Sytalia.Android.Session.IReconnectionListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IReconnectionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnReconnecting (p0);
		}
#pragma warning restore 0169

		IntPtr id_onReconnecting_Lcom_sytalia_android_Session_;
		public unsafe void OnReconnecting (global::Com.Sytalia.Android.Session p0)
		{
			// Cached apart from the onReconnected ID because each Java method has its own ID.
			if (id_onReconnecting_Lcom_sytalia_android_Session_ == IntPtr.Zero)
				id_onReconnecting_Lcom_sytalia_android_Session_ = JNIEnv.GetMethodID (class_ref, "onReconnecting", "(Lcom/sytalia/android/Session;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onReconnecting_Lcom_sytalia_android_Session_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Class of the Java interface, resolved once; Validate tests handles against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/Session$ReconnectionListener");
	}

		/// <summary>
		/// Carries the single Session argument of onReconnected as P0.
		/// </summary>
		public class ReconnectedEventArgs : global::System.EventArgs {

			public ReconnectedEventArgs (global::Com.Sytalia.Android.Session p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Carries the single Session argument of onReconnecting as P0.
		/// </summary>
		public class ReconnectingEventArgs : global::System.EventArgs {

			public ReconnectingEventArgs (global::Com.Sytalia.Android.Session p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ReconnectionListener']"
		[Register ("com/sytalia/android/Session$ReconnectionListener", "", "Com.Sytalia.Android.Session/IReconnectionListenerInvoker")]
		public interface IReconnectionListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {

			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ReconnectionListener']/method[@name='onReconnected' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.Session']]"
			[Register ("onReconnected", "(Lcom/sytalia/android/Session;)V", "GetOnReconnected_Lcom_sytalia_android_Session_Handler:Com.Sytalia.Android.Session/IReconnectionListenerInvoker, Xamarin.SytaLia.Android")]
			void OnReconnected (global::Com.Sytalia.Android.Session p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.ReconnectionListener']/method[@name='onReconnecting' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.Session']]"
			[Register ("onReconnecting", "(Lcom/sytalia/android/Session;)V", "GetOnReconnecting_Lcom_sytalia_android_Session_Handler:Com.Sytalia.Android.Session/IReconnectionListenerInvoker, Xamarin.SytaLia.Android")]
			void OnReconnecting (global::Com.Sytalia.Android.Session p0);

		}

		/// <summary>
		/// The first handler on either reconnection event creates the implementor and registers it
		/// via SetReconnectionListener; later handlers join the existing implementor's delegate
		/// field.
		/// </summary>
		public event EventHandler<ReconnectedEventArgs> Reconnected {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IReconnectionListener, Session.IReconnectionListenerImplementor>(
						ref weak_implementor_SetReconnectionListener,
						__CreateIReconnectionListenerImplementor,
						SetReconnectionListener,
						__h => __h.OnReconnectedHandler += value);
			}
			// Calls SetReconnectionListener(null) only when __IsEmpty finds both
			// OnReconnectedHandler and OnReconnectingHandler null after the removal.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IReconnectionListener, Session.IReconnectionListenerImplementor>(
						ref weak_implementor_SetReconnectionListener,
						Session.IReconnectionListenerImplementor.__IsEmpty,
						__v => { SetReconnectionListener (null); },
						__h => __h.OnReconnectedHandler -= value);
			}
		}

		/// <summary>
		/// Shares the implementor and registration with Reconnected, adding to
		/// OnReconnectingHandler.
		/// </summary>
		public event EventHandler<ReconnectingEventArgs> Reconnecting {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IReconnectionListener, Session.IReconnectionListenerImplementor>(
						ref weak_implementor_SetReconnectionListener,
						__CreateIReconnectionListenerImplementor,
						SetReconnectionListener,
						__h => __h.OnReconnectingHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IReconnectionListener, Session.IReconnectionListenerImplementor>(
						ref weak_implementor_SetReconnectionListener,
						Session.IReconnectionListenerImplementor.__IsEmpty,
						__v => { SetReconnectionListener (null); },
						__h => __h.OnReconnectingHandler -= value);
			}
		}

		/// <summary>
		/// Passes this Session as sender for both reconnection events.
		/// </summary>
		Session.IReconnectionListenerImplementor __CreateIReconnectionListenerImplementor ()
		{
			return new Session.IReconnectionListenerImplementor (this);
		}
	}
}
