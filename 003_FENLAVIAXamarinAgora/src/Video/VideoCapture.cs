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

		public abstract bool IsExposureSupported {
			[Register ("isExposureSupported", "()Z", "GetIsExposureSupportedHandler")]
			get;
		}

		public abstract bool IsFocusSupported {
			[Register ("isFocusSupported", "()Z", "GetIsFocusSupportedHandler")]
			get;
		}

		public abstract bool IsTorchSupported {
			[Register ("isTorchSupported", "()Z", "GetIsTorchSupportedHandler")]
			get;
		}

		public abstract bool IsZoomSupported {
			[Register ("isZoomSupported", "()Z", "GetIsZoomSupportedHandler")]
			get;
		}

		public abstract float MaxZoom {
			[Register ("getMaxZoom", "()F", "GetGetMaxZoomHandler")]
			get;
		}

		[Register ("allocate", "()I", "GetAllocateHandler")]
		public abstract int Allocate ();

		[Register ("deallocate", "()V", "GetDeallocateHandler")]
		public abstract void Deallocate ();

		[Register ("setAutoFaceFocus", "(Z)I", "GetSetAutoFaceFocus_ZHandler")]
		public abstract int SetAutoFaceFocus (bool p0);

		[Register ("setCaptureFormat", "(I)I", "GetSetCaptureFormat_IHandler")]
		public abstract int SetCaptureFormat (int p0);

		[Register ("setExposure", "(FFZ)I", "GetSetExposure_FFZHandler")]
		public abstract int SetExposure (float p0, float p1, bool p2);

		[Register ("setFocus", "(FFZ)I", "GetSetFocus_FFZHandler")]
		public abstract int SetFocus (float p0, float p1, bool p2);

		[Register ("setTorchMode", "(Z)I", "GetSetTorchMode_ZHandler")]
		public abstract int SetTorchMode (bool p0);

		[Register ("setZoom", "(F)I", "GetSetZoom_FHandler")]
		public abstract int SetZoom (float p0);

		[Register ("startCapture", "(III)I", "GetStartCapture_IIIHandler")]
		public abstract int StartCapture (int p0, int p1, int p2);

		[Register ("stopCapture", "()I", "GetStopCaptureHandler")]
		public abstract int StopCapture ();
	}
}
