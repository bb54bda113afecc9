/*
 * Lets managed code read a single boolean property from a Java object implementing the options
 * provider interface, and lets Java read it from a managed implementation. The invoker checks the
 * wrapped object's type, keeps a global reference to its class and calls isHwDecodingSupported
 * through JNI; n_IsHwDecodingSupported serves the reverse direction by returning the managed
 * property's value to Java.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SessionOptionsProvider']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$SessionOptionsProvider", DoNotGenerateAcw=true)]
	internal class ISessionOptionsProviderInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.ISessionOptionsProvider {

		/// <summary>
		/// Global reference to the wrapped object's class, owned by this instance and released in
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Sytalia.Android.Session.ISessionOptionsProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionOptionsProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor takes the handle; an object outside the Java
			// provider interface fails with InvalidCastException.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.Session.SessionOptionsProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the class reference once and zeroes it, so a repeated Dispose skips the
			// delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISessionOptionsProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Promotes the local class reference to the global class_ref, then frees the local
			// one.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ISessionOptionsProviderInvoker); }
		}

		static Delegate cb_isHwDecodingSupported;
#pragma warning disable 0169
		static Delegate GetIsHwDecodingSupportedHandler ()
		{
			// The delegate is a Func returning bool, so the managed value goes straight back to
			// the Java caller; it is created once and cached.
			if (cb_isHwDecodingSupported == null)
				cb_isHwDecodingSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsHwDecodingSupported);
			return cb_isHwDecodingSupported;
		}

		static bool n_IsHwDecodingSupported (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session.ISessionOptionsProvider __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionOptionsProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed property's value becomes the Java method's boolean return value.
			return __this.IsHwDecodingSupported;
		}
#pragma warning restore 0169

		IntPtr id_isHwDecodingSupported;
		public bool IsHwDecodingSupported {
			get {
				// Method ID for ()Z, a no-argument method returning boolean, looked up on first
				// read and cached per instance.
				if (id_isHwDecodingSupported == IntPtr.Zero)
					id_isHwDecodingSupported = JNIEnv.GetMethodID (class_ref, "isHwDecodingSupported", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isHwDecodingSupported);
			}
		}

		/// <summary>
		/// Java interface class resolved once; Validate checks handles against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/Session$SessionOptionsProvider");
	}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='Session.SessionOptionsProvider']"
		[Register ("com/sytalia/android/Session$SessionOptionsProvider", "", "Com.Sytalia.Android.Session/ISessionOptionsProviderInvoker")]
		[Obsolete ("This class is obsoleted in this android platform")]
		public interface ISessionOptionsProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable {

			bool IsHwDecodingSupported {
				[Register ("isHwDecodingSupported", "()Z", "GetIsHwDecodingSupportedHandler:Com.Sytalia.Android.Session/ISessionOptionsProviderInvoker, Xamarin.SytaLia.Android")]
				get;
			}

		}
	}
}
