using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.Video {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCapture']"
	[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCapture", DoNotGenerateAcw=true)]
	public abstract class VideoCapture : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCapture", typeof (VideoCapture));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected VideoCapture (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public abstract bool IsAutoFaceFocusSupported {
			[Register ("isAutoFaceFocusSupported", "()Z", "GetIsAutoFaceFocusSupportedHandler")]
			get;
		}

		static Delegate cb_isAutoFaceFocusSupported;
		static Delegate GetIsAutoFaceFocusSupportedHandler ()
		{
			if (cb_isAutoFaceFocusSupported == null)
				cb_isAutoFaceFocusSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAutoFaceFocusSupported);
			return cb_isAutoFaceFocusSupported;
		}

		static bool n_IsAutoFaceFocusSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsAutoFaceFocusSupported;
		}

		public abstract bool IsExposureSupported {
			[Register ("isExposureSupported", "()Z", "GetIsExposureSupportedHandler")]
			get;
		}

		static Delegate cb_isExposureSupported;
		static Delegate GetIsExposureSupportedHandler ()
		{
			if (cb_isExposureSupported == null)
				cb_isExposureSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsExposureSupported);
			return cb_isExposureSupported;
		}

		static bool n_IsExposureSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsExposureSupported;
		}

		public abstract bool IsFocusSupported {
			[Register ("isFocusSupported", "()Z", "GetIsFocusSupportedHandler")]
			get;
		}

		static Delegate cb_isFocusSupported;
		static Delegate GetIsFocusSupportedHandler ()
		{
			if (cb_isFocusSupported == null)
				cb_isFocusSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFocusSupported);
			return cb_isFocusSupported;
		}

		static bool n_IsFocusSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsFocusSupported;
		}

		public abstract bool IsTorchSupported {
			[Register ("isTorchSupported", "()Z", "GetIsTorchSupportedHandler")]
			get;
		}

		static Delegate cb_isTorchSupported;
		static Delegate GetIsTorchSupportedHandler ()
		{
			if (cb_isTorchSupported == null)
				cb_isTorchSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTorchSupported);
			return cb_isTorchSupported;
		}

		static bool n_IsTorchSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsTorchSupported;
		}

		public abstract bool IsZoomSupported {
			[Register ("isZoomSupported", "()Z", "GetIsZoomSupportedHandler")]
			get;
		}

		static Delegate cb_isZoomSupported;
		static Delegate GetIsZoomSupportedHandler ()
		{
			if (cb_isZoomSupported == null)
				cb_isZoomSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsZoomSupported);
			return cb_isZoomSupported;
		}

		static bool n_IsZoomSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsZoomSupported;
		}

		public abstract float MaxZoom {
			[Register ("getMaxZoom", "()F", "GetGetMaxZoomHandler")]
			get;
		}

		static Delegate cb_getMaxZoom;
		static Delegate GetGetMaxZoomHandler ()
		{
			if (cb_getMaxZoom == null)
				cb_getMaxZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetMaxZoom);
			return cb_getMaxZoom;
		}

		static float n_GetMaxZoom (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MaxZoom;
		}

		[Register ("allocate", "()I", "GetAllocateHandler")]
		public abstract int Allocate ();

		static Delegate cb_allocate;
		static Delegate GetAllocateHandler ()
		{
			if (cb_allocate == null)
				cb_allocate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Allocate);
			return cb_allocate;
		}

		static int n_Allocate (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Allocate ();
		}

		[Register ("deallocate", "()V", "GetDeallocateHandler")]
		public abstract void Deallocate ();

		static Delegate cb_deallocate;
		static Delegate GetDeallocateHandler ()
		{
			if (cb_deallocate == null)
				cb_deallocate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Deallocate);
			return cb_deallocate;
		}

		static void n_Deallocate (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Deallocate ();
		}

		[Register ("setAutoFaceFocus", "(Z)I", "GetSetAutoFaceFocus_ZHandler")]
		public abstract int SetAutoFaceFocus (bool p0);

		static Delegate cb_setAutoFaceFocus_Z;
		static Delegate GetSetAutoFaceFocus_ZHandler ()
		{
			if (cb_setAutoFaceFocus_Z == null)
				cb_setAutoFaceFocus_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int>) n_SetAutoFaceFocus_Z);
			return cb_setAutoFaceFocus_Z;
		}

		static int n_SetAutoFaceFocus_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetAutoFaceFocus (p0);
		}

		[Register ("setCaptureFormat", "(I)I", "GetSetCaptureFormat_IHandler")]
		public abstract int SetCaptureFormat (int p0);

		static Delegate cb_setCaptureFormat_I;
		static Delegate GetSetCaptureFormat_IHandler ()
		{
			if (cb_setCaptureFormat_I == null)
				cb_setCaptureFormat_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_SetCaptureFormat_I);
			return cb_setCaptureFormat_I;
		}

		static int n_SetCaptureFormat_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetCaptureFormat (p0);
		}

		[Register ("setExposure", "(FFZ)I", "GetSetExposure_FFZHandler")]
		public abstract int SetExposure (float p0, float p1, bool p2);

		static Delegate cb_setExposure_FFZ;
		static Delegate GetSetExposure_FFZHandler ()
		{
			if (cb_setExposure_FFZ == null)
				cb_setExposure_FFZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float, bool, int>) n_SetExposure_FFZ);
			return cb_setExposure_FFZ;
		}

		static int n_SetExposure_FFZ (IntPtr jnienv, IntPtr native__this, float p0, float p1, bool p2)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetExposure (p0, p1, p2);
		}

		[Register ("setFocus", "(FFZ)I", "GetSetFocus_FFZHandler")]
		public abstract int SetFocus (float p0, float p1, bool p2);

		static Delegate cb_setFocus_FFZ;
		static Delegate GetSetFocus_FFZHandler ()
		{
			if (cb_setFocus_FFZ == null)
				cb_setFocus_FFZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float, bool, int>) n_SetFocus_FFZ);
			return cb_setFocus_FFZ;
		}

		static int n_SetFocus_FFZ (IntPtr jnienv, IntPtr native__this, float p0, float p1, bool p2)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetFocus (p0, p1, p2);
		}

		[Register ("setTorchMode", "(Z)I", "GetSetTorchMode_ZHandler")]
		public abstract int SetTorchMode (bool p0);

		static Delegate cb_setTorchMode_Z;
		static Delegate GetSetTorchMode_ZHandler ()
		{
			if (cb_setTorchMode_Z == null)
				cb_setTorchMode_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int>) n_SetTorchMode_Z);
			return cb_setTorchMode_Z;
		}

		static int n_SetTorchMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTorchMode (p0);
		}

		[Register ("setZoom", "(F)I", "GetSetZoom_FHandler")]
		public abstract int SetZoom (float p0);

		static Delegate cb_setZoom_F;
		static Delegate GetSetZoom_FHandler ()
		{
			if (cb_setZoom_F == null)
				cb_setZoom_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, int>) n_SetZoom_F);
			return cb_setZoom_F;
		}

		static int n_SetZoom_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetZoom (p0);
		}

		[Register ("startCapture", "(III)I", "GetStartCapture_IIIHandler")]
		public abstract int StartCapture (int p0, int p1, int p2);

		static Delegate cb_startCapture_III;
		static Delegate GetStartCapture_IIIHandler ()
		{
			if (cb_startCapture_III == null)
				cb_startCapture_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int>) n_StartCapture_III);
			return cb_startCapture_III;
		}

		static int n_StartCapture_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StartCapture (p0, p1, p2);
		}

		[Register ("stopCapture", "()I", "GetStopCaptureHandler")]
		public abstract int StopCapture ();

		static Delegate cb_stopCapture;
		static Delegate GetStopCaptureHandler ()
		{
			if (cb_stopCapture == null)
				cb_stopCapture = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_StopCapture);
			return cb_stopCapture;
		}

		static int n_StopCapture (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<VideoCapture> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopCapture ();
		}
	}
}
