// Stands in for the Android framework classes of Mono.Android that the bindings name (Context, View, Handler, Log, Camera2, Media); plain Java peers, no device behind them.
using System;
using Android.Runtime;

namespace Android.Content {

	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public class Context : Java.Lang.Object {
		/// <summary>
		/// Context is a concrete class here with a public parameterless constructor and an empty
		/// body, unlike Mono.Android, where Context is abstract; that is why the examples can write
		/// new Context().
		/// </summary>
		public Context () { }
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Views {

	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object {
		public View (Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (context)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", new JValue (context));
		}
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/view/SurfaceView", DoNotGenerateAcw = true)]
	public class SurfaceView : View {
		public SurfaceView (Android.Content.Context context) : base (context) { }
		protected SurfaceView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.OS {

	[Register ("android/os/Handler", DoNotGenerateAcw = true)]
	public class Handler : Java.Lang.Object {
		protected Handler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Util {

	[Register ("android/util/Log", DoNotGenerateAcw = true)]
	public sealed class Log : Java.Lang.Object {
		internal Log (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Hardware.Camera2 {

	public enum CameraError {
		CameraInUse = 1,
		MaxCamerasInUse = 2,
		CameraDisabled = 3,
		CameraDevice = 4,
		CameraService = 5,
	}

	[Register ("android/hardware/camera2/CameraDevice", DoNotGenerateAcw = true)]
	public class CameraDevice : Java.Lang.Object {
		protected CameraDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/hardware/camera2/CameraDevice$StateCallback", DoNotGenerateAcw = true)]
		public abstract class StateCallback : Java.Lang.Object {
			protected StateCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			public abstract void OnOpened (CameraDevice camera);
			public abstract void OnDisconnected (CameraDevice camera);
			public abstract void OnError (CameraDevice camera, [GeneratedEnum] CameraError error);
		}
	}

	[Register ("android/hardware/camera2/CameraCaptureSession", DoNotGenerateAcw = true)]
	public class CameraCaptureSession : Java.Lang.Object {
		protected CameraCaptureSession (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/hardware/camera2/CameraCaptureSession$StateCallback", DoNotGenerateAcw = true)]
		public abstract class StateCallback : Java.Lang.Object {
			protected StateCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			public abstract void OnConfigured (CameraCaptureSession session);
			public abstract void OnConfigureFailed (CameraCaptureSession session);
		}
	}

	[Register ("android/hardware/camera2/CameraManager", DoNotGenerateAcw = true)]
	public sealed class CameraManager : Java.Lang.Object {
		internal CameraManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/hardware/camera2/CameraManager$AvailabilityCallback", DoNotGenerateAcw = true)]
		public class AvailabilityCallback : Java.Lang.Object {
			protected AvailabilityCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}
	}
}

namespace Android.Media {

	[Register ("android/media/Image", DoNotGenerateAcw = true)]
	public class Image : Java.Lang.Object {
		protected Image (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/media/ImageReader", DoNotGenerateAcw = true)]
	public class ImageReader : Java.Lang.Object {
		protected ImageReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/media/ImageReader$OnImageAvailableListener", DoNotGenerateAcw = true)]
		public interface IOnImageAvailableListener : IJavaObject {
			void OnImageAvailable (ImageReader reader);
		}
	}
}
