/*
 * Bridges a five-method Java session listener between Java and managed code; every method takes
 * the Session, and three also take an error or Stream object. The invoker wraps a Java object
 * implementing the interface and forwards each managed call through JNI, with method IDs resolved
 * lazily on the object's own class; the static n_ methods take calls from Java, find managed peers
 * for the handles and call the managed listener. All five events share one implementor, held
 * weakly in weak_implementor_SetSessionListener and registered through SetSessionListener until
 * every one of its five handler fields is empty. Every callback is raised with the Session as
 * sender.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SessionListener']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$SessionListener", DoNotGenerateAcw=true)]
	internal partial class ISessionListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.ISessionListener {

		/// <summary>
		/// Global reference to the wrapped object's runtime class; all five method IDs below are
		/// resolved against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer registered for the handle, or wraps it, honouring transfer for
		/// the caller's reference.
		/// </summary>
		public static global::Com.Sytalia.Android.Session.ISessionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor takes the handle: an object that is not an
			// instance of the Java session listener interface fails with InvalidCastException
			// naming its class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.Session.SessionListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the class reference once and zeroes it, so a repeated Dispose does not
			// delete it twice, then lets the base release the object.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISessionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Takes a global reference to the object's class so it survives past this JNI frame,
			// then frees the local one.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISessionListenerInvoker); }
		}

		static Delegate cb_onConnected_Lcom_sytalia_android_Session_;
#pragma warning disable 0169
		static Delegate GetOnConnected_Lcom_sytalia_android_Session_Handler ()
		{
			// Creates the JNI-callable delegate for n_OnConnected on first request and reuses it;
			// the Register attribute of ISessionListener.OnConnected names this getter.
			if (cb_onConnected_Lcom_sytalia_android_Session_ == null)
				cb_onConnected_Lcom_sytalia_android_Session_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnected_Lcom_sytalia_android_Session_);
			return cb_onConnected_Lcom_sytalia_android_Session_;
		}

		static void n_OnConnected_Lcom_sytalia_android_Session_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// A call from Java lands here; the listener and Session handles are borrowed, so
			// DoNotTransfer leaves them owned by the JVM.
			global::Com.Sytalia.Android.Session.ISessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConnected (p0);
		}
#pragma warning restore 0169

		IntPtr id_onConnected_Lcom_sytalia_android_Session_;
		public unsafe void OnConnected (global::Com.Sytalia.Android.Session p0)
		{
			// Looked up by name and signature on first call; because class_ref is per instance, so
			// is the cached ID.
			if (id_onConnected_Lcom_sytalia_android_Session_ == IntPtr.Zero)
				id_onConnected_Lcom_sytalia_android_Session_ = JNIEnv.GetMethodID (class_ref, "onConnected", "(Lcom/sytalia/android/Session;)V");
			try {
				// The Session goes by its handle in a one-slot array; no local references are
				// made.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onConnected_Lcom_sytalia_android_Session_, __args);
			} finally {
			}
		}

		static Delegate cb_onDisconnected_Lcom_sytalia_android_Session_;
#pragma warning disable 0169
		static Delegate GetOnDisconnected_Lcom_sytalia_android_Session_Handler ()
		{
			// Same lazy delegate creation, for onDisconnected.
			if (cb_onDisconnected_Lcom_sytalia_android_Session_ == null)
				cb_onDisconnected_Lcom_sytalia_android_Session_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDisconnected_Lcom_sytalia_android_Session_);
			return cb_onDisconnected_Lcom_sytalia_android_Session_;
		}

		static void n_OnDisconnected_Lcom_sytalia_android_Session_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Converts the borrowed handles as n_OnConnected does, then calls the managed
			// OnDisconnected.
			global::Com.Sytalia.Android.Session.ISessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDisconnected (p0);
		}
#pragma warning restore 0169

		IntPtr id_onDisconnected_Lcom_sytalia_android_Session_;
		public unsafe void OnDisconnected (global::Com.Sytalia.Android.Session p0)
		{
			// Separate ID for onDisconnected, cached the same way.
			if (id_onDisconnected_Lcom_sytalia_android_Session_ == IntPtr.Zero)
				id_onDisconnected_Lcom_sytalia_android_Session_ = JNIEnv.GetMethodID (class_ref, "onDisconnected", "(Lcom/sytalia/android/Session;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onDisconnected_Lcom_sytalia_android_Session_, __args);
			} finally {
			}
		}

		static Delegate cb_onError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_;
#pragma warning disable 0169
		static Delegate GetOnError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_Handler ()
		{
			// Lazily creates and caches the delegate that Java reaches for onError.
			if (cb_onError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_ == null)
				cb_onError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_);
			return cb_onError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_;
		}

		/// <summary>
		/// Forwards onError with the Session first and the SytaliaError second.
		/// </summary>
		static void n_OnError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Wraps the borrowed listener handle with DoNotTransfer; the Session and error handles
			// that follow are wrapped the same way.
			global::Com.Sytalia.Android.Session.ISessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SytaliaError p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_;
		public unsafe void OnError (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.SytaliaError p1)
		{
			// The signature naming the Session and error classes must match the Java method for
			// the lookup to succeed.
			if (id_onError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_ == IntPtr.Zero)
				id_onError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/SytaliaError;)V");
			try {
				// Session in slot 0 and the error object in slot 1, as the signature orders them.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_, __args);
			} finally {
			}
		}

		static Delegate cb_onStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_;
#pragma warning disable 0169
		static Delegate GetOnStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Handler ()
		{
			// Lazily creates and caches the delegate for onStreamDropped.
			if (cb_onStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ == null)
				cb_onStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_);
			return cb_onStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_;
		}

		static void n_OnStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// The Session and Stream handles are borrowed and wrapped without taking ownership,
			// then passed to the managed OnStreamDropped.
			global::Com.Sytalia.Android.Session.ISessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamDropped (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_;
		public unsafe void OnStreamDropped (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1)
		{
			// Looked up on the instance's class_ref with the (Session;Stream)V signature on first
			// call.
			if (id_onStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
				id_onStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "onStreamDropped", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;)V");
			try {
				// Session then Stream, both by handle, so nothing needs freeing afterwards.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_, __args);
			} finally {
			}
		}

		static Delegate cb_onStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_;
#pragma warning disable 0169
		static Delegate GetOnStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Handler ()
		{
			// Lazily creates and caches the delegate for onStreamReceived.
			if (cb_onStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ == null)
				cb_onStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_);
			return cb_onStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_;
		}

		static void n_OnStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Same conversion as n_OnStreamDropped, calling the managed OnStreamReceived instead.
			global::Com.Sytalia.Android.Session.ISessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamReceived (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_;
		public unsafe void OnStreamReceived (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1)
		{
			// This method has the same signature as onStreamDropped, so only the name tells the
			// two lookups apart.
			if (id_onStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
				id_onStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "onStreamReceived", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;)V");
			try {
				// Same argument layout as OnStreamDropped: Session, then Stream.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Class of the Java session listener interface, resolved once; Validate checks handles
		/// against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/Session$SessionListener");
	}

		/// <summary>
		/// Holds the single Session argument of onConnected as P0.
		/// </summary>
		public class ConnectedEventArgs : global::System.EventArgs {

			public ConnectedEventArgs (global::Com.Sytalia.Android.Session p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Holds the single Session argument of onDisconnected as P0.
		/// </summary>
		public class DisconnectedEventArgs : global::System.EventArgs {

			public DisconnectedEventArgs (global::Com.Sytalia.Android.Session p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// P0 is the Session and P1 the SytaliaError from onError.
		/// </summary>
		public class ErrorEventArgs : global::System.EventArgs {

			public ErrorEventArgs (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.SytaliaError p1;
			public global::Com.Sytalia.Android.SytaliaError P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Holds the onStreamDropped arguments: P0 the Session and P1 the Stream.
		/// </summary>
		public class StreamDroppedEventArgs : global::System.EventArgs {

			public StreamDroppedEventArgs (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.Stream p1;
			public global::Com.Sytalia.Android.Stream P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Holds the onStreamReceived arguments in the same layout as StreamDroppedEventArgs.
		/// </summary>
		public class StreamReceivedEventArgs : global::System.EventArgs {

			public StreamReceivedEventArgs (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.Stream p1;
			public global::Com.Sytalia.Android.Stream P1 {
				get { return p1; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SessionListener']"
		[Register ("com/sytalia/android/Session$SessionListener", "", "Com.Sytalia.Android.Session/ISessionListenerInvoker")]
		public interface ISessionListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {

			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SessionListener']/method[@name='onConnected' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.Session']]"
			[Register ("onConnected", "(Lcom/sytalia/android/Session;)V", "GetOnConnected_Lcom_sytalia_android_Session_Handler:Com.Sytalia.Android.Session/ISessionListenerInvoker, Xamarin.SytaLia.Android")]
			void OnConnected (global::Com.Sytalia.Android.Session p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SessionListener']/method[@name='onDisconnected' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.Session']]"
			[Register ("onDisconnected", "(Lcom/sytalia/android/Session;)V", "GetOnDisconnected_Lcom_sytalia_android_Session_Handler:Com.Sytalia.Android.Session/ISessionListenerInvoker, Xamarin.SytaLia.Android")]
			void OnDisconnected (global::Com.Sytalia.Android.Session p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SessionListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='com.sytalia.android.SytaliaError']]"
			[Register ("onError", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/SytaliaError;)V", "GetOnError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_Handler:Com.Sytalia.Android.Session/ISessionListenerInvoker, Xamarin.SytaLia.Android")]
			void OnError (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.SytaliaError p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SessionListener']/method[@name='onStreamDropped' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='com.sytalia.android.Stream']]"
			[Register ("onStreamDropped", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;)V", "GetOnStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Handler:Com.Sytalia.Android.Session/ISessionListenerInvoker, Xamarin.SytaLia.Android")]
			void OnStreamDropped (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SessionListener']/method[@name='onStreamReceived' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='com.sytalia.android.Stream']]"
			[Register ("onStreamReceived", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;)V", "GetOnStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Handler:Com.Sytalia.Android.Session/ISessionListenerInvoker, Xamarin.SytaLia.Android")]
			void OnStreamReceived (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1);

		}

		/// <summary>
		/// The first handler on any of the five session events creates the implementor and
		/// registers it with SetSessionListener; later ones only join the matching delegate field
		/// of the existing implementor.
		/// </summary>
		public event EventHandler<ConnectedEventArgs> Connected {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						__CreateISessionListenerImplementor,
						SetSessionListener,
						__h => __h.OnConnectedHandler += value);
			}
			// SetSessionListener(null) runs only when __IsEmpty finds all five handler fields null
			// after this removal. Example: with handlers on Connected and Error, removing the
			// Connected one leaves the listener registered for Error.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						Session.ISessionListenerImplementor.__IsEmpty,
						__v => { SetSessionListener (null); },
						__h => __h.OnConnectedHandler -= value);
			}
		}

		/// <summary>
		/// Shares the implementor with Connected, adding to OnDisconnectedHandler.
		/// </summary>
		public event EventHandler<DisconnectedEventArgs> Disconnected {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						__CreateISessionListenerImplementor,
						SetSessionListener,
						__h => __h.OnDisconnectedHandler += value);
			}
			// Removal unregisters the listener only if the other four session events are also
			// without handlers.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						Session.ISessionListenerImplementor.__IsEmpty,
						__v => { SetSessionListener (null); },
						__h => __h.OnDisconnectedHandler -= value);
			}
		}

		/// <summary>
		/// Adds to OnErrorHandler on the shared implementor, creating and registering the
		/// implementor first if none is alive.
		/// </summary>
		public event EventHandler<ErrorEventArgs> Error {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						__CreateISessionListenerImplementor,
						SetSessionListener,
						__h => __h.OnErrorHandler += value);
			}
			// Clears the registration only when this removal leaves all five handler fields empty.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						Session.ISessionListenerImplementor.__IsEmpty,
						__v => { SetSessionListener (null); },
						__h => __h.OnErrorHandler -= value);
			}
		}

		/// <summary>
		/// Adds to OnStreamDroppedHandler on the shared implementor.
		/// </summary>
		public event EventHandler<StreamDroppedEventArgs> StreamDropped {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						__CreateISessionListenerImplementor,
						SetSessionListener,
						__h => __h.OnStreamDroppedHandler += value);
			}
			// Same rule as the other removals: the Java listener is cleared only when no session
			// event keeps a handler.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						Session.ISessionListenerImplementor.__IsEmpty,
						__v => { SetSessionListener (null); },
						__h => __h.OnStreamDroppedHandler -= value);
			}
		}

		/// <summary>
		/// Adds to OnStreamReceivedHandler on the shared implementor.
		/// </summary>
		public event EventHandler<StreamReceivedEventArgs> StreamReceived {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						__CreateISessionListenerImplementor,
						SetSessionListener,
						__h => __h.OnStreamReceivedHandler += value);
			}
			// Clears the registration only once all five session events are without handlers.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.ISessionListener, Session.ISessionListenerImplementor>(
						ref weak_implementor_SetSessionListener,
						Session.ISessionListenerImplementor.__IsEmpty,
						__v => { SetSessionListener (null); },
						__h => __h.OnStreamReceivedHandler -= value);
			}
		}

		/// <summary>
		/// Passes this Session as sender for all five session events.
		/// </summary>
		Session.ISessionListenerImplementor __CreateISessionListenerImplementor ()
		{
			return new Session.ISessionListenerImplementor (this);
		}
	}
}
