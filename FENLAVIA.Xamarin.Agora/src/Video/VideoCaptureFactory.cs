/*
 * Exposes a Java video-capture factory class to .NET through JNI. Each static method packs its
 * arguments into a stack-allocated JniArgumentValue array and calls the Java method named by its
 * name-plus-signature string, through the shared _members table. Object and string results arrive
 * as JNI local references, and the wrappers take ownership of them (TransferLocalRef). Every
 * Context argument passes through HandleOf, so a null Context reaches Java as a null reference.
 * The nested class is a bare peer wrapper with only the handle constructor.
 */
using Android.Runtime;
using System;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.Video
{
	[Register ("io/agora/rtc/video/VideoCaptureFactory", DoNotGenerateAcw = true)]
	public class VideoCaptureFactory : Java.Lang.Object
	{
		/// <summary>
		/// Caches the Java class and method lookups for this type, keyed by the JNI class name. The
		/// properties below and every static call read from this table.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCaptureFactory", typeof (VideoCaptureFactory));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the runtime the Java class and the managed type
		/// that this wrapper level corresponds to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object. The transfer value
		/// decides whether the wrapper takes over the given reference.
		/// </summary>
		protected VideoCaptureFactory (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe VideoCaptureFactory ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// If a handle is already set, a Java object exists for this wrapper, so creating
			// another one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The order is required: StartCreateInstance creates the Java object, SetHandle binds
			// it to this wrapper and takes the local reference, and FinishCreateInstance then
			// works on the bound instance.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Maps a null Context to IntPtr.Zero instead of dereferencing it.
		/// </summary>
		static IntPtr HandleOf (Android.Content.Context context)
		{
			return context == null ? IntPtr.Zero : context.Handle;
		}

		[Register ("createVideoCapture", "(ILandroid/content/Context;J)Lio/agora/rtc/video/VideoCapture;", "")]
		public static unsafe VideoCapture CreateVideoCapture (int p0, Android.Content.Context p1, long p2)
		{
			const string __id = "createVideoCapture.(ILandroid/content/Context;J)Lio/agora/rtc/video/VideoCapture;";
			// The slot count and order must match the signature string (I, Context, J), so here
			// they are int, object handle and long.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (HandleOf (p1));
			__args [2] = new JniArgumentValue (p2);
			JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Wraps the returned Java object as a VideoCapture and takes ownership of the local
			// reference.
			return Java.Lang.Object.GetObject<VideoCapture> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("getCapabilities", "(ILandroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetCapabilities (int p0, Android.Content.Context p1)
		{
			const string __id = "getCapabilities.(ILandroid/content/Context;)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (HandleOf (p1));
			JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Converts the returned Java string to a .NET string. The local reference is released
			// because ownership is transferred.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("getDeviceName", "(ILandroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetDeviceName (int p0, Android.Content.Context p1)
		{
			const string __id = "getDeviceName.(ILandroid/content/Context;)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (HandleOf (p1));
			JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("getDeviceOrientation", "(ILandroid/content/Context;)I", "")]
		public static unsafe int GetDeviceOrientation (int p0, Android.Content.Context p1)
		{
			const string __id = "getDeviceOrientation.(ILandroid/content/Context;)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (HandleOf (p1));
			// Primitive int results come back by value, so no reference has to be released.
			return _members.StaticMethods.InvokeInt32Method (__id, __args);
		}

		[Register ("getNumberOfCameras", "(Landroid/content/Context;)I", "")]
		public static unsafe int GetNumberOfCameras (Android.Content.Context p0)
		{
			const string __id = "getNumberOfCameras.(Landroid/content/Context;)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (HandleOf (p0));
			return _members.StaticMethods.InvokeInt32Method (__id, __args);
		}

		[Register ("io/agora/rtc/video/VideoCaptureFactory$AndroidCameraInfo", DoNotGenerateAcw = true)]
		public class AndroidCameraInfo : Java.Lang.Object
		{
			/// <summary>
			/// A separate table keyed by the $-qualified inner class name, so its lookups stay
			/// apart from the outer class's.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCaptureFactory$AndroidCameraInfo", typeof (AndroidCameraInfo));

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected AndroidCameraInfo (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}
		}
	}
}
