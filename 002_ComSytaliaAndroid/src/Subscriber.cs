using System;
using Android.Runtime;
using Android.Views;


namespace Com.Sytalia.Android
{
	[global::Android.Runtime.RegisterAttribute("com/sytalia/android/Subscriber", DoNotGenerateAcw = true)]
	public partial class Subscriber : global::Com.Sytalia.Android.SubscriberKit
	{
		internal static IntPtr java_class_handle;
		private static IntPtr id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_Lcom_sytalia_android_BaseVideoRenderer_;
		private static IntPtr id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_;

		/// <summary>
		/// The runtime calls this to wrap an existing Java object; transfer states who owns the
		/// handle.
		/// </summary>
		protected Subscriber (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/Subscriber", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// This and ThresholdClass must name the same class, because inherited binding code uses
		/// the pair to tell managed subclasses apart.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (Subscriber); }
		}
	}
}
