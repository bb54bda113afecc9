/*
 * Binds the Java class com/sytalia/android/VideoUtils and its nested class Size as two independent
 * peer types, each with its own cached class handle and threshold overrides; both are built only
 * from existing JNI references.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='VideoUtils']"
	[global::Android.Runtime.Register ("com/sytalia/android/VideoUtils", DoNotGenerateAcw=true)]
	public partial class VideoUtils : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='VideoUtils.Size']"
		[global::Android.Runtime.Register ("com/sytalia/android/VideoUtils$Size", DoNotGenerateAcw=true)]
		public partial class Size : global::Java.Lang.Object {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// JNI writes a nested class as Outer$Inner, so this string must keep the $ for
					// the lookup to find Size.
					return JNIEnv.FindClass ("com/sytalia/android/VideoUtils$Size", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Size); }
			}

			protected Size (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// A separate cache from the one in Size: static fields belong to their declaring class, so
		/// the two lookups never share a handle.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/VideoUtils", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (VideoUtils); }
		}

		protected VideoUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
