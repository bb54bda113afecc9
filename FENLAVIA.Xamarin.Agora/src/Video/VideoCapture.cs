/*
 * Binds the abstract Java class io/agora/rtc/video/VideoCapture: its peer setup matches the other
 * bindings, and it declares abstract camera members whose Register attributes name the Java method
 * and JNI signature each maps to. A managed subclass has to provide every body.
 */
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

		/// <summary>
		/// Each of these getters maps to a Java isXxx method; "()Z" means no arguments and a Java
		/// boolean result.
		/// </summary>
		public abstract bool IsAutoFaceFocusSupported {
			[Register ("isAutoFaceFocusSupported", "()Z", "")]
			get;
		}

		public abstract bool IsExposureSupported {
			[Register ("isExposureSupported", "()Z", "")]
			get;
		}

		public abstract bool IsFocusSupported {
			[Register ("isFocusSupported", "()Z", "")]
			get;
		}

		public abstract bool IsTorchSupported {
			[Register ("isTorchSupported", "()Z", "")]
			get;
		}

		public abstract bool IsZoomSupported {
			[Register ("isZoomSupported", "()Z", "")]
			get;
		}

		/// <summary>
		/// The Java name is getMaxZoom while the C# property drops the get; "()F" returns a Java
		/// float.
		/// </summary>
		public abstract float MaxZoom {
			[Register ("getMaxZoom", "()F", "")]
			get;
		}

		/// <summary>
		/// "()I" takes no arguments and returns a Java int; "()V" on Deallocate returns nothing.
		/// </summary>
		[Register ("allocate", "()I", "")]
		public abstract int Allocate ();

		[Register ("deallocate", "()V", "")]
		public abstract void Deallocate ();

		[Register ("setAutoFaceFocus", "(Z)I", "")]
		public abstract int SetAutoFaceFocus (bool p0);

		[Register ("setCaptureFormat", "(I)I", "")]
		public abstract int SetCaptureFormat (int p0);

		/// <summary>
		/// "(FFZ)I" is two floats then a boolean, in that order, returning an int; the C#
		/// parameters must keep this order and these types or they no longer match the registered
		/// Java method.
		/// </summary>
		[Register ("setExposure", "(FFZ)I", "")]
		public abstract int SetExposure (float p0, float p1, bool p2);

		[Register ("setFocus", "(FFZ)I", "")]
		public abstract int SetFocus (float p0, float p1, bool p2);

		[Register ("setTorchMode", "(Z)I", "")]
		public abstract int SetTorchMode (bool p0);

		[Register ("setZoom", "(F)I", "")]
		public abstract int SetZoom (float p0);

		/// <summary>
		/// "(III)I" takes three int arguments and returns an int.
		/// </summary>
		[Register ("startCapture", "(III)I", "")]
		public abstract int StartCapture (int p0, int p1, int p2);

		[Register ("stopCapture", "()I", "")]
		public abstract int StopCapture ();
	}
}
