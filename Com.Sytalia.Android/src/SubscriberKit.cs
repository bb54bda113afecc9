/*
 * Binds the Java SubscriberKit class to managed code. Each property, method and constructor looks
 * up a JNI class, field or method ID on first use, caches it in a static field, and forwards the
 * call to the Java object behind Handle. Members that Java may call back pair a cached cb_
 * delegate with a static n_ callback, so a Java call on an overriding subclass reaches the managed
 * override. Managed calls choose virtual or nonvirtual JNI dispatch by comparing GetType() with
 * ThresholdType. Nested Invoker classes wrap Java listener objects, and Implementor classes are
 * Java listeners that turn callbacks into the C# events declared here; each event group shares one
 * Implementor per listener kind, held weakly and registered or unregistered through the matching
 * Set...Listener method.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Sytalia.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']"
	[Register ("com/sytalia/android/SubscriberKit", DoNotGenerateAcw=true)]
	public partial class SubscriberKit : global::Java.Lang.Object {
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/field[@name='NO_PREFERRED_FRAMERATE']"
		[Register ("NO_PREFERRED_FRAMERATE")]
		public const float NoPreferredFramerate = 3.40282347E+38F;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/field[@name='NO_PREFERRED_RESOLUTION']"
		[Register ("NO_PREFERRED_RESOLUTION")]
		public static global::Com.Sytalia.Android.VideoUtils.Size NoPreferredResolution {
			// The value lives in a static Java field, so the read needs class_ref but no instance
			// Handle. The field ID is looked up on the first read and reused afterward, because a
			// JNI field ID stays valid while its class stays loaded.
			get {
				if (NO_PREFERRED_RESOLUTION_jfieldId == IntPtr.Zero)
					NO_PREFERRED_RESOLUTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_PREFERRED_RESOLUTION", "Lcom/sytalia/android/VideoUtils$Size;");
				// Each get fetches the field from Java again instead of caching the object, so the
				// result reflects the Java static at the moment of the read.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_PREFERRED_RESOLUTION_jfieldId);
				// GetStaticObjectField returns a local reference, and TransferLocalRef hands it to
				// the wrapper that GetObject makes or finds, so this getter deletes nothing
				// itself.
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.VideoUtils.Size> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached ID for the static field. IntPtr.Zero is the not-yet-looked-up state that the
		/// getter tests.
		/// </summary>
		static IntPtr NO_PREFERRED_RESOLUTION_jfieldId;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/field[@name='VIDEO_REASON_PUBLISH_VIDEO']"
		[Register ("VIDEO_REASON_PUBLISH_VIDEO")]
		public const string VideoReasonPublishVideo = "publishVideo";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/field[@name='VIDEO_REASON_QUALITY']"
		[Register ("VIDEO_REASON_QUALITY")]
		public const string VideoReasonQuality = "quality";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/field[@name='VIDEO_REASON_SUBSCRIBE_TO_VIDEO']"
		[Register ("VIDEO_REASON_SUBSCRIBE_TO_VIDEO")]
		public const string VideoReasonSubscribeToVideo = "subscribeToVideo";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/field[@name='audioLevelListener']"
		[Register ("audioLevelListener")]
		protected Com.Sytalia.Android.SubscriberKit.IAudioLevelListener AudioLevelListener {
			// Reads the Java instance field directly rather than calling a Java method, so no Java
			// code runs. The value is whatever object the Java side last stored in
			// audioLevelListener.
			get {
				// The type string must match the Java field's declared type exactly, with the
				// nested interface written after a dollar sign. Any difference makes GetFieldID
				// fail on the first access.
				if (audioLevelListener_jfieldId == IntPtr.Zero)
					audioLevelListener_jfieldId = JNIEnv.GetFieldID (class_ref, "audioLevelListener", "Lcom/sytalia/android/SubscriberKit$AudioLevelListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, audioLevelListener_jfieldId);
				// For a Java listener with no managed peer, GetObject creates one through
				// IAudioLevelListenerInvoker, the type named in the interface's Register
				// attribute. The local reference is handed over with TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Stores straight into the Java field, so it bypasses SetAudioLevelListener and the
			// Java setter behind it. The AudioLevel event accessors do not learn of values written
			// here.
			set {
				if (audioLevelListener_jfieldId == IntPtr.Zero)
					audioLevelListener_jfieldId = JNIEnv.GetFieldID (class_ref, "audioLevelListener", "Lcom/sytalia/android/SubscriberKit$AudioLevelListener;");
			// SetField needs a raw JNI handle, so a fresh local reference to the value's Java
			// object is made here for the duration of the write.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, audioLevelListener_jfieldId, native_value);
			} finally {
				// Runs whether or not SetField throws. Local references are a limited per-thread
				// resource, so leaving one behind on every assignment would pile up on a thread
				// that does not soon return to Java.
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}
		
		/// <summary>
		/// Shared by the getter and setter above; whichever runs first fills it.
		/// </summary>
		static IntPtr audioLevelListener_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/field[@name='streamListener']"
		[Register ("streamListener")]
		protected Com.Sytalia.Android.SubscriberKit.IStreamListener StreamListener {
			// Same direct field read as AudioLevelListener, applied to the streamListener field
			// with its own cached field ID and type string.
			get {
				if (streamListener_jfieldId == IntPtr.Zero)
					streamListener_jfieldId = JNIEnv.GetFieldID (class_ref, "streamListener", "Lcom/sytalia/android/SubscriberKit$StreamListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, streamListener_jfieldId);
				// If the stored Java object is the IStreamListenerImplementor made by the
				// StreamDisconnected or Reconnected events, GetObject returns that existing
				// managed peer rather than a new wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IStreamListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Same reference handling as the audio level setter: a temporary local reference is
			// made, written into the field and deleted in finally.
			set {
				if (streamListener_jfieldId == IntPtr.Zero)
					streamListener_jfieldId = JNIEnv.GetFieldID (class_ref, "streamListener", "Lcom/sytalia/android/SubscriberKit$StreamListener;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, streamListener_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}
		
		/// <summary>
		/// Cached field ID for streamListener, shared by its getter and setter.
		/// </summary>
		static IntPtr streamListener_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/field[@name='subscriberListener']"
		[Register ("subscriberListener")]
		protected Com.Sytalia.Android.SubscriberKit.ISubscriberListener SubscriberListener {
			// Direct read of the subscriberListener field. GetObject reuses an existing managed
			// peer when the stored Java object already has one, such as an
			// ISubscriberListenerImplementor.
			get {
				if (subscriberListener_jfieldId == IntPtr.Zero)
					subscriberListener_jfieldId = JNIEnv.GetFieldID (class_ref, "subscriberListener", "Lcom/sytalia/android/SubscriberKit$SubscriberListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, subscriberListener_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Direct field write. Unlike SetSubscriberListener, it leaves
			// weak_implementor_SetSubscriberListener unchanged, so the Connected,
			// SubscriberDisconnected and Error accessors still treat their implementor as
			// registered.
			set {
				if (subscriberListener_jfieldId == IntPtr.Zero)
					subscriberListener_jfieldId = JNIEnv.GetFieldID (class_ref, "subscriberListener", "Lcom/sytalia/android/SubscriberKit$SubscriberListener;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, subscriberListener_jfieldId, native_value);
			} finally {
				// The temporary reference is released after the write, even if the write throws.
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}
		
		/// <summary>
		/// Cached field ID for subscriberListener.
		/// </summary>
		static IntPtr subscriberListener_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/field[@name='videoListener']"
		[Register ("videoListener")]
		protected Com.Sytalia.Android.SubscriberKit.IVideoListener VideoListener {
			// Direct read of videoListener. Like the other field getters, it needs a live Handle
			// and runs no Java method.
			get {
				if (videoListener_jfieldId == IntPtr.Zero)
					videoListener_jfieldId = JNIEnv.GetFieldID (class_ref, "videoListener", "Lcom/sytalia/android/SubscriberKit$VideoListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, videoListener_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Direct write of videoListener, using the same temporary local reference that is
			// deleted in finally.
			set {
				if (videoListener_jfieldId == IntPtr.Zero)
					videoListener_jfieldId = JNIEnv.GetFieldID (class_ref, "videoListener", "Lcom/sytalia/android/SubscriberKit$VideoListener;");
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, videoListener_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}
		
		/// <summary>
		/// Cached field ID for videoListener.
		/// </summary>
		static IntPtr videoListener_jfieldId;

		/// <summary>
		/// Receives the class reference from the first FindClass call made through class_ref. Later
		/// calls find it set and skip the lookup by name.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every ID lookup in SubscriberKit goes through this property, so the Java class is found
		/// by name once and then shared by all instances.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/SubscriberKit", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the dispatch code which Java class holds the bound implementations. A managed
		/// subclass inherits this override, so its nonvirtual calls still target SubscriberKit's
		/// own Java methods.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every bound member compares this type with GetType(). Equal means a plain SubscriberKit,
		/// and a virtual JNI call is enough. Unequal means a managed subclass, and a nonvirtual
		/// call on ThresholdClass is used instead.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SubscriberKit); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer says whether
		/// this wrapper takes over javaReference or makes its own reference to it.
		/// </summary>
		protected SubscriberKit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID for the two-parameter Java constructor. It is looked up only when the exact
		/// type SubscriberKit is constructed.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_;
		/// <summary>
		/// Method ID for the three-parameter constructor that also takes a renderer, cached the
		/// same way.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_Lcom_sytalia_android_BaseVideoRenderer_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/constructor[@name='SubscriberKit' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.sytalia.android.Stream']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", "")]
		public SubscriberKit (global::Android.Content.Context p0, global::Com.Sytalia.Android.Stream p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle here means the runtime is attaching this managed object to a Java
			// instance that already exists, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass has its own Java counterpart class that routes Java calls to
				// its overrides. StartCreateInstance(GetType(), ...) allocates an object of that
				// class for the given constructor signature.
				if (GetType () != typeof (SubscriberKit)) {
					// The handle is set between allocation and the Java constructor call. As a
					// result, the managed peer is already registered if Java constructor code
					// calls a method that lands in a managed override.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", new JValue (p0), new JValue (p1)),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor on the allocated object with the context and
					// stream, completing the two-step creation.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", new JValue (p0), new JValue (p1));
					return;
				}

				// Reached only for the exact type SubscriberKit. The <init> ID is looked up once
				// and reused by later constructions.
				if (id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_, new JValue (p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				// Same two-step order as the subclass branch, here using the cached constructor ID
				// on SubscriberKit's own class.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_, new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/constructor[@name='SubscriberKit' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.sytalia.android.Stream'] and parameter[3][@type='com.sytalia.android.BaseVideoRenderer']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/sytalia/android/Stream;Lcom/sytalia/android/BaseVideoRenderer;)V", "")]
		public SubscriberKit (global::Android.Content.Context p0, global::Com.Sytalia.Android.Stream p1, global::Com.Sytalia.Android.BaseVideoRenderer p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same activation check as the two-parameter constructor. This overload differs only
			// in passing the renderer as a third JValue.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The signature string lists three parameters, and three JValues follow in the
				// same order. Adding or reordering one without the other breaks the match with the
				// Java constructor.
				if (GetType () != typeof (SubscriberKit)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/sytalia/android/Stream;Lcom/sytalia/android/BaseVideoRenderer;)V", new JValue (p0), new JValue (p1), new JValue (p2)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/sytalia/android/Stream;Lcom/sytalia/android/BaseVideoRenderer;)V", new JValue (p0), new JValue (p1), new JValue (p2));
					return;
				}

				// A separate cached ID, because the three-parameter <init> is a different Java
				// method from the two-parameter one.
				if (id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_Lcom_sytalia_android_BaseVideoRenderer_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_Lcom_sytalia_android_BaseVideoRenderer_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/sytalia/android/Stream;Lcom/sytalia/android/BaseVideoRenderer;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_Lcom_sytalia_android_BaseVideoRenderer_, new JValue (p0), new JValue (p1), new JValue (p2)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_Lcom_sytalia_android_BaseVideoRenderer_, new JValue (p0), new JValue (p1), new JValue (p2));
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate. The static field keeps it reachable for as long as Java may
		/// hold the native function pointer made from it.
		/// </summary>
		static Delegate cb_getPreferredFrameRate;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute and called by the runtime when a managed
		/// subclass that overrides PreferredFrameRate has its native methods registered.
		/// JNINativeWrapper.CreateDelegate wraps n_GetPreferredFrameRate with the runtime's
		/// exception handling for calls that arrive from Java.
		/// </summary>
		static Delegate GetGetPreferredFrameRateHandler ()
		{
			// Built once and reused, so every later registration gets the same delegate instance.
			if (cb_getPreferredFrameRate == null)
				cb_getPreferredFrameRate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetPreferredFrameRate);
			return cb_getPreferredFrameRate;
		}

		/// <summary>
		/// Entry point for Java calls to getPreferredFrameRate on an overriding subclass. The Java
		/// this reference is borrowed from the JNI frame, so it is mapped to its managed peer with
		/// DoNotTransfer.
		/// </summary>
		static float n_GetPreferredFrameRate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property so the override runs. If the override calls base,
			// the base getter sees a subclass type and takes the nonvirtual path, which keeps it
			// from coming straight back here.
			return __this.PreferredFrameRate;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setter callback, kept alive the same way as the getter's.
		/// </summary>
		static Delegate cb_setPreferredFrameRate_F;
#pragma warning disable 0169
		static Delegate GetSetPreferredFrameRate_FHandler ()
		{
			if (cb_setPreferredFrameRate_F == null)
				cb_setPreferredFrameRate_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetPreferredFrameRate_F);
			return cb_setPreferredFrameRate_F;
		}

		/// <summary>
		/// The float arrives by value and is passed to the managed setter as is; only the Java this
		/// needs mapping.
		/// </summary>
		static void n_SetPreferredFrameRate_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PreferredFrameRate = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter IDs are cached separately, each filled on its own first use.
		/// </summary>
		static IntPtr id_getPreferredFrameRate;
		static IntPtr id_setPreferredFrameRate_F;
		public virtual float PreferredFrameRate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='getPreferredFrameRate' and count(parameter)=0]"
			[Register ("getPreferredFrameRate", "()F", "GetGetPreferredFrameRateHandler")]
			get {
				// The ID cached here serves only the virtual branch. The nonvirtual branch looks
				// its ID up on ThresholdClass on every call.
				if (id_getPreferredFrameRate == IntPtr.Zero)
					id_getPreferredFrameRate = JNIEnv.GetMethodID (class_ref, "getPreferredFrameRate", "()F");
				try {
					// For a plain SubscriberKit, GetType() equals ThresholdType and
					// CallFloatMethod dispatches normally. For a managed class MyKit deriving from
					// SubscriberKit, the types differ, so CallNonvirtualFloatMethod runs
					// SubscriberKit's Java getPreferredFrameRate and never re-enters MyKit's
					// override through Java.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getPreferredFrameRate);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPreferredFrameRate", "()F"));
				} finally {
				}
			}
			// Its handler is GetSetPreferredFrameRate_FHandler, so Java calls to
			// setPreferredFrameRate on an overriding subclass arrive through
			// n_SetPreferredFrameRate_F.
			[Register ("setPreferredFrameRate", "(F)V", "GetSetPreferredFrameRate_FHandler")]
			set {
				if (id_setPreferredFrameRate_F == IntPtr.Zero)
					id_setPreferredFrameRate_F = JNIEnv.GetMethodID (class_ref, "setPreferredFrameRate", "(F)V");
				try {
					// The float goes to Java as a JNI jfloat. Which Java implementation receives
					// it is chosen exactly as in the getter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setPreferredFrameRate_F, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPreferredFrameRate", "(F)V"), new JValue (value));
				} finally {
				}
			}
		}
		/// <summary>
		/// Cached delegate for Java calls to getPreferredResolution on an overriding subclass.
		/// </summary>
		static Delegate cb_getPreferredResolution;
#pragma warning disable 0169
		static Delegate GetGetPreferredResolutionHandler ()
		{
			if (cb_getPreferredResolution == null)
				cb_getPreferredResolution = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPreferredResolution);
			return cb_getPreferredResolution;
		}

		/// <summary>
		/// The override's Size goes back to Java as a new local reference, which becomes the Java
		/// method's return value.
		/// </summary>
		static IntPtr n_GetPreferredResolution (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PreferredResolution);
		}
#pragma warning restore 0169

		static Delegate cb_setPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_;
#pragma warning disable 0169
		static Delegate GetSetPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_Handler ()
		{
			if (cb_setPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_ == null)
				cb_setPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_);
			return cb_setPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_;
		}

		/// <summary>
		/// The Java this and the Size argument are both borrowed references, so both are wrapped
		/// with DoNotTransfer and nothing is deleted here.
		/// </summary>
		static void n_SetPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.VideoUtils.Size p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.VideoUtils.Size> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PreferredResolution = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter IDs for the resolution accessors, cached independently of each other.
		/// </summary>
		static IntPtr id_getPreferredResolution;
		static IntPtr id_setPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_;
		public virtual global::Com.Sytalia.Android.VideoUtils.Size PreferredResolution {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='getPreferredResolution' and count(parameter)=0]"
			[Register ("getPreferredResolution", "()Lcom/sytalia/android/VideoUtils$Size;", "GetGetPreferredResolutionHandler")]
			get {
				// Looked up on first use with the exact JNI signature, whose return type names the
				// nested VideoUtils$Size class.
				if (id_getPreferredResolution == IntPtr.Zero)
					id_getPreferredResolution = JNIEnv.GetMethodID (class_ref, "getPreferredResolution", "()Lcom/sytalia/android/VideoUtils$Size;");
				try {
					// The returned local reference is wrapped with TransferLocalRef. If the same
					// Java Size object comes back twice, GetObject can return the same managed
					// peer both times.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.VideoUtils.Size> (JNIEnv.CallObjectMethod  (Handle, id_getPreferredResolution), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.VideoUtils.Size> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPreferredResolution", "()Lcom/sytalia/android/VideoUtils$Size;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// The setter has its own Register entry and handler, separate from the getter's, so a
			// subclass may override one accessor and leave the other to Java.
			[Register ("setPreferredResolution", "(Lcom/sytalia/android/VideoUtils$Size;)V", "GetSetPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_Handler")]
			set {
				if (id_setPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_ == IntPtr.Zero)
					id_setPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_ = JNIEnv.GetMethodID (class_ref, "setPreferredResolution", "(Lcom/sytalia/android/VideoUtils$Size;)V");
				try {
					// JValue takes the Size's existing Java handle, so no local reference is
					// created and nothing needs deleting afterward.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setPreferredResolution_Lcom_sytalia_android_VideoUtils_Size_, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPreferredResolution", "(Lcom/sytalia/android/VideoUtils$Size;)V"), new JValue (value));
				} finally {
				}
			}
		}
		/// <summary>
		/// Cached delegate for Java calls to getRenderer on an overriding subclass.
		/// </summary>
		static Delegate cb_getRenderer;
#pragma warning disable 0169
		static Delegate GetGetRendererHandler ()
		{
			if (cb_getRenderer == null)
				cb_getRenderer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRenderer);
			return cb_getRenderer;
		}

		/// <summary>
		/// Hands the override's renderer to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetRenderer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
		/// Both references are borrowed from the JNI frame, so the renderer is wrapped with
		/// DoNotTransfer before the virtual setter runs.
		/// </summary>
		static void n_SetRenderer_Lcom_sytalia_android_BaseVideoRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.BaseVideoRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Renderer = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for getRenderer, cached on first use.
		/// </summary>
		static IntPtr id_getRenderer;
		static IntPtr id_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_;
		/// <summary>
		/// Backed by the Java getRenderer and setRenderer methods rather than a field. Unlike the
		/// protected listener properties above, reads and writes here run Java methods.
		/// </summary>
		public virtual global::Com.Sytalia.Android.BaseVideoRenderer Renderer {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='getRenderer' and count(parameter)=0]"
			[Register ("getRenderer", "()Lcom/sytalia/android/BaseVideoRenderer;", "GetGetRendererHandler")]
			get {
				if (id_getRenderer == IntPtr.Zero)
					id_getRenderer = JNIEnv.GetMethodID (class_ref, "getRenderer", "()Lcom/sytalia/android/BaseVideoRenderer;");
				try {
					// Same virtual-or-nonvirtual choice as the other accessors. The result is
					// wrapped as BaseVideoRenderer, or is the existing peer when the renderer was
					// created in managed code.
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
					// Passes the renderer's existing Java handle without creating a new reference.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setRenderer_Lcom_sytalia_android_BaseVideoRenderer_, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRenderer", "(Lcom/sytalia/android/BaseVideoRenderer;)V"), new JValue (value));
				} finally {
				}
			}
		}
		/// <summary>
		/// Cached delegate for the getSession callback. There is no setter pair, because only
		/// getSession is bound.
		/// </summary>
		static Delegate cb_getSession;
#pragma warning disable 0169
		static Delegate GetGetSessionHandler ()
		{
			if (cb_getSession == null)
				cb_getSession = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSession);
			return cb_getSession;
		}

		/// <summary>
		/// Returns the override's Session to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetSession (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Session);
		}
#pragma warning restore 0169

		static IntPtr id_getSession;
		/// <summary>
		/// Read-only, because only getSession is bound. AttachToSession and DetachFromSession take
		/// a Session as an argument instead of setting it here.
		/// </summary>
		public virtual global::Com.Sytalia.Android.Session Session {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='getSession' and count(parameter)=0]"
			[Register ("getSession", "()Lcom/sytalia/android/Session;", "GetGetSessionHandler")]
			get {
				if (id_getSession == IntPtr.Zero)
					id_getSession = JNIEnv.GetMethodID (class_ref, "getSession", "()Lcom/sytalia/android/Session;");
				try {
					// A subclass MyKit that overrides Session and calls base.Session arrives here
					// with GetType() different from ThresholdType. The nonvirtual call then
					// returns Java's getSession result without re-entering the override.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (JNIEnv.CallObjectMethod  (Handle, id_getSession), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSession", "()Lcom/sytalia/android/Session;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		/// <summary>
		/// Cached delegate for getStream, used only for overriding subclasses.
		/// </summary>
		static Delegate cb_getStream;
#pragma warning disable 0169
		static Delegate GetGetStreamHandler ()
		{
			if (cb_getStream == null)
				cb_getStream = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStream);
			return cb_getStream;
		}

		/// <summary>
		/// Returns the override's Stream to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetStream (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Stream);
		}
#pragma warning restore 0169

		static IntPtr id_getStream;
		/// <summary>
		/// Read-only, with no managed field behind it, so each read asks Java through getStream for
		/// its current value.
		/// </summary>
		public virtual global::Com.Sytalia.Android.Stream Stream {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='getStream' and count(parameter)=0]"
			[Register ("getStream", "()Lcom/sytalia/android/Stream;", "GetGetStreamHandler")]
			get {
				if (id_getStream == IntPtr.Zero)
					id_getStream = JNIEnv.GetMethodID (class_ref, "getStream", "()Lcom/sytalia/android/Stream;");
				try {
					// Uses the cached ID for a plain SubscriberKit and a per-call lookup on
					// ThresholdClass for a subclass.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (JNIEnv.CallObjectMethod  (Handle, id_getStream), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStream", "()Lcom/sytalia/android/Stream;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		/// <summary>
		/// Cached delegate for the boolean getter callback.
		/// </summary>
		static Delegate cb_getSubscribeToAudio;
#pragma warning disable 0169
		static Delegate GetGetSubscribeToAudioHandler ()
		{
			if (cb_getSubscribeToAudio == null)
				cb_getSubscribeToAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetSubscribeToAudio);
			return cb_getSubscribeToAudio;
		}

		/// <summary>
		/// The JNI jboolean arrives as a C# bool through the delegate's signature, so no conversion
		/// code is needed.
		/// </summary>
		static bool n_GetSubscribeToAudio (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SubscribeToAudio;
		}
#pragma warning restore 0169

		static Delegate cb_setSubscribeToAudio_Z;
#pragma warning disable 0169
		static Delegate GetSetSubscribeToAudio_ZHandler ()
		{
			if (cb_setSubscribeToAudio_Z == null)
				cb_setSubscribeToAudio_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSubscribeToAudio_Z);
			return cb_setSubscribeToAudio_Z;
		}

		/// <summary>
		/// The bool from Java is passed to the managed setter unchanged.
		/// </summary>
		static void n_SetSubscribeToAudio_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SubscribeToAudio = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for getSubscribeToAudio; the setter's ID is cached beside it.
		/// </summary>
		static IntPtr id_getSubscribeToAudio;
		static IntPtr id_setSubscribeToAudio_Z;
		/// <summary>
		/// Each read and write crosses to Java, and the flag is not kept on the managed side.
		/// </summary>
		public virtual bool SubscribeToAudio {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='getSubscribeToAudio' and count(parameter)=0]"
			[Register ("getSubscribeToAudio", "()Z", "GetGetSubscribeToAudioHandler")]
			get {
				if (id_getSubscribeToAudio == IntPtr.Zero)
					id_getSubscribeToAudio = JNIEnv.GetMethodID (class_ref, "getSubscribeToAudio", "()Z");
				try {
					// For a plain SubscriberKit this is a normal virtual call. A subclass reaches
					// the Java base implementation through the nonvirtual branch.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getSubscribeToAudio);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubscribeToAudio", "()Z"));
				} finally {
				}
			}
			[Register ("setSubscribeToAudio", "(Z)V", "GetSetSubscribeToAudio_ZHandler")]
			set {
				if (id_setSubscribeToAudio_Z == IntPtr.Zero)
					id_setSubscribeToAudio_Z = JNIEnv.GetMethodID (class_ref, "setSubscribeToAudio", "(Z)V");
				try {
					// The bool goes to Java as a jboolean through the same type test as the
					// getter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSubscribeToAudio_Z, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSubscribeToAudio", "(Z)V"), new JValue (value));
				} finally {
				}
			}
		}
		/// <summary>
		/// Cached delegate for the video flag getter callback, parallel to the audio one.
		/// </summary>
		static Delegate cb_getSubscribeToVideo;
#pragma warning disable 0169
		static Delegate GetGetSubscribeToVideoHandler ()
		{
			if (cb_getSubscribeToVideo == null)
				cb_getSubscribeToVideo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetSubscribeToVideo);
			return cb_getSubscribeToVideo;
		}

		/// <summary>
		/// Same shape as the audio flag callback, reading SubscribeToVideo instead.
		/// </summary>
		static bool n_GetSubscribeToVideo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SubscribeToVideo;
		}
#pragma warning restore 0169

		static Delegate cb_setSubscribeToVideo_Z;
#pragma warning disable 0169
		static Delegate GetSetSubscribeToVideo_ZHandler ()
		{
			if (cb_setSubscribeToVideo_Z == null)
				cb_setSubscribeToVideo_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSubscribeToVideo_Z);
			return cb_setSubscribeToVideo_Z;
		}

		/// <summary>
		/// Borrowed this reference; the bool is forwarded unchanged to the managed setter.
		/// </summary>
		static void n_SetSubscribeToVideo_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SubscribeToVideo = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getSubscribeToVideo;
		static IntPtr id_setSubscribeToVideo_Z;
		/// <summary>
		/// Mirror of SubscribeToAudio for the video flag, with its own cached IDs.
		/// </summary>
		public virtual bool SubscribeToVideo {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='getSubscribeToVideo' and count(parameter)=0]"
			[Register ("getSubscribeToVideo", "()Z", "GetGetSubscribeToVideoHandler")]
			get {
				if (id_getSubscribeToVideo == IntPtr.Zero)
					id_getSubscribeToVideo = JNIEnv.GetMethodID (class_ref, "getSubscribeToVideo", "()Z");
				try {
					// A plain SubscriberKit reads through a virtual Java call, and a managed
					// subclass reads through a nonvirtual call on ThresholdClass.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_getSubscribeToVideo);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubscribeToVideo", "()Z"));
				} finally {
				}
			}
			[Register ("setSubscribeToVideo", "(Z)V", "GetSetSubscribeToVideo_ZHandler")]
			set {
				if (id_setSubscribeToVideo_Z == IntPtr.Zero)
					id_setSubscribeToVideo_Z = JNIEnv.GetMethodID (class_ref, "setSubscribeToVideo", "(Z)V");
				try {
					// Same dispatch choice for the setter, passing the flag as a jboolean.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSubscribeToVideo_Z, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSubscribeToVideo", "(Z)V"), new JValue (value));
				} finally {
				}
			}
		}
		/// <summary>
		/// Cached delegate for getView callbacks from overriding subclasses.
		/// </summary>
		static Delegate cb_getView;
#pragma warning disable 0169
		static Delegate GetGetViewHandler ()
		{
			if (cb_getView == null)
				cb_getView = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetView);
			return cb_getView;
		}

		/// <summary>
		/// Returns the override's View to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.View);
		}
#pragma warning restore 0169

		static IntPtr id_getView;
		/// <summary>
		/// Each read asks Java for the View. GetObject returns the existing Android.Views.View peer
		/// when there is one, and otherwise makes a new wrapper over the Java object.
		/// </summary>
		public virtual global::Android.Views.View View {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='getView' and count(parameter)=0]"
			[Register ("getView", "()Landroid/view/View;", "GetGetViewHandler")]
			get {
				if (id_getView == IntPtr.Zero)
					id_getView = JNIEnv.GetMethodID (class_ref, "getView", "()Landroid/view/View;");
				try {
					// The object-returning call's local reference is handed to the wrapper with
					// TransferLocalRef.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod  (Handle, id_getView), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getView", "()Landroid/view/View;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		/// <summary>
		/// Cached delegate for attachToSession callbacks.
		/// </summary>
		static Delegate cb_attachToSession_Lcom_sytalia_android_Session_;
#pragma warning disable 0169
		static Delegate GetAttachToSession_Lcom_sytalia_android_Session_Handler ()
		{
			if (cb_attachToSession_Lcom_sytalia_android_Session_ == null)
				cb_attachToSession_Lcom_sytalia_android_Session_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AttachToSession_Lcom_sytalia_android_Session_);
			return cb_attachToSession_Lcom_sytalia_android_Session_;
		}

		/// <summary>
		/// Both the Java this and the Session argument are borrowed references, and both are
		/// wrapped with DoNotTransfer.
		/// </summary>
		static void n_AttachToSession_Lcom_sytalia_android_Session_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AttachToSession (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for attachToSession.
		/// </summary>
		static IntPtr id_attachToSession_Lcom_sytalia_android_Session_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='attachToSession' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.Session']]"
		[Register ("attachToSession", "(Lcom/sytalia/android/Session;)V", "GetAttachToSession_Lcom_sytalia_android_Session_Handler")]
		public virtual unsafe void AttachToSession (global::Com.Sytalia.Android.Session p0)
		{
			// The ID is looked up on the first call, using the exact JNI signature that takes one
			// Session.
			if (id_attachToSession_Lcom_sytalia_android_Session_ == IntPtr.Zero)
				id_attachToSession_Lcom_sytalia_android_Session_ = JNIEnv.GetMethodID (class_ref, "attachToSession", "(Lcom/sytalia/android/Session;)V");
			try {
				// The argument array lives on the stack, so the call allocates no managed array.
				// It stays valid until the method returns, which covers the JNI call.
				JValue* __args = stackalloc JValue [1];
				// JValue takes the Session's existing Java handle, so no reference is created that
				// would need deleting.
				__args [0] = new JValue (p0);
				// Same type test as the properties: a managed subclass gets SubscriberKit's Java
				// attachToSession through the nonvirtual call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_attachToSession_Lcom_sytalia_android_Session_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "attachToSession", "(Lcom/sytalia/android/Session;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for destroy callbacks.
		/// </summary>
		static Delegate cb_destroy;
#pragma warning disable 0169
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Destroy);
			return cb_destroy;
		}

		/// <summary>
		/// Maps the Java this to its peer and runs the managed Destroy, which a subclass may
		/// override.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Destroy ();
		}
#pragma warning restore 0169

		static IntPtr id_destroy;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual void Destroy ()
		{
			// Forwards only to Java destroy. The managed wrapper is not disposed here, so Handle
			// stays set afterward.
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_destroy);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "destroy", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for detachFromSession callbacks.
		/// </summary>
		static Delegate cb_detachFromSession_Lcom_sytalia_android_Session_;
#pragma warning disable 0169
		static Delegate GetDetachFromSession_Lcom_sytalia_android_Session_Handler ()
		{
			if (cb_detachFromSession_Lcom_sytalia_android_Session_ == null)
				cb_detachFromSession_Lcom_sytalia_android_Session_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DetachFromSession_Lcom_sytalia_android_Session_);
			return cb_detachFromSession_Lcom_sytalia_android_Session_;
		}

		/// <summary>
		/// Same borrowing as the attach callback: both references are wrapped with DoNotTransfer.
		/// </summary>
		static void n_DetachFromSession_Lcom_sytalia_android_Session_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DetachFromSession (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for detachFromSession.
		/// </summary>
		static IntPtr id_detachFromSession_Lcom_sytalia_android_Session_;
		[Register ("detachFromSession", "(Lcom/sytalia/android/Session;)V", "GetDetachFromSession_Lcom_sytalia_android_Session_Handler")]
		public virtual unsafe void DetachFromSession (global::Com.Sytalia.Android.Session p0)
		{
			if (id_detachFromSession_Lcom_sytalia_android_Session_ == IntPtr.Zero)
				id_detachFromSession_Lcom_sytalia_android_Session_ = JNIEnv.GetMethodID (class_ref, "detachFromSession", "(Lcom/sytalia/android/Session;)V");
			try {
				// One-slot stack array holding the Session argument, as in AttachToSession.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Virtual call for a plain SubscriberKit; nonvirtual call on ThresholdClass for a
				// subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_detachFromSession_Lcom_sytalia_android_Session_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "detachFromSession", "(Lcom/sytalia/android/Session;)V"), __args);
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for onConnected callbacks.
		/// </summary>
		static Delegate cb_onConnected;
#pragma warning disable 0169
		static Delegate GetOnConnectedHandler ()
		{
			if (cb_onConnected == null)
				cb_onConnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnConnected);
			return cb_onConnected;
		}

		/// <summary>
		/// Java calls to onConnected on an overriding subclass land here and go on to the managed
		/// OnConnected override.
		/// </summary>
		static void n_OnConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnConnected ();
		}
#pragma warning restore 0169

		static IntPtr id_onConnected;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='onConnected' and count(parameter)=0]"
		[Register ("onConnected", "()V", "GetOnConnectedHandler")]
		protected virtual void OnConnected ()
		{
			// Protected, so only subclasses call it. base.OnConnected() from an override takes the
			// nonvirtual branch and runs the Java onConnected on this object.
			if (id_onConnected == IntPtr.Zero)
				id_onConnected = JNIEnv.GetMethodID (class_ref, "onConnected", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onConnected);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onConnected", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for onDisconnected callbacks on SubscriberKit itself. It is separate
		/// from the listener interfaces' onDisconnected methods.
		/// </summary>
		static Delegate cb_onDisconnected;
#pragma warning disable 0169
		static Delegate GetOnDisconnectedHandler ()
		{
			if (cb_onDisconnected == null)
				cb_onDisconnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDisconnected);
			return cb_onDisconnected;
		}

		/// <summary>
		/// Forwards Java onDisconnected to the managed OnDisconnected override.
		/// </summary>
		static void n_OnDisconnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDisconnected ();
		}
#pragma warning restore 0169

		static IntPtr id_onDisconnected;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='onDisconnected' and count(parameter)=0]"
		[Register ("onDisconnected", "()V", "GetOnDisconnectedHandler")]
		protected virtual void OnDisconnected ()
		{
			// Looked up on SubscriberKit's class, where onDisconnected takes no arguments, unlike
			// the listener interfaces' onDisconnected, which takes a SubscriberKit.
			if (id_onDisconnected == IntPtr.Zero)
				id_onDisconnected = JNIEnv.GetMethodID (class_ref, "onDisconnected", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onDisconnected);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDisconnected", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for onError callbacks.
		/// </summary>
		static Delegate cb_onError_Lcom_sytalia_android_SytaliaError_;
#pragma warning disable 0169
		static Delegate GetOnError_Lcom_sytalia_android_SytaliaError_Handler ()
		{
			if (cb_onError_Lcom_sytalia_android_SytaliaError_ == null)
				cb_onError_Lcom_sytalia_android_SytaliaError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_sytalia_android_SytaliaError_);
			return cb_onError_Lcom_sytalia_android_SytaliaError_;
		}

		/// <summary>
		/// The SytaliaError argument is wrapped without taking over the caller's reference before
		/// the managed method runs.
		/// </summary>
		static void n_OnError_Lcom_sytalia_android_SytaliaError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SytaliaError p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so a subclass's OnError override receives the wrapped error
			// object.
			__this.OnError (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onError_Lcom_sytalia_android_SytaliaError_;
		/// <summary>
		/// A subclass that overrides OnError receives errors through the callback above and can
		/// still call base to run the Java onError on this object.
		/// </summary>
		[Register ("onError", "(Lcom/sytalia/android/SytaliaError;)V", "GetOnError_Lcom_sytalia_android_SytaliaError_Handler")]
		protected virtual unsafe void OnError (global::Com.Sytalia.Android.SytaliaError p0)
		{
			if (id_onError_Lcom_sytalia_android_SytaliaError_ == IntPtr.Zero)
				id_onError_Lcom_sytalia_android_SytaliaError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/sytalia/android/SytaliaError;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The error's existing Java handle goes straight into the argument slot.
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_sytalia_android_SytaliaError_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onError", "(Lcom/sytalia/android/SytaliaError;)V"), __args);
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for onStreamDisconnected callbacks.
		/// </summary>
		static Delegate cb_onStreamDisconnected;
#pragma warning disable 0169
		static Delegate GetOnStreamDisconnectedHandler ()
		{
			if (cb_onStreamDisconnected == null)
				cb_onStreamDisconnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStreamDisconnected);
			return cb_onStreamDisconnected;
		}

		/// <summary>
		/// Forwards Java onStreamDisconnected to the managed override. It takes no arguments, so
		/// only the Java this is mapped.
		/// </summary>
		static void n_OnStreamDisconnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamDisconnected ();
		}
#pragma warning restore 0169

		static IntPtr id_onStreamDisconnected;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='onStreamDisconnected' and count(parameter)=0]"
		[Register ("onStreamDisconnected", "()V", "GetOnStreamDisconnectedHandler")]
		protected virtual void OnStreamDisconnected ()
		{
			// No-argument call whose ID is cached on first use.
			if (id_onStreamDisconnected == IntPtr.Zero)
				id_onStreamDisconnected = JNIEnv.GetMethodID (class_ref, "onStreamDisconnected", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onStreamDisconnected);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamDisconnected", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for onStreamReconnected callbacks.
		/// </summary>
		static Delegate cb_onStreamReconnected;
#pragma warning disable 0169
		static Delegate GetOnStreamReconnectedHandler ()
		{
			if (cb_onStreamReconnected == null)
				cb_onStreamReconnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStreamReconnected);
			return cb_onStreamReconnected;
		}

		/// <summary>
		/// Forwards Java onStreamReconnected to the managed override.
		/// </summary>
		static void n_OnStreamReconnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamReconnected ();
		}
#pragma warning restore 0169

		static IntPtr id_onStreamReconnected;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='onStreamReconnected' and count(parameter)=0]"
		[Register ("onStreamReconnected", "()V", "GetOnStreamReconnectedHandler")]
		protected virtual void OnStreamReconnected ()
		{
			// Same no-argument pattern as OnStreamDisconnected.
			if (id_onStreamReconnected == IntPtr.Zero)
				id_onStreamReconnected = JNIEnv.GetMethodID (class_ref, "onStreamReconnected", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onStreamReconnected);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamReconnected", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for onVideoDataReceived callbacks.
		/// </summary>
		static Delegate cb_onVideoDataReceived;
#pragma warning disable 0169
		static Delegate GetOnVideoDataReceivedHandler ()
		{
			if (cb_onVideoDataReceived == null)
				cb_onVideoDataReceived = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnVideoDataReceived);
			return cb_onVideoDataReceived;
		}

		/// <summary>
		/// Forwards Java onVideoDataReceived to the managed override.
		/// </summary>
		static void n_OnVideoDataReceived (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnVideoDataReceived ();
		}
#pragma warning restore 0169

		static IntPtr id_onVideoDataReceived;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='onVideoDataReceived' and count(parameter)=0]"
		[Register ("onVideoDataReceived", "()V", "GetOnVideoDataReceivedHandler")]
		protected virtual void OnVideoDataReceived ()
		{
			// No-argument call, dispatched by the same type test as the other callbacks.
			if (id_onVideoDataReceived == IntPtr.Zero)
				id_onVideoDataReceived = JNIEnv.GetMethodID (class_ref, "onVideoDataReceived", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onVideoDataReceived);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onVideoDataReceived", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for onVideoDisableWarning callbacks.
		/// </summary>
		static Delegate cb_onVideoDisableWarning;
#pragma warning disable 0169
		static Delegate GetOnVideoDisableWarningHandler ()
		{
			if (cb_onVideoDisableWarning == null)
				cb_onVideoDisableWarning = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnVideoDisableWarning);
			return cb_onVideoDisableWarning;
		}

		/// <summary>
		/// Forwards Java onVideoDisableWarning to the managed override.
		/// </summary>
		static void n_OnVideoDisableWarning (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnVideoDisableWarning ();
		}
#pragma warning restore 0169

		static IntPtr id_onVideoDisableWarning;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='onVideoDisableWarning' and count(parameter)=0]"
		[Register ("onVideoDisableWarning", "()V", "GetOnVideoDisableWarningHandler")]
		protected virtual void OnVideoDisableWarning ()
		{
			// No-argument call with a cached ID and the usual virtual-or-nonvirtual choice.
			if (id_onVideoDisableWarning == IntPtr.Zero)
				id_onVideoDisableWarning = JNIEnv.GetMethodID (class_ref, "onVideoDisableWarning", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onVideoDisableWarning);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onVideoDisableWarning", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for onVideoDisableWarningLifted callbacks.
		/// </summary>
		static Delegate cb_onVideoDisableWarningLifted;
#pragma warning disable 0169
		static Delegate GetOnVideoDisableWarningLiftedHandler ()
		{
			if (cb_onVideoDisableWarningLifted == null)
				cb_onVideoDisableWarningLifted = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnVideoDisableWarningLifted);
			return cb_onVideoDisableWarningLifted;
		}

		/// <summary>
		/// Forwards Java onVideoDisableWarningLifted to the managed override.
		/// </summary>
		static void n_OnVideoDisableWarningLifted (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnVideoDisableWarningLifted ();
		}
#pragma warning restore 0169

		static IntPtr id_onVideoDisableWarningLifted;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit']/method[@name='onVideoDisableWarningLifted' and count(parameter)=0]"
		[Register ("onVideoDisableWarningLifted", "()V", "GetOnVideoDisableWarningLiftedHandler")]
		protected virtual void OnVideoDisableWarningLifted ()
		{
			// No-argument call with its own cached ID.
			if (id_onVideoDisableWarningLifted == IntPtr.Zero)
				id_onVideoDisableWarningLifted = JNIEnv.GetMethodID (class_ref, "onVideoDisableWarningLifted", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onVideoDisableWarningLifted);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onVideoDisableWarningLifted", "()V"));
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for onVideoDisabled callbacks, whose single argument is a Java string.
		/// </summary>
		static Delegate cb_onVideoDisabled_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnVideoDisabled_Ljava_lang_String_Handler ()
		{
			if (cb_onVideoDisabled_Ljava_lang_String_ == null)
				cb_onVideoDisabled_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnVideoDisabled_Ljava_lang_String_);
			return cb_onVideoDisabled_Ljava_lang_String_;
		}

		static void n_OnVideoDisabled_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string's text into a managed string. The Java reference is borrowed,
			// so DoNotTransfer leaves it for the JNI frame to release.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnVideoDisabled (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onVideoDisabled_Ljava_lang_String_;
		[Register ("onVideoDisabled", "(Ljava/lang/String;)V", "GetOnVideoDisabled_Ljava_lang_String_Handler")]
		protected virtual unsafe void OnVideoDisabled (string p0)
		{
			if (id_onVideoDisabled_Ljava_lang_String_ == IntPtr.Zero)
				id_onVideoDisabled_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onVideoDisabled", "(Ljava/lang/String;)V");
			// Created before the try block, so the finally below always has a reference to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				// The argument slot holds the new Java string, not the managed string.
				__args [0] = new JValue (native_p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onVideoDisabled_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onVideoDisabled", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Deletes the temporary Java string whether the call succeeds or throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		static Delegate cb_onVideoEnabled_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnVideoEnabled_Ljava_lang_String_Handler ()
		{
			if (cb_onVideoEnabled_Ljava_lang_String_ == null)
				cb_onVideoEnabled_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnVideoEnabled_Ljava_lang_String_);
			return cb_onVideoEnabled_Ljava_lang_String_;
		}

		/// <summary>
		/// Same string copying as the onVideoDisabled callback, forwarded to OnVideoEnabled.
		/// </summary>
		static void n_OnVideoEnabled_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnVideoEnabled (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onVideoEnabled_Ljava_lang_String_;
		[Register ("onVideoEnabled", "(Ljava/lang/String;)V", "GetOnVideoEnabled_Ljava_lang_String_Handler")]
		protected virtual unsafe void OnVideoEnabled (string p0)
		{
			if (id_onVideoEnabled_Ljava_lang_String_ == IntPtr.Zero)
				id_onVideoEnabled_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onVideoEnabled", "(Ljava/lang/String;)V");
			// A new Java string made from p0 for this call and released in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onVideoEnabled_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onVideoEnabled", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the temporary Java string.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		/// <summary>
		/// Cached delegate for setAudioLevelListener callbacks.
		/// </summary>
		static Delegate cb_setAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_;
#pragma warning disable 0169
		static Delegate GetSetAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_Handler ()
		{
			if (cb_setAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_ == null)
				cb_setAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_);
			return cb_setAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_;
		}

		/// <summary>
		/// Wraps the incoming listener as IAudioLevelListener. A Java implementation without a
		/// managed peer gets an IAudioLevelListenerInvoker.
		/// </summary>
		static void n_SetAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAudioLevelListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_;
		/// <summary>
		/// The AudioLevel event accessors call this method with an IAudioLevelListenerImplementor
		/// and later with null, so a direct call and the event both go through the same Java
		/// setter.
		/// </summary>
		[Register ("setAudioLevelListener", "(Lcom/sytalia/android/SubscriberKit$AudioLevelListener;)V", "GetSetAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_Handler")]
		public virtual unsafe void SetAudioLevelListener (global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener p0)
		{
			if (id_setAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_ == IntPtr.Zero)
				id_setAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_ = JNIEnv.GetMethodID (class_ref, "setAudioLevelListener", "(Lcom/sytalia/android/SubscriberKit$AudioLevelListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The listener's existing Java handle is passed. An implementor created by the
				// AudioLevel event passes its own Java object here.
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setAudioLevelListener_Lcom_sytalia_android_SubscriberKit_AudioLevelListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAudioLevelListener", "(Lcom/sytalia/android/SubscriberKit$AudioLevelListener;)V"), __args);
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for setAudioStatsListener callbacks.
		/// </summary>
		static Delegate cb_setAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_;
#pragma warning disable 0169
		static Delegate GetSetAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_Handler ()
		{
			if (cb_setAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_ == null)
				cb_setAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_);
			return cb_setAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_;
		}

		/// <summary>
		/// Wraps the incoming listener, creating an invoker for a Java implementation that has no
		/// managed peer.
		/// </summary>
		static void n_SetAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAudioStatsListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_;
		/// <summary>
		/// Called by the AudioStats event accessors with their shared implementor, and with null
		/// once its last handler is removed.
		/// </summary>
		[Register ("setAudioStatsListener", "(Lcom/sytalia/android/SubscriberKit$AudioStatsListener;)V", "GetSetAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_Handler")]
		public virtual unsafe void SetAudioStatsListener (global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener p0)
		{
			if (id_setAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_ == IntPtr.Zero)
				id_setAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_ = JNIEnv.GetMethodID (class_ref, "setAudioStatsListener", "(Lcom/sytalia/android/SubscriberKit$AudioStatsListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setAudioStatsListener_Lcom_sytalia_android_SubscriberKit_AudioStatsListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAudioStatsListener", "(Lcom/sytalia/android/SubscriberKit$AudioStatsListener;)V"), __args);
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for setStreamListener callbacks.
		/// </summary>
		static Delegate cb_setStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_;
#pragma warning disable 0169
		static Delegate GetSetStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_Handler ()
		{
			if (cb_setStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_ == null)
				cb_setStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_);
			return cb_setStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_;
		}

		/// <summary>
		/// Borrowed references, wrapped before the managed SetStreamListener runs.
		/// </summary>
		static void n_SetStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SubscriberKit.IStreamListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IStreamListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetStreamListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_;
		/// <summary>
		/// The StreamDisconnected and Reconnected events both register through this one method,
		/// with one shared implementor.
		/// </summary>
		[Register ("setStreamListener", "(Lcom/sytalia/android/SubscriberKit$StreamListener;)V", "GetSetStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_Handler")]
		public virtual unsafe void SetStreamListener (global::Com.Sytalia.Android.SubscriberKit.IStreamListener p0)
		{
			if (id_setStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_ == IntPtr.Zero)
				id_setStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_ = JNIEnv.GetMethodID (class_ref, "setStreamListener", "(Lcom/sytalia/android/SubscriberKit$StreamListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setStreamListener_Lcom_sytalia_android_SubscriberKit_StreamListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStreamListener", "(Lcom/sytalia/android/SubscriberKit$StreamListener;)V"), __args);
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for setStyle callbacks, which take two string arguments.
		/// </summary>
		static Delegate cb_setStyle_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetStyle_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setStyle_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setStyle_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetStyle_Ljava_lang_String_Ljava_lang_String_);
			return cb_setStyle_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java setStyle calls on an overriding subclass.
		/// </summary>
		static void n_SetStyle_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both Java strings are copied into managed strings before the override runs, and
			// neither reference is deleted here.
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
			// One temporary Java string is made per argument. Both exist before the try block, so
			// the finally can release both.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Two stack slots, filled in the order of the JNI signature: p0 first, then p1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setStyle_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStyle", "(Ljava/lang/String;Ljava/lang/String;)V"), __args);
			} finally {
				// Both temporary strings are deleted after the call, whether or not it threw.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
		/// <summary>
		/// Cached delegate for setSubscriberListener callbacks.
		/// </summary>
		static Delegate cb_setSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_;
#pragma warning disable 0169
		static Delegate GetSetSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_Handler ()
		{
			if (cb_setSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_ == null)
				cb_setSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_);
			return cb_setSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_;
		}

		/// <summary>
		/// Wraps the incoming listener as ISubscriberListener before the managed setter runs.
		/// </summary>
		static void n_SetSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSubscriberListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_;
		/// <summary>
		/// Three events, Connected, SubscriberDisconnected and Error, all register the same
		/// ISubscriberListenerImplementor through this method.
		/// </summary>
		[Register ("setSubscriberListener", "(Lcom/sytalia/android/SubscriberKit$SubscriberListener;)V", "GetSetSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_Handler")]
		public virtual unsafe void SetSubscriberListener (global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener p0)
		{
			if (id_setSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_ == IntPtr.Zero)
				id_setSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_ = JNIEnv.GetMethodID (class_ref, "setSubscriberListener", "(Lcom/sytalia/android/SubscriberKit$SubscriberListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSubscriberListener_Lcom_sytalia_android_SubscriberKit_SubscriberListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSubscriberListener", "(Lcom/sytalia/android/SubscriberKit$SubscriberListener;)V"), __args);
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for setVideoListener callbacks.
		/// </summary>
		static Delegate cb_setVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_;
#pragma warning disable 0169
		static Delegate GetSetVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_Handler ()
		{
			if (cb_setVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_ == null)
				cb_setVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_);
			return cb_setVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_;
		}

		/// <summary>
		/// Wraps the incoming listener as IVideoListener.
		/// </summary>
		static void n_SetVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SubscriberKit.IVideoListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetVideoListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_;
		/// <summary>
		/// Five events register one shared IVideoListenerImplementor through this method.
		/// </summary>
		[Register ("setVideoListener", "(Lcom/sytalia/android/SubscriberKit$VideoListener;)V", "GetSetVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_Handler")]
		public virtual unsafe void SetVideoListener (global::Com.Sytalia.Android.SubscriberKit.IVideoListener p0)
		{
			if (id_setVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_ == IntPtr.Zero)
				id_setVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_ = JNIEnv.GetMethodID (class_ref, "setVideoListener", "(Lcom/sytalia/android/SubscriberKit$VideoListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setVideoListener_Lcom_sytalia_android_SubscriberKit_VideoListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVideoListener", "(Lcom/sytalia/android/SubscriberKit$VideoListener;)V"), __args);
			} finally {
			}
		}
		/// <summary>
		/// Cached delegate for setVideoStatsListener callbacks.
		/// </summary>
		static Delegate cb_setVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_;
#pragma warning disable 0169
		static Delegate GetSetVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_Handler ()
		{
			if (cb_setVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_ == null)
				cb_setVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_);
			return cb_setVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_;
		}

		/// <summary>
		/// Wraps the incoming listener as IVideoStatsListener.
		/// </summary>
		static void n_SetVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.SubscriberKit __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetVideoStatsListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_;
		/// <summary>
		/// The VideoStats event registers its implementor through this method and passes null once
		/// the last handler is gone.
		/// </summary>
		[Register ("setVideoStatsListener", "(Lcom/sytalia/android/SubscriberKit$VideoStatsListener;)V", "GetSetVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_Handler")]
		public virtual unsafe void SetVideoStatsListener (global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener p0)
		{
			if (id_setVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_ == IntPtr.Zero)
				id_setVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_ = JNIEnv.GetMethodID (class_ref, "setVideoStatsListener", "(Lcom/sytalia/android/SubscriberKit$VideoStatsListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setVideoStatsListener_Lcom_sytalia_android_SubscriberKit_VideoStatsListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVideoStatsListener", "(Lcom/sytalia/android/SubscriberKit$VideoStatsListener;)V"), __args);
			} finally {
			}
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.AudioLevelEventArgs> AudioLevel {
			// The first handler finds weak_implementor_SetAudioLevelListener unset or dead, so
			// EventHelper builds an implementor with __CreateIAudioLevelListenerImplementor,
			// registers it via SetAudioLevelListener, keeps a weak reference to it and adds the
			// handler. A second handler reuses the live implementor and only extends Handler.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener, global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListenerImplementor>(ref weak_implementor_SetAudioLevelListener, __CreateIAudioLevelListenerImplementor, SetAudioLevelListener, __h => __h.Handler += value); }
			// Removes the handler from Handler. When __IsEmpty then returns true,
			// SetAudioLevelListener(null) unregisters the listener on the Java side.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener, global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListenerImplementor>(ref weak_implementor_SetAudioLevelListener, global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListenerImplementor.__IsEmpty, __v => SetAudioLevelListener (null), __h => __h.Handler -= value); }
		}

		/// <summary>
		/// Weak, so this SubscriberKit does not keep the implementor alive on its own. If the
		/// implementor has been collected, the next add finds the reference dead and makes a new
		/// one.
		/// </summary>
		WeakReference weak_implementor_SetAudioLevelListener;

		/// <summary>
		/// Passes this SubscriberKit as the sender that every AudioLevel handler receives.
		/// </summary>
		global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListenerImplementor __CreateIAudioLevelListenerImplementor ()
		{
			return new global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListenerImplementor (this);
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.AudioStatsEventArgs> AudioStats {
			// Same add pattern as AudioLevel, with its own weak reference and implementor for the
			// stats listener.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener, global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListenerImplementor>(ref weak_implementor_SetAudioStatsListener, __CreateIAudioStatsListenerImplementor, SetAudioStatsListener, __h => __h.Handler += value); }
			// Unregisters with SetAudioStatsListener(null) once the stats implementor has no
			// handler left.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener, global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListenerImplementor>(ref weak_implementor_SetAudioStatsListener, global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListenerImplementor.__IsEmpty, __v => SetAudioStatsListener (null), __h => __h.Handler -= value); }
		}

		WeakReference weak_implementor_SetAudioStatsListener;

		/// <summary>
		/// Makes the stats implementor with this SubscriberKit as its sender.
		/// </summary>
		global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListenerImplementor __CreateIAudioStatsListenerImplementor ()
		{
			return new global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListenerImplementor (this);
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.StreamListenerDisconnectedEventArgs> StreamDisconnected {
			// StreamDisconnected and Reconnected share weak_implementor_SetStreamListener. Adding
			// to either creates or reuses the same IStreamListenerImplementor and registers it
			// with Java only once.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IStreamListener, global::Com.Sytalia.Android.SubscriberKit.IStreamListenerImplementor>(ref weak_implementor_SetStreamListener, __CreateIStreamListenerImplementor, SetStreamListener, __h => __h.StreamDisconnectedHandler += value); }
			// With one StreamDisconnected and one Reconnected handler attached, removing the
			// StreamDisconnected one leaves OnReconnectedHandler set, so __IsEmpty is false and
			// the listener stays. Removing the Reconnected one as well makes it true, and
			// SetStreamListener(null) runs.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IStreamListener, global::Com.Sytalia.Android.SubscriberKit.IStreamListenerImplementor>(ref weak_implementor_SetStreamListener, global::Com.Sytalia.Android.SubscriberKit.IStreamListenerImplementor.__IsEmpty, __v => SetStreamListener (null), __h => __h.StreamDisconnectedHandler -= value); }
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.ReconnectedEventArgs> Reconnected {
			// Adds to OnReconnectedHandler on the shared stream implementor.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IStreamListener, global::Com.Sytalia.Android.SubscriberKit.IStreamListenerImplementor>(ref weak_implementor_SetStreamListener, __CreateIStreamListenerImplementor, SetStreamListener, __h => __h.OnReconnectedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IStreamListener, global::Com.Sytalia.Android.SubscriberKit.IStreamListenerImplementor>(ref weak_implementor_SetStreamListener, global::Com.Sytalia.Android.SubscriberKit.IStreamListenerImplementor.__IsEmpty, __v => SetStreamListener (null), __h => __h.OnReconnectedHandler -= value); }
		}

		/// <summary>
		/// Shared by both stream events.
		/// </summary>
		WeakReference weak_implementor_SetStreamListener;

		global::Com.Sytalia.Android.SubscriberKit.IStreamListenerImplementor __CreateIStreamListenerImplementor ()
		{
			return new global::Com.Sytalia.Android.SubscriberKit.IStreamListenerImplementor (this);
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.ConnectedEventArgs> Connected {
			// Connected, SubscriberDisconnected and Error share
			// weak_implementor_SetSubscriberListener and one ISubscriberListenerImplementor. Each
			// event touches only its own handler field.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor>(ref weak_implementor_SetSubscriberListener, __CreateISubscriberListenerImplementor, SetSubscriberListener, __h => __h.OnConnectedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor>(ref weak_implementor_SetSubscriberListener, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor.__IsEmpty, __v => SetSubscriberListener (null), __h => __h.OnConnectedHandler -= value); }
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.SubscriberListenerDisconnectedEventArgs> SubscriberDisconnected {
			// Adds to SubscriberDisconnectedHandler. The event is raised from the listener's Java
			// onDisconnected, despite the different name.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor>(ref weak_implementor_SetSubscriberListener, __CreateISubscriberListenerImplementor, SetSubscriberListener, __h => __h.SubscriberDisconnectedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor>(ref weak_implementor_SetSubscriberListener, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor.__IsEmpty, __v => SetSubscriberListener (null), __h => __h.SubscriberDisconnectedHandler -= value); }
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.ErrorEventArgs> Error {
			// Error handlers receive an ErrorEventArgs carrying both the SubscriberKit from Java
			// and the error object.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor>(ref weak_implementor_SetSubscriberListener, __CreateISubscriberListenerImplementor, SetSubscriberListener, __h => __h.OnErrorHandler += value); }
			// All three remove accessors run the same __IsEmpty test, so whichever event loses the
			// last remaining handler triggers SetSubscriberListener(null).
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor>(ref weak_implementor_SetSubscriberListener, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor.__IsEmpty, __v => SetSubscriberListener (null), __h => __h.OnErrorHandler -= value); }
		}

		/// <summary>
		/// Shared by the three subscriber listener events.
		/// </summary>
		WeakReference weak_implementor_SetSubscriberListener;

		global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor __CreateISubscriberListenerImplementor ()
		{
			return new global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor (this);
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDataReceivedEventArgs> VideoDataReceived {
			// Five events, from VideoDataReceived to VideoEnabled, share
			// weak_implementor_SetVideoListener. The first add among any of them registers the
			// implementor.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, __CreateIVideoListenerImplementor, SetVideoListener, __h => __h.OnVideoDataReceivedHandler += value); }
			// Unregistration waits until all five handler fields of the video implementor are
			// null.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor.__IsEmpty, __v => SetVideoListener (null), __h => __h.OnVideoDataReceivedHandler -= value); }
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDisableWarningEventArgs> VideoDisableWarning {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, __CreateIVideoListenerImplementor, SetVideoListener, __h => __h.OnVideoDisableWarningHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor.__IsEmpty, __v => SetVideoListener (null), __h => __h.OnVideoDisableWarningHandler -= value); }
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDisableWarningLiftedEventArgs> VideoDisableWarningLifted {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, __CreateIVideoListenerImplementor, SetVideoListener, __h => __h.OnVideoDisableWarningLiftedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor.__IsEmpty, __v => SetVideoListener (null), __h => __h.OnVideoDisableWarningLiftedHandler -= value); }
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDisabledEventArgs> VideoDisabled {
			// VideoDisabled handlers receive the string Java passes, as VideoDisabledEventArgs.P1.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, __CreateIVideoListenerImplementor, SetVideoListener, __h => __h.OnVideoDisabledHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor.__IsEmpty, __v => SetVideoListener (null), __h => __h.OnVideoDisabledHandler -= value); }
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoEnabledEventArgs> VideoEnabled {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, __CreateIVideoListenerImplementor, SetVideoListener, __h => __h.OnVideoEnabledHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor>(ref weak_implementor_SetVideoListener, global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor.__IsEmpty, __v => SetVideoListener (null), __h => __h.OnVideoEnabledHandler -= value); }
		}

		/// <summary>
		/// Shared by the five video events.
		/// </summary>
		WeakReference weak_implementor_SetVideoListener;

		global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor __CreateIVideoListenerImplementor ()
		{
			return new global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor (this);
		}

		public event global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoStatsEventArgs> VideoStats {
			// A single-method listener, so this event alone uses
			// weak_implementor_SetVideoStatsListener.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener, global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListenerImplementor>(ref weak_implementor_SetVideoStatsListener, __CreateIVideoStatsListenerImplementor, SetVideoStatsListener, __h => __h.Handler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener, global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListenerImplementor>(ref weak_implementor_SetVideoStatsListener, global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListenerImplementor.__IsEmpty, __v => SetVideoStatsListener (null), __h => __h.Handler -= value); }
		}

		WeakReference weak_implementor_SetVideoStatsListener;

		/// <summary>
		/// Makes the video stats implementor with this SubscriberKit as its sender.
		/// </summary>
		global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListenerImplementor __CreateIVideoStatsListenerImplementor ()
		{
			return new global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListenerImplementor (this);
		}

		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$AudioLevelListener", DoNotGenerateAcw=true)]
		internal partial class IAudioLevelListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener {

			/// <summary>
			/// Class reference for the Java interface, resolved once when the invoker type
			/// initializes. Validate tests every wrapped object against it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/SubscriberKit$AudioLevelListener");

			/// <summary>
			/// Per-instance global reference to the wrapped object's actual Java class, which can
			/// be any class implementing the interface. Method IDs are looked up on it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the existing managed peer for handle when there is one, and otherwise a
			/// wrapper for the interface.
			/// </summary>
			public static global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base-constructor argument, before the handle is stored. An object
			/// that is not an AudioLevelListener therefore throws InvalidCastException without
			/// being wrapped, and the message names its actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.SubscriberKit.AudioLevelListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the class global reference from the constructor before the base class
			/// releases the object. Zeroing it means a second Dispose skips the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IAudioLevelListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. A global copy is kept so it outlives
				// this call, and the local one is deleted at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Points dispatch at the wrapped object's own class instead of the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IAudioLevelListenerInvoker); }
			}

			static Delegate cb_onAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F;
#pragma warning disable 0169
			/// <summary>
			/// When a managed class implements IAudioLevelListener, the interface method's Register
			/// attribute names this handler. Java calls on that class's Java counterpart therefore
			/// arrive in n_OnAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F.
			/// </summary>
			static Delegate GetOnAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_FHandler ()
			{
				if (cb_onAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F == null)
					cb_onAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_OnAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F);
				return cb_onAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F;
			}

			/// <summary>
			/// Maps the listener and the SubscriberKit to managed objects, borrowing both
			/// references, and passes the float level through unchanged.
			/// </summary>
			static void n_OnAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
			{
				global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnAudioLevelUpdated (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field rather than a static one, because it is looked up on this
			/// instance's class_ref, which may differ between wrapped objects.
			/// </summary>
			IntPtr id_onAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F;
			public void OnAudioLevelUpdated (global::Com.Sytalia.Android.SubscriberKit p0, float p1)
			{
				if (id_onAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F == IntPtr.Zero)
					id_onAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F = JNIEnv.GetMethodID (class_ref, "onAudioLevelUpdated", "(Lcom/sytalia/android/SubscriberKit;F)V");
				// Always a virtual call, so Java picks the wrapped object's own
				// onAudioLevelUpdated. Arguments go in signature order: SubscriberKit, then float.
				JNIEnv.CallVoidMethod (Handle, id_onAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_F, new JValue (p0), new JValue (p1));
			}

		}

		public partial class AudioLevelEventArgs : global::System.EventArgs {

			/// <summary>
			/// Holds the values of one onAudioLevelUpdated call: P0 is the SubscriberKit Java
			/// passed and P1 the float level. Both are fixed after construction.
			/// </summary>
			public AudioLevelEventArgs (global::Com.Sytalia.Android.SubscriberKit p0, float p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}

			float p1;
			public float P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/sytalia/android/SubscriberKit_AudioLevelListenerImplementor")]
		internal sealed partial class IAudioLevelListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListener
		{
			/// <summary>
			/// The SubscriberKit that created this implementor. Handlers receive it as the event
			/// sender, rather than the p0 that Java passes.
			/// </summary>
			object sender;

			/// <summary>
			/// Allocates an object of the implementor's own Java class, named by string, with the
			/// no-argument constructor signature. TransferLocalRef gives the new local reference to
			/// this wrapper.
			/// </summary>
			public IAudioLevelListenerImplementor (object sender) : 
					base (
						global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/SubscriberKit_AudioLevelListenerImplementor", "()V"),
						JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor after the handle is set. sender is stored after that,
				// so it is still null while Java construction runs.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Combined delegate of all AudioLevel handlers. The event accessors add to and
			/// subtract from it, and __IsEmpty tests it for null.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.AudioLevelEventArgs> Handler;
			public void OnAudioLevelUpdated (global::Com.Sytalia.Android.SubscriberKit p0, float p1)
			{
				// Copying to a local first means a handler removed on another thread between the
				// null test and the call cannot cause a NullReferenceException. Each call makes a
				// new AudioLevelEventArgs.
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.AudioLevelEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.AudioLevelEventArgs (p0, p1));
			}

			/// <summary>
			/// RemoveEventHandler asks this after each removal. Subtracting the last delegate
			/// leaves Handler null, so this returns true and the listener is unregistered.
			/// </summary>
			internal static bool __IsEmpty (global::Com.Sytalia.Android.SubscriberKit.IAudioLevelListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$AudioStatsListener", DoNotGenerateAcw=true)]
		internal partial class IAudioStatsListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener {

			/// <summary>
			/// Class reference for the AudioStatsListener interface, used by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/SubscriberKit$AudioStatsListener");

			IntPtr class_ref;

			public static global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener> (handle, transfer);
			}

			/// <summary>
			/// Same check as the audio level invoker, against the AudioStatsListener interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.SubscriberKit.AudioStatsListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Keeps a global reference to the wrapped object's class, which Dispose deletes again.
			/// </summary>
			public IAudioStatsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IAudioStatsListenerInvoker); }
			}

			static Delegate cb_onAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_;
#pragma warning disable 0169
			static Delegate GetOnAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_Handler ()
			{
				if (cb_onAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_ == null)
					cb_onAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_);
				return cb_onAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_;
			}

			/// <summary>
			/// All three references are borrowed. The stats argument is wrapped as the Java object
			/// itself, not as a copy of its numbers.
			/// </summary>
			static void n_OnAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit.SubscriberAudioStats p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.SubscriberAudioStats> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnAudioStats (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_;
			public void OnAudioStats (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SubscriberKit.SubscriberAudioStats p1)
			{
				if (id_onAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_ == IntPtr.Zero)
					id_onAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_ = JNIEnv.GetMethodID (class_ref, "onAudioStats", "(Lcom/sytalia/android/SubscriberKit;Lcom/sytalia/android/SubscriberKit$SubscriberAudioStats;)V");
				// Virtual call with the SubscriberKit and the stats object in signature order.
				JNIEnv.CallVoidMethod (Handle, id_onAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_, new JValue (p0), new JValue (p1));
			}

		}

		public partial class AudioStatsEventArgs : global::System.EventArgs {

			/// <summary>
			/// P1 wraps the Java stats object itself, so its properties read Java fields when a
			/// handler accesses them.
			/// </summary>
			public AudioStatsEventArgs (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SubscriberKit.SubscriberAudioStats p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.SubscriberKit.SubscriberAudioStats p1;
			public global::Com.Sytalia.Android.SubscriberKit.SubscriberAudioStats P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/sytalia/android/SubscriberKit_AudioStatsListenerImplementor")]
		internal sealed partial class IAudioStatsListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListener
		{
			/// <summary>
			/// Sender for AudioStats handlers: the SubscriberKit that created this implementor.
			/// </summary>
			object sender;

			/// <summary>
			/// Created through the implementor's own Java class with the no-argument constructor.
			/// </summary>
			public IAudioStatsListenerImplementor (object sender) : 
					base (
						global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/SubscriberKit_AudioStatsListenerImplementor", "()V"),
						JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.AudioStatsEventArgs> Handler;
			public void OnAudioStats (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SubscriberKit.SubscriberAudioStats p1)
			{
				// The local copy guards against a concurrent removal between the null test and the
				// call.
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.AudioStatsEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.AudioStatsEventArgs (p0, p1));
			}

			/// <summary>
			/// True once no AudioStats handler is left.
			/// </summary>
			internal static bool __IsEmpty (global::Com.Sytalia.Android.SubscriberKit.IAudioStatsListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.Builder']"
		[Register ("com/sytalia/android/SubscriberKit$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : global::Java.Lang.Object {
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Within Builder, class_ref is the Builder Java class rather than SubscriberKit's, so
			/// every ID lookup in this nested class targets the builder.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/sytalia/android/SubscriberKit$Builder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Wraps an existing Java builder handed over by the runtime.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_build;
#pragma warning disable 0169
			/// <summary>
			/// Registered for subclasses that override Build.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Lets a managed subclass's Build answer Java. The returned SubscriberKit goes back as
			/// a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Sytalia.Android.SubscriberKit.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/sytalia/android/SubscriberKit;", "GetBuildHandler")]
			public virtual global::Com.Sytalia.Android.SubscriberKit Build ()
			{
				// Returns a wrapper for the SubscriberKit that Java build returns. GetObject
				// reuses a managed peer if one already exists for that Java object.
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/sytalia/android/SubscriberKit;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/sytalia/android/SubscriberKit;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.Builder']/constructor[@name='SubscriberKit.Builder' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.sytalia.android.Stream']]"
			[Register (".ctor", "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", "")]
			public Builder (global::Android.Content.Context p0, global::Com.Sytalia.Android.Stream p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same activation check as SubscriberKit's constructors.
				if (Handle != IntPtr.Zero)
					return;

				try {

					// A managed subclass of Builder is created through its own Java class, with
					// the same two-step allocation and construction as SubscriberKit.
					if (GetType () != typeof (Builder)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", new JValue (p0), new JValue (p1)),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", new JValue (p0), new JValue (p1));
						return;
					}

					// ID for Builder's two-parameter <init>, looked up on the Builder class.
					if (id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
						id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_, new JValue (p0), new JValue (p1)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_, new JValue (p0), new JValue (p1));
				} finally {
				}
			}

			static Delegate cb_renderer_Lcom_sytalia_android_BaseVideoRenderer_;
#pragma warning disable 0169
			static Delegate GetRenderer_Lcom_sytalia_android_BaseVideoRenderer_Handler ()
			{
				if (cb_renderer_Lcom_sytalia_android_BaseVideoRenderer_ == null)
					cb_renderer_Lcom_sytalia_android_BaseVideoRenderer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Renderer_Lcom_sytalia_android_BaseVideoRenderer_);
				return cb_renderer_Lcom_sytalia_android_BaseVideoRenderer_;
			}

			/// <summary>
			/// Bridges Java renderer calls on an overriding subclass. The override's returned
			/// Builder goes back to Java as a new local reference in __ret.
			/// </summary>
			static IntPtr n_Renderer_Lcom_sytalia_android_BaseVideoRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.SubscriberKit.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.BaseVideoRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Renderer (p0));
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_renderer_Lcom_sytalia_android_BaseVideoRenderer_;
			[Register ("renderer", "(Lcom/sytalia/android/BaseVideoRenderer;)Lcom/sytalia/android/SubscriberKit$Builder;", "GetRenderer_Lcom_sytalia_android_BaseVideoRenderer_Handler")]
			public virtual unsafe global::Com.Sytalia.Android.SubscriberKit.Builder Renderer (global::Com.Sytalia.Android.BaseVideoRenderer p0)
			{
				// Returns the Builder that Java's renderer method returns. When that is this same
				// Java object, GetObject resolves it to this managed instance, so calls can be
				// chained on one object.
				if (id_renderer_Lcom_sytalia_android_BaseVideoRenderer_ == IntPtr.Zero)
					id_renderer_Lcom_sytalia_android_BaseVideoRenderer_ = JNIEnv.GetMethodID (class_ref, "renderer", "(Lcom/sytalia/android/BaseVideoRenderer;)Lcom/sytalia/android/SubscriberKit$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// The returned local reference is handed to the wrapper with TransferLocalRef.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.Builder> (JNIEnv.CallObjectMethod (Handle, id_renderer_Lcom_sytalia_android_BaseVideoRenderer_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderer", "(Lcom/sytalia/android/BaseVideoRenderer;)Lcom/sytalia/android/SubscriberKit$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		
		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$StreamListener", DoNotGenerateAcw=true)]
		internal partial class IStreamListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IStreamListener {

			/// <summary>
			/// Class reference for the StreamListener interface, checked by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/SubscriberKit$StreamListener");

			IntPtr class_ref;

			public static global::Com.Sytalia.Android.SubscriberKit.IStreamListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IStreamListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects objects that do not implement StreamListener before they are wrapped.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.SubscriberKit.StreamListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Holds a global reference to the wrapped object's class for method lookups.
			/// </summary>
			public IStreamListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IStreamListenerInvoker); }
			}

			/// <summary>
			/// The field is named after Java's onDisconnected, while the managed interface method
			/// is StreamDisconnected. The handler getter and callback below carry the managed name.
			/// </summary>
			static Delegate cb_onDisconnected_Lcom_sytalia_android_SubscriberKit_;
#pragma warning disable 0169
			static Delegate GetStreamDisconnected_Lcom_sytalia_android_SubscriberKit_Handler ()
			{
				if (cb_onDisconnected_Lcom_sytalia_android_SubscriberKit_ == null)
					cb_onDisconnected_Lcom_sytalia_android_SubscriberKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StreamDisconnected_Lcom_sytalia_android_SubscriberKit_);
				return cb_onDisconnected_Lcom_sytalia_android_SubscriberKit_;
			}

			/// <summary>
			/// Borrowed references; the SubscriberKit is wrapped and passed to the managed
			/// implementation's StreamDisconnected.
			/// </summary>
			static void n_StreamDisconnected_Lcom_sytalia_android_SubscriberKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.SubscriberKit.IStreamListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IStreamListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.StreamDisconnected (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Looked up by the Java name onDisconnected with a SubscriberKit parameter, although
			/// the managed method is named StreamDisconnected.
			/// </summary>
			IntPtr id_onDisconnected_Lcom_sytalia_android_SubscriberKit_;
			public void StreamDisconnected (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				if (id_onDisconnected_Lcom_sytalia_android_SubscriberKit_ == IntPtr.Zero)
					id_onDisconnected_Lcom_sytalia_android_SubscriberKit_ = JNIEnv.GetMethodID (class_ref, "onDisconnected", "(Lcom/sytalia/android/SubscriberKit;)V");
				// Virtual call into the wrapped Java listener's onDisconnected.
				JNIEnv.CallVoidMethod (Handle, id_onDisconnected_Lcom_sytalia_android_SubscriberKit_, new JValue (p0));
			}

			static Delegate cb_onReconnected_Lcom_sytalia_android_SubscriberKit_;
#pragma warning disable 0169
			static Delegate GetOnReconnected_Lcom_sytalia_android_SubscriberKit_Handler ()
			{
				if (cb_onReconnected_Lcom_sytalia_android_SubscriberKit_ == null)
					cb_onReconnected_Lcom_sytalia_android_SubscriberKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnReconnected_Lcom_sytalia_android_SubscriberKit_);
				return cb_onReconnected_Lcom_sytalia_android_SubscriberKit_;
			}

			/// <summary>
			/// Forwards Java onReconnected to a managed IStreamListener implementation.
			/// </summary>
			static void n_OnReconnected_Lcom_sytalia_android_SubscriberKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.SubscriberKit.IStreamListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IStreamListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnReconnected (p0);
			}
#pragma warning restore 0169

			IntPtr id_onReconnected_Lcom_sytalia_android_SubscriberKit_;
			public void OnReconnected (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				if (id_onReconnected_Lcom_sytalia_android_SubscriberKit_ == IntPtr.Zero)
					id_onReconnected_Lcom_sytalia_android_SubscriberKit_ = JNIEnv.GetMethodID (class_ref, "onReconnected", "(Lcom/sytalia/android/SubscriberKit;)V");
				// Virtual call into the wrapped listener's onReconnected.
				JNIEnv.CallVoidMethod (Handle, id_onReconnected_Lcom_sytalia_android_SubscriberKit_, new JValue (p0));
			}

		}

		public partial class StreamListenerDisconnectedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Holds the SubscriberKit passed to a stream listener's onDisconnected.
			/// </summary>
			public StreamListenerDisconnectedEventArgs (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}
		}

		public partial class ReconnectedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Holds the SubscriberKit passed to onReconnected.
			/// </summary>
			public ReconnectedEventArgs (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/sytalia/android/SubscriberKit_StreamListenerImplementor")]
		internal sealed partial class IStreamListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IStreamListener
		{
			/// <summary>
			/// Sender for both stream events.
			/// </summary>
			object sender;

			public IStreamListenerImplementor (object sender) : 
					base (
						global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/SubscriberKit_StreamListenerImplementor", "()V"),
						JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Handlers for the StreamDisconnected event, raised from Java onDisconnected.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.StreamListenerDisconnectedEventArgs> StreamDisconnectedHandler;
			public void StreamDisconnected (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				// The local copy before the null test guards against a concurrent removal.
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.StreamListenerDisconnectedEventArgs> __h = StreamDisconnectedHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.StreamListenerDisconnectedEventArgs (p0));
			}

			/// <summary>
			/// Handlers for the Reconnected event.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.ReconnectedEventArgs> OnReconnectedHandler;
			public void OnReconnected (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.ReconnectedEventArgs> __h = OnReconnectedHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.ReconnectedEventArgs (p0));
			}

			internal static bool __IsEmpty (global::Com.Sytalia.Android.SubscriberKit.IStreamListenerImplementor value)
			{
				// Both fields must be null before the shared stream listener is unregistered,
				// because two events feed this one implementor.
				return value.StreamDisconnectedHandler == null && value.OnReconnectedHandler == null;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberAudioStats']"
		[Register ("com/sytalia/android/SubscriberKit$SubscriberAudioStats", DoNotGenerateAcw=true)]
		public partial class SubscriberAudioStats : global::Java.Lang.Object {
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Within this nested class, class_ref is the SubscriberAudioStats Java class, so the
			/// field IDs below are looked up there.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/sytalia/android/SubscriberKit$SubscriberAudioStats", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SubscriberAudioStats); }
			}

			/// <summary>
			/// Wraps a stats object that Java passes in, as the audio stats callbacks do.
			/// </summary>
			protected SubscriberAudioStats (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberAudioStats']/constructor[@name='SubscriberKit.SubscriberAudioStats' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public SubscriberAudioStats () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same activation check as the other constructors.
				if (Handle != IntPtr.Zero)
					return;

				try {

					// A managed subclass is created through its own Java class with the
					// no-argument signature.
					if (GetType () != typeof (SubscriberAudioStats)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// ID for the no-argument <init>, cached on first use.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Static, so one field ID serves every stats object.
			/// </summary>
			static IntPtr audioBytesReceived_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberAudioStats']/field[@name='audioBytesReceived']"
			[Register ("audioBytesReceived")]
			public int AudioBytesReceived {
				// Reads the Java int field on every access. Nothing is kept on the managed side,
				// so the value is whatever the Java object holds at the time of the read.
				get {
					if (audioBytesReceived_jfieldId == IntPtr.Zero)
						audioBytesReceived_jfieldId = JNIEnv.GetFieldID (class_ref, "audioBytesReceived", "I");
					return JNIEnv.GetIntField (Handle, audioBytesReceived_jfieldId);
				}
				// Writes the Java field directly. An int needs no reference handling, so there is
				// nothing to release.
				set {
					if (audioBytesReceived_jfieldId == IntPtr.Zero)
						audioBytesReceived_jfieldId = JNIEnv.GetFieldID (class_ref, "audioBytesReceived", "I");
				try {
					JNIEnv.SetField (Handle, audioBytesReceived_jfieldId, value);
				} finally {
				}
				}
			}

			static IntPtr audioPacketsLost_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberAudioStats']/field[@name='audioPacketsLost']"
			[Register ("audioPacketsLost")]
			public int AudioPacketsLost {
				// Same per-read field access, for the lost packet count.
				get {
					if (audioPacketsLost_jfieldId == IntPtr.Zero)
						audioPacketsLost_jfieldId = JNIEnv.GetFieldID (class_ref, "audioPacketsLost", "I");
					return JNIEnv.GetIntField (Handle, audioPacketsLost_jfieldId);
				}
				set {
					if (audioPacketsLost_jfieldId == IntPtr.Zero)
						audioPacketsLost_jfieldId = JNIEnv.GetFieldID (class_ref, "audioPacketsLost", "I");
				try {
					JNIEnv.SetField (Handle, audioPacketsLost_jfieldId, value);
				} finally {
				}
				}
			}

			static IntPtr audioPacketsReceived_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberAudioStats']/field[@name='audioPacketsReceived']"
			[Register ("audioPacketsReceived")]
			public int AudioPacketsReceived {
				// Same per-read field access, for the received packet count.
				get {
					if (audioPacketsReceived_jfieldId == IntPtr.Zero)
						audioPacketsReceived_jfieldId = JNIEnv.GetFieldID (class_ref, "audioPacketsReceived", "I");
					return JNIEnv.GetIntField (Handle, audioPacketsReceived_jfieldId);
				}
				set {
					if (audioPacketsReceived_jfieldId == IntPtr.Zero)
						audioPacketsReceived_jfieldId = JNIEnv.GetFieldID (class_ref, "audioPacketsReceived", "I");
				try {
					JNIEnv.SetField (Handle, audioPacketsReceived_jfieldId, value);
				} finally {
				}
				}
			}

			/// <summary>
			/// Field ID for the timestamp. Its JNI type D is a Java double.
			/// </summary>
			static IntPtr timeStamp_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberAudioStats']/field[@name='timeStamp']"
			[Register ("timeStamp")]
			public double TimeStamp {
				get {
					if (timeStamp_jfieldId == IntPtr.Zero)
						timeStamp_jfieldId = JNIEnv.GetFieldID (class_ref, "timeStamp", "D");
					// Read with GetDoubleField, to match the field's D type.
					return JNIEnv.GetDoubleField (Handle, timeStamp_jfieldId);
				}
				set {
					if (timeStamp_jfieldId == IntPtr.Zero)
						timeStamp_jfieldId = JNIEnv.GetFieldID (class_ref, "timeStamp", "D");
				try {
					// Writes the double straight into the Java field.
					JNIEnv.SetField (Handle, timeStamp_jfieldId, value);
				} finally {
				}
				}
			}

		}

		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$SubscriberListener", DoNotGenerateAcw=true)]
		internal partial class ISubscriberListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener {

			/// <summary>
			/// Class reference for the SubscriberListener interface, checked by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/SubscriberKit$SubscriberListener");

			IntPtr class_ref;

			public static global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Throws InvalidCastException naming the actual Java class when the object does
				// not implement SubscriberListener.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.SubscriberKit.SubscriberListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class global reference before the base class disposes.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ISubscriberListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Takes the wrapped object's runtime class and keeps a global reference to it.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ISubscriberListenerInvoker); }
			}

			/// <summary>
			/// Cached delegate for onConnected calls on a managed ISubscriberListener
			/// implementation.
			/// </summary>
			static Delegate cb_onConnected_Lcom_sytalia_android_SubscriberKit_;
#pragma warning disable 0169
			static Delegate GetOnConnected_Lcom_sytalia_android_SubscriberKit_Handler ()
			{
				if (cb_onConnected_Lcom_sytalia_android_SubscriberKit_ == null)
					cb_onConnected_Lcom_sytalia_android_SubscriberKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnected_Lcom_sytalia_android_SubscriberKit_);
				return cb_onConnected_Lcom_sytalia_android_SubscriberKit_;
			}

			/// <summary>
			/// Forwards Java onConnected, with the borrowed SubscriberKit, to the managed
			/// implementation.
			/// </summary>
			static void n_OnConnected_Lcom_sytalia_android_SubscriberKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnConnected (p0);
			}
#pragma warning restore 0169

			IntPtr id_onConnected_Lcom_sytalia_android_SubscriberKit_;
			public void OnConnected (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				if (id_onConnected_Lcom_sytalia_android_SubscriberKit_ == IntPtr.Zero)
					id_onConnected_Lcom_sytalia_android_SubscriberKit_ = JNIEnv.GetMethodID (class_ref, "onConnected", "(Lcom/sytalia/android/SubscriberKit;)V");
				// Virtual call into the wrapped listener's onConnected.
				JNIEnv.CallVoidMethod (Handle, id_onConnected_Lcom_sytalia_android_SubscriberKit_, new JValue (p0));
			}

			/// <summary>
			/// Java onDisconnected again, bound here as SubscriberDisconnected. This static is
			/// separate from the field of the same name in IStreamListenerInvoker, because each
			/// belongs to its own class.
			/// </summary>
			static Delegate cb_onDisconnected_Lcom_sytalia_android_SubscriberKit_;
#pragma warning disable 0169
			static Delegate GetSubscriberDisconnected_Lcom_sytalia_android_SubscriberKit_Handler ()
			{
				if (cb_onDisconnected_Lcom_sytalia_android_SubscriberKit_ == null)
					cb_onDisconnected_Lcom_sytalia_android_SubscriberKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SubscriberDisconnected_Lcom_sytalia_android_SubscriberKit_);
				return cb_onDisconnected_Lcom_sytalia_android_SubscriberKit_;
			}

			/// <summary>
			/// Forwards Java onDisconnected to the managed SubscriberDisconnected.
			/// </summary>
			static void n_SubscriberDisconnected_Lcom_sytalia_android_SubscriberKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SubscriberDisconnected (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Looked up by the Java name onDisconnected, even though the managed method is
			/// SubscriberDisconnected.
			/// </summary>
			IntPtr id_onDisconnected_Lcom_sytalia_android_SubscriberKit_;
			public void SubscriberDisconnected (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				if (id_onDisconnected_Lcom_sytalia_android_SubscriberKit_ == IntPtr.Zero)
					id_onDisconnected_Lcom_sytalia_android_SubscriberKit_ = JNIEnv.GetMethodID (class_ref, "onDisconnected", "(Lcom/sytalia/android/SubscriberKit;)V");
				JNIEnv.CallVoidMethod (Handle, id_onDisconnected_Lcom_sytalia_android_SubscriberKit_, new JValue (p0));
			}

			static Delegate cb_onError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_;
#pragma warning disable 0169
			static Delegate GetOnError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_Handler ()
			{
				if (cb_onError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_ == null)
					cb_onError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_);
				return cb_onError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_;
			}

			/// <summary>
			/// Three borrowed references arrive, the listener, the SubscriberKit and the error, and
			/// each is wrapped with DoNotTransfer.
			/// </summary>
			static void n_OnError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SytaliaError p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnError (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_;
			public void OnError (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				if (id_onError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_ == IntPtr.Zero)
					id_onError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/sytalia/android/SubscriberKit;Lcom/sytalia/android/SytaliaError;)V");
				// Virtual call with the SubscriberKit and the error in signature order.
				JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_, new JValue (p0), new JValue (p1));
			}

		}

		public partial class ConnectedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Holds the SubscriberKit from onConnected.
			/// </summary>
			public ConnectedEventArgs (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}
		}

		public partial class SubscriberListenerDisconnectedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Holds the SubscriberKit from the subscriber listener's onDisconnected. It is a
			/// separate type from StreamListenerDisconnectedEventArgs.
			/// </summary>
			public SubscriberListenerDisconnectedEventArgs (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}
		}

		public partial class ErrorEventArgs : global::System.EventArgs {

			/// <summary>
			/// This carries the SubscriberKit and the SytaliaError unchanged from the listener
			/// call.
			/// </summary>
			public ErrorEventArgs (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.SytaliaError p1;
			public global::Com.Sytalia.Android.SytaliaError P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/sytalia/android/SubscriberKit_SubscriberListenerImplementor")]
		internal sealed partial class ISubscriberListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.ISubscriberListener
		{
			/// <summary>
			/// Sender for the three subscriber events.
			/// </summary>
			object sender;

			public ISubscriberListenerImplementor (object sender) : 
					base (
						global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/SubscriberKit_SubscriberListenerImplementor", "()V"),
						JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Handlers for the Connected event.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.ConnectedEventArgs> OnConnectedHandler;
			public void OnConnected (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.ConnectedEventArgs> __h = OnConnectedHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.ConnectedEventArgs (p0));
			}

			/// <summary>
			/// Handlers for SubscriberDisconnected, raised from Java onDisconnected.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.SubscriberListenerDisconnectedEventArgs> SubscriberDisconnectedHandler;
			public void SubscriberDisconnected (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.SubscriberListenerDisconnectedEventArgs> __h = SubscriberDisconnectedHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.SubscriberListenerDisconnectedEventArgs (p0));
			}

			/// <summary>
			/// Handlers for the Error event.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.ErrorEventArgs> OnErrorHandler;
			public void OnError (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				// The local copy guards against a concurrent removal between the null test and the
				// call.
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.ErrorEventArgs> __h = OnErrorHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.ErrorEventArgs (p0, p1));
			}

			internal static bool __IsEmpty (global::Com.Sytalia.Android.SubscriberKit.ISubscriberListenerImplementor value)
			{
				// With only an Error handler attached, OnConnectedHandler and
				// SubscriberDisconnectedHandler are null but OnErrorHandler is not. This returns
				// false, so the listener stays registered.
				return value.OnConnectedHandler == null && value.SubscriberDisconnectedHandler == null && value.OnErrorHandler == null;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberVideoStats']"
		[Register ("com/sytalia/android/SubscriberKit$SubscriberVideoStats", DoNotGenerateAcw=true)]
		public partial class SubscriberVideoStats : global::Java.Lang.Object {
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Within this nested class, class_ref is the SubscriberVideoStats Java class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/sytalia/android/SubscriberKit$SubscriberVideoStats", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SubscriberVideoStats); }
			}

			/// <summary>
			/// Wraps a stats object passed from Java by the video stats callbacks.
			/// </summary>
			protected SubscriberVideoStats (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberVideoStats']/constructor[@name='SubscriberKit.SubscriberVideoStats' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public SubscriberVideoStats () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same activation check as the other constructors.
				if (Handle != IntPtr.Zero)
					return;

				try {

					// A managed subclass is created through its own Java class.
					if (GetType () != typeof (SubscriberVideoStats)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Field ID for the video timestamp, a Java double.
			/// </summary>
			static IntPtr timeStamp_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberVideoStats']/field[@name='timeStamp']"
			[Register ("timeStamp")]
			public double TimeStamp {
				get {
					if (timeStamp_jfieldId == IntPtr.Zero)
						timeStamp_jfieldId = JNIEnv.GetFieldID (class_ref, "timeStamp", "D");
					// Reads the double from Java on every access.
					return JNIEnv.GetDoubleField (Handle, timeStamp_jfieldId);
				}
				set {
					if (timeStamp_jfieldId == IntPtr.Zero)
						timeStamp_jfieldId = JNIEnv.GetFieldID (class_ref, "timeStamp", "D");
				try {
					JNIEnv.SetField (Handle, timeStamp_jfieldId, value);
				} finally {
				}
				}
			}

			static IntPtr videoBytesReceived_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberVideoStats']/field[@name='videoBytesReceived']"
			[Register ("videoBytesReceived")]
			public int VideoBytesReceived {
				// Per-read int field access for bytes received.
				get {
					if (videoBytesReceived_jfieldId == IntPtr.Zero)
						videoBytesReceived_jfieldId = JNIEnv.GetFieldID (class_ref, "videoBytesReceived", "I");
					return JNIEnv.GetIntField (Handle, videoBytesReceived_jfieldId);
				}
				set {
					if (videoBytesReceived_jfieldId == IntPtr.Zero)
						videoBytesReceived_jfieldId = JNIEnv.GetFieldID (class_ref, "videoBytesReceived", "I");
				try {
					JNIEnv.SetField (Handle, videoBytesReceived_jfieldId, value);
				} finally {
				}
				}
			}

			static IntPtr videoPacketsLost_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberVideoStats']/field[@name='videoPacketsLost']"
			[Register ("videoPacketsLost")]
			public int VideoPacketsLost {
				// Per-read int field access for lost packets.
				get {
					if (videoPacketsLost_jfieldId == IntPtr.Zero)
						videoPacketsLost_jfieldId = JNIEnv.GetFieldID (class_ref, "videoPacketsLost", "I");
					return JNIEnv.GetIntField (Handle, videoPacketsLost_jfieldId);
				}
				set {
					if (videoPacketsLost_jfieldId == IntPtr.Zero)
						videoPacketsLost_jfieldId = JNIEnv.GetFieldID (class_ref, "videoPacketsLost", "I");
				try {
					JNIEnv.SetField (Handle, videoPacketsLost_jfieldId, value);
				} finally {
				}
				}
			}

			static IntPtr videoPacketsReceived_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SubscriberKit.SubscriberVideoStats']/field[@name='videoPacketsReceived']"
			[Register ("videoPacketsReceived")]
			public int VideoPacketsReceived {
				// Per-read int field access for received packets.
				get {
					if (videoPacketsReceived_jfieldId == IntPtr.Zero)
						videoPacketsReceived_jfieldId = JNIEnv.GetFieldID (class_ref, "videoPacketsReceived", "I");
					return JNIEnv.GetIntField (Handle, videoPacketsReceived_jfieldId);
				}
				set {
					if (videoPacketsReceived_jfieldId == IntPtr.Zero)
						videoPacketsReceived_jfieldId = JNIEnv.GetFieldID (class_ref, "videoPacketsReceived", "I");
				try {
					// Writes straight into the Java field.
					JNIEnv.SetField (Handle, videoPacketsReceived_jfieldId, value);
				} finally {
				}
				}
			}

		}

		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$VideoListener", DoNotGenerateAcw=true)]
		internal partial class IVideoListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IVideoListener {

			/// <summary>
			/// Class reference for the VideoListener interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/SubscriberKit$VideoListener");

			IntPtr class_ref;

			public static global::Com.Sytalia.Android.SubscriberKit.IVideoListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects objects that do not implement VideoListener before they are wrapped.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.SubscriberKit.VideoListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IVideoListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Keeps a global reference to the wrapped object's class.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IVideoListenerInvoker); }
			}

			static Delegate cb_onVideoDataReceived_Lcom_sytalia_android_SubscriberKit_;
#pragma warning disable 0169
			static Delegate GetOnVideoDataReceived_Lcom_sytalia_android_SubscriberKit_Handler ()
			{
				if (cb_onVideoDataReceived_Lcom_sytalia_android_SubscriberKit_ == null)
					cb_onVideoDataReceived_Lcom_sytalia_android_SubscriberKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnVideoDataReceived_Lcom_sytalia_android_SubscriberKit_);
				return cb_onVideoDataReceived_Lcom_sytalia_android_SubscriberKit_;
			}

			/// <summary>
			/// Forwards Java onVideoDataReceived to a managed IVideoListener implementation.
			/// </summary>
			static void n_OnVideoDataReceived_Lcom_sytalia_android_SubscriberKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.SubscriberKit.IVideoListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnVideoDataReceived (p0);
			}
#pragma warning restore 0169

			IntPtr id_onVideoDataReceived_Lcom_sytalia_android_SubscriberKit_;
			public void OnVideoDataReceived (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				if (id_onVideoDataReceived_Lcom_sytalia_android_SubscriberKit_ == IntPtr.Zero)
					id_onVideoDataReceived_Lcom_sytalia_android_SubscriberKit_ = JNIEnv.GetMethodID (class_ref, "onVideoDataReceived", "(Lcom/sytalia/android/SubscriberKit;)V");
				// Virtual call into the wrapped listener.
				JNIEnv.CallVoidMethod (Handle, id_onVideoDataReceived_Lcom_sytalia_android_SubscriberKit_, new JValue (p0));
			}

			static Delegate cb_onVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_;
#pragma warning disable 0169
			static Delegate GetOnVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_Handler ()
			{
				if (cb_onVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_ == null)
					cb_onVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_);
				return cb_onVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_;
			}

			/// <summary>
			/// Forwards onVideoDisableWarning with the borrowed SubscriberKit.
			/// </summary>
			static void n_OnVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.SubscriberKit.IVideoListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnVideoDisableWarning (p0);
			}
#pragma warning restore 0169

			IntPtr id_onVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_;
			public void OnVideoDisableWarning (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				if (id_onVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_ == IntPtr.Zero)
					id_onVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_ = JNIEnv.GetMethodID (class_ref, "onVideoDisableWarning", "(Lcom/sytalia/android/SubscriberKit;)V");
				JNIEnv.CallVoidMethod (Handle, id_onVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_, new JValue (p0));
			}

			static Delegate cb_onVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_;
#pragma warning disable 0169
			static Delegate GetOnVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_Handler ()
			{
				if (cb_onVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_ == null)
					cb_onVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_);
				return cb_onVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_;
			}

			/// <summary>
			/// Forwards onVideoDisableWarningLifted with the borrowed SubscriberKit.
			/// </summary>
			static void n_OnVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.SubscriberKit.IVideoListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnVideoDisableWarningLifted (p0);
			}
#pragma warning restore 0169

			IntPtr id_onVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_;
			public void OnVideoDisableWarningLifted (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				if (id_onVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_ == IntPtr.Zero)
					id_onVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_ = JNIEnv.GetMethodID (class_ref, "onVideoDisableWarningLifted", "(Lcom/sytalia/android/SubscriberKit;)V");
				JNIEnv.CallVoidMethod (Handle, id_onVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_, new JValue (p0));
			}

			static Delegate cb_onVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_Handler ()
			{
				if (cb_onVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ == null)
					cb_onVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_);
				return cb_onVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_;
			}

			/// <summary>
			/// The SubscriberKit is wrapped and the string is copied into managed text. Both Java
			/// references stay with the JNI frame.
			/// </summary>
			static void n_OnVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Sytalia.Android.SubscriberKit.IVideoListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnVideoDisabled (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_;
			public void OnVideoDisabled (global::Com.Sytalia.Android.SubscriberKit p0, string p1)
			{
				if (id_onVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ == IntPtr.Zero)
					id_onVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onVideoDisabled", "(Lcom/sytalia/android/SubscriberKit;Ljava/lang/String;)V");
				// Makes a Java string from p1 and passes it after the SubscriberKit. The string's
				// local reference is deleted once the call returns.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JNIEnv.CallVoidMethod (Handle, id_onVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
				JNIEnv.DeleteLocalRef (native_p1);
			}

			static Delegate cb_onVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_Handler ()
			{
				if (cb_onVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ == null)
					cb_onVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_);
				return cb_onVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_;
			}

			static void n_OnVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Sytalia.Android.SubscriberKit.IVideoListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Same string copying as for onVideoDisabled.
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnVideoEnabled (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_;
			public void OnVideoEnabled (global::Com.Sytalia.Android.SubscriberKit p0, string p1)
			{
				if (id_onVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ == IntPtr.Zero)
					id_onVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onVideoEnabled", "(Lcom/sytalia/android/SubscriberKit;Ljava/lang/String;)V");
				// Temporary Java string for the text argument, deleted right after the call.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JNIEnv.CallVoidMethod (Handle, id_onVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
				JNIEnv.DeleteLocalRef (native_p1);
			}

		}

		public partial class VideoDataReceivedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Holds the SubscriberKit from onVideoDataReceived.
			/// </summary>
			public VideoDataReceivedEventArgs (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}
		}

		public partial class VideoDisableWarningEventArgs : global::System.EventArgs {

			public VideoDisableWarningEventArgs (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}
		}

		public partial class VideoDisableWarningLiftedEventArgs : global::System.EventArgs {

			public VideoDisableWarningLiftedEventArgs (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				this.p0 = p0;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}
		}

		public partial class VideoDisabledEventArgs : global::System.EventArgs {

			/// <summary>
			/// P0 is the SubscriberKit and P1 the text Java passed with onVideoDisabled.
			/// </summary>
			public VideoDisabledEventArgs (global::Com.Sytalia.Android.SubscriberKit p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}
		}

		public partial class VideoEnabledEventArgs : global::System.EventArgs {

			/// <summary>
			/// Same shape as VideoDisabledEventArgs, for onVideoEnabled.
			/// </summary>
			public VideoEnabledEventArgs (global::Com.Sytalia.Android.SubscriberKit p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/sytalia/android/SubscriberKit_VideoListenerImplementor")]
		internal sealed partial class IVideoListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IVideoListener
		{
			/// <summary>
			/// Sender for all five video events.
			/// </summary>
			object sender;

			public IVideoListenerImplementor (object sender) : 
					base (
						global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/SubscriberKit_VideoListenerImplementor", "()V"),
						JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Handlers for VideoDataReceived.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDataReceivedEventArgs> OnVideoDataReceivedHandler;
			public void OnVideoDataReceived (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDataReceivedEventArgs> __h = OnVideoDataReceivedHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.VideoDataReceivedEventArgs (p0));
			}

			/// <summary>
			/// Handlers for VideoDisableWarning.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDisableWarningEventArgs> OnVideoDisableWarningHandler;
			public void OnVideoDisableWarning (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDisableWarningEventArgs> __h = OnVideoDisableWarningHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.VideoDisableWarningEventArgs (p0));
			}

			/// <summary>
			/// Handlers for VideoDisableWarningLifted.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDisableWarningLiftedEventArgs> OnVideoDisableWarningLiftedHandler;
			public void OnVideoDisableWarningLifted (global::Com.Sytalia.Android.SubscriberKit p0)
			{
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDisableWarningLiftedEventArgs> __h = OnVideoDisableWarningLiftedHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.VideoDisableWarningLiftedEventArgs (p0));
			}

			/// <summary>
			/// Handlers for VideoDisabled. Each call passes the text from Java in a new args
			/// object.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDisabledEventArgs> OnVideoDisabledHandler;
			public void OnVideoDisabled (global::Com.Sytalia.Android.SubscriberKit p0, string p1)
			{
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoDisabledEventArgs> __h = OnVideoDisabledHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.VideoDisabledEventArgs (p0, p1));
			}

			/// <summary>
			/// Handlers for VideoEnabled.
			/// </summary>
			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoEnabledEventArgs> OnVideoEnabledHandler;
			public void OnVideoEnabled (global::Com.Sytalia.Android.SubscriberKit p0, string p1)
			{
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoEnabledEventArgs> __h = OnVideoEnabledHandler;
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.VideoEnabledEventArgs (p0, p1));
			}

			internal static bool __IsEmpty (global::Com.Sytalia.Android.SubscriberKit.IVideoListenerImplementor value)
			{
				// All five fields must be null before the shared video listener is unregistered.
				// Any one remaining handler keeps it registered.
				return value.OnVideoDataReceivedHandler == null && value.OnVideoDisableWarningHandler == null && value.OnVideoDisableWarningLiftedHandler == null && value.OnVideoDisabledHandler == null && value.OnVideoEnabledHandler == null;
			}
		}

		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$VideoStatsListener", DoNotGenerateAcw=true)]
		internal partial class IVideoStatsListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener {

			/// <summary>
			/// Class reference for the VideoStatsListener interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/SubscriberKit$VideoStatsListener");

			IntPtr class_ref;

			public static global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects objects that do not implement VideoStatsListener.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.SubscriberKit.VideoStatsListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IVideoStatsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Global reference to the wrapped object's class.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IVideoStatsListenerInvoker); }
			}

			static Delegate cb_onVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_;
#pragma warning disable 0169
			static Delegate GetOnVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_Handler ()
			{
				if (cb_onVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_ == null)
					cb_onVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_);
				return cb_onVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_;
			}

			static void n_OnVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// Borrowed references; the stats argument wraps the Java object itself.
				global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SubscriberKit.SubscriberVideoStats p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit.SubscriberVideoStats> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnVideoStats (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_;
			public void OnVideoStats (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SubscriberKit.SubscriberVideoStats p1)
			{
				if (id_onVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_ == IntPtr.Zero)
					id_onVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_ = JNIEnv.GetMethodID (class_ref, "onVideoStats", "(Lcom/sytalia/android/SubscriberKit;Lcom/sytalia/android/SubscriberKit$SubscriberVideoStats;)V");
				// Virtual call with the SubscriberKit, then the stats object.
				JNIEnv.CallVoidMethod (Handle, id_onVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_, new JValue (p0), new JValue (p1));
			}

		}

		public partial class VideoStatsEventArgs : global::System.EventArgs {

			/// <summary>
			/// P1 wraps the Java video stats object, whose values are read through Java on access.
			/// </summary>
			public VideoStatsEventArgs (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SubscriberKit.SubscriberVideoStats p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.SubscriberKit p0;
			public global::Com.Sytalia.Android.SubscriberKit P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.SubscriberKit.SubscriberVideoStats p1;
			public global::Com.Sytalia.Android.SubscriberKit.SubscriberVideoStats P1 {
				get { return p1; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/sytalia/android/SubscriberKit_VideoStatsListenerImplementor")]
		internal sealed partial class IVideoStatsListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListener
		{
			/// <summary>
			/// Sender for VideoStats handlers.
			/// </summary>
			object sender;

			public IVideoStatsListenerImplementor (object sender) : 
					base (
						global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/SubscriberKit_VideoStatsListenerImplementor", "()V"),
						JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoStatsEventArgs> Handler;
			public void OnVideoStats (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SubscriberKit.SubscriberVideoStats p1)
			{
				global::System.EventHandler<global::Com.Sytalia.Android.SubscriberKit.VideoStatsEventArgs> __h = Handler;
				// The local copy guards the null test against a concurrent removal.
				if (__h != null)
					__h (sender, new global::Com.Sytalia.Android.SubscriberKit.VideoStatsEventArgs (p0, p1));
			}

			internal static bool __IsEmpty (global::Com.Sytalia.Android.SubscriberKit.IVideoStatsListenerImplementor value)
			{
				// True once no VideoStats handler is left.
				return value.Handler == null;
			}
		}
		
		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$AudioLevelListener", "", "Com.Sytalia.Android.SubscriberKit/IAudioLevelListenerInvoker")]
		public partial interface IAudioLevelListener : IJavaObject {
			
			/// <summary>
			/// The JNI signature takes a SubscriberKit and a float and returns void. It has to
			/// match the Java interface method for a managed implementation to be called.
			/// </summary>
			[global::Android.Runtime.Register ("onAudioLevelUpdated", "(Lcom/sytalia/android/SubscriberKit;F)V", "GetOnAudioLevelUpdated_Lcom_sytalia_android_SubscriberKit_FHandler:Com.Sytalia.Android.SubscriberKit/IAudioLevelListenerInvoker, Xamarin.SytaLia.Android")]
			void OnAudioLevelUpdated (global::Com.Sytalia.Android.SubscriberKit p0, float p1);
		}
		
		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$AudioStatsListener", "", "Com.Sytalia.Android.SubscriberKit/IAudioStatsListenerInvoker")]
		public partial interface IAudioStatsListener : IJavaObject {
			
			/// <summary>
			/// The signature takes a SubscriberKit and a SubscriberAudioStats and returns void. The
			/// handler string points Java calls to IAudioStatsListenerInvoker.
			/// </summary>
			[global::Android.Runtime.Register ("onAudioStats", "(Lcom/sytalia/android/SubscriberKit;Lcom/sytalia/android/SubscriberKit$SubscriberAudioStats;)V", "GetOnAudioStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberAudioStats_Handler:Com.Sytalia.Android.SubscriberKit/IAudioStatsListenerInvoker, Xamarin.SytaLia.Android")]
			void OnAudioStats (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SubscriberKit.SubscriberAudioStats p1);
		}
		
		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$StreamListener", "", "Com.Sytalia.Android.SubscriberKit/IStreamListenerInvoker")]
		public partial interface IStreamListener : IJavaObject {
			
			/// <summary>
			/// The third Register argument names the handler method, the invoker type and the
			/// assembly Xamarin.SytaLia.Android. All three are matched by string at run time, so
			/// renaming any of them stops Java calls from reaching StreamDisconnected.
			/// </summary>
			[global::Android.Runtime.Register ("onDisconnected", "(Lcom/sytalia/android/SubscriberKit;)V", "GetStreamDisconnected_Lcom_sytalia_android_SubscriberKit_Handler:Com.Sytalia.Android.SubscriberKit/IStreamListenerInvoker, Xamarin.SytaLia.Android")]
			void StreamDisconnected (global::Com.Sytalia.Android.SubscriberKit p0);
			
			/// <summary>
			/// Java onReconnected keeps its name in managed code, unlike onDisconnected in the same
			/// interface.
			/// </summary>
			[global::Android.Runtime.Register ("onReconnected", "(Lcom/sytalia/android/SubscriberKit;)V", "GetOnReconnected_Lcom_sytalia_android_SubscriberKit_Handler:Com.Sytalia.Android.SubscriberKit/IStreamListenerInvoker, Xamarin.SytaLia.Android")]
			void OnReconnected (global::Com.Sytalia.Android.SubscriberKit p0);
		}
		
		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$SubscriberListener", "", "Com.Sytalia.Android.SubscriberKit/ISubscriberListenerInvoker")]
		public partial interface ISubscriberListener : IJavaObject {
			
			/// <summary>
			/// The signature takes one SubscriberKit and returns void.
			/// </summary>
			[global::Android.Runtime.Register ("onConnected", "(Lcom/sytalia/android/SubscriberKit;)V", "GetOnConnected_Lcom_sytalia_android_SubscriberKit_Handler:Com.Sytalia.Android.SubscriberKit/ISubscriberListenerInvoker, Xamarin.SytaLia.Android")]
			void OnConnected (global::Com.Sytalia.Android.SubscriberKit p0);
			
			/// <summary>
			/// Java onDisconnected is bound under the managed name SubscriberDisconnected. Its
			/// handler string points to ISubscriberListenerInvoker's handler, not the stream
			/// listener's.
			/// </summary>
			[global::Android.Runtime.Register ("onDisconnected", "(Lcom/sytalia/android/SubscriberKit;)V", "GetSubscriberDisconnected_Lcom_sytalia_android_SubscriberKit_Handler:Com.Sytalia.Android.SubscriberKit/ISubscriberListenerInvoker, Xamarin.SytaLia.Android")]
			void SubscriberDisconnected (global::Com.Sytalia.Android.SubscriberKit p0);
			
			/// <summary>
			/// Two object parameters, the SubscriberKit and the error, in that order.
			/// </summary>
			[global::Android.Runtime.Register ("onError", "(Lcom/sytalia/android/SubscriberKit;Lcom/sytalia/android/SytaliaError;)V", "GetOnError_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SytaliaError_Handler:Com.Sytalia.Android.SubscriberKit/ISubscriberListenerInvoker, Xamarin.SytaLia.Android")]
			void OnError (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SytaliaError p1);
		}
		
		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$VideoListener", "", "Com.Sytalia.Android.SubscriberKit/IVideoListenerInvoker")]
		public partial interface IVideoListener : IJavaObject {
			
			/// <summary>
			/// One SubscriberKit parameter and a void return.
			/// </summary>
			[global::Android.Runtime.Register ("onVideoDataReceived", "(Lcom/sytalia/android/SubscriberKit;)V", "GetOnVideoDataReceived_Lcom_sytalia_android_SubscriberKit_Handler:Com.Sytalia.Android.SubscriberKit/IVideoListenerInvoker, Xamarin.SytaLia.Android")]
			void OnVideoDataReceived (global::Com.Sytalia.Android.SubscriberKit p0);
			
			/// <summary>
			/// One SubscriberKit parameter; handled through IVideoListenerInvoker.
			/// </summary>
			[global::Android.Runtime.Register ("onVideoDisableWarning", "(Lcom/sytalia/android/SubscriberKit;)V", "GetOnVideoDisableWarning_Lcom_sytalia_android_SubscriberKit_Handler:Com.Sytalia.Android.SubscriberKit/IVideoListenerInvoker, Xamarin.SytaLia.Android")]
			void OnVideoDisableWarning (global::Com.Sytalia.Android.SubscriberKit p0);
			
			/// <summary>
			/// One SubscriberKit parameter; handled through IVideoListenerInvoker.
			/// </summary>
			[global::Android.Runtime.Register ("onVideoDisableWarningLifted", "(Lcom/sytalia/android/SubscriberKit;)V", "GetOnVideoDisableWarningLifted_Lcom_sytalia_android_SubscriberKit_Handler:Com.Sytalia.Android.SubscriberKit/IVideoListenerInvoker, Xamarin.SytaLia.Android")]
			void OnVideoDisableWarningLifted (global::Com.Sytalia.Android.SubscriberKit p0);
			
			/// <summary>
			/// Takes a SubscriberKit, then a java.lang.String, which reaches the managed method as
			/// a C# string.
			/// </summary>
			[global::Android.Runtime.Register ("onVideoDisabled", "(Lcom/sytalia/android/SubscriberKit;Ljava/lang/String;)V", "GetOnVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_Handler:Com.Sytalia.Android.SubscriberKit/IVideoListenerInvoker, Xamarin.SytaLia.Android")]
			void OnVideoDisabled (global::Com.Sytalia.Android.SubscriberKit p0, string p1);
			
			/// <summary>
			/// Same signature shape as onVideoDisabled.
			/// </summary>
			[global::Android.Runtime.Register ("onVideoEnabled", "(Lcom/sytalia/android/SubscriberKit;Ljava/lang/String;)V", "GetOnVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_Handler:Com.Sytalia.Android.SubscriberKit/IVideoListenerInvoker, Xamarin.SytaLia.Android")]
			void OnVideoEnabled (global::Com.Sytalia.Android.SubscriberKit p0, string p1);
		}
		
		[global::Android.Runtime.Register ("com/sytalia/android/SubscriberKit$VideoStatsListener", "", "Com.Sytalia.Android.SubscriberKit/IVideoStatsListenerInvoker")]
		public partial interface IVideoStatsListener : IJavaObject {
			
			/// <summary>
			/// Takes a SubscriberKit, then the nested SubscriberVideoStats class, and returns void.
			/// </summary>
			[global::Android.Runtime.Register ("onVideoStats", "(Lcom/sytalia/android/SubscriberKit;Lcom/sytalia/android/SubscriberKit$SubscriberVideoStats;)V", "GetOnVideoStats_Lcom_sytalia_android_SubscriberKit_Lcom_sytalia_android_SubscriberKit_SubscriberVideoStats_Handler:Com.Sytalia.Android.SubscriberKit/IVideoStatsListenerInvoker, Xamarin.SytaLia.Android")]
			void OnVideoStats (global::Com.Sytalia.Android.SubscriberKit p0, global::Com.Sytalia.Android.SubscriberKit.SubscriberVideoStats p1);
		}
	}
}
