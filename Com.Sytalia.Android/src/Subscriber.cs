/*
 * Wraps the Java class com/sytalia/android/Subscriber so managed code can create and use its
 * instances through JNI. The public constructor builds the Java peer, looking up the class through
 * class_ref and caching the constructor's method id in a static field.
 */
using System;
using Android.Runtime;
using Android.Views;


namespace Com.Sytalia.Android
{
	[global::Android.Runtime.RegisterAttribute("com/sytalia/android/Subscriber", DoNotGenerateAcw = true)]
	public partial class Subscriber : global::Com.Sytalia.Android.SubscriberKit
	{
		/// <summary>
		/// Passed by ref to JNIEnv.FindClass in class_ref, which stores the resolved class handle
		/// here for later reads.
		/// </summary>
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

		[Register (".ctor", "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", "")]
		public unsafe Subscriber (global::Android.Content.Context context, global::Com.Sytalia.Android.Stream p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer already exists for this object, so a second one
			// must not be created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (p1);
				// For a managed subclass, creation goes by its runtime type and signature so the
				// Java side builds that subclass's own class instead of plain Subscriber.
				if (((object) this).GetType () != typeof (Subscriber)) {
					SetHandle (JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", __args);
					return;
				}

				// The constructor's method id is looked up only while the static field is still
				// zero, then reused.
				if (id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V");
				// TransferLocalRef lets SetHandle take over the local reference that
				// StartCreateInstance returns.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_, __args);
			} finally {
			}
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
