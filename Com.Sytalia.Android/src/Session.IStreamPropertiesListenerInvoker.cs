/*
 * Bridges a Java listener with four callbacks about a Stream within a Session, each carrying a
 * boolean, two ints or a video type object alongside the Stream. The invoker wraps a Java
 * implementation and calls it through JNI, packing primitives straight into JValue slots, while
 * the static n_ methods accept calls from Java, wrap the Session, Stream and video type handles as
 * managed objects and call the managed listener. The four events share one implementor, kept
 * weakly in weak_implementor_SetStreamPropertiesListener and registered through
 * SetStreamPropertiesListener until all four handler fields are empty.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.StreamPropertiesListener']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$StreamPropertiesListener", DoNotGenerateAcw=true)]
	internal partial class IStreamPropertiesListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.IStreamPropertiesListener {

		/// <summary>
		/// Global reference to the wrapped object's class; all four method IDs below are resolved
		/// on it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the existing managed peer for the handle or wraps it, following transfer for the
		/// caller's reference.
		/// </summary>
		public static global::Com.Sytalia.Android.Session.IStreamPropertiesListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IStreamPropertiesListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor takes the handle; an object that is not an instance
			// of the Java stream properties listener fails with InvalidCastException naming its
			// class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.Session.StreamPropertiesListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the class reference once and zeroes it, so a repeated Dispose skips the
			// delete, then lets the base release the object.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IStreamPropertiesListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is promoted to the global class_ref
			// and freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IStreamPropertiesListenerInvoker); }
		}

		static Delegate cb_onStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z;
#pragma warning disable 0169
		static Delegate GetOnStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ZHandler ()
		{
			// The delegate ends in bool because the Java boolean, Z in the signature, arrives as a
			// primitive value rather than a handle; it is built once and cached.
			if (cb_onStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z == null)
				cb_onStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z);
			return cb_onStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z;
		}

		static void n_OnStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			// The Session and Stream are wrapped from borrowed handles, while p2 is passed through
			// as received.
			global::Com.Sytalia.Android.Session.IStreamPropertiesListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IStreamPropertiesListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamHasAudioChanged (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z;
		public unsafe void OnStreamHasAudioChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, bool p2)
		{
			// Signature (Session;Stream;Z)V: two objects and a boolean, returning nothing;
			// resolved on first call and cached per instance.
			if (id_onStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z == IntPtr.Zero)
				id_onStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z = JNIEnv.GetMethodID (class_ref, "onStreamHasAudioChanged", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;Z)V");
			try {
				// Three slots, two object handles and the boolean value itself; with no local
				// references made, nothing needs freeing.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod (Handle, id_onStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z, __args);
			} finally {
			}
		}

		static Delegate cb_onStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z;
#pragma warning disable 0169
		static Delegate GetOnStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ZHandler ()
		{
			// Same delegate shape as the audio callback, created once and cached.
			if (cb_onStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z == null)
				cb_onStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z);
			return cb_onStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z;
		}

		static void n_OnStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			// Converted as for the audio callback, then the managed OnStreamHasVideoChanged runs.
			global::Com.Sytalia.Android.Session.IStreamPropertiesListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IStreamPropertiesListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamHasVideoChanged (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z;
		public unsafe void OnStreamHasVideoChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, bool p2)
		{
			// Same signature as onStreamHasAudioChanged, so only the name separates the two
			// lookups.
			if (id_onStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z == IntPtr.Zero)
				id_onStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z = JNIEnv.GetMethodID (class_ref, "onStreamHasVideoChanged", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;Z)V");
			try {
				// Same layout as the audio call: Session, Stream, boolean.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod (Handle, id_onStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Z, __args);
			} finally {
			}
		}

		static Delegate cb_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II;
#pragma warning disable 0169
		static Delegate GetOnStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_IIHandler ()
		{
			// The two int parameters of the delegate match the II at the end of the Java
			// signature.
			if (cb_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II == null)
				cb_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_OnStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II);
			return cb_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II;
		}

		static void n_OnStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			// Both ints come through as plain values alongside the wrapped Session and Stream.
			global::Com.Sytalia.Android.Session.IStreamPropertiesListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IStreamPropertiesListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamVideoDimensionsChanged (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		IntPtr id_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II;
		public unsafe void OnStreamVideoDimensionsChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, int p2, int p3)
		{
			// Signature (Session;Stream;II)V, resolved on first call.
			if (id_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II == IntPtr.Zero)
				id_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II = JNIEnv.GetMethodID (class_ref, "onStreamVideoDimensionsChanged", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;II)V");
			try {
				// Four slots in Java order; for example, a call with 640 and 480 puts 640 in slot
				// 2 and 480 in slot 3, and the Java method receives them in that order.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				JNIEnv.CallVoidMethod (Handle, id_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_II, __args);
			} finally {
			}
		}

		static Delegate cb_onStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_;
#pragma warning disable 0169
		static Delegate GetOnStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_Handler ()
		{
			// The third argument here is a Java object, so the delegate takes a fifth IntPtr
			// instead of a primitive.
			if (cb_onStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ == null)
				cb_onStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_);
			return cb_onStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_;
		}

		static void n_OnStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Sytalia.Android.Session.IStreamPropertiesListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IStreamPropertiesListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The video type is a Java object of class Stream$StreamVideoType and is wrapped
			// through GetObject like the Session and Stream, not read as a number.
			global::Com.Sytalia.Android.Stream.StreamVideoType p2 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream.StreamVideoType> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamVideoTypeChanged (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_;
		public unsafe void OnStreamVideoTypeChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, global::Com.Sytalia.Android.Stream.StreamVideoType p2)
		{
			// The nested Java class appears as Stream$StreamVideoType in the signature.
			if (id_onStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ == IntPtr.Zero)
				id_onStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ = JNIEnv.GetMethodID (class_ref, "onStreamVideoTypeChanged", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;Lcom/sytalia/android/Stream$StreamVideoType;)V");
			try {
				// The video type is passed by its object handle in slot 2.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod (Handle, id_onStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Java interface class resolved once; Validate checks handles against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/Session$StreamPropertiesListener");
	}

		/// <summary>
		/// Holds the onStreamHasAudioChanged arguments: P0 the Session, P1 the Stream, P2 the
		/// boolean.
		/// </summary>
		public class StreamHasAudioChangedEventArgs : global::System.EventArgs {

			public StreamHasAudioChangedEventArgs (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, bool p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.Stream p1;
			public global::Com.Sytalia.Android.Stream P1 {
				get { return p1; }
			}

			bool p2;
			public bool P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Holds the onStreamHasVideoChanged arguments in the same layout as
		/// StreamHasAudioChangedEventArgs.
		/// </summary>
		public class StreamHasVideoChangedEventArgs : global::System.EventArgs {

			public StreamHasVideoChangedEventArgs (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, bool p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.Stream p1;
			public global::Com.Sytalia.Android.Stream P1 {
				get { return p1; }
			}

			bool p2;
			public bool P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Holds the onStreamVideoDimensionsChanged arguments: P0 the Session, P1 the Stream, P2
		/// and P3 the two ints in Java order.
		/// </summary>
		public class StreamVideoDimensionsChangedEventArgs : global::System.EventArgs {

			public StreamVideoDimensionsChangedEventArgs (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, int p2, int p3)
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

			global::Com.Sytalia.Android.Stream p1;
			public global::Com.Sytalia.Android.Stream P1 {
				get { return p1; }
			}

			int p2;
			public int P2 {
				get { return p2; }
			}

			int p3;
			public int P3 {
				get { return p3; }
			}
		}

		/// <summary>
		/// Holds the onStreamVideoTypeChanged arguments: P0 the Session, P1 the Stream, P2 the
		/// video type object.
		/// </summary>
		public class StreamVideoTypeChangedEventArgs : global::System.EventArgs {

			public StreamVideoTypeChangedEventArgs (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, global::Com.Sytalia.Android.Stream.StreamVideoType p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			global::Com.Sytalia.Android.Session p0;
			public global::Com.Sytalia.Android.Session P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.Stream p1;
			public global::Com.Sytalia.Android.Stream P1 {
				get { return p1; }
			}

			global::Com.Sytalia.Android.Stream.StreamVideoType p2;
			public global::Com.Sytalia.Android.Stream.StreamVideoType P2 {
				get { return p2; }
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.StreamPropertiesListener']"
		[Register ("com/sytalia/android/Session$StreamPropertiesListener", "", "Com.Sytalia.Android.Session/IStreamPropertiesListenerInvoker")]
		public interface IStreamPropertiesListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {

			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.StreamPropertiesListener']/method[@name='onStreamHasAudioChanged' and count(parameter)=3 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='com.sytalia.android.Stream'] and parameter[3][@type='boolean']]"
			[Register ("onStreamHasAudioChanged", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;Z)V", "GetOnStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ZHandler:Com.Sytalia.Android.Session/IStreamPropertiesListenerInvoker, Xamarin.SytaLia.Android")]
			void OnStreamHasAudioChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, bool p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.StreamPropertiesListener']/method[@name='onStreamHasVideoChanged' and count(parameter)=3 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='com.sytalia.android.Stream'] and parameter[3][@type='boolean']]"
			[Register ("onStreamHasVideoChanged", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;Z)V", "GetOnStreamHasVideoChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ZHandler:Com.Sytalia.Android.Session/IStreamPropertiesListenerInvoker, Xamarin.SytaLia.Android")]
			void OnStreamHasVideoChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, bool p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.StreamPropertiesListener']/method[@name='onStreamVideoDimensionsChanged' and count(parameter)=4 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='com.sytalia.android.Stream'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("onStreamVideoDimensionsChanged", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;II)V", "GetOnStreamVideoDimensionsChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_IIHandler:Com.Sytalia.Android.Session/IStreamPropertiesListenerInvoker, Xamarin.SytaLia.Android")]
			void OnStreamVideoDimensionsChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, int p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.StreamPropertiesListener']/method[@name='onStreamVideoTypeChanged' and count(parameter)=3 and parameter[1][@type='com.sytalia.android.Session'] and parameter[2][@type='com.sytalia.android.Stream'] and parameter[3][@type='com.sytalia.android.Stream.StreamVideoType']]"
			[Register ("onStreamVideoTypeChanged", "(Lcom/sytalia/android/Session;Lcom/sytalia/android/Stream;Lcom/sytalia/android/Stream$StreamVideoType;)V", "GetOnStreamVideoTypeChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_Handler:Com.Sytalia.Android.Session/IStreamPropertiesListenerInvoker, Xamarin.SytaLia.Android")]
			void OnStreamVideoTypeChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, global::Com.Sytalia.Android.Stream.StreamVideoType p2);

		}

		/// <summary>
		/// The first handler on any of the four stream property events creates the implementor and
		/// registers it with SetStreamPropertiesListener; later handlers join the existing
		/// implementor.
		/// </summary>
		public event EventHandler<StreamHasAudioChangedEventArgs> StreamHasAudioChanged {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IStreamPropertiesListener, Session.IStreamPropertiesListenerImplementor>(
						ref weak_implementor_SetStreamPropertiesListener,
						__CreateIStreamPropertiesListenerImplementor,
						SetStreamPropertiesListener,
						__h => __h.OnStreamHasAudioChangedHandler += value);
			}
			// SetStreamPropertiesListener(null) runs only when __IsEmpty finds all four handler
			// fields null. Example: with handlers on StreamHasAudioChanged and
			// StreamVideoTypeChanged, removing the audio one keeps the listener registered.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IStreamPropertiesListener, Session.IStreamPropertiesListenerImplementor>(
						ref weak_implementor_SetStreamPropertiesListener,
						Session.IStreamPropertiesListenerImplementor.__IsEmpty,
						__v => { SetStreamPropertiesListener (null); },
						__h => __h.OnStreamHasAudioChangedHandler -= value);
			}
		}

		/// <summary>
		/// Adds to OnStreamHasVideoChangedHandler on the shared implementor.
		/// </summary>
		public event EventHandler<StreamHasVideoChangedEventArgs> StreamHasVideoChanged {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IStreamPropertiesListener, Session.IStreamPropertiesListenerImplementor>(
						ref weak_implementor_SetStreamPropertiesListener,
						__CreateIStreamPropertiesListenerImplementor,
						SetStreamPropertiesListener,
						__h => __h.OnStreamHasVideoChangedHandler += value);
			}
			// Unregisters only when no stream property event keeps a handler.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IStreamPropertiesListener, Session.IStreamPropertiesListenerImplementor>(
						ref weak_implementor_SetStreamPropertiesListener,
						Session.IStreamPropertiesListenerImplementor.__IsEmpty,
						__v => { SetStreamPropertiesListener (null); },
						__h => __h.OnStreamHasVideoChangedHandler -= value);
			}
		}

		/// <summary>
		/// Adds to OnStreamVideoDimensionsChangedHandler on the shared implementor.
		/// </summary>
		public event EventHandler<StreamVideoDimensionsChangedEventArgs> StreamVideoDimensionsChanged {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IStreamPropertiesListener, Session.IStreamPropertiesListenerImplementor>(
						ref weak_implementor_SetStreamPropertiesListener,
						__CreateIStreamPropertiesListenerImplementor,
						SetStreamPropertiesListener,
						__h => __h.OnStreamVideoDimensionsChangedHandler += value);
			}
			// Same removal rule: the Java listener is cleared only when all four handler fields
			// are empty.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IStreamPropertiesListener, Session.IStreamPropertiesListenerImplementor>(
						ref weak_implementor_SetStreamPropertiesListener,
						Session.IStreamPropertiesListenerImplementor.__IsEmpty,
						__v => { SetStreamPropertiesListener (null); },
						__h => __h.OnStreamVideoDimensionsChangedHandler -= value);
			}
		}

		/// <summary>
		/// Adds to OnStreamVideoTypeChangedHandler on the shared implementor.
		/// </summary>
		public event EventHandler<StreamVideoTypeChangedEventArgs> StreamVideoTypeChanged {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<Session.IStreamPropertiesListener, Session.IStreamPropertiesListenerImplementor>(
						ref weak_implementor_SetStreamPropertiesListener,
						__CreateIStreamPropertiesListenerImplementor,
						SetStreamPropertiesListener,
						__h => __h.OnStreamVideoTypeChangedHandler += value);
			}
			// Clears the registration only when this removal leaves all four events without
			// handlers.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<Session.IStreamPropertiesListener, Session.IStreamPropertiesListenerImplementor>(
						ref weak_implementor_SetStreamPropertiesListener,
						Session.IStreamPropertiesListenerImplementor.__IsEmpty,
						__v => { SetStreamPropertiesListener (null); },
						__h => __h.OnStreamVideoTypeChangedHandler -= value);
			}
		}

		/// <summary>
		/// Passes this Session as sender for all four stream property events.
		/// </summary>
		Session.IStreamPropertiesListenerImplementor __CreateIStreamPropertiesListenerImplementor ()
		{
			return new Session.IStreamPropertiesListenerImplementor (this);
		}
	}
}
