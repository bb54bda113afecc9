/*
 * Binds the Java class Subscriber$Builder to .NET, inheriting builder behavior from
 * SubscriberKit.Builder and supplying the class handle that the binding runtime uses.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android
{
    public partial class Subscriber
    {
        [global::Android.Runtime.RegisterAttribute("com/sytalia/android/Subscriber$Builder", DoNotGenerateAcw = true)]
        public class Builder : global::Com.Sytalia.Android.SubscriberKit.Builder
        {
            internal static IntPtr java_class_handle;
            private static IntPtr id_ctor_Landroid_content_Context_Lcom_sytalia_android_Stream_;

            /// <summary>
            /// Wraps an existing Java object, where transfer says who owns its JNI reference.
            /// </summary>
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            internal static IntPtr class_ref
            {
                get
                {
                    // Passing the field by ref lets FindClass look up the class once and then
                    // reuse the cached handle.
                    return JNIEnv.FindClass("com/sytalia/android/Subscriber$Builder", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            /// <summary>
            /// Pairs with ThresholdClass to name this managed type as the binding for that Java
            /// class.
            /// </summary>
            protected override Type ThresholdType
            {
                get { return typeof(Subscriber.Builder); }
            }
        }
    }
}
