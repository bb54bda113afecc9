/*
 * Lets managed code call a Java object of class com/sytalia/android/BaseAudioDevice through the
 * overrides of BaseAudioDevice. Each override looks up its JNI method ID the first time it is used
 * and keeps it in a static field shared by all instances. It then calls the Java method on this
 * instance's Handle. Object results are wrapped as managed AudioSettings objects, and int and
 * boolean results are passed back unchanged. Nothing here enforces an order among the init, start,
 * stop and destroy calls; any such rule lives in the Java implementation.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	[global::Android.Runtime.Register ("com/sytalia/android/BaseAudioDevice", DoNotGenerateAcw=true)]
	internal partial class BaseAudioDeviceInvoker : Com.Sytalia.Android.BaseAudioDevice {

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether to take over the
		/// given reference or make its own.
		/// </summary>
		public BaseAudioDeviceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Zero means the method ID has not been looked up yet; once set, it is reused for every
		/// instance, because JNI method IDs stay valid for the class.
		/// </summary>
		static IntPtr id_getCaptureSettings;
		public override unsafe global::Com.Sytalia.Android.BaseAudioDevice.AudioSettings CaptureSettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='getCaptureSettings' and count(parameter)=0]"
			[Register ("getCaptureSettings", "()Lcom/sytalia/android/BaseAudioDevice$AudioSettings;", "GetGetCaptureSettingsHandler")]
			get {
				// The method is found on class_ref by name and JNI signature, not on the runtime
				// class of Handle, so an override in a Java subclass is still reached through
				// virtual dispatch.
				if (id_getCaptureSettings == IntPtr.Zero)
					id_getCaptureSettings = JNIEnv.GetMethodID (class_ref, "getCaptureSettings", "()Lcom/sytalia/android/BaseAudioDevice$AudioSettings;");
				try {
					// CallObjectMethod hands back a JNI local reference, and TransferLocalRef lets
					// GetObject take ownership of it and release it. A null Java result gives null
					// here.
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseAudioDevice.AudioSettings> (JNIEnv.CallObjectMethod (Handle, id_getCaptureSettings), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// This cache works the same way as id_getCaptureSettings, but for the int-returning "()I"
		/// getter.
		/// </summary>
		static IntPtr id_getEstimatedCaptureDelay;
		public override unsafe int EstimatedCaptureDelay {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='getEstimatedCaptureDelay' and count(parameter)=0]"
			[Register ("getEstimatedCaptureDelay", "()I", "GetGetEstimatedCaptureDelayHandler")]
			get {
				if (id_getEstimatedCaptureDelay == IntPtr.Zero)
					id_getEstimatedCaptureDelay = JNIEnv.GetMethodID (class_ref, "getEstimatedCaptureDelay", "()I");
				try {
					// The Java int comes back as-is; this code neither converts units nor checks
					// the range.
					return JNIEnv.CallIntMethod (Handle, id_getEstimatedCaptureDelay);
				} finally {
				}
			}
		}

		/// <summary>
		/// This is the cached ID for getEstimatedRenderDelay. A zero value triggers a lookup on
		/// first access.
		/// </summary>
		static IntPtr id_getEstimatedRenderDelay;
		public override unsafe int EstimatedRenderDelay {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='getEstimatedRenderDelay' and count(parameter)=0]"
			[Register ("getEstimatedRenderDelay", "()I", "GetGetEstimatedRenderDelayHandler")]
			get {
				if (id_getEstimatedRenderDelay == IntPtr.Zero)
					id_getEstimatedRenderDelay = JNIEnv.GetMethodID (class_ref, "getEstimatedRenderDelay", "()I");
				try {
					// The value is returned directly from Java, as with EstimatedCaptureDelay.
					return JNIEnv.CallIntMethod (Handle, id_getEstimatedRenderDelay);
				} finally {
				}
			}
		}

		/// <summary>
		/// This is the cached ID for getRenderSettings, which has the same signature as
		/// getCaptureSettings.
		/// </summary>
		static IntPtr id_getRenderSettings;
		public override unsafe global::Com.Sytalia.Android.BaseAudioDevice.AudioSettings RenderSettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='getRenderSettings' and count(parameter)=0]"
			[Register ("getRenderSettings", "()Lcom/sytalia/android/BaseAudioDevice$AudioSettings;", "GetGetRenderSettingsHandler")]
			get {
				// The signature string must match the Java declaration exactly, including the
				// nested AudioSettings class written as BaseAudioDevice$AudioSettings; otherwise
				// the lookup fails.
				if (id_getRenderSettings == IntPtr.Zero)
					id_getRenderSettings = JNIEnv.GetMethodID (class_ref, "getRenderSettings", "()Lcom/sytalia/android/BaseAudioDevice$AudioSettings;");
				try {
					// GetObject takes over the local reference, as in CaptureSettings. The result
					// may be a managed wrapper around a Java object that the Java side still
					// holds.
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseAudioDevice.AudioSettings> (JNIEnv.CallObjectMethod (Handle, id_getRenderSettings), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The Java method has the descriptor "()Z": no arguments and a boolean result.
		/// </summary>
		static IntPtr id_destroyCapturer;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='destroyCapturer' and count(parameter)=0]"
		[Register ("destroyCapturer", "()Z", "GetDestroyCapturerHandler")]
		public override unsafe bool DestroyCapturer ()
		{
			// Each boolean method here repeats this check-then-lookup pattern with its own static
			// field.
			if (id_destroyCapturer == IntPtr.Zero)
				id_destroyCapturer = JNIEnv.GetMethodID (class_ref, "destroyCapturer", "()Z");
			try {
				// The Java boolean is returned without interpretation; what false means is decided
				// by the Java implementation.
				return JNIEnv.CallBooleanMethod  (Handle, id_destroyCapturer);
			} finally {
			}
		}

		/// <summary>
		/// This is the cached ID for destroyRenderer, the render-side counterpart of
		/// destroyCapturer.
		/// </summary>
		static IntPtr id_destroyRenderer;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='destroyRenderer' and count(parameter)=0]"
		[Register ("destroyRenderer", "()Z", "GetDestroyRendererHandler")]
		public override unsafe bool DestroyRenderer ()
		{
			if (id_destroyRenderer == IntPtr.Zero)
				id_destroyRenderer = JNIEnv.GetMethodID (class_ref, "destroyRenderer", "()Z");
			try {
				// The result passes straight through, as in DestroyCapturer.
				return JNIEnv.CallBooleanMethod  (Handle, id_destroyRenderer);
			} finally {
			}
		}

		/// <summary>
		/// This is the cached ID for initCapturer.
		/// </summary>
		static IntPtr id_initCapturer;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='initCapturer' and count(parameter)=0]"
		[Register ("initCapturer", "()Z", "GetInitCapturerHandler")]
		public override unsafe bool InitCapturer ()
		{
			if (id_initCapturer == IntPtr.Zero)
				id_initCapturer = JNIEnv.GetMethodID (class_ref, "initCapturer", "()Z");
			try {
				// Returns whatever initCapturer reports; this wrapper keeps no state, so it does
				// not track whether init already ran.
				return JNIEnv.CallBooleanMethod  (Handle, id_initCapturer);
			} finally {
			}
		}

		/// <summary>
		/// This is the cached ID for initRenderer.
		/// </summary>
		static IntPtr id_initRenderer;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='initRenderer' and count(parameter)=0]"
		[Register ("initRenderer", "()Z", "GetInitRendererHandler")]
		public override unsafe bool InitRenderer ()
		{
			if (id_initRenderer == IntPtr.Zero)
				id_initRenderer = JNIEnv.GetMethodID (class_ref, "initRenderer", "()Z");
			try {
				// Passes the Java boolean straight back to the caller.
				return JNIEnv.CallBooleanMethod  (Handle, id_initRenderer);
			} finally {
			}
		}

		/// <summary>
		/// This is the cached ID for onPause, whose descriptor "()V" means no arguments and no
		/// result.
		/// </summary>
		static IntPtr id_onPause;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='onPause' and count(parameter)=0]"
		[Register ("onPause", "()V", "GetOnPauseHandler")]
		public override unsafe void OnPause ()
		{
			if (id_onPause == IntPtr.Zero)
				id_onPause = JNIEnv.GetMethodID (class_ref, "onPause", "()V");
			try {
				// CallVoidMethod returns nothing, so the caller gets no status from this call.
				JNIEnv.CallVoidMethod  (Handle, id_onPause);
			} finally {
			}
		}

		/// <summary>
		/// This is the cached ID for onResume, the counterpart of onPause.
		/// </summary>
		static IntPtr id_onResume;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='onResume' and count(parameter)=0]"
		[Register ("onResume", "()V", "GetOnResumeHandler")]
		public override unsafe void OnResume ()
		{
			if (id_onResume == IntPtr.Zero)
				id_onResume = JNIEnv.GetMethodID (class_ref, "onResume", "()V");
			try {
				// Like OnPause, this only forwards the call and returns no status.
				JNIEnv.CallVoidMethod  (Handle, id_onResume);
			} finally {
			}
		}

		/// <summary>
		/// This is the cached ID for startCapturer.
		/// </summary>
		static IntPtr id_startCapturer;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='startCapturer' and count(parameter)=0]"
		[Register ("startCapturer", "()Z", "GetStartCapturerHandler")]
		public override unsafe bool StartCapturer ()
		{
			if (id_startCapturer == IntPtr.Zero)
				id_startCapturer = JNIEnv.GetMethodID (class_ref, "startCapturer", "()Z");
			try {
				// Forwards to Java; this code does not check whether InitCapturer was called
				// first.
				return JNIEnv.CallBooleanMethod  (Handle, id_startCapturer);
			} finally {
			}
		}

		/// <summary>
		/// This is the cached ID for startRenderer.
		/// </summary>
		static IntPtr id_startRenderer;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='startRenderer' and count(parameter)=0]"
		[Register ("startRenderer", "()Z", "GetStartRendererHandler")]
		public override unsafe bool StartRenderer ()
		{
			if (id_startRenderer == IntPtr.Zero)
				id_startRenderer = JNIEnv.GetMethodID (class_ref, "startRenderer", "()Z");
			try {
				// The boolean result comes straight from Java.
				return JNIEnv.CallBooleanMethod  (Handle, id_startRenderer);
			} finally {
			}
		}

		/// <summary>
		/// This is the cached ID for stopCapturer.
		/// </summary>
		static IntPtr id_stopCapturer;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='stopCapturer' and count(parameter)=0]"
		[Register ("stopCapturer", "()Z", "GetStopCapturerHandler")]
		public override unsafe bool StopCapturer ()
		{
			if (id_stopCapturer == IntPtr.Zero)
				id_stopCapturer = JNIEnv.GetMethodID (class_ref, "stopCapturer", "()Z");
			try {
				// Forwards the stop request and returns Java's boolean.
				return JNIEnv.CallBooleanMethod  (Handle, id_stopCapturer);
			} finally {
			}
		}

		/// <summary>
		/// This is the cached ID for stopRenderer.
		/// </summary>
		static IntPtr id_stopRenderer;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseAudioDevice']/method[@name='stopRenderer' and count(parameter)=0]"
		[Register ("stopRenderer", "()Z", "GetStopRendererHandler")]
		public override unsafe bool StopRenderer ()
		{
			if (id_stopRenderer == IntPtr.Zero)
				id_stopRenderer = JNIEnv.GetMethodID (class_ref, "stopRenderer", "()Z");
			try {
				// Forwards the stop request and returns Java's boolean, mirroring StopCapturer.
				return JNIEnv.CallBooleanMethod  (Handle, id_stopRenderer);
			} finally {
			}
		}

	}
}
