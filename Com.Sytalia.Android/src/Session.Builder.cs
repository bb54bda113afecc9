/*
 * Lets .NET code drive the Java class Session$Builder through JNI. The constructor creates a Java
 * builder or binds to one that already exists. ConnectionEventsSuppressed and SessionOptions call
 * the Java setters and wrap the Builder each one returns, and Build wraps the Session it returns.
 * Method and constructor IDs are resolved once against class_ref and kept in static fields. Calls
 * are virtual on an exact Builder and nonvirtual on Session$Builder for a .NET subclass. The
 * static n_ methods, reached through delegates that the Get...Handler methods build on first
 * request, carry Java calls on a subclass's Java peer back into the .NET overrides.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.Builder']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$Builder", DoNotGenerateAcw=true)]
	public partial class Builder : global::Java.Lang.Object {
		/// <summary>
		/// Global reference for Session$Builder, filled on first use by FindClass.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Every constructor and method ID in this class is looked up on this class, not on the
		/// runtime class of a subclass instance, so one cached ID serves every exact Builder.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/Session$Builder", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class used for nonvirtual calls when this object is a .NET subclass of Builder.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Returns typeof(Session.Builder) rather than GetType(). A .NET subclass therefore
		/// compares unequal and takes the nonvirtual branch in Build and in both setters.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Session.Builder); }
		}

		/// <summary>
		/// Wraps an existing Java builder; transfer says whether this wrapper owns the reference.
		/// </summary>
		protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on Build. Nothing in .NET calls it, hence
		/// warning 0169 is disabled.
		/// </summary>
		static Delegate GetBuildHandler ()
		{
			// Only the first request builds the delegate. The static field then keeps it reachable
			// for every later call from Java.
			if (cb_build == null)
				cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
			return cb_build;
		}

		/// <summary>
		/// Runs when Java calls build on the Java peer of a .NET subclass. __this resolves to that
		/// subclass instance, so its Build override supplies the Session.
		/// </summary>
		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Session from Build goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Build ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.Builder']/method[@name='build' and count(parameter)=0]"
		[Register ("build", "()Lcom/sytalia/android/Session;", "GetBuildHandler")]
		public virtual unsafe global::Com.Sytalia.Android.Session Build ()
		{
			// Zero means the ID is not resolved yet. Two threads racing here would only repeat the
			// lookup, because JNI returns the same ID for the same class, name and signature.
			if (id_build == IntPtr.Zero)
				id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/sytalia/android/Session;");
			// There is no argument reference to release, so the finally block has nothing to do.
			try {

				// For an exact Builder this is a virtual call. For a .NET subclass the call is
				// nonvirtual, so a .NET override that calls base does not recurse.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/sytalia/android/Session;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as GetBuildHandler. The Func has three IntPtr inputs, the environment,
		/// the receiver and the one object argument, plus an IntPtr result.
		/// </summary>
		static Delegate GetConnectionEventsSuppressed_Ljava_lang_Boolean_Handler ()
		{
			if (cb_connectionEventsSuppressed_Ljava_lang_Boolean_ == null)
				cb_connectionEventsSuppressed_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ConnectionEventsSuppressed_Ljava_lang_Boolean_);
			return cb_connectionEventsSuppressed_Ljava_lang_Boolean_;
		}

		/// <summary>
		/// Java-to-.NET entry for connectionEventsSuppressed on a .NET subclass. Java receives the
		/// Builder that the override returns.
		/// </summary>
		static IntPtr n_ConnectionEventsSuppressed_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java passes a boxed java.lang.Boolean, not a primitive, so the argument may be null.
			global::Java.Lang.Boolean p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is returned to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ConnectionEventsSuppressed (p0));
			return __ret;
		}

		static Delegate GetSessionOptions_Lcom_sytalia_android_Session_SessionOptions_Handler ()
		{
			if (cb_sessionOptions_Lcom_sytalia_android_Session_SessionOptions_ == null)
				cb_sessionOptions_Lcom_sytalia_android_Session_SessionOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SessionOptions_Lcom_sytalia_android_Session_SessionOptions_);
			return cb_sessionOptions_Lcom_sytalia_android_Session_SessionOptions_;
		}

		/// <summary>
		/// Entered from Java for sessionOptions on a .NET subclass. The Builder that the override
		/// returns goes back to Java as a new local reference.
		/// </summary>
		static IntPtr n_SessionOptions_Lcom_sytalia_android_Session_SessionOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The SessionOptions argument stays owned by Java for the call.
			global::Com.Sytalia.Android.Session.SessionOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.SessionOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SessionOptions (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Creates a Java Session$Builder from a Context and two strings. The same constructor
		/// signature string is used on every path below.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe Builder (global::Android.Content.Context context, string p1, string p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already attached to this object. In that
			// case no second instance is created and the arguments are not converted.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Both strings become Java local references before the try, so the finally block
			// always has both of them to delete.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Three slots in the order of the constructor signature: the Context, then the two
				// strings.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				// A .NET subclass needs an instance of its own Java peer class. For that case the
				// runtime type and the signature string are passed instead of class_ref and a
				// cached constructor ID.
				if (((object) this).GetType () != typeof (Session.Builder)) {
					// SetHandle runs before FinishCreateInstance calls the Java constructor, so
					// the object is already bound to its handle while that constructor runs.
					SetHandle (JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", __args);
					// Returning here still runs the finally block, which frees native_p1 and
					// native_p2.
					return;
				}

				// For an exact Builder the constructor ID is resolved once against class_ref and
				// reused for every later instance.
				if (id_ctor_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		[Register ("connectionEventsSuppressed", "(Ljava/lang/Boolean;)Lcom/sytalia/android/Session$Builder;", "GetConnectionEventsSuppressed_Ljava_lang_Boolean_Handler")]
		public virtual unsafe global::Com.Sytalia.Android.Session.Builder ConnectionEventsSuppressed (global::Java.Lang.Boolean p0)
		{
			// Cached against class_ref. The subclass branch below looks up its ID on
			// ThresholdClass again on every call.
			if (id_connectionEventsSuppressed_Ljava_lang_Boolean_ == IntPtr.Zero)
				id_connectionEventsSuppressed_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "connectionEventsSuppressed", "(Ljava/lang/Boolean;)Lcom/sytalia/android/Session$Builder;");
			try {
				// One slot for the java.lang.Boolean object, passed by its handle. No local
				// reference is created, so the finally block frees nothing.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// The returned Builder is wrapped with TransferLocalRef, so that wrapper owns the
				// local reference the call produced.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.Builder> (JNIEnv.CallObjectMethod (Handle, id_connectionEventsSuppressed_Ljava_lang_Boolean_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "connectionEventsSuppressed", "(Ljava/lang/Boolean;)Lcom/sytalia/android/Session$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[Register ("sessionOptions", "(Lcom/sytalia/android/Session$SessionOptions;)Lcom/sytalia/android/Session$Builder;", "GetSessionOptions_Lcom_sytalia_android_Session_SessionOptions_Handler")]
		public virtual unsafe global::Com.Sytalia.Android.Session.Builder SessionOptions (global::Com.Sytalia.Android.Session.SessionOptions p0)
		{
			if (id_sessionOptions_Lcom_sytalia_android_Session_SessionOptions_ == IntPtr.Zero)
				id_sessionOptions_Lcom_sytalia_android_Session_SessionOptions_ = JNIEnv.GetMethodID (class_ref, "sessionOptions", "(Lcom/sytalia/android/Session$SessionOptions;)Lcom/sytalia/android/Session$Builder;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The SessionOptions wrapper is passed by its handle without a new reference, so
				// nothing needs freeing afterwards.
				__args [0] = new JValue (p0);

				// Dispatch follows the same rule as Build, and the result is again wrapped with
				// TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.Builder> (JNIEnv.CallObjectMethod (Handle, id_sessionOptions_Lcom_sytalia_android_Session_SessionOptions_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sessionOptions", "(Lcom/sytalia/android/Session$SessionOptions;)Lcom/sytalia/android/Session$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Declared below their users. Static fields start at null and zero, so the order of
		/// declaration has no effect.
		/// </summary>
		static Delegate cb_build;
		static IntPtr id_build;
		static Delegate cb_connectionEventsSuppressed_Ljava_lang_Boolean_;
		static IntPtr id_connectionEventsSuppressed_Ljava_lang_Boolean_;
		static Delegate cb_sessionOptions_Lcom_sytalia_android_Session_SessionOptions_;
		static IntPtr id_sessionOptions_Lcom_sytalia_android_Session_SessionOptions_;

		/// <summary>
		/// Used only when the exact Builder type is constructed. Subclasses go through the
		/// type-based StartCreateInstance overload, which takes no ID.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
	}
	}
}
