/*
 * Wraps the concrete Java class com/sytalia/android/Connection; its only constructor takes an
 * existing JNI reference, so managed Connection objects come from the runtime wrapping Java ones.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='Connection']"
	[global::Android.Runtime.Register ("com/sytalia/android/Connection", DoNotGenerateAcw=true)]
	public partial class Connection : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/Connection", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Connection); }
		}

		/// <summary>
		/// transfer decides whether this wrapper takes over javaReference or leaves it with the
		/// caller.
		/// </summary>
		protected Connection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
