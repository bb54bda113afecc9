/*
 * Binds the Java class com/sytalia/android/BaseVideoCapturer to an abstract managed type, with an
 * internal concrete invoker the runtime can build to wrap Java instances, as the abstract type
 * itself cannot be constructed.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseVideoCapturer']"
	[global::Android.Runtime.Register ("com/sytalia/android/BaseVideoCapturer", DoNotGenerateAcw=true)]
	public abstract partial class BaseVideoCapturer : global::Java.Lang.Object {

		/// <summary>
		/// Zero until the first read of class_ref, when FindClass looks the class up and stores its
		/// handle here for later reads to reuse.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/BaseVideoCapturer", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BaseVideoCapturer); }
		}

		protected BaseVideoCapturer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("com/sytalia/android/BaseVideoCapturer", DoNotGenerateAcw=true)]
	internal partial class BaseVideoCapturerInvoker : BaseVideoCapturer {

		public BaseVideoCapturerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (BaseVideoCapturerInvoker); }
		}
	}
}
