/*
 * Maps the Java class com/sytalia/android/BaseVideoRenderer onto an abstract managed type plus an
 * internal invoker subclass that carries the same registration and serves as the concrete wrapper
 * for existing Java objects.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='BaseVideoRenderer']"
	[global::Android.Runtime.Register ("com/sytalia/android/BaseVideoRenderer", DoNotGenerateAcw=true)]
	public abstract partial class BaseVideoRenderer : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/BaseVideoRenderer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// wrapper level stands for; the invoker overrides only the type, keeping the same class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BaseVideoRenderer); }
		}

		protected BaseVideoRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("com/sytalia/android/BaseVideoRenderer", DoNotGenerateAcw=true)]
	internal partial class BaseVideoRendererInvoker : BaseVideoRenderer {

		public BaseVideoRendererInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (BaseVideoRendererInvoker); }
		}
	}
}
