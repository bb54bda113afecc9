/*
 * Binds an abstract Java options class with three boolean queries, usable both ways: managed code
 * calls the Java methods through JNI, and a managed subclass can override the members so that Java
 * calls reach the override through the static n_ methods. Each call chooses between virtual and
 * nonvirtual JNI dispatch by comparing the runtime type with ThresholdType, which keeps a managed
 * override that calls base from looping back into itself. SessionOptionsInvoker is the concrete
 * type used to wrap Java instances of the abstract class.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.SessionOptions']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$SessionOptions", DoNotGenerateAcw=true)]
	public abstract class SessionOptions : global::Java.Lang.Object {
		/// <summary>
		/// Filled by FindClass on the first read of class_ref and reused; new hides the inherited
		/// member of the same name.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/Session$SessionOptions", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Session.SessionOptions); }
		}

		protected SessionOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Overridable in a managed subclass; Java reaches an override through n_IsCamera2Capable.
		/// </summary>
		public virtual unsafe bool IsCamera2Capable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.SessionOptions']/method[@name='isCamera2Capable' and count(parameter)=0]"
			[Register ("isCamera2Capable", "()Z", "GetIsCamera2CapableHandler")]
			get {
				// The virtual-call ID is cached in a static field and resolved against class_ref.
				if (id_isCamera2Capable == IntPtr.Zero)
					id_isCamera2Capable = JNIEnv.GetMethodID (class_ref, "isCamera2Capable", "()Z");
				try {

					// When the runtime type is the bound type, a virtual call runs the Java
					// object's own implementation. A managed subclass runs this body only when it
					// lacks an override or calls base, so a nonvirtual call runs the Java body
					// from ThresholdClass; a virtual call would reach the subclass's Java peer,
					// come back into the managed override and recurse. The nonvirtual branch looks
					// the ID up on each call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isCamera2Capable);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isCamera2Capable", "()Z"));
				} finally {
				}
			}
		}

		[Obsolete ("deprecated")]
		public virtual unsafe bool IsHwDecodingSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.SessionOptions']/method[@name='isHwDecodingSupported' and count(parameter)=0]"
			[Register ("isHwDecodingSupported", "()Z", "GetIsHwDecodingSupportedHandler")]
			get {
				// Same dispatch choice as IsCamera2Capable, for isHwDecodingSupported.
				if (id_isHwDecodingSupported == IntPtr.Zero)
					id_isHwDecodingSupported = JNIEnv.GetMethodID (class_ref, "isHwDecodingSupported", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isHwDecodingSupported);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isHwDecodingSupported", "()Z"));
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.SessionOptions']/method[@name='useTextureViews' and count(parameter)=0]"
		[Register ("useTextureViews", "()Z", "GetUseTextureViewsHandler")]
		public virtual unsafe bool UseTextureViews ()
		{
			if (id_useTextureViews == IntPtr.Zero)
				id_useTextureViews = JNIEnv.GetMethodID (class_ref, "useTextureViews", "()Z");
			try {

				// Same dispatch choice as the two properties, for useTextureViews.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_useTextureViews);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "useTextureViews", "()Z"));
			} finally {
			}
		}

		static Delegate cb_isCamera2Capable;
#pragma warning disable 0169
		static Delegate GetIsCamera2CapableHandler ()
		{
			// Delegate through which Java calls isCamera2Capable on a managed subclass; created
			// once and cached.
			if (cb_isCamera2Capable == null)
				cb_isCamera2Capable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCamera2Capable);
			return cb_isCamera2Capable;
		}

		static bool n_IsCamera2Capable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session.SessionOptions __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.SessionOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the virtual property here lets a managed override answer the Java call.
			return __this.IsCamera2Capable;
		}
#pragma warning restore 0169

		static Delegate cb_isHwDecodingSupported;
#pragma warning disable 0169
		static Delegate GetIsHwDecodingSupportedHandler ()
		{
			if (cb_isHwDecodingSupported == null)
				cb_isHwDecodingSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsHwDecodingSupported);
			return cb_isHwDecodingSupported;
		}

		static bool n_IsHwDecodingSupported (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session.SessionOptions __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.SessionOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same as n_IsCamera2Capable, returning the managed IsHwDecodingSupported.
			return __this.IsHwDecodingSupported;
		}
#pragma warning restore 0169

		static Delegate cb_useTextureViews;
#pragma warning disable 0169
		static Delegate GetUseTextureViewsHandler ()
		{
			if (cb_useTextureViews == null)
				cb_useTextureViews = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_UseTextureViews);
			return cb_useTextureViews;
		}

		static bool n_UseTextureViews (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session.SessionOptions __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.SessionOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a managed override's answer goes back to Java.
			return __this.UseTextureViews ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.SessionOptions']/constructor[@name='Session.SessionOptions' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SessionOptions ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached, so none is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A constructed instance here is of a subclass, so its registered Java class is
				// instantiated with the ()V constructor, SetHandle takes the local reference, and
				// the Java constructor is finished.
				if (GetType () != typeof (Session.SessionOptions)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"), 
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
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
		/// Method IDs shared by all instances; zero means not yet looked up.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_isCamera2Capable;
		static IntPtr id_isHwDecodingSupported;
		static IntPtr id_useTextureViews;
	}

	/// <summary>
	/// Concrete wrapper for Java objects of the abstract class, registered under the same Java
	/// name.
	/// </summary>
	[global::Android.Runtime.Register ("com/sytalia/android/Session$SessionOptions", DoNotGenerateAcw=true)]
	internal class SessionOptionsInvoker : SessionOptions {
		public SessionOptionsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Reporting its own type makes GetType() equal ThresholdType for invoker instances, so the
		/// members above use virtual calls and reach the wrapped Java object's own overrides.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SessionOptionsInvoker); }
		}
	}
	}

}
