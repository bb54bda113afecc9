using System;
using Android.Runtime;

namespace Com.Sytalia.Android
{
    public partial class Subscriber
    {
        /// <summary>
        /// DoNotGenerateAcw stops the build from generating a Java wrapper, so this type binds to
        /// the existing nested Java class, written with '$'.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("com/sytalia/android/Subscriber$Builder", DoNotGenerateAcw = true)]
        public class Builder : global::Com.Sytalia.Android.SubscriberKit.Builder
        {
            internal static IntPtr java_class_handle;
            private static IntPtr id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_;

            protected Builder(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            [Register (".ctor", "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", "")]
            public unsafe Builder (global::Android.Content.Context context, global::Com.Sytalia.Android.Stream p1)
                : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                    return;

                try {
                    JValue* __args = stackalloc JValue [2];
                    __args [0] = new JValue (context);
                    __args [1] = new JValue (p1);
                    if (((object) this).GetType () != typeof (Subscriber.Builder)) {
                        SetHandle (JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", __args), JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", __args);
                        return;
                    }

                    if (id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
                        id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V");
                    SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_, __args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_, __args);
                } finally {
                }
            }

            internal static IntPtr class_ref
            {
                get
                {
                    // FindClass stores the handle in java_class_handle, so the class lookup runs
                    // only once.
                    return JNIEnv.FindClass("com/sytalia/android/Subscriber$Builder", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                get { return typeof(Subscriber.Builder); }
            }
        }
    }
}
