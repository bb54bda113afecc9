/*
 * Binds the Java publisher class to C#. Constructors create the Java object from an Android
 * Context plus, optionally, a name, two flags, a capturer and a renderer. Each property or method
 * forwards to the Java getter, setter or call of the same name. For every virtual member, a static
 * n_ method and its cached delegate let Java reach a C# override, while ThresholdType decides
 * whether a C# call is made virtually or non-virtually. Each of the two Java listener interfaces
 * gets an Invoker, which wraps a listener made in Java, and an Implementor, a Java object that
 * turns listener calls into C# events.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Views;
using Android.OS;
using Android.Content;

namespace Com.Sytalia.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']"
	[global::Android.Runtime.Register ("com/sytalia/android/PublisherKit", DoNotGenerateAcw=true)]
	public partial class PublisherKit : global::Java.Lang.Object {
		/// <summary>
		/// Field ID of the Java field behind AudioLevelListener. Whichever accessor runs first
		/// fills it, and both reuse it, since a JNI field ID stays valid while the class is loaded.
		/// </summary>
		static IntPtr audioLevelListener_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/field[@name='audioLevelListener']"
		[Register ("audioLevelListener")]
		protected global::Com.Sytalia.Android.PublisherKit.IAudioLevelListener AudioLevelListener {
			// Reads the Java field directly instead of calling a Java getter, so no Java override
			// is involved. GetObjectField returns a local reference, and TransferLocalRef hands it
			// to the returned wrapper to release.
			get {
				if (audioLevelListener_jfieldId == IntPtr.Zero)
					audioLevelListener_jfieldId = JNIEnv.GetFieldID (class_ref, "audioLevelListener", "Lcom/sytalia/android/PublisherKit$AudioLevelListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, audioLevelListener_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IAudioLevelListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// ToLocalJniHandle makes a new local reference to the listener, and finally deletes it
			// after SetField. This path writes only the Java field and leaves
			// weak_implementor_SetAudioLevelListener untouched, so the AudioLevel event accessors
			// do not learn of a listener stored here.
			set {
				if (audioLevelListener_jfieldId == IntPtr.Zero)
					audioLevelListener_jfieldId = JNIEnv.GetFieldID (class_ref, "audioLevelListener", "Lcom/sytalia/android/PublisherKit$AudioLevelListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, audioLevelListener_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java context field, cached by whichever Context accessor runs first.
		/// </summary>
		static IntPtr context_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/field[@name='context']"
		[Register ("context")]
		protected global::Android.Content.Context Context {
			// Each read crosses JNI and wraps the object the Java field holds at that moment;
			// nothing is cached on the C# side, so a value written from Java shows on the next
			// read.
			get {
				if (context_jfieldId == IntPtr.Zero)
					context_jfieldId = JNIEnv.GetFieldID (class_ref, "context", "Landroid/content/Context;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, context_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Stores the value into the Java field through a short-lived local reference that
			// finally deletes whether or not SetField throws.
			set {
				if (context_jfieldId == IntPtr.Zero)
					context_jfieldId = JNIEnv.GetFieldID (class_ref, "context", "Landroid/content/Context;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, context_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java field holding an Android Handler, fetched on first access.
		/// </summary>
		static IntPtr handler_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/field[@name='handler']"
		[Register ("handler")]
		protected global::Android.OS.Handler Handler {
			// Wraps whatever Handler the Java field holds at the time of the read; replacing the
			// returned wrapper does not change the Java field.
			get {
				if (handler_jfieldId == IntPtr.Zero)
					handler_jfieldId = JNIEnv.GetFieldID (class_ref, "handler", "Landroid/os/Handler;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, handler_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes the field directly, so no Java setter runs; the temporary local reference is
			// released in finally.
			set {
				if (handler_jfieldId == IntPtr.Zero)
					handler_jfieldId = JNIEnv.GetFieldID (class_ref, "handler", "Landroid/os/Handler;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, handler_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java field behind PublisherListener, shared by its getter and setter.
		/// </summary>
		static IntPtr publisherListener_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/field[@name='publisherListener']"
		[Register ("publisherListener")]
		protected global::Com.Sytalia.Android.PublisherKit.IPublisherListener PublisherListener {
			// The stored object may be a listener written in Java with no C# peer. GetObject for
			// the interface type then builds an IPublisherListenerInvoker, the type named in the
			// interface's Register attribute.
			get {
				if (publisherListener_jfieldId == IntPtr.Zero)
					publisherListener_jfieldId = JNIEnv.GetFieldID (class_ref, "publisherListener", "Lcom/sytalia/android/PublisherKit$PublisherListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, publisherListener_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IPublisherListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Stores straight into the Java field and bypasses SetPublisherListener.
			// weak_implementor_SetPublisherListener is not updated, so the Error, StreamCreated
			// and StreamDestroyed accessors still act on the implementor they last recorded.
			set {
				if (publisherListener_jfieldId == IntPtr.Zero)
					publisherListener_jfieldId = JNIEnv.GetFieldID (class_ref, "publisherListener", "Lcom/sytalia/android/PublisherKit$PublisherListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, publisherListener_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cache slot that class_ref fills through JNIEnv.FindClass on first use. It is separate
		/// from Builder's slot because the two Java classes differ.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/PublisherKit", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class where the binding ends. When GetType() differs from ThresholdType,
		/// wrappers call methods non-virtually on this class, so base calls from C# overrides reach
		/// the Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		/// <summary>
		/// Only an exact PublisherKit equals this type; any C# subclass takes the non-virtual
		/// branch in the wrappers below.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (PublisherKit); }
		}

		/// <summary>
		/// Wraps an existing Java publisher handle, for instance one returned by Builder.Build;
		/// transfer says whether the wrapper takes over the JNI reference.
		/// </summary>
		protected PublisherKit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for the getAudioFallbackEnabled callback. It lives in a static field so it is
		/// built once and stays reachable while Java holds the native method.
		/// </summary>
		static Delegate cb_getAudioFallbackEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Found by the connector name in the getter's Register attribute when a C# subclass is
		/// registered with Java; made on first request and reused.
		/// </summary>
		static Delegate GetGetAudioFallbackEnabledHandler ()
		{
			if (cb_getAudioFallbackEnabled == null)
				cb_getAudioFallbackEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetAudioFallbackEnabled);
			return cb_getAudioFallbackEnabled;
		}

		/// <summary>
		/// Runs when Java calls getAudioFallbackEnabled on a C# subclass. Finds the peer without
		/// taking its reference and returns the virtual property, so an override decides the value;
		/// a bool needs no reference handling.
		/// </summary>
		static bool n_GetAudioFallbackEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AudioFallbackEnabled;
		}
#pragma warning restore 0169

		static Delegate cb_setAudioFallbackEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetAudioFallbackEnabled_ZHandler ()
		{
			if (cb_setAudioFallbackEnabled_Z == null)
				cb_setAudioFallbackEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAudioFallbackEnabled_Z);
			return cb_setAudioFallbackEnabled_Z;
		}

		/// <summary>
		/// Setter counterpart: Java's boolean arrives as p0 and is assigned to the virtual
		/// property. That runs an override if one exists, and otherwise goes back to Java through
		/// the non-virtual branch.
		/// </summary>
		static void n_SetAudioFallbackEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AudioFallbackEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter method IDs are cached separately, each filled the first time its own
		/// accessor runs.
		/// </summary>
		static IntPtr id_getAudioFallbackEnabled;
		static IntPtr id_setAudioFallbackEnabled_Z;
		public virtual unsafe bool AudioFallbackEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getAudioFallbackEnabled' and count(parameter)=0]"
			[Register ("getAudioFallbackEnabled", "()Z", "GetGetAudioFallbackEnabledHandler")]
			get {
				if (id_getAudioFallbackEnabled == IntPtr.Zero)
					id_getAudioFallbackEnabled = JNIEnv.GetMethodID (class_ref, "getAudioFallbackEnabled", "()Z");
				try {

					// For an exact PublisherKit, the cached ID is called virtually. For a
					// subclass, the ID is looked up on ThresholdClass on every read and called
					// non-virtually, so an override that reads base.AudioFallbackEnabled does not
					// come back to itself through n_GetAudioFallbackEnabled.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getAudioFallbackEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAudioFallbackEnabled", "()Z"));
				} finally {
				}
			}
			[Register ("setAudioFallbackEnabled", "(Z)V", "GetSetAudioFallbackEnabled_ZHandler")]
			set {
				if (id_setAudioFallbackEnabled_Z == IntPtr.Zero)
					id_setAudioFallbackEnabled_Z = JNIEnv.GetMethodID (class_ref, "setAudioFallbackEnabled", "(Z)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// A single JValue carries the bool; the stack array ends with the setter.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setAudioFallbackEnabled_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAudioFallbackEnabled", "(Z)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_getCapturer;
#pragma warning disable 0169
		static Delegate GetGetCapturerHandler ()
		{
			if (cb_getCapturer == null)
				cb_getCapturer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCapturer);
			return cb_getCapturer;
		}

		/// <summary>
		/// Returns the capturer chosen by the virtual Capturer getter as a new local reference,
		/// which Java owns once the native call returns.
		/// </summary>
		static IntPtr n_GetCapturer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Capturer);
		}
#pragma warning restore 0169

		static Delegate cb_setCapturer_Lcom_sytalia_android_BaseVideoCapturer_;
#pragma warning disable 0169
		static Delegate GetSetCapturer_Lcom_sytalia_android_BaseVideoCapturer_Handler ()
		{
			if (cb_setCapturer_Lcom_sytalia_android_BaseVideoCapturer_ == null)
				cb_setCapturer_Lcom_sytalia_android_BaseVideoCapturer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCapturer_Lcom_sytalia_android_BaseVideoCapturer_);
			return cb_setCapturer_Lcom_sytalia_android_BaseVideoCapturer_;
		}

		/// <summary>
		/// Wraps the incoming capturer without taking its reference, since that reference belongs
		/// to the JNI frame, then assigns it through the virtual setter.
		/// </summary>
		static void n_SetCapturer_Lcom_sytalia_android_BaseVideoCapturer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.BaseVideoCapturer p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoCapturer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Capturer = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getCapturer;
		static IntPtr id_setCapturer_Lcom_sytalia_android_BaseVideoCapturer_;
		public virtual unsafe global::Com.Sytalia.Android.BaseVideoCapturer Capturer {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getCapturer' and count(parameter)=0]"
			[Register ("getCapturer", "()Lcom/sytalia/android/BaseVideoCapturer;", "GetGetCapturerHandler")]
			get {
				if (id_getCapturer == IntPtr.Zero)
					id_getCapturer = JNIEnv.GetMethodID (class_ref, "getCapturer", "()Lcom/sytalia/android/BaseVideoCapturer;");
				try {

					// Wraps the capturer Java reports. GetObject reuses an existing C# peer for
					// that object if there is one; otherwise it makes a wrapper that takes over
					// the local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoCapturer> (JNIEnv.CallObjectMethod  (Handle, id_getCapturer), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoCapturer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCapturer", "()Lcom/sytalia/android/BaseVideoCapturer;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setCapturer", "(Lcom/sytalia/android/BaseVideoCapturer;)V", "GetSetCapturer_Lcom_sytalia_android_BaseVideoCapturer_Handler")]
			set {
				if (id_setCapturer_Lcom_sytalia_android_BaseVideoCapturer_ == IntPtr.Zero)
					id_setCapturer_Lcom_sytalia_android_BaseVideoCapturer_ = JNIEnv.GetMethodID (class_ref, "setCapturer", "(Lcom/sytalia/android/BaseVideoCapturer;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The capturer is passed by its existing handle, so, unlike the Name setter,
					// there is no local reference to delete in finally.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setCapturer_Lcom_sytalia_android_BaseVideoCapturer_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCapturer", "(Lcom/sytalia/android/BaseVideoCapturer;)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString copies the C# name into a new Java string, whose local reference becomes
			// Java's return value.
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		static Delegate cb_setName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetName_Ljava_lang_String_Handler ()
		{
			if (cb_setName_Ljava_lang_String_ == null)
				cb_setName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetName_Ljava_lang_String_);
			return cb_setName_Ljava_lang_String_;
		}

		static void n_SetName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into C# before the virtual setter runs; DoNotTransfer
			// leaves the argument reference to JNI.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Name = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getName;
		static IntPtr id_setName_Ljava_lang_String_;
		public virtual unsafe string Name {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getName' and count(parameter)=0]"
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {

					// GetString copies the returned Java string into C#, and with TransferLocalRef
					// deletes the local reference afterwards, on both branches.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setName", "(Ljava/lang/String;)V", "GetSetName_Ljava_lang_String_Handler")]
			set {
				if (id_setName_Ljava_lang_String_ == IntPtr.Zero)
					id_setName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setName", "(Ljava/lang/String;)V");
				// The value is copied into a Java string before either branch runs, and finally
				// deletes that local reference after the call, even if the call throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setName_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setName", "(Ljava/lang/String;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getPublishAudio;
#pragma warning disable 0169
		static Delegate GetGetPublishAudioHandler ()
		{
			if (cb_getPublishAudio == null)
				cb_getPublishAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetPublishAudio);
			return cb_getPublishAudio;
		}

		/// <summary>
		/// Answers Java's getPublishAudio with the virtual PublishAudio, so a C# override decides
		/// the result.
		/// </summary>
		static bool n_GetPublishAudio (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PublishAudio;
		}
#pragma warning restore 0169

		static Delegate cb_setPublishAudio_Z;
#pragma warning disable 0169
		static Delegate GetSetPublishAudio_ZHandler ()
		{
			if (cb_setPublishAudio_Z == null)
				cb_setPublishAudio_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPublishAudio_Z);
			return cb_setPublishAudio_Z;
		}

		/// <summary>
		/// Assigns Java's boolean through the virtual setter, reaching an override when one exists.
		/// </summary>
		static void n_SetPublishAudio_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PublishAudio = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getPublishAudio;
		static IntPtr id_setPublishAudio_Z;
		public virtual unsafe bool PublishAudio {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getPublishAudio' and count(parameter)=0]"
			[Register ("getPublishAudio", "()Z", "GetGetPublishAudioHandler")]
			get {
				if (id_getPublishAudio == IntPtr.Zero)
					id_getPublishAudio = JNIEnv.GetMethodID (class_ref, "getPublishAudio", "()Z");
				try {

					// The boolean comes straight back from CallBooleanMethod; no wrapper or
					// reference is involved.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getPublishAudio);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPublishAudio", "()Z"));
				} finally {
				}
			}
			[Register ("setPublishAudio", "(Z)V", "GetSetPublishAudio_ZHandler")]
			set {
				if (id_setPublishAudio_Z == IntPtr.Zero)
					id_setPublishAudio_Z = JNIEnv.GetMethodID (class_ref, "setPublishAudio", "(Z)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setPublishAudio_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPublishAudio", "(Z)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_getPublishVideo;
#pragma warning disable 0169
		static Delegate GetGetPublishVideoHandler ()
		{
			if (cb_getPublishVideo == null)
				cb_getPublishVideo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetPublishVideo);
			return cb_getPublishVideo;
		}

		/// <summary>
		/// Same as the audio flag callback: Java's getPublishVideo gets the value of the virtual
		/// PublishVideo.
		/// </summary>
		static bool n_GetPublishVideo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PublishVideo;
		}
#pragma warning restore 0169

		static Delegate cb_setPublishVideo_Z;
#pragma warning disable 0169
		static Delegate GetSetPublishVideo_ZHandler ()
		{
			if (cb_setPublishVideo_Z == null)
				cb_setPublishVideo_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPublishVideo_Z);
			return cb_setPublishVideo_Z;
		}

		/// <summary>
		/// Passes Java's boolean to the virtual PublishVideo setter.
		/// </summary>
		static void n_SetPublishVideo_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PublishVideo = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getPublishVideo;
		static IntPtr id_setPublishVideo_Z;
		public virtual unsafe bool PublishVideo {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getPublishVideo' and count(parameter)=0]"
			[Register ("getPublishVideo", "()Z", "GetGetPublishVideoHandler")]
			get {
				if (id_getPublishVideo == IntPtr.Zero)
					id_getPublishVideo = JNIEnv.GetMethodID (class_ref, "getPublishVideo", "()Z");
				try {

					// Same branch as PublishAudio: cached virtual call for the exact type, fresh
					// lookup and non-virtual call for a subclass.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getPublishVideo);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPublishVideo", "()Z"));
				} finally {
				}
			}
			[Register ("setPublishVideo", "(Z)V", "GetSetPublishVideo_ZHandler")]
			set {
				if (id_setPublishVideo_Z == IntPtr.Zero)
					id_setPublishVideo_Z = JNIEnv.GetMethodID (class_ref, "setPublishVideo", "(Z)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setPublishVideo_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPublishVideo", "(Z)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_getPublisherVideoType;
#pragma warning disable 0169
		static Delegate GetGetPublisherVideoTypeHandler ()
		{
			if (cb_getPublisherVideoType == null)
				cb_getPublisherVideoType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPublisherVideoType);
			return cb_getPublisherVideoType;
		}

		/// <summary>
		/// Returns the enum constant chosen by the virtual getter as a new local reference for
		/// Java.
		/// </summary>
		static IntPtr n_GetPublisherVideoType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PublisherVideoType);
		}
#pragma warning restore 0169

		static Delegate cb_setPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_;
#pragma warning disable 0169
		static Delegate GetSetPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_Handler ()
		{
			if (cb_setPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_ == null)
				cb_setPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_);
			return cb_setPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_;
		}

		static void n_SetPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java enum constant is an ordinary object, so it is wrapped as
			// PublisherKitVideoType by the same lookup used for other objects.
			global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PublisherVideoType = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getPublisherVideoType;
		static IntPtr id_setPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_;
		public virtual unsafe global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType PublisherVideoType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getPublisherVideoType' and count(parameter)=0]"
			[Register ("getPublisherVideoType", "()Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;", "GetGetPublisherVideoTypeHandler")]
			get {
				if (id_getPublisherVideoType == IntPtr.Zero)
					id_getPublisherVideoType = JNIEnv.GetMethodID (class_ref, "getPublisherVideoType", "()Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;");
				try {

					// The returned constant is wrapped through GetObject, which takes over its
					// local reference; its int value can be read through VideoType.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType> (JNIEnv.CallObjectMethod  (Handle, id_getPublisherVideoType), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPublisherVideoType", "()Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setPublisherVideoType", "(Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;)V", "GetSetPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_Handler")]
			set {
				if (id_setPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_ == IntPtr.Zero)
					id_setPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_ = JNIEnv.GetMethodID (class_ref, "setPublisherVideoType", "(Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// The enum value is passed by its handle like any other Java object; no
					// reference is created or freed.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setPublisherVideoType_Lcom_sytalia_android_PublisherKit_PublisherKitVideoType_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPublisherVideoType", "(Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_getRenderer;
#pragma warning disable 0169
		static Delegate GetGetRendererHandler ()
		{
			if (cb_getRenderer == null)
				cb_getRenderer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRenderer);
			return cb_getRenderer;
		}

		/// <summary>
		/// Hands Java a new local reference to the renderer returned by the virtual Renderer
		/// getter.
		/// </summary>
		static IntPtr n_GetRenderer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Renderer);
		}
#pragma warning restore 0169

		static Delegate cb_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_;
#pragma warning disable 0169
		static Delegate GetSetRenderer_Lcom_sytalia_android_BaseVideoRenderer_Handler ()
		{
			if (cb_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_ == null)
				cb_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRenderer_Lcom_sytalia_android_BaseVideoRenderer_);
			return cb_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_;
		}

		/// <summary>
		/// The renderer argument is wrapped without ownership and assigned through the virtual
		/// setter.
		/// </summary>
		static void n_SetRenderer_Lcom_sytalia_android_BaseVideoRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.BaseVideoRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Renderer = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getRenderer;
		static IntPtr id_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_;
		public virtual unsafe global::Com.Sytalia.Android.BaseVideoRenderer Renderer {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getRenderer' and count(parameter)=0]"
			[Register ("getRenderer", "()Lcom/sytalia/android/BaseVideoRenderer;", "GetGetRendererHandler")]
			get {
				if (id_getRenderer == IntPtr.Zero)
					id_getRenderer = JNIEnv.GetMethodID (class_ref, "getRenderer", "()Lcom/sytalia/android/BaseVideoRenderer;");
				try {

					// Wraps the renderer Java reports, reusing an existing C# peer when GetObject
					// finds one.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoRenderer> (JNIEnv.CallObjectMethod  (Handle, id_getRenderer), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoRenderer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRenderer", "()Lcom/sytalia/android/BaseVideoRenderer;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setRenderer", "(Lcom/sytalia/android/BaseVideoRenderer;)V", "GetSetRenderer_Lcom_sytalia_android_BaseVideoRenderer_Handler")]
			set {
				if (id_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_ == IntPtr.Zero)
					id_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_ = JNIEnv.GetMethodID (class_ref, "setRenderer", "(Lcom/sytalia/android/BaseVideoRenderer;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					// Passed by existing handle, so the empty finally has nothing to release.
					__args [0] = new JValue (value);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRenderer", "(Lcom/sytalia/android/BaseVideoRenderer;)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_getSession;
#pragma warning disable 0169
		static Delegate GetGetSessionHandler ()
		{
			if (cb_getSession == null)
				cb_getSession = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSession);
			return cb_getSession;
		}

		/// <summary>
		/// Lets Java's getSession reach a C# override of Session; the result goes back as a new
		/// local reference.
		/// </summary>
		static IntPtr n_GetSession (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Session);
		}
#pragma warning restore 0169

		static IntPtr id_getSession;
		/// <summary>
		/// Read-only: only getSession is bound. Each read asks Java again, so the value reflects
		/// the Java object at that moment and nothing is cached here.
		/// </summary>
		public virtual global::Com.Sytalia.Android.Session Session {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getSession' and count(parameter)=0]"
			[Register ("getSession", "()Lcom/sytalia/android/Session;", "GetGetSessionHandler")]
			get {
				if (id_getSession == IntPtr.Zero)
					id_getSession = JNIEnv.GetMethodID (class_ref, "getSession", "()Lcom/sytalia/android/Session;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (JNIEnv.CallObjectMethod  (Handle, id_getSession), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSession", "()Lcom/sytalia/android/Session;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getStream;
#pragma warning disable 0169
		static Delegate GetGetStreamHandler ()
		{
			if (cb_getStream == null)
				cb_getStream = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStream);
			return cb_getStream;
		}

		static IntPtr n_GetStream (IntPtr jnienv, IntPtr native__this)
		{
			// Lets Java's getStream reach a C# override; the stream goes back as a new local
			// reference.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Stream);
		}
#pragma warning restore 0169

		static IntPtr id_getStream;
		/// <summary>
		/// Read-only wrapper over getStream; each read crosses JNI and wraps the current result.
		/// </summary>
		public virtual global::Com.Sytalia.Android.Stream Stream {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getStream' and count(parameter)=0]"
			[Register ("getStream", "()Lcom/sytalia/android/Stream;", "GetGetStreamHandler")]
			get {
				if (id_getStream == IntPtr.Zero)
					id_getStream = JNIEnv.GetMethodID (class_ref, "getStream", "()Lcom/sytalia/android/Stream;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (JNIEnv.CallObjectMethod  (Handle, id_getStream), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStream", "()Lcom/sytalia/android/Stream;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getView;
#pragma warning disable 0169
		static Delegate GetGetViewHandler ()
		{
			if (cb_getView == null)
				cb_getView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetView);
			return cb_getView;
		}

		static IntPtr n_GetView (IntPtr jnienv, IntPtr native__this)
		{
			// Lets Java's getView reach a C# override of View; the result goes back as a new local
			// reference.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.View);
		}
#pragma warning restore 0169

		static IntPtr id_getView;
		/// <summary>
		/// Read-only wrapper over getView; the result is an Android View wrapper for the Java view
		/// object, looked up again on every read.
		/// </summary>
		public virtual global::Android.Views.View View {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='getView' and count(parameter)=0]"
			[Register ("getView", "()Landroid/view/View;", "GetGetViewHandler")]
			get {
				if (id_getView == IntPtr.Zero)
					id_getView = JNIEnv.GetMethodID (class_ref, "getView", "()Landroid/view/View;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod  (Handle, id_getView), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getView", "()Landroid/view/View;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_attachToSession_Lcom_sytalia_android_Session_;
#pragma warning disable 0169
		static Delegate GetAttachToSession_Lcom_sytalia_android_Session_Handler ()
		{
			if (cb_attachToSession_Lcom_sytalia_android_Session_ == null)
				cb_attachToSession_Lcom_sytalia_android_Session_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AttachToSession_Lcom_sytalia_android_Session_);
			return cb_attachToSession_Lcom_sytalia_android_Session_;
		}

		static void n_AttachToSession_Lcom_sytalia_android_Session_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Java's attachToSession on a C# subclass arrives here. The session is wrapped without
			// ownership and passed to the virtual AttachToSession.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AttachToSession (p0);
		}
#pragma warning restore 0169

		static IntPtr id_attachToSession_Lcom_sytalia_android_Session_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='attachToSession' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.Session']]"
		[Register ("attachToSession", "(Lcom/sytalia/android/Session;)V", "GetAttachToSession_Lcom_sytalia_android_Session_Handler")]
		public virtual unsafe void AttachToSession (global::Com.Sytalia.Android.Session p0)
		{
			if (id_attachToSession_Lcom_sytalia_android_Session_ == IntPtr.Zero)
				id_attachToSession_Lcom_sytalia_android_Session_ = JNIEnv.GetMethodID (class_ref, "attachToSession", "(Lcom/sytalia/android/Session;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Only the session's handle goes to Java; the wrapper keeps no record of attached
				// sessions, so detaching is done solely by the Java side through
				// DetachFromSession.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_attachToSession_Lcom_sytalia_android_Session_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "attachToSession", "(Lcom/sytalia/android/Session;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_destroy;
#pragma warning disable 0169
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Destroy);
			return cb_destroy;
		}

		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's destroy on a C# subclass to the virtual Destroy.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Destroy ();
		}
#pragma warning restore 0169

		static IntPtr id_destroy;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			try {

				// Destroy forwards to Java only. It neither disposes this wrapper nor clears the
				// event implementors, so Dispose and removing event handlers remain separate
				// steps.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_destroy);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "destroy", "()V"));
			} finally {
			}
		}

		static Delegate cb_detachFromSession_Lcom_sytalia_android_Session_;
#pragma warning disable 0169
		static Delegate GetDetachFromSession_Lcom_sytalia_android_Session_Handler ()
		{
			if (cb_detachFromSession_Lcom_sytalia_android_Session_ == null)
				cb_detachFromSession_Lcom_sytalia_android_Session_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DetachFromSession_Lcom_sytalia_android_Session_);
			return cb_detachFromSession_Lcom_sytalia_android_Session_;
		}

		static void n_DetachFromSession_Lcom_sytalia_android_Session_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Same route as attach: the session is wrapped without ownership and handed to the
			// virtual DetachFromSession.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DetachFromSession (p0);
		}
#pragma warning restore 0169

		static IntPtr id_detachFromSession_Lcom_sytalia_android_Session_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='detachFromSession' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.Session']]"
		[Register ("detachFromSession", "(Lcom/sytalia/android/Session;)V", "GetDetachFromSession_Lcom_sytalia_android_Session_Handler")]
		public virtual unsafe void DetachFromSession (global::Com.Sytalia.Android.Session p0)
		{
			if (id_detachFromSession_Lcom_sytalia_android_Session_ == IntPtr.Zero)
				id_detachFromSession_Lcom_sytalia_android_Session_ = JNIEnv.GetMethodID (class_ref, "detachFromSession", "(Lcom/sytalia/android/Session;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Passes the session by handle; no C# state changes here.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_detachFromSession_Lcom_sytalia_android_Session_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "detachFromSession", "(Lcom/sytalia/android/Session;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_initCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_;
#pragma warning disable 0169
		static Delegate GetInitCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_Handler ()
		{
			if (cb_initCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_ == null)
				cb_initCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_InitCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_);
			return cb_initCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_;
		}

		static int n_InitCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.BaseVideoCapturer p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoCapturer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The int from the virtual InitCapturerNative goes back to Java unchanged.
			int __ret = __this.InitCapturerNative (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_initCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='initCapturerNative' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.BaseVideoCapturer']]"
		[Register ("initCapturerNative", "(Lcom/sytalia/android/BaseVideoCapturer;)I", "GetInitCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_Handler")]
		public virtual unsafe int InitCapturerNative (global::Com.Sytalia.Android.BaseVideoCapturer p0)
		{
			if (id_initCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_ == IntPtr.Zero)
				id_initCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_ = JNIEnv.GetMethodID (class_ref, "initCapturerNative", "(Lcom/sytalia/android/BaseVideoCapturer;)I");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Returns Java's int result as is; this wrapper does not interpret or check it.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_initCapturerNative_Lcom_sytalia_android_BaseVideoCapturer_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initCapturerNative", "(Lcom/sytalia/android/BaseVideoCapturer;)I"), __args);
			} finally {
			}
		}

		static Delegate cb_initRendererNative_Lcom_sytalia_android_BaseVideoRenderer_;
#pragma warning disable 0169
		static Delegate GetInitRendererNative_Lcom_sytalia_android_BaseVideoRenderer_Handler ()
		{
			if (cb_initRendererNative_Lcom_sytalia_android_BaseVideoRenderer_ == null)
				cb_initRendererNative_Lcom_sytalia_android_BaseVideoRenderer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_InitRendererNative_Lcom_sytalia_android_BaseVideoRenderer_);
			return cb_initRendererNative_Lcom_sytalia_android_BaseVideoRenderer_;
		}

		static int n_InitRendererNative_Lcom_sytalia_android_BaseVideoRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.BaseVideoRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The int from the virtual InitRendererNative goes back to Java unchanged.
			int __ret = __this.InitRendererNative (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_initRendererNative_Lcom_sytalia_android_BaseVideoRenderer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='initRendererNative' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.BaseVideoRenderer']]"
		[Register ("initRendererNative", "(Lcom/sytalia/android/BaseVideoRenderer;)I", "GetInitRendererNative_Lcom_sytalia_android_BaseVideoRenderer_Handler")]
		public virtual unsafe int InitRendererNative (global::Com.Sytalia.Android.BaseVideoRenderer p0)
		{
			if (id_initRendererNative_Lcom_sytalia_android_BaseVideoRenderer_ == IntPtr.Zero)
				id_initRendererNative_Lcom_sytalia_android_BaseVideoRenderer_ = JNIEnv.GetMethodID (class_ref, "initRendererNative", "(Lcom/sytalia/android/BaseVideoRenderer;)I");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Mirrors InitCapturerNative for the renderer: one object argument, raw int
				// result.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_initRendererNative_Lcom_sytalia_android_BaseVideoRenderer_, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initRendererNative", "(Lcom/sytalia/android/BaseVideoRenderer;)I"), __args);
			} finally {
			}
		}

		static Delegate cb_onError_Lcom_sytalia_android_SytaliaError_;
#pragma warning disable 0169
		static Delegate GetOnError_Lcom_sytalia_android_SytaliaError_Handler ()
		{
			if (cb_onError_Lcom_sytalia_android_SytaliaError_ == null)
				cb_onError_Lcom_sytalia_android_SytaliaError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_sytalia_android_SytaliaError_);
			return cb_onError_Lcom_sytalia_android_SytaliaError_;
		}

		static void n_OnError_Lcom_sytalia_android_SytaliaError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// One-argument onError on the publisher itself, distinct from the two-argument onError
			// of PublisherListener. Java's call reaches the virtual OnError with the error
			// wrapped, not owned.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SytaliaError p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onError_Lcom_sytalia_android_SytaliaError_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.SytaliaError']]"
		[Register ("onError", "(Lcom/sytalia/android/SytaliaError;)V", "GetOnError_Lcom_sytalia_android_SytaliaError_Handler")]
		public virtual unsafe void OnError (global::Com.Sytalia.Android.SytaliaError p0)
		{
			if (id_onError_Lcom_sytalia_android_SytaliaError_ == IntPtr.Zero)
				id_onError_Lcom_sytalia_android_SytaliaError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/sytalia/android/SytaliaError;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Calls Java's onError with the error. This C# method does not raise the Error
				// event; that event is raised only from IPublisherListenerImplementor.OnError.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onError_Lcom_sytalia_android_SytaliaError_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onError", "(Lcom/sytalia/android/SytaliaError;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_onPause;
#pragma warning disable 0169
		static Delegate GetOnPauseHandler ()
		{
			if (cb_onPause == null)
				cb_onPause = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnPause);
			return cb_onPause;
		}

		static void n_OnPause (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's onPause on a C# subclass to the virtual OnPause.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnPause ();
		}
#pragma warning restore 0169

		static IntPtr id_onPause;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='onPause' and count(parameter)=0]"
		[Register ("onPause", "()V", "GetOnPauseHandler")]
		public virtual unsafe void OnPause ()
		{
			if (id_onPause == IntPtr.Zero)
				id_onPause = JNIEnv.GetMethodID (class_ref, "onPause", "()V");
			try {

				// No paused state is kept in C#; the call just goes to Java.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onPause);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPause", "()V"));
			} finally {
			}
		}

		static Delegate cb_onResume;
#pragma warning disable 0169
		static Delegate GetOnResumeHandler ()
		{
			if (cb_onResume == null)
				cb_onResume = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnResume);
			return cb_onResume;
		}

		static void n_OnResume (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's onResume on a C# subclass to the virtual OnResume.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnResume ();
		}
#pragma warning restore 0169

		static IntPtr id_onResume;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='onResume' and count(parameter)=0]"
		[Register ("onResume", "()V", "GetOnResumeHandler")]
		public virtual unsafe void OnResume ()
		{
			if (id_onResume == IntPtr.Zero)
				id_onResume = JNIEnv.GetMethodID (class_ref, "onResume", "()V");
			try {

				// Like OnPause, this only forwards; nothing on the C# side tracks whether the
				// publisher is running.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onResume);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onResume", "()V"));
			} finally {
			}
		}

		static Delegate cb_onStreamCreated_Lcom_sytalia_android_Stream_;
#pragma warning disable 0169
		static Delegate GetOnStreamCreated_Lcom_sytalia_android_Stream_Handler ()
		{
			if (cb_onStreamCreated_Lcom_sytalia_android_Stream_ == null)
				cb_onStreamCreated_Lcom_sytalia_android_Stream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnStreamCreated_Lcom_sytalia_android_Stream_);
			return cb_onStreamCreated_Lcom_sytalia_android_Stream_;
		}

		static void n_OnStreamCreated_Lcom_sytalia_android_Stream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Wraps the created stream without ownership and calls the virtual OnStreamCreated.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamCreated (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onStreamCreated_Lcom_sytalia_android_Stream_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='onStreamCreated' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.Stream']]"
		[Register ("onStreamCreated", "(Lcom/sytalia/android/Stream;)V", "GetOnStreamCreated_Lcom_sytalia_android_Stream_Handler")]
		public virtual unsafe void OnStreamCreated (global::Com.Sytalia.Android.Stream p0)
		{
			if (id_onStreamCreated_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
				id_onStreamCreated_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "onStreamCreated", "(Lcom/sytalia/android/Stream;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Calls Java's onStreamCreated; raising the StreamCreated event is left to
				// IPublisherListenerImplementor, not done here.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onStreamCreated_Lcom_sytalia_android_Stream_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamCreated", "(Lcom/sytalia/android/Stream;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_onStreamDestroyed_Lcom_sytalia_android_Stream_;
#pragma warning disable 0169
		static Delegate GetOnStreamDestroyed_Lcom_sytalia_android_Stream_Handler ()
		{
			if (cb_onStreamDestroyed_Lcom_sytalia_android_Stream_ == null)
				cb_onStreamDestroyed_Lcom_sytalia_android_Stream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnStreamDestroyed_Lcom_sytalia_android_Stream_);
			return cb_onStreamDestroyed_Lcom_sytalia_android_Stream_;
		}

		static void n_OnStreamDestroyed_Lcom_sytalia_android_Stream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Wraps the destroyed stream without ownership and calls the virtual
			// OnStreamDestroyed.
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamDestroyed (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onStreamDestroyed_Lcom_sytalia_android_Stream_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='onStreamDestroyed' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.Stream']]"
		[Register ("onStreamDestroyed", "(Lcom/sytalia/android/Stream;)V", "GetOnStreamDestroyed_Lcom_sytalia_android_Stream_Handler")]
		public virtual unsafe void OnStreamDestroyed (global::Com.Sytalia.Android.Stream p0)
		{
			if (id_onStreamDestroyed_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
				id_onStreamDestroyed_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "onStreamDestroyed", "(Lcom/sytalia/android/Stream;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// As with OnStreamCreated, this forwards to Java and raises no C# event itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onStreamDestroyed_Lcom_sytalia_android_Stream_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamDestroyed", "(Lcom/sytalia/android/Stream;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_;
#pragma warning disable 0169
		static Delegate GetSetAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_Handler ()
		{
			if (cb_setAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_ == null)
				cb_setAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_);
			return cb_setAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_;
		}

		static void n_SetAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// When Java sets a listener on a C# subclass, the listener may have no C# peer;
			// GetObject for the interface then makes an IAudioLevelListenerInvoker, as named in
			// the interface's Register attribute.
			global::Com.Sytalia.Android.PublisherKit.IAudioLevelListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IAudioLevelListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAudioLevelListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='setAudioLevelListener' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.PublisherKit.AudioLevelListener']]"
		[Register ("setAudioLevelListener", "(Lcom/sytalia/android/PublisherKit$AudioLevelListener;)V", "GetSetAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_Handler")]
		public virtual unsafe void SetAudioLevelListener (global::Com.Sytalia.Android.PublisherKit.IAudioLevelListener p0)
		{
			if (id_setAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_ == IntPtr.Zero)
				id_setAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_ = JNIEnv.GetMethodID (class_ref, "setAudioLevelListener", "(Lcom/sytalia/android/PublisherKit$AudioLevelListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// The AudioLevel event passes this method as its installer and calls it with null
				// when its last handler is removed. A subclass override here therefore also runs
				// on event add and remove.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAudioLevelListener_Lcom_sytalia_android_PublisherKit_AudioLevelListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAudioLevelListener", "(Lcom/sytalia/android/PublisherKit$AudioLevelListener;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_;
#pragma warning disable 0169
		static Delegate GetSetPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_Handler ()
		{
			if (cb_setPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_ == null)
				cb_setPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_);
			return cb_setPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_;
		}

		static void n_SetPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same route for the publisher listener: the Java listener is wrapped, through an
			// IPublisherListenerInvoker when needed, and passed to the virtual
			// SetPublisherListener.
			global::Com.Sytalia.Android.PublisherKit.IPublisherListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IPublisherListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPublisherListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/method[@name='setPublisherListener' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.PublisherKit.PublisherListener']]"
		[Register ("setPublisherListener", "(Lcom/sytalia/android/PublisherKit$PublisherListener;)V", "GetSetPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_Handler")]
		public virtual unsafe void SetPublisherListener (global::Com.Sytalia.Android.PublisherKit.IPublisherListener p0)
		{
			if (id_setPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_ == IntPtr.Zero)
				id_setPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_ = JNIEnv.GetMethodID (class_ref, "setPublisherListener", "(Lcom/sytalia/android/PublisherKit$PublisherListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Error, StreamCreated and StreamDestroyed all install their shared implementor
				// through this method, and pass null once none of them has handlers left. Calling
				// it directly bypasses weak_implementor_SetPublisherListener.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPublisherListener_Lcom_sytalia_android_PublisherKit_PublisherListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPublisherListener", "(Lcom/sytalia/android/PublisherKit$PublisherListener;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setStyle_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetStyle_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setStyle_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setStyle_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetStyle_Ljava_lang_String_Ljava_lang_String_);
			return cb_setStyle_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_SetStyle_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Sytalia.Android.PublisherKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both Java strings are copied into C# before the virtual SetStyle runs with them in
			// the same order.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetStyle (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setStyle_Ljava_lang_String_Ljava_lang_String_;
		[Register ("setStyle", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetStyle_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetStyle (string p0, string p1)
		{
			if (id_setStyle_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setStyle_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setStyle", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each string gets its own local reference; finally deletes both after the call on
			// either branch.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Two JValues in signature order: p0 first, p1 second.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setStyle_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStyle", "(Ljava/lang/String;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Carries one onAudioLevelUpdated call to C# handlers. P0 is the publisher the Java
		/// listener reported and P1 the float level, both stored exactly as received.
		/// </summary>
		public class AudioLevelEventArgs : global::System.EventArgs {
			public AudioLevelEventArgs (global::Com.Sytalia.Android.PublisherKit p0, float p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.PublisherKit p0;
			public global::Com.Sytalia.Android.PublisherKit P0 {
				get { return p0; }
			}

			float p1;
			public float P1 {
				get { return p1; }
			}
		}
		
		/// <summary>
		/// Stands in for a Java object that implements the audio-level listener but has no C# peer,
		/// so C# code can call it through IAudioLevelListener. GetObject picks this type because
		/// the interface's Register attribute names it.
		/// </summary>
		[global::Android.Runtime.Register ("com/sytalia/android/PublisherKit$AudioLevelListener", DoNotGenerateAcw=true)]
		internal class IAudioLevelListenerInvoker : global::Java.Lang.Object, IAudioLevelListener {

			/// <summary>
			/// The listener interface itself, looked up once when the type is initialised and used
			/// only by Validate. Unlike class_ref below, it names the interface, not the object's
			/// own class.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/PublisherKit$AudioLevelListener");
			/// <summary>
			/// Global reference to this object's runtime class, made in the constructor and
			/// released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Hides Java.Lang.Object.GetObject so the handle is returned as the interface type;
			/// transfer decides who owns the reference.
			/// </summary>
			public static new IAudioLevelListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IAudioLevelListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle. A handle whose object does not
			/// implement the listener throws InvalidCastException naming its actual Java class, so
			/// no invoker is built around the wrong object.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.PublisherKit.AudioLevelListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference, then zeroes the field so a second Dispose does
			/// not delete it again, and only then lets the base release the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass gives the object's runtime class as a local reference. A global
			/// reference is kept because the class is needed for the life of the invoker, and the
			/// local one is deleted immediately.
			/// </summary>
			public IAudioLevelListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Returns the runtime class rather than the interface, so method lookups resolve
			/// against the class the object actually has.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IAudioLevelListenerInvoker); }
			}

			static Delegate cb_onAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F;
#pragma warning disable 0169
			static Delegate GetOnAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_FHandler ()
			{
				if (cb_onAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F == null)
					cb_onAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_OnAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F);
				return cb_onAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F;
			}

			/// <summary>
			/// When a C# type implementing the listener is called from Java, onAudioLevelUpdated
			/// arrives here. The publisher is wrapped without ownership, and the float passes by
			/// value.
			/// </summary>
			static void n_OnAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
			{
				global::Com.Sytalia.Android.PublisherKit.IAudioLevelListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IAudioLevelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.PublisherKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnAudioLevelUpdated (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per instance, not static, because it is looked up on this object's own runtime
			/// class, which can differ between invokers.
			/// </summary>
			IntPtr id_onAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F;
			/// <summary>
			/// Calls the Java listener virtually with two JValues, the publisher handle and the
			/// float level; there is no threshold branch here.
			/// </summary>
			public unsafe void OnAudioLevelUpdated (global::Com.Sytalia.Android.PublisherKit p0, float p1)
			{
				if (id_onAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F == IntPtr.Zero)
					id_onAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F = JNIEnv.GetMethodID (class_ref, "onAudioLevelUpdated", "(Lcom/sytalia/android/PublisherKit;F)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_F, __args);
			}

		}
		
		/// <summary>
		/// A Java object of the named implementor class whose onAudioLevelUpdated calls come back
		/// to C# and are raised as AudioLevel events. The publisher creates one on demand when the
		/// first handler is added.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("mono/com/sytalia/android/PublisherKit_AudioLevelListenerImplementor")]
		internal sealed class IAudioLevelListenerImplementor : global::Java.Lang.Object, IAudioLevelListener {
			
			/// <summary>
			/// Passed as sender to every handler; __CreateIAudioLevelListenerImplementor sets it to
			/// the owning publisher.
			/// </summary>
			object sender;

			/// <summary>
			/// The base constructor receives the handle from StartCreateInstance, and
			/// FinishCreateInstance then runs the Java no-argument constructor once that handle is
			/// bound.
			/// </summary>
			public IAudioLevelListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/PublisherKit_AudioLevelListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
			
#pragma warning disable 0649
			/// <summary>
			/// Multicast delegate the AudioLevel accessors add to and remove from; null means no
			/// handler is left.
			/// </summary>
			public EventHandler<global::Com.Sytalia.Android.PublisherKit.AudioLevelEventArgs> Handler;
#pragma warning restore 0649
			
			/// <summary>
			/// Handler is copied to a local first, so a handler removed on another thread between
			/// the null check and the call cannot cause a NullReferenceException. Each call builds
			/// a new AudioLevelEventArgs.
			/// </summary>
			public void OnAudioLevelUpdated (global::Com.Sytalia.Android.PublisherKit p0, float p1)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.PublisherKit.AudioLevelEventArgs (p0, p1));
			}
			
			/// <summary>
			/// Used by the AudioLevel remove accessor to decide when the Java listener can be
			/// cleared: true once the last handler is gone.
			/// </summary>
			internal static bool __IsEmpty (IAudioLevelListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		
		/// <summary>
		/// Cached &lt;init&gt; ID for the Context-only constructor, used only when an exact
		/// PublisherKit is created.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/constructor[@name='PublisherKit' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe PublisherKit (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A valid peer means this instance was set up around an existing Java object, so no
			// new publisher is created.
			if (PeerReference.IsValid)
				return;
			try {
				// One JValue for the Context; the stack array is gone once the constructor
				// returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A managed subclass needs its own Java class that routes overrides back to C#, so
				// the instance is made from the subclass type rather than
				// com/sytalia/android/PublisherKit.
				if (((object) this).GetType () != typeof (PublisherKit)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;)V", __args);
					// Returning here keeps the path below from creating a second Java
					// object.
					return;
				}

				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				// For the exact type, the cached constructor ID is used.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached &lt;init&gt; ID for the four-argument constructor, used on the exact-type path
		/// only.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/constructor[@name='PublisherKit' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;ZZ)V", "")]
		public unsafe PublisherKit (global::Android.Content.Context p0, string p1, bool p2, bool p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (PeerReference.IsValid)
				return;
			// The name is turned into a Java string local reference before the try, and finally
			// deletes it on both creation paths.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Four JValues in the Java signature's order: Context, name string, then the
				// booleans p2 and p3 as given.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// A subclass is created from its own Java class with the same four arguments, then
				// returns before the exact-type path.
				if (((object) this).GetType () != typeof (PublisherKit)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Ljava/lang/String;ZZ)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Ljava/lang/String;ZZ)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;ZZ)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached &lt;init&gt; ID for the six-argument constructor, which adds a capturer and a
		/// renderer to the four-argument form.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_BaseVideoRenderer_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/constructor[@name='PublisherKit' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='com.sytalia.android.BaseVideoCapturer'] and parameter[6][@type='com.sytalia.android.BaseVideoRenderer']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;ZZLcom/sytalia/android/BaseVideoCapturer;Lcom/sytalia/android/BaseVideoRenderer;)V", "")]
		public unsafe PublisherKit (global::Android.Content.Context p0, string p1, bool p2, bool p3, global::Com.Sytalia.Android.BaseVideoCapturer p4, global::Com.Sytalia.Android.BaseVideoRenderer p5)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (PeerReference.IsValid)
				return;
			// Only the name needs its own local reference; the Context, capturer and renderer are
			// passed by their existing handles.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Six JValues in signature order: Context, name, the two booleans, then capturer
				// at index 4 and renderer at index 5.
				JValue* __args = stackalloc JValue [6];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				// A subclass takes the StartCreateInstance and FinishCreateInstance path with the
				// full signature string and returns; the finally still deletes the name reference.
				if (((object) this).GetType () != typeof (PublisherKit)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Ljava/lang/String;ZZLcom/sytalia/android/BaseVideoCapturer;Lcom/sytalia/android/BaseVideoRenderer;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Ljava/lang/String;ZZLcom/sytalia/android/BaseVideoCapturer;Lcom/sytalia/android/BaseVideoRenderer;)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_BaseVideoRenderer_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_BaseVideoRenderer_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;ZZLcom/sytalia/android/BaseVideoCapturer;Lcom/sytalia/android/BaseVideoRenderer;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_BaseVideoRenderer_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_BaseVideoRenderer_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached &lt;init&gt; ID for the Context-and-name constructor.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit']/constructor[@name='PublisherKit' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe PublisherKit (global::Android.Content.Context p0, string p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (PeerReference.IsValid)
				return;
			// Same handling as the longer constructors: the name's local reference is made up
			// front and deleted in finally.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				if (((object) this).GetType () != typeof (PublisherKit)) {
					SetHandle (
							JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Ljava/lang/String;)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Carries a PublisherListener onError call: P0 is the publisher and P1 the error object,
		/// stored as received.
		/// </summary>
		public class ErrorEventArgs : global::System.EventArgs {
			public ErrorEventArgs (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.PublisherKit p0;
			public global::Com.Sytalia.Android.PublisherKit P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.SytaliaError p1;
			public global::Com.Sytalia.Android.SytaliaError P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Carries an onStreamCreated call: P0 is the publisher and P1 the new stream.
		/// </summary>
		public class StreamCreatedEventArgs : global::System.EventArgs {
			public StreamCreatedEventArgs (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.Stream p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.PublisherKit p0;
			public global::Com.Sytalia.Android.PublisherKit P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.Stream p1;
			public global::Com.Sytalia.Android.Stream P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Carries an onStreamDestroyed call: P0 is the publisher and P1 the stream that ended.
		/// </summary>
		public class StreamDestroyedEventArgs : global::System.EventArgs {
			public StreamDestroyedEventArgs (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.Stream p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.PublisherKit p0;
			public global::Com.Sytalia.Android.PublisherKit P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.Stream p1;
			public global::Com.Sytalia.Android.Stream P1 {
				get { return p1; }
			}
		}
		
		/// <summary>
		/// Wraps a Java publisher listener that has no C# peer, so C# can call its three methods
		/// through IPublisherListener; the interface's Register attribute names this type.
		/// </summary>
		[global::Android.Runtime.Register ("com/sytalia/android/PublisherKit$PublisherListener", DoNotGenerateAcw=true)]
		internal class IPublisherListenerInvoker : global::Java.Lang.Object, IPublisherListener {

			/// <summary>
			/// The listener interface, found once at type initialisation; Validate checks handles
			/// against it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/PublisherKit$PublisherListener");
			/// <summary>
			/// Global reference to the object's runtime class, owned by this invoker and freed in
			/// Dispose.
			/// </summary>
			IntPtr class_ref;

			public static new IPublisherListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IPublisherListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects a handle whose object does not implement the listener, throwing before the
			/// base constructor runs so no invoker wraps it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.PublisherKit.PublisherListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference once, guarded by the zero check and reset,
			/// before the base disposal.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Keeps a global reference to the object's class for later method lookups and drops
			/// the temporary local one right away.
			/// </summary>
			public IPublisherListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Method IDs below are resolved against this runtime class rather than the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IPublisherListenerInvoker); }
			}

			static Delegate cb_onError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_;
#pragma warning disable 0169
			static Delegate GetOnError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_Handler ()
			{
				if (cb_onError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_ == null)
					cb_onError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_);
				return cb_onError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_;
			}

			static void n_OnError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// Java's onError on a C# listener lands here; both the publisher and the error are
				// wrapped without taking their references.
				global::Com.Sytalia.Android.PublisherKit.IPublisherListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IPublisherListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.PublisherKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SytaliaError p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnError (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID, since each invoker looks it up on its own runtime class.
			/// </summary>
			IntPtr id_onError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_;
			public unsafe void OnError (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				if (id_onError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_ == IntPtr.Zero)
					id_onError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/sytalia/android/PublisherKit;Lcom/sytalia/android/SytaliaError;)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Two JValues, publisher then error, passed to a plain virtual call.
				JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_, __args);
			}

			static Delegate cb_onStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_;
#pragma warning disable 0169
			static Delegate GetOnStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_Handler ()
			{
				if (cb_onStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ == null)
					cb_onStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_);
				return cb_onStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_;
			}

			static void n_OnStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// Java's onStreamCreated on a C# listener arrives here; the publisher and stream
				// are wrapped without ownership.
				global::Com.Sytalia.Android.PublisherKit.IPublisherListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IPublisherListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.PublisherKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.Stream p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnStreamCreated (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_;
			public unsafe void OnStreamCreated (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.Stream p1)
			{
				if (id_onStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
					id_onStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "onStreamCreated", "(Lcom/sytalia/android/PublisherKit;Lcom/sytalia/android/Stream;)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Forwards publisher and stream, in that order, to the Java listener.
				JNIEnv.CallVoidMethod (Handle, id_onStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_, __args);
			}

			static Delegate cb_onStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_;
#pragma warning disable 0169
			static Delegate GetOnStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_Handler ()
			{
				if (cb_onStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ == null)
					cb_onStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_);
				return cb_onStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_;
			}

			static void n_OnStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// Java's onStreamDestroyed on a C# listener arrives here; both arguments are
				// wrapped without ownership.
				global::Com.Sytalia.Android.PublisherKit.IPublisherListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.IPublisherListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.PublisherKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.Stream p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnStreamDestroyed (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_;
			public unsafe void OnStreamDestroyed (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.Stream p1)
			{
				if (id_onStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
					id_onStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "onStreamDestroyed", "(Lcom/sytalia/android/PublisherKit;Lcom/sytalia/android/Stream;)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Forwards publisher and stream to the Java listener's onStreamDestroyed.
				JNIEnv.CallVoidMethod (Handle, id_onStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_, __args);
			}

		}
		
		/// <summary>
		/// A Java object of the named implementor class that serves Error, StreamCreated and
		/// StreamDestroyed at once. Each listener call is turned into the matching C# event, and
		/// one instance is shared by all three events.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("mono/com/sytalia/android/PublisherKit_PublisherListenerImplementor")]
		internal sealed class IPublisherListenerImplementor : global::Java.Lang.Object, IPublisherListener {
			
			/// <summary>
			/// Sender for every raised event; set to the owning publisher by
			/// __CreateIPublisherListenerImplementor.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java half with its no-argument constructor in two steps, then records
			/// the sender.
			/// </summary>
			public IPublisherListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/PublisherKit_PublisherListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
			
#pragma warning disable 0649
			/// <summary>
			/// Handlers for Error, changed only by that event's accessors.
			/// </summary>
			public EventHandler<global::Com.Sytalia.Android.PublisherKit.ErrorEventArgs> OnErrorHandler;
#pragma warning restore 0649

			/// <summary>
			/// Takes a local copy of the delegate before the null check, so a concurrent removal
			/// cannot leave it null at the call. Each call builds a new ErrorEventArgs.
			/// </summary>
			public void OnError (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				var __h = OnErrorHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.PublisherKit.ErrorEventArgs (p0, p1));
			}
			
#pragma warning disable 0649
			/// <summary>
			/// Handlers for StreamCreated.
			/// </summary>
			public EventHandler<global::Com.Sytalia.Android.PublisherKit.StreamCreatedEventArgs> OnStreamCreatedHandler;
#pragma warning restore 0649

			/// <summary>
			/// Same copy-then-check pattern; each call builds a new StreamCreatedEventArgs.
			/// </summary>
			public void OnStreamCreated (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.Stream p1)
			{
				var __h = OnStreamCreatedHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.PublisherKit.StreamCreatedEventArgs (p0, p1));
			}
			
#pragma warning disable 0649
			/// <summary>
			/// Handlers for StreamDestroyed.
			/// </summary>
			public EventHandler<global::Com.Sytalia.Android.PublisherKit.StreamDestroyedEventArgs> OnStreamDestroyedHandler;
#pragma warning restore 0649

			/// <summary>
			/// Same copy-then-check pattern; each call builds a new StreamDestroyedEventArgs.
			/// </summary>
			public void OnStreamDestroyed (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.Stream p1)
			{
				var __h = OnStreamDestroyedHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.PublisherKit.StreamDestroyedEventArgs (p0, p1));
			}
			
			/// <summary>
			/// All three must be null. Removing the last Error handler therefore leaves the Java
			/// listener installed while StreamCreated or StreamDestroyed still have handlers.
			/// </summary>
			internal static bool __IsEmpty (IPublisherListenerImplementor value)
			{
				return value.OnErrorHandler == null && value.OnStreamCreatedHandler == null && value.OnStreamDestroyedHandler == null;
			}
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='PublisherKit.PublisherListener']"
		[Register ("com/sytalia/android/PublisherKit$PublisherListener", "", "Com.Sytalia.Android.PublisherKit/IPublisherListenerInvoker")]
		public interface IPublisherListener : global::Android.Runtime.IJavaObject, IDisposable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.PublisherListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.PublisherKit'] and parameter[2][@type='com.sytalia.android.SytaliaError']]"
			[Register ("onError", "(Lcom/sytalia/android/PublisherKit;Lcom/sytalia/android/SytaliaError;)V", "GetOnError_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_SytaliaError_Handler:Com.Sytalia.Android.PublisherKit/IPublisherListenerInvoker, Xamarin.SytaLia.Android")]
			void OnError (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.SytaliaError p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.PublisherListener']/method[@name='onStreamCreated' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.PublisherKit'] and parameter[2][@type='com.sytalia.android.Stream']]"
			[Register ("onStreamCreated", "(Lcom/sytalia/android/PublisherKit;Lcom/sytalia/android/Stream;)V", "GetOnStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_Handler:Com.Sytalia.Android.PublisherKit/IPublisherListenerInvoker, Xamarin.SytaLia.Android")]
			void OnStreamCreated (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.Stream p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.PublisherListener']/method[@name='onStreamDestroyed' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.PublisherKit'] and parameter[2][@type='com.sytalia.android.Stream']]"
			[Register ("onStreamDestroyed", "(Lcom/sytalia/android/PublisherKit;Lcom/sytalia/android/Stream;)V", "GetOnStreamDestroyed_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_Handler:Com.Sytalia.Android.PublisherKit/IPublisherListenerInvoker, Xamarin.SytaLia.Android")]
			void OnStreamDestroyed (global::Com.Sytalia.Android.PublisherKit p0, global::Com.Sytalia.Android.Stream p1);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.sytalia.android']/interface[@name='PublisherKit.AudioLevelListener']"
		[Register ("com/sytalia/android/PublisherKit$AudioLevelListener", "", "Com.Sytalia.Android.PublisherKit/IAudioLevelListenerInvoker")]
		public interface IAudioLevelListener : global::Android.Runtime.IJavaObject, IDisposable {

			/// <summary>
			/// The connector string names the handler factory in IAudioLevelListenerInvoker; a C#
			/// implementation of this interface gets its Java callback delegate through it.
			/// </summary>
			[Register ("onAudioLevelUpdated", "(Lcom/sytalia/android/PublisherKit;F)V", "GetOnAudioLevelUpdated_Lcom_sytalia_android_PublisherKit_FHandler:Com.Sytalia.Android.PublisherKit/IAudioLevelListenerInvoker, Xamarin.SytaLia.Android")]
			void OnAudioLevelUpdated (global::Com.Sytalia.Android.PublisherKit p0, float p1);
		}

		public event EventHandler<AudioLevelEventArgs> AudioLevel {
			add {
				// Hands EventHelper the weak reference, the implementor factory and
				// SetAudioLevelListener as installer. If no live implementor is recorded, a new
				// one is created, installed in Java and recorded; then the handler is added to its
				// Handler field.
				global::Java.Interop.EventHelper.AddEventHandler<IAudioLevelListener, IAudioLevelListenerImplementor> (
						ref weak_implementor_SetAudioLevelListener,
						__CreateIAudioLevelListenerImplementor,
						SetAudioLevelListener,
						__h => __h.Handler += value);
			}
			remove {
				// Removes the handler from the recorded implementor. When __IsEmpty then reports
				// no handlers, SetAudioLevelListener(null) clears the Java listener and the record
				// is dropped.
				global::Java.Interop.EventHelper.RemoveEventHandler<IAudioLevelListener, IAudioLevelListenerImplementor> (
						ref weak_implementor_SetAudioLevelListener,
						IAudioLevelListenerImplementor.__IsEmpty,
						__v => SetAudioLevelListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Weak, so this field by itself does not keep the implementor alive; it records which
		/// implementor the AudioLevel accessors installed.
		/// </summary>
		WeakReference weak_implementor_SetAudioLevelListener;
		
		/// <summary>
		/// Factory passed to EventHelper; sets this publisher as the sender for every AudioLevel
		/// event.
		/// </summary>
		IAudioLevelListenerImplementor __CreateIAudioLevelListenerImplementor ()
		{
			return new IAudioLevelListenerImplementor (this);
		}
		
		public event EventHandler<ErrorEventArgs> Error {
			add {
				// Adds to OnErrorHandler on the shared implementor. The first handler of any of
				// the three listener events creates and installs it through SetPublisherListener.
				global::Java.Interop.EventHelper.AddEventHandler<IPublisherListener, IPublisherListenerImplementor> (
						ref weak_implementor_SetPublisherListener,
						__CreateIPublisherListenerImplementor,
						SetPublisherListener,
						__h => __h.OnErrorHandler += value);
			}
			remove {
				// Removes the Error handler. The Java listener is cleared only when __IsEmpty
				// finds all three handler fields empty.
				global::Java.Interop.EventHelper.RemoveEventHandler<IPublisherListener, IPublisherListenerImplementor> (
						ref weak_implementor_SetPublisherListener,
						IPublisherListenerImplementor.__IsEmpty,
						__v => SetPublisherListener (null),
						__h => __h.OnErrorHandler -= value);
			}
		}
		
		public event EventHandler<StreamCreatedEventArgs> StreamCreated {
			add {
				// Same shared implementor and weak reference as Error; adding here reuses it if
				// one is recorded.
				global::Java.Interop.EventHelper.AddEventHandler<IPublisherListener, IPublisherListenerImplementor> (
						ref weak_implementor_SetPublisherListener,
						__CreateIPublisherListenerImplementor,
						SetPublisherListener,
						__h => __h.OnStreamCreatedHandler += value);
			}
			remove {
				// Clears the Java listener only if StreamCreated's removal leaves every handler
				// field empty.
				global::Java.Interop.EventHelper.RemoveEventHandler<IPublisherListener, IPublisherListenerImplementor> (
						ref weak_implementor_SetPublisherListener,
						IPublisherListenerImplementor.__IsEmpty,
						__v => SetPublisherListener (null),
						__h => __h.OnStreamCreatedHandler -= value);
			}
		}

		public event EventHandler<StreamDestroyedEventArgs> StreamDestroyed {
			add {
				// Adds to OnStreamDestroyedHandler on the shared implementor, creating and
				// installing it first if none is recorded.
				global::Java.Interop.EventHelper.AddEventHandler<IPublisherListener, IPublisherListenerImplementor> (
						ref weak_implementor_SetPublisherListener,
						__CreateIPublisherListenerImplementor,
						SetPublisherListener,
						__h => __h.OnStreamDestroyedHandler += value);
			}
			remove {
				// Removes the handler; the last removal across all three events calls
				// SetPublisherListener(null).
				global::Java.Interop.EventHelper.RemoveEventHandler<IPublisherListener, IPublisherListenerImplementor> (
						ref weak_implementor_SetPublisherListener,
						IPublisherListenerImplementor.__IsEmpty,
						__v => SetPublisherListener (null),
						__h => __h.OnStreamDestroyedHandler -= value);
			}
		}
		
		/// <summary>
		/// Shared by Error, StreamCreated and StreamDestroyed, so all three feed one Java listener.
		/// </summary>
		WeakReference weak_implementor_SetPublisherListener;
		
		/// <summary>
		/// Factory for the shared listener implementor, with this publisher as sender.
		/// </summary>
		IPublisherListenerImplementor __CreateIPublisherListenerImplementor ()
		{
			return new IPublisherListenerImplementor (this);
		}

		/// <summary>
		/// Wraps the Java video-type enum. The constructor takes a handle and is internal, so
		/// instances come from Java through the static properties, Values or the PublisherVideoType
		/// getter.
		/// </summary>
		[global::Android.Runtime.Register ("com/sytalia/android/PublisherKit$PublisherKitVideoType", DoNotGenerateAcw=true)]
		public sealed class PublisherKitVideoType : global::Java.Lang.Enum {

			/// <summary>
			/// Static field ID for the camera constant, cached on first read.
			/// </summary>
			static IntPtr PublisherKitVideoTypeCamera_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.PublisherKitVideoType']/field[@name='PublisherKitVideoTypeCamera']"
			[Register ("PublisherKitVideoTypeCamera")]
			public static global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType PublisherKitVideoTypeCamera {
				// Reads the static Java field on every access and wraps the constant;
				// TransferLocalRef lets the wrapper release the local reference.
				get {
					if (PublisherKitVideoTypeCamera_jfieldId == IntPtr.Zero)
						PublisherKitVideoTypeCamera_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherKitVideoTypeCamera", "Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherKitVideoTypeCamera_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Static field ID for the screen constant, cached on first read.
			/// </summary>
			static IntPtr PublisherKitVideoTypeScreen_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.PublisherKitVideoType']/field[@name='PublisherKitVideoTypeScreen']"
			[Register ("PublisherKitVideoTypeScreen")]
			public static global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType PublisherKitVideoTypeScreen {
				// Same as the camera constant: a fresh static field read and wrap on each access.
				get {
					if (PublisherKitVideoTypeScreen_jfieldId == IntPtr.Zero)
						PublisherKitVideoTypeScreen_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherKitVideoTypeScreen", "Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherKitVideoTypeScreen_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Resolves the enum class through java_class_handle, declared below, so FindClass
			/// searches by name only once.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/sytalia/android/PublisherKit$PublisherKitVideoType", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (PublisherKitVideoType); }
			}

			/// <summary>
			/// Wraps an enum constant handle; transfer decides ownership of the reference.
			/// </summary>
			internal PublisherKitVideoType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_getVideoType;
			/// <summary>
			/// Non-virtual and without a threshold branch, since the class is sealed. Returns the
			/// int from getVideoType unchanged, and the method ID is cached on first use.
			/// </summary>
			public int VideoType {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.PublisherKitVideoType']/method[@name='getVideoType' and count(parameter)=0]"
				[Register ("getVideoType", "()I", "GetGetVideoTypeHandler")]
				get {
					if (id_getVideoType == IntPtr.Zero)
						id_getVideoType = JNIEnv.GetMethodID (class_ref, "getVideoType", "()I");
					try {
							return JNIEnv.CallIntMethod  (Handle, id_getVideoType);
					} finally {
					}
				}
			}

			/// <summary>
			/// Cache slot for the enum's class reference, filled by class_ref on first use.
			/// </summary>
			internal static IntPtr java_class_handle;

			static IntPtr id_valueOf_Ljava_lang_String_;

			/// <summary>
			/// Static method ID for values(), cached on first call.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.PublisherKitVideoType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;", "")]
			public static unsafe global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType[] Values ()
			{
				// Calls the static values() and converts the returned Java array into a C# array
				// of wrappers. GetArray takes over the array's local reference because of
				// TransferLocalRef.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/sytalia/android/PublisherKit$PublisherKitVideoType;");
				try {
					return (global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sytalia.Android.PublisherKit.PublisherKitVideoType));
				} finally {
				}
			}
		}
	}
}
