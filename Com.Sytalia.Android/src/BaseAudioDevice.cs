/*
 * Wraps a Java audio-device class and its nested AudioBus, AudioSettings and OutputMode types, so
 * .NET code on Android can call them and subclass them through JNI. Calls run both ways.
 * Managed-to-Java calls look up and cache a JNI method ID, then invoke it on the object's Handle.
 * Java-to-managed calls arrive through static n_ methods, whose delegates come from the
 * Get...Handler methods named in each Register attribute. The instance wrappers share one pattern:
 * a lazily cached class reference, lazily cached IDs, and a ThresholdType test that chooses
 * virtual or nonvirtual dispatch.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android
{
	[global::Android.Runtime.Register ("com/sytalia/android/BaseAudioDevice", DoNotGenerateAcw=true)]
	public abstract partial class BaseAudioDevice : Java.Lang.Object
	{
		/// <summary>
		/// Cached JNI reference to the Java class. It stays IntPtr.Zero until class_ref first fills
		/// it through JNIEnv.FindClass, and is reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// JNI method ID of the no-argument Java constructor, looked up once by the first
		/// construction that needs it.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Each cb_ field caches the delegate built by its Get...Handler method, so later requests
		/// get the same wrapped delegate; null means it has not been created yet.
		/// </summary>
		static Delegate cb_getCaptureSettings;
		static Delegate cb_getEstimatedCaptureDelay;
		static Delegate cb_getEstimatedRenderDelay;
		static Delegate cb_getRenderSettings;
		static Delegate cb_destroyCapturer;
		static Delegate cb_destroyRenderer;
		static Delegate cb_getAudioBus;
		/// <summary>
		/// Each id_ field caches a JNI method ID for a managed-to-Java call; IntPtr.Zero means the
		/// lookup has not happened yet.
		/// </summary>
		static IntPtr id_getAudioBus;
		static Delegate cb_getOutputMode;
		static IntPtr id_getOutputMode;
		static Delegate cb_initCapturer;
		static Delegate cb_initRenderer;
		static Delegate cb_onPause;
		static Delegate cb_onResume;
		static Delegate cb_setOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_;
		static IntPtr id_setOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_;
		static Delegate cb_startCapturer;
		static Delegate cb_startRenderer;
		static Delegate cb_stopCapturer;
		static Delegate cb_stopRenderer;

		/// <summary>
		/// Abstract members make no Java call here: a subclass supplies them, and Java reaches them
		/// through the n_ callback whose handler the Register attribute names.
		/// </summary>
		public abstract AudioSettings CaptureSettings {
			[global::Android.Runtime.Register ("getCaptureSettings", "()Lcom/sytalia/android/BaseAudioDevice$AudioSettings;", "GetGetCaptureSettingsHandler")]
			get;
		}

		public abstract int EstimatedCaptureDelay {
			[global::Android.Runtime.Register ("getEstimatedCaptureDelay", "()I", "GetGetEstimatedCaptureDelayHandler")]
			get;
		}

		public abstract int EstimatedRenderDelay {
			[global::Android.Runtime.Register ("getEstimatedRenderDelay", "()I", "GetGetEstimatedRenderDelayHandler")]
			get;
		}

		public abstract AudioSettings RenderSettings {
			[global::Android.Runtime.Register ("getRenderSettings", "()Lcom/sytalia/android/BaseAudioDevice$AudioSettings;", "GetGetRenderSettingsHandler")]
			get;
		}

		/// <summary>
		/// The init, start, stop and destroy members return the subclass's bool unchanged to Java
		/// through the matching n_ method.
		/// </summary>
		[global::Android.Runtime.Register ("destroyCapturer", "()Z", "GetDestroyCapturerHandler")]
		public abstract bool DestroyCapturer ();

		[global::Android.Runtime.Register ("destroyRenderer", "()Z", "GetDestroyRendererHandler")]
		public abstract bool DestroyRenderer ();

		[global::Android.Runtime.Register ("initCapturer", "()Z", "GetInitCapturerHandler")]
		public abstract bool InitCapturer ();

		[global::Android.Runtime.Register ("initRenderer", "()Z", "GetInitRendererHandler")]
		public abstract bool InitRenderer ();

		/// <summary>
		/// Lifecycle hooks with no result; Java invokes them through n_OnPause and n_OnResume.
		/// </summary>
		[global::Android.Runtime.Register ("onPause", "()V", "GetOnPauseHandler")]
		public abstract void OnPause ();

		[global::Android.Runtime.Register ("onResume", "()V", "GetOnResumeHandler")]
		public abstract void OnResume ();

		[global::Android.Runtime.Register ("startCapturer", "()Z", "GetStartCapturerHandler")]
		public abstract bool StartCapturer ();

		[global::Android.Runtime.Register ("startRenderer", "()Z", "GetStartRendererHandler")]
		public abstract bool StartRenderer ();

		[global::Android.Runtime.Register ("stopCapturer", "()Z", "GetStopCapturerHandler")]
		public abstract bool StopCapturer ();

		[global::Android.Runtime.Register ("stopRenderer", "()Z", "GetStopRendererHandler")]
		public abstract bool StopRenderer ();

		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer says whether this wrapper
		/// takes ownership of javaReference.
		/// </summary>
		protected BaseAudioDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates the Java object for a new managed instance and binds its handle to this wrapper.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public BaseAudioDevice () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this instance, so the
			// constructor stops rather than create a second one.
			if (Handle != IntPtr.Zero)
				return;

			// For a subclass, the Java object must be of the subclass's own Java type so that Java
			// calls reach its overrides; the type-based overload resolves that class from
			// GetType().
			if (GetType () != typeof (BaseAudioDevice)) {
				// Start allocates the object and SetHandle binds it before Finish runs the Java
				// constructor, so callbacks made during Java construction can already find this
				// managed instance. TransferLocalRef gives the returned local reference to the
				// wrapper.
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", Array.Empty<JValue> ());
				return;
			}

			// When the runtime type is exactly this class, the constructor ID is looked up once
			// and cached, then the same allocate, bind, construct order follows.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, Array.Empty<JValue> ());
		}

		/// <summary>
		/// Resolves the Java class on first access and stores it in java_class_handle through the
		/// ref argument.
		/// </summary>
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/sytalia/android/BaseAudioDevice", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the instance methods below which Java class a
		/// nonvirtual base call targets and which managed type counts as unextended.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (BaseAudioDevice); }
		}

		/// <summary>
		/// Returns the delegate used as the Java-to-managed entry for getCaptureSettings, creating
		/// it through JNINativeWrapper.CreateDelegate on first request.
		/// </summary>
		static Delegate GetGetCaptureSettingsHandler ()
		{
			if (cb_getCaptureSettings == null)
				cb_getCaptureSettings = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetCaptureSettings));
			return cb_getCaptureSettings;
		}

		/// <summary>
		/// Java-side entry point: finds the managed object for native__this without taking
		/// ownership of that reference, then reads the subclass's CaptureSettings.
		/// </summary>
		static IntPtr n_GetCaptureSettings (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a new local reference, which is the form Java receives as
			// the method's object result.
			return JNIEnv.ToLocalJniHandle (__this.CaptureSettings);
		}

		/// <summary>
		/// The same handler-and-callback pairing repeats for each Java-callable member below,
		/// differing only in signature and in the member it forwards to.
		/// </summary>
		static Delegate GetGetEstimatedCaptureDelayHandler ()
		{
			if (cb_getEstimatedCaptureDelay == null)
				cb_getEstimatedCaptureDelay = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetEstimatedCaptureDelay));
			return cb_getEstimatedCaptureDelay;
		}

		static int n_GetEstimatedCaptureDelay (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EstimatedCaptureDelay;
		}

		static Delegate GetGetEstimatedRenderDelayHandler ()
		{
			if (cb_getEstimatedRenderDelay == null)
				cb_getEstimatedRenderDelay = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetEstimatedRenderDelay));
			return cb_getEstimatedRenderDelay;
		}

		static int n_GetEstimatedRenderDelay (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EstimatedRenderDelay;
		}

		static Delegate GetGetRenderSettingsHandler ()
		{
			if (cb_getRenderSettings == null)
				cb_getRenderSettings = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetRenderSettings));
			return cb_getRenderSettings;
		}

		static IntPtr n_GetRenderSettings (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RenderSettings);
		}

		static Delegate GetDestroyCapturerHandler ()
		{
			if (cb_destroyCapturer == null)
				cb_destroyCapturer = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_DestroyCapturer));
			return cb_destroyCapturer;
		}

		static bool n_DestroyCapturer (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DestroyCapturer ();
		}

		static Delegate GetDestroyRendererHandler ()
		{
			if (cb_destroyRenderer == null)
				cb_destroyRenderer = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_DestroyRenderer));
			return cb_destroyRenderer;
		}

		static bool n_DestroyRenderer (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DestroyRenderer ();
		}

		/// <summary>
		/// getAudioBus and getOutputMode have Java bodies and are virtual here, so a managed
		/// subclass may override them; Java then reaches the override through these callbacks.
		/// </summary>
		static Delegate GetGetAudioBusHandler ()
		{
			if (cb_getAudioBus == null)
				cb_getAudioBus = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetAudioBus));
			return cb_getAudioBus;
		}

		static IntPtr n_GetAudioBus (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetAudioBus ());
		}

		/// <summary>
		/// Calls Java getAudioBus and wraps the returned reference as an AudioBus, taking ownership
		/// of the local reference.
		/// </summary>
		[global::Android.Runtime.Register ("getAudioBus", "()Lcom/sytalia/android/BaseAudioDevice$AudioBus;", "GetGetAudioBusHandler")]
		public virtual AudioBus GetAudioBus ()
		{
			if (id_getAudioBus == IntPtr.Zero)
				id_getAudioBus = JNIEnv.GetMethodID (class_ref, "getAudioBus", "()Lcom/sytalia/android/BaseAudioDevice$AudioBus;");

			// When the runtime type is exactly ThresholdType, the call dispatches virtually in
			// Java, so any Java override runs.
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<AudioBus> (JNIEnv.CallObjectMethod (Handle, id_getAudioBus), JniHandleOwnership.TransferLocalRef);
			// From a managed subclass, base.GetAudioBus() must call this class's Java method
			// nonvirtually. A virtual call would dispatch back into the managed override through
			// n_GetAudioBus and recurse without end. This branch looks up the method ID on each
			// call.
			return Java.Lang.Object.GetObject<AudioBus> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAudioBus", "()Lcom/sytalia/android/BaseAudioDevice$AudioBus;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetGetOutputModeHandler ()
		{
			if (cb_getOutputMode == null)
				cb_getOutputMode = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetOutputMode));
			return cb_getOutputMode;
		}

		static IntPtr n_GetOutputMode (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetOutputMode ());
		}

		/// <summary>
		/// Mirrors GetAudioBus: a virtual call for the unextended type, a nonvirtual call from a
		/// subclass, and the result wrapped as the OutputMode constant with ownership of the local
		/// reference.
		/// </summary>
		[global::Android.Runtime.Register ("getOutputMode", "()Lcom/sytalia/android/BaseAudioDevice$OutputMode;", "GetGetOutputModeHandler")]
		public virtual OutputMode GetOutputMode ()
		{
			if (id_getOutputMode == IntPtr.Zero)
				id_getOutputMode = JNIEnv.GetMethodID (class_ref, "getOutputMode", "()Lcom/sytalia/android/BaseAudioDevice$OutputMode;");

			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<OutputMode> (JNIEnv.CallObjectMethod (Handle, id_getOutputMode), JniHandleOwnership.TransferLocalRef);
			return Java.Lang.Object.GetObject<OutputMode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOutputMode", "()Lcom/sytalia/android/BaseAudioDevice$OutputMode;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetInitCapturerHandler ()
		{
			if (cb_initCapturer == null)
				cb_initCapturer = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_InitCapturer));
			return cb_initCapturer;
		}

		static bool n_InitCapturer (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InitCapturer ();
		}

		static Delegate GetInitRendererHandler ()
		{
			if (cb_initRenderer == null)
				cb_initRenderer = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_InitRenderer));
			return cb_initRenderer;
		}

		static bool n_InitRenderer (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.InitRenderer ();
		}

		static Delegate GetOnPauseHandler ()
		{
			if (cb_onPause == null)
				cb_onPause = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_OnPause));
			return cb_onPause;
		}

		static void n_OnPause (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnPause ();
		}

		static Delegate GetOnResumeHandler ()
		{
			if (cb_onResume == null)
				cb_onResume = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_OnResume));
			return cb_onResume;
		}

		static void n_OnResume (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnResume ();
		}

		static Delegate GetSetOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_Handler ()
		{
			if (cb_setOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_ == null)
				cb_setOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, bool> (n_SetOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_));
			return cb_setOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_;
		}

		/// <summary>
		/// Wraps the Java enum argument as OutputMode without owning the reference, because the JNI
		/// argument belongs to the calling frame. It then forwards the subclass's bool answer.
		/// </summary>
		static bool n_SetOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			OutputMode p0 = Java.Lang.Object.GetObject<OutputMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetOutputMode (p0);
			return __ret;
		}

		/// <summary>
		/// Passes p0's Java handle as the single argument and returns Java's boolean result;
		/// dispatch follows the same threshold rule as GetAudioBus.
		/// </summary>
		[Register ("setOutputMode", "(Lcom/sytalia/android/BaseAudioDevice$OutputMode;)Z", "GetSetOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_Handler")]
		public virtual unsafe bool SetOutputMode (global::Com.Sytalia.Android.BaseAudioDevice.OutputMode p0)
		{
			if (id_setOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_ == IntPtr.Zero)
				id_setOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_ = JNIEnv.GetMethodID (class_ref, "setOutputMode", "(Lcom/sytalia/android/BaseAudioDevice$OutputMode;)Z");
			try {
				// The argument array lives on the stack for this call only, which is why the
				// method is unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_setOutputMode_Lcom_sytalia_android_BaseAudioDevice_OutputMode_, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOutputMode", "(Lcom/sytalia/android/BaseAudioDevice$OutputMode;)Z"), __args);
			} finally {
			}
		}

		static Delegate GetStartCapturerHandler ()
		{
			if (cb_startCapturer == null)
				cb_startCapturer = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_StartCapturer));
			return cb_startCapturer;
		}

		static bool n_StartCapturer (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StartCapturer ();
		}

		static Delegate GetStartRendererHandler ()
		{
			if (cb_startRenderer == null)
				cb_startRenderer = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_StartRenderer));
			return cb_startRenderer;
		}

		static bool n_StartRenderer (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StartRenderer ();
		}

		static Delegate GetStopCapturerHandler ()
		{
			if (cb_stopCapturer == null)
				cb_stopCapturer = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_StopCapturer));
			return cb_stopCapturer;
		}

		static bool n_StopCapturer (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StopCapturer ();
		}

		static Delegate GetStopRendererHandler ()
		{
			if (cb_stopRenderer == null)
				cb_stopRenderer = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_StopRenderer));
			return cb_stopRenderer;
		}

		static bool n_StopRenderer (IntPtr jnienv, IntPtr native__this)
		{
			BaseAudioDevice __this = Java.Lang.Object.GetObject<BaseAudioDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StopRenderer ();
		}

		[global::Android.Runtime.Register ("com/sytalia/android/BaseAudioDevice$AudioBus", DoNotGenerateAcw=true)]
		public partial class AudioBus : Java.Lang.Object
		{
			/// <summary>
			/// AudioBus keeps its own class and ID caches, separate from the outer type's fields of
			/// the same names.
			/// </summary>
			internal static IntPtr java_class_handle;
			static Delegate cb_readRenderData_Ljava_nio_ByteBuffer_I;
			static IntPtr id_readRenderData_Ljava_nio_ByteBuffer_I;
			static Delegate cb_readRenderData_Ljava_nio_ShortBuffer_I;
			static IntPtr id_readRenderData_Ljava_nio_ShortBuffer_I;
			static Delegate cb_writeCaptureData_Ljava_nio_ByteBuffer_I;
			static IntPtr id_writeCaptureData_Ljava_nio_ByteBuffer_I;
			static Delegate cb_writeCaptureData_Ljava_nio_ShortBuffer_I;
			static IntPtr id_writeCaptureData_Ljava_nio_ShortBuffer_I;

			/// <summary>
			/// Wraps an existing Java AudioBus reference; GetAudioBus obtains its instances this
			/// way.
			/// </summary>
			protected AudioBus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/sytalia/android/BaseAudioDevice$AudioBus", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (AudioBus); }
			}

			/// <summary>
			/// Forwards p0's handle and p1 to Java readRenderData and returns Java's int result
			/// unchanged.
			/// </summary>
			[Register ("readRenderData", "(Ljava/nio/ByteBuffer;I)I", "GetReadRenderData_Ljava_nio_ByteBuffer_IHandler")]
			public virtual unsafe int ReadRenderData (global::Java.Nio.ByteBuffer p0, int p1)
			{
				// The ByteBuffer and ShortBuffer overloads have distinct JNI signatures, so each
				// keeps its own cached method ID.
				if (id_readRenderData_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
					id_readRenderData_Ljava_nio_ByteBuffer_I = JNIEnv.GetMethodID (class_ref, "readRenderData", "(Ljava/nio/ByteBuffer;I)I");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					// Same threshold rule as the outer class: virtual for an unextended AudioBus,
					// nonvirtual from a managed subclass so the call does not re-enter its
					// override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_readRenderData_Ljava_nio_ByteBuffer_I, __args);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readRenderData", "(Ljava/nio/ByteBuffer;I)I"), __args);
				} finally {
				}
			}

			/// <summary>
			/// ShortBuffer variant of ReadRenderData, with the same flow under the ShortBuffer
			/// signature.
			/// </summary>
			[Register ("readRenderData", "(Ljava/nio/ShortBuffer;I)I", "GetReadRenderData_Ljava_nio_ShortBuffer_IHandler")]
			public virtual unsafe int ReadRenderData (global::Java.Nio.ShortBuffer p0, int p1)
			{
				if (id_readRenderData_Ljava_nio_ShortBuffer_I == IntPtr.Zero)
					id_readRenderData_Ljava_nio_ShortBuffer_I = JNIEnv.GetMethodID (class_ref, "readRenderData", "(Ljava/nio/ShortBuffer;I)I");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_readRenderData_Ljava_nio_ShortBuffer_I, __args);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readRenderData", "(Ljava/nio/ShortBuffer;I)I"), __args);
				} finally {
				}
			}

			/// <summary>
			/// Hands p0's handle and p1 to Java writeCaptureData, which returns nothing.
			/// </summary>
			[Register ("writeCaptureData", "(Ljava/nio/ByteBuffer;I)V", "GetWriteCaptureData_Ljava_nio_ByteBuffer_IHandler")]
			public virtual unsafe void WriteCaptureData (global::Java.Nio.ByteBuffer p0, int p1)
			{
				if (id_writeCaptureData_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
					id_writeCaptureData_Ljava_nio_ByteBuffer_I = JNIEnv.GetMethodID (class_ref, "writeCaptureData", "(Ljava/nio/ByteBuffer;I)V");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_writeCaptureData_Ljava_nio_ByteBuffer_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeCaptureData", "(Ljava/nio/ByteBuffer;I)V"), __args);
				} finally {
				}
			}

			/// <summary>
			/// ShortBuffer variant of WriteCaptureData, with its own cached method ID.
			/// </summary>
			[Register ("writeCaptureData", "(Ljava/nio/ShortBuffer;I)V", "GetWriteCaptureData_Ljava_nio_ShortBuffer_IHandler")]
			public virtual unsafe void WriteCaptureData (global::Java.Nio.ShortBuffer p0, int p1)
			{
				if (id_writeCaptureData_Ljava_nio_ShortBuffer_I == IntPtr.Zero)
					id_writeCaptureData_Ljava_nio_ShortBuffer_I = JNIEnv.GetMethodID (class_ref, "writeCaptureData", "(Ljava/nio/ShortBuffer;I)V");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_writeCaptureData_Ljava_nio_ShortBuffer_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeCaptureData", "(Ljava/nio/ShortBuffer;I)V"), __args);
				} finally {
				}
			}

			/// <summary>
			/// Callback side of AudioBus, used when a managed subclass overrides ReadRenderData or
			/// WriteCaptureData so that Java calls land in the override.
			/// </summary>
			static Delegate GetReadRenderData_Ljava_nio_ByteBuffer_IHandler ()
			{
				if (cb_readRenderData_Ljava_nio_ByteBuffer_I == null)
					cb_readRenderData_Ljava_nio_ByteBuffer_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, int, int> (n_ReadRenderData_Ljava_nio_ByteBuffer_I));
				return cb_readRenderData_Ljava_nio_ByteBuffer_I;
			}

			static int n_ReadRenderData_Ljava_nio_ByteBuffer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				AudioBus __this = Java.Lang.Object.GetObject<AudioBus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The buffer is wrapped without taking ownership, because the caller's frame owns
				// the JNI argument reference; p1 passes through as a plain int.
				Java.Nio.ByteBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.ReadRenderData (p0, p1);
				return __ret;
			}

			static Delegate GetReadRenderData_Ljava_nio_ShortBuffer_IHandler ()
			{
				if (cb_readRenderData_Ljava_nio_ShortBuffer_I == null)
					cb_readRenderData_Ljava_nio_ShortBuffer_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, int, int> (n_ReadRenderData_Ljava_nio_ShortBuffer_I));
				return cb_readRenderData_Ljava_nio_ShortBuffer_I;
			}

			static int n_ReadRenderData_Ljava_nio_ShortBuffer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				AudioBus __this = Java.Lang.Object.GetObject<AudioBus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Nio.ShortBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ShortBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.ReadRenderData (p0, p1);
				return __ret;
			}

			static Delegate GetWriteCaptureData_Ljava_nio_ByteBuffer_IHandler ()
			{
				if (cb_writeCaptureData_Ljava_nio_ByteBuffer_I == null)
					cb_writeCaptureData_Ljava_nio_ByteBuffer_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, int> (n_WriteCaptureData_Ljava_nio_ByteBuffer_I));
				return cb_writeCaptureData_Ljava_nio_ByteBuffer_I;
			}

			static void n_WriteCaptureData_Ljava_nio_ByteBuffer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				AudioBus __this = Java.Lang.Object.GetObject<AudioBus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Nio.ByteBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.WriteCaptureData (p0, p1);
			}

			static Delegate GetWriteCaptureData_Ljava_nio_ShortBuffer_IHandler ()
			{
				if (cb_writeCaptureData_Ljava_nio_ShortBuffer_I == null)
					cb_writeCaptureData_Ljava_nio_ShortBuffer_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, int> (n_WriteCaptureData_Ljava_nio_ShortBuffer_I));
				return cb_writeCaptureData_Ljava_nio_ShortBuffer_I;
			}

			static void n_WriteCaptureData_Ljava_nio_ShortBuffer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				AudioBus __this = Java.Lang.Object.GetObject<AudioBus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Nio.ShortBuffer p0 = Java.Lang.Object.GetObject<Java.Nio.ShortBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.WriteCaptureData (p0, p1);
			}
		}

		[global::Android.Runtime.Register ("com/sytalia/android/BaseAudioDevice$AudioSettings", DoNotGenerateAcw=true)]
		public partial class AudioSettings : Java.Lang.Object
		{
			/// <summary>
			/// Class and ID caches private to AudioSettings; each property accessor has its own ID
			/// field and callback field.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_ctor_II;
			static Delegate cb_getNumChannels;
			static Delegate cb_setNumChannels_I;
			static IntPtr id_getNumChannels;
			static IntPtr id_setNumChannels_I;
			static Delegate cb_getSampleRate;
			static Delegate cb_setSampleRate_I;
			static IntPtr id_getSampleRate;
			static IntPtr id_setSampleRate_I;

			protected AudioSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Creates a Java AudioSettings, passing the two ints in order to the Java (II)V
			/// constructor.
			/// </summary>
			[Register (".ctor", "(II)V", "")]
			public unsafe AudioSettings (int p0, int p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero Handle means a Java object is already bound, so no new one is made.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					// Both ints go into a stack-allocated argument array that either creation path
					// below uses.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					// For a managed subclass, the Java object is created from the subclass's own
					// Java type with the same (II)V signature, so Java calls reach its overrides.
					if (((object) this).GetType () != typeof (AudioSettings)) {
						SetHandle (JNIEnv.StartCreateInstance (((object) this).GetType (), "(II)V", __args), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(II)V", __args);
						return;
					}

					// For an unextended AudioSettings, the constructor ID is cached once. The code
					// then allocates, binds the handle and runs the Java constructor in that
					// order, so the wrapper is bound before any construction code runs.
					if (id_ctor_II == IntPtr.Zero)
						id_ctor_II = JNIEnv.GetMethodID (class_ref, "<init>", "(II)V");
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_II, __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_II, __args);
				} finally {
				}
			}


			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/sytalia/android/BaseAudioDevice$AudioSettings", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (AudioSettings); }
			}

			static Delegate GetGetNumChannelsHandler ()
			{
				if (cb_getNumChannels == null)
					cb_getNumChannels = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetNumChannels));
				return cb_getNumChannels;
			}

			/// <summary>
			/// Java-to-managed getter, used when a subclass overrides NumChannels; it returns that
			/// value as the JNI int.
			/// </summary>
			static int n_GetNumChannels (IntPtr jnienv, IntPtr native__this)
			{
				AudioSettings __this = Java.Lang.Object.GetObject<AudioSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.NumChannels;
			}

			static Delegate GetSetNumChannels_IHandler ()
			{
				if (cb_setNumChannels_I == null)
					cb_setNumChannels_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetNumChannels_I));
				return cb_setNumChannels_I;
			}

			/// <summary>
			/// Java-to-managed setter: assigns the int Java passed to the subclass's NumChannels.
			/// </summary>
			static void n_SetNumChannels_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				AudioSettings __this = Java.Lang.Object.GetObject<AudioSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.NumChannels = p0;
			}

			/// <summary>
			/// Reads and writes through Java getNumChannels and setNumChannels; the wrapper stores
			/// no value, so each access is a JNI call.
			/// </summary>
			public virtual int NumChannels {
				[global::Android.Runtime.Register ("getNumChannels", "()I", "GetGetNumChannelsHandler")]
				get {
					if (id_getNumChannels == IntPtr.Zero)
						id_getNumChannels = JNIEnv.GetMethodID (class_ref, "getNumChannels", "()I");

					// A virtual call for an unextended instance; when a subclass accesses the base
					// member, a nonvirtual call to this class's Java method avoids looping back
					// into the override.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getNumChannels);
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNumChannels", "()I"));
				}
				[global::Android.Runtime.Register ("setNumChannels", "(I)V", "GetSetNumChannels_IHandler")]
				set {
					if (id_setNumChannels_I == IntPtr.Zero)
						id_setNumChannels_I = JNIEnv.GetMethodID (class_ref, "setNumChannels", "(I)V");

					// The int travels as a single JValue; the setter's method ID is cached
					// separately from the getter's.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setNumChannels_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNumChannels", "(I)V"), new JValue (value));
				}
			}

			static Delegate GetGetSampleRateHandler ()
			{
				if (cb_getSampleRate == null)
					cb_getSampleRate = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetSampleRate));
				return cb_getSampleRate;
			}

			static int n_GetSampleRate (IntPtr jnienv, IntPtr native__this)
			{
				AudioSettings __this = Java.Lang.Object.GetObject<AudioSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SampleRate;
			}

			static Delegate GetSetSampleRate_IHandler ()
			{
				if (cb_setSampleRate_I == null)
					cb_setSampleRate_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_SetSampleRate_I));
				return cb_setSampleRate_I;
			}

			static void n_SetSampleRate_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				AudioSettings __this = Java.Lang.Object.GetObject<AudioSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SampleRate = p0;
			}

			/// <summary>
			/// Same pattern as NumChannels, backed by Java getSampleRate and setSampleRate.
			/// </summary>
			public virtual int SampleRate {
				[global::Android.Runtime.Register ("getSampleRate", "()I", "GetGetSampleRateHandler")]
				get {
					if (id_getSampleRate == IntPtr.Zero)
						id_getSampleRate = JNIEnv.GetMethodID (class_ref, "getSampleRate", "()I");

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getSampleRate);
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleRate", "()I"));
				}
				[global::Android.Runtime.Register ("setSampleRate", "(I)V", "GetSetSampleRate_IHandler")]
				set {
					if (id_setSampleRate_I == IntPtr.Zero)
						id_setSampleRate_I = JNIEnv.GetMethodID (class_ref, "setSampleRate", "(I)V");

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setSampleRate_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSampleRate", "(I)V"), new JValue (value));
				}
			}
		}

		/// <summary>
		/// Managed view of the Java enum; its constants are read from the Java class's static
		/// fields, not defined here.
		/// </summary>
		[global::Android.Runtime.Register ("com/sytalia/android/BaseAudioDevice$OutputMode", DoNotGenerateAcw=true)]
		public sealed class OutputMode : Java.Lang.Enum
		{
			/// <summary>
			/// Cached static field IDs for the two constants read below.
			/// </summary>
			static IntPtr Handset_jfieldId;
			static IntPtr SpeakerPhone_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// Internal, so code outside this assembly gets OutputMode values through Handset,
			/// SpeakerPhone or Values rather than by construction.
			/// </summary>
			internal OutputMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register ("Handset")]
			public static OutputMode Handset {
				get {
					if (Handset_jfieldId == IntPtr.Zero)
						Handset_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Handset", "Lcom/sytalia/android/BaseAudioDevice$OutputMode;");
					// The field ID is cached, but the field itself is read on every access; the
					// returned local reference goes to the wrapper to own.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Handset_jfieldId);
					return Java.Lang.Object.GetObject<OutputMode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SpeakerPhone")]
			public static OutputMode SpeakerPhone {
				get {
					if (SpeakerPhone_jfieldId == IntPtr.Zero)
						SpeakerPhone_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SpeakerPhone", "Lcom/sytalia/android/BaseAudioDevice$OutputMode;");
					// Same lookup as Handset, for the SpeakerPhone field.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SpeakerPhone_jfieldId);
					return Java.Lang.Object.GetObject<OutputMode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/sytalia/android/BaseAudioDevice$OutputMode", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (OutputMode); }
			}

			/// <summary>
			/// Calls the Java static values() and converts the returned Java array into a managed
			/// OutputMode array.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lcom/sytalia/android/BaseAudioDevice$OutputMode;", "")]
			public static OutputMode[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/sytalia/android/BaseAudioDevice$OutputMode;");
				// TransferLocalRef lets GetArray take the array's local reference, and the type
				// argument makes it wrap each element as OutputMode.
				return (OutputMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (OutputMode));
			}
		}
	}
}
