/*
 * Exposes the Java io/agora/rtc/utils/YuvUtils class to managed code over JNI. It carries format
 * constants, static helpers that read YUV data from Android Image objects, convert it and write
 * images or raw bytes to files, and the nested Plane type. Each static wrapper converts managed
 * arguments into JNI values, calls the Java method through the _members table by name and
 * signature, and copies any returned Java byte array into a new managed array. Managed arrays and
 * strings become Java local references that a finally block releases, with arrays copied back,
 * even when the Java call throws.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Nio;
using Java.Lang;
using Android.Media;
using FENLAVIA.Xamarin.Agora.GL;

namespace FENLAVIA.Xamarin.Agora.Utils
{

    [global::Android.Runtime.Register("io/agora/rtc/utils/YuvUtils", DoNotGenerateAcw = true)]
    public class YuvUtils : Java.Lang.Object
    {
        /// <summary>
        /// Register binds this to the Java field of the same name. The value is fixed in this
        /// assembly, so it must match the Java side; it is one choice for GetImageData's p1.
        /// </summary>
        [global::Android.Runtime.Register("I420")]
        public const int I420 = 35;

        /// <summary>
        /// The other format code for GetImageData's p1, bound to its Java field in the same way.
        /// </summary>
        [global::Android.Runtime.Register("NV21")]
        public const int Nv21 = 17;

        internal static new IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// One member table for the class; all static and instance calls below are looked up
        /// through it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("io/agora/rtc/utils/YuvUtils", typeof(YuvUtils));
        public override unsafe JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this tells the runtime which Java class and managed type
        /// this wrapper maps to.
        /// </summary>
        protected override unsafe IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override unsafe Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        protected YuvUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe YuvUtils() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already attached, so no second one is
            // constructed.
            if (Handle != IntPtr.Zero)
                return;
            JniObjectReference o;
            // Creation happens in three ordered steps: allocate for GetType(), bind the local
            // reference as this handle, then run the Java constructor.
            o = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Returns a byte[] of the provided YUV420 Image for the specified format.
        /// NV21 and I420 are supported.
        /// </summary>
        [global::Android.Runtime.Register("getImageData", "(Landroid/media/Image;I)[B", "")]
        public static unsafe byte[] GetImageData(Android.Media.Image p0, int p1)
        {
            // Two slots: the image handle, with null sent as Java null, and the format code, for
            // example Nv21 or I420.
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            __args[1] = new JniArgumentValue(p1);
            // The returned Java byte array is copied into a new managed array, and its local
            // reference is released through TransferLocalRef.
            return (byte[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("getImageData.(Landroid/media/Image;I)[B", __args).Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
        }

        /// <summary>
        /// Determines if the provided image format is supported.
        /// </summary>
        [global::Android.Runtime.Register("supportedImageFormat", "(Landroid/media/Image;)Z", "")]
        public static unsafe bool SupportedImageFormat(Android.Media.Image p0)
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            // Returns Java's boolean answer for p0, which a caller can check before GetImageData.
            return _members.StaticMethods.InvokeBooleanMethod("supportedImageFormat.(Landroid/media/Image;)Z", __args);
        }

        /// <summary>
        /// Saves the provided YUV420 Image as an I420 file in the specified location.
        /// </summary>
        [global::Android.Runtime.Register("write420ImageToFile", "(Landroid/media/Image;Ljava/lang/String;)V", "")]
        public static unsafe void Write420ImageToFile(Android.Media.Image p0, string p1)
        {
            // The path becomes a Java string local reference before the call, and the finally
            // block deletes it even if the Java method throws.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(native_p1);
                _members.StaticMethods.InvokeVoidMethod("write420ImageToFile.(Landroid/media/Image;Ljava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// Save the provided NV21 buffer as a YUV image into the specified file.
        /// </summary>
        [global::Android.Runtime.Register("writeNV21ToFile", "([BIILjava/lang/String;)Z", "")]
        public static unsafe bool WriteNV21ToFile(byte[] p0, int p1, int p2, string p3)
        {
            // The managed array is copied into a new Java array. For an array of n bytes, that is
            // n bytes copied in here and n copied back in the finally block.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            try
            {
                var __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                __args[3] = new JniArgumentValue(native_p3);
                // The boolean is returned only after the finally block has copied back and freed
                // both references.
                return _members.StaticMethods.InvokeBooleanMethod("writeNV21ToFile.([BIILjava/lang/String;)Z", __args);
            }
            finally
            {
                // Copy-back runs only for a non-null array, because null produced no Java array;
                // the string reference is deleted in both cases.
                if (p0 != null)
                {
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
                JNIEnv.DeleteLocalRef(native_p3);
            }
        }

        /// <summary>
        /// Writes bytes from a byte[] to a file.
        /// </summary>
        [global::Android.Runtime.Register("writeRawData", "([BLjava/lang/String;)V", "")]
        public static unsafe void WriteRawData(byte[] p0, string p1)
        {
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(native_p1);
                _members.StaticMethods.InvokeVoidMethod("writeRawData.([BLjava/lang/String;)V", __args);
            }
            finally
            {
                // Same copy-back and release as WriteNV21ToFile, so anything Java wrote into the
                // array reaches the caller's array.
                if (p0 != null)
                {
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// Writes a Java.Nio.Buffer of RGBA format to a specified file
        /// </summary>
        [global::Android.Runtime.Register("writeRgbaToFile", "(Ljava/nio/Buffer;IILjava/lang/String;)V", "")]
        public static unsafe void WriteRgbaToFile(Java.Nio.Buffer p0, int p1, int p2, string p3)
        {
            // Only the path needs converting. The Buffer is already a Java object and goes across
            // by handle, so its contents are not copied.
            IntPtr native_p3 = JNIEnv.NewString(p3);
            try
            {
                var __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                __args[3] = new JniArgumentValue(native_p3);
                _members.StaticMethods.InvokeVoidMethod("writeRgbaToFile.(Ljava/nio/Buffer;IILjava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p3);
            }
        }

        /// <summary>
        /// Converts YUV420 to NV21.
        /// </summary>
        [global::Android.Runtime.Register("yuv420toNV21", "(Landroid/media/Image;)[B", "")]
        public static unsafe byte[] Yuv420toNV21(Android.Media.Image p0)
        {
            // Image overload; the converted bytes come back as a fresh managed array.
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            return (byte[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("yuv420toNV21.(Landroid/media/Image;)[B", __args).Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
        }

        /// <summary>
        /// Converts YUV420 to NV21.
        /// </summary>
        [global::Android.Runtime.Register("yuv420toNV21", "([BII)[B", "")]
        public static unsafe byte[] Yuv420toNV21(byte[] p0, int p1, int p2)
        {
            // Byte-array overload: p0 is copied into Java, and the result is a separate new
            // managed array, not p0 itself.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            try
            {
                var __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("yuv420toNV21.([BII)[B", __args);
                // The result is converted and its reference released before the finally block
                // copies p0 back.
                return (byte[])JNIEnv.GetArray(__result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                if (p0 != null)
                {
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }

        /// <summary>
        /// Converts YUV420 to NV21.
        /// </summary>
        [global::Android.Runtime.Register("yuv420toNV21", "(Lio/agora/rtc/gl/VideoFrame$I420Buffer;II)[B", "")]
        public static unsafe byte[] Yuv420toNV21(FENLAVIA.Xamarin.Agora.GL.VideoFrame.II420Buffer p0, int p1, int p2)
        {
            // The I420Buffer is cast to Java.Lang.Object for its handle, so a buffer that is not a
            // Java.Lang.Object throws InvalidCastException.
            var __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            __args[1] = new JniArgumentValue(p1);
            __args[2] = new JniArgumentValue(p2);
            return (byte[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("yuv420toNV21.(Lio/agora/rtc/gl/VideoFrame$I420Buffer;II)[B", __args).Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
        }

        /// <summary>
        /// Wrapper for the Java YuvUtils$Plane, built from a ByteBuffer and two ints; Buffer,
        /// PixelStride and RowStride read values back from the Java object.
        /// </summary>
        [global::Android.Runtime.Register("io/agora/rtc/utils/YuvUtils$Plane", DoNotGenerateAcw = true)]
        public class Plane : Java.Lang.Object
        {

            internal static new IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Member table for the nested Java class, separate from the outer YuvUtils table.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("io/agora/rtc/utils/YuvUtils$Plane", typeof(Plane));
            public override unsafe JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override unsafe IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override unsafe Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            protected Plane(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [global::Android.Runtime.Register(".ctor", "(Ljava/nio/ByteBuffer;II)V", "")]
            public unsafe Plane(Java.Nio.ByteBuffer p0, int p1, int p2) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;
                // Unlike the no-argument constructors, this argument array is passed both when
                // allocating the instance and when running the Java constructor.
                var __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                JniObjectReference o;
                o = _members.InstanceMethods.StartCreateInstance("(Ljava/nio/ByteBuffer;II)V", GetType(), __args);
                SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/nio/ByteBuffer;II)V", this, __args);
            }

            /// <summary>
            /// Cached delegate through which Java reaches a managed override of Buffer; it is built
            /// on first request.
            /// </summary>
            static Delegate cb_getBuffer;

            static Delegate GetGetBufferHandler()
            {
                if (cb_getBuffer == null)
                    cb_getBuffer = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetBuffer);
                return cb_getBuffer;
            }

            /// <summary>
            /// Turns the managed Buffer value into a new local JNI handle so that Java receives a
            /// usable reference.
            /// </summary>
            static IntPtr n_GetBuffer(IntPtr jnienv, IntPtr native__this)
            {
                return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<YuvUtils.Plane>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Buffer);
            }

            public virtual unsafe Java.Nio.ByteBuffer Buffer
            {
                [global::Android.Runtime.Register("getBuffer", "()Ljava/nio/ByteBuffer;", "GetGetBufferHandler")]
                get
                {
                    // Each read crosses JNI and wraps the returned ByteBuffer, taking over its
                    // local reference.
                    return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer>(_members.InstanceMethods.InvokeVirtualObjectMethod("getBuffer.()Ljava/nio/ByteBuffer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            static Delegate cb_getPixelStride;

            static Delegate GetGetPixelStrideHandler()
            {
                if (cb_getPixelStride == null)
                    cb_getPixelStride = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetPixelStride);
                return cb_getPixelStride;
            }

            /// <summary>
            /// Java's getPixelStride on a managed subclass lands here and returns that peer's
            /// PixelStride.
            /// </summary>
            static int n_GetPixelStride(IntPtr jnienv, IntPtr native__this)
            {
                return global::Java.Lang.Object.GetObject<YuvUtils.Plane>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).PixelStride;
            }

            public virtual unsafe int PixelStride
            {
                [global::Android.Runtime.Register("getPixelStride", "()I", "GetGetPixelStrideHandler")]
                get
                {
                    // Nothing is cached: every read calls getPixelStride on the Java object.
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getPixelStride.()I", this, null);
                }
            }

            static Delegate cb_getRowStride;

            static Delegate GetGetRowStrideHandler()
            {
                if (cb_getRowStride == null)
                    cb_getRowStride = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetRowStride);
                return cb_getRowStride;
            }

            static int n_GetRowStride(IntPtr jnienv, IntPtr native__this)
            {
                // Java's getRowStride on a managed subclass lands here, on the peer found without
                // taking over Java's reference.
                return global::Java.Lang.Object.GetObject<YuvUtils.Plane>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).RowStride;
            }

            public virtual unsafe int RowStride
            {
                [global::Android.Runtime.Register("getRowStride", "()I", "GetGetRowStrideHandler")]
                get
                {
                    // Like PixelStride, this is read fresh from Java on each access.
                    return _members.InstanceMethods.InvokeVirtualInt32Method("getRowStride.()I", this, null);
                }
            }

        }
    }
}
