/*
 * Exposes the Java io/agora/rtc/utils/ThreadUtils class and its nested ThreadChecker and
 * BlockingOperation types to managed code over JNI. Each static wrapper packs its arguments into a
 * stack-allocated JNI argument array and maps null objects to a zero handle. It then calls the
 * Java method through the shared _members table, keyed by name and signature. The nested types
 * also handle calls in the other direction: static n_ callbacks, reached through lazily cached
 * delegates, let Java call into managed objects. The constructors create the Java object in a
 * fixed order before any instance method can work on it.
 */
using Android.Runtime;
using Android.OS;
using Java.Lang;
using System;
using Java.Interop;
using System.Threading;
using Java.Util.Concurrent;
using Android.Util;
using Java.Lang.Reflect;
using Object = Java.Lang.Object;

namespace FENLAVIA.Xamarin.Agora.Utils
{
    /// <summary>
    /// This utility class provides static methods that are helpful when
    /// working with threaded code.
    /// </summary>
    [Register("io/agora/rtc/utils/ThreadUtils", DoNotGenerateAcw = true)]
    public class ThreadUtils : Java.Lang.Object
    {

        /// <summary>
        /// Static handle of the Java class, read from the _members peer type; it hides the
        /// inherited class_ref so lookups use this class.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Shared JNI member table; every static and instance call below finds its Java method
        /// through it by a "name.signature" key.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("io/agora/rtc/utils/ThreadUtils", typeof(ThreadUtils));
        public override unsafe JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this tells the runtime which Java class and managed type
        /// this wrapper maps to, so calls on managed subclasses can be dispatched correctly.
        /// </summary>
        protected override unsafe IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override unsafe Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java instance; transfer says whether this
        /// wrapper takes over the given reference.
        /// </summary>
        protected ThreadUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe ThreadUtils() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java instance is already bound to this peer, so no second
            // Java object is made for the same wrapper.
            if (Handle != IntPtr.Zero)
                return;
            JniObjectReference o;

            // Passing GetType() lets a managed subclass be created as its matching Java class; the
            // reference returned is local.
            o = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Takes ownership of the local reference as this wrapper's handle. This must come
            // before FinishCreateInstance, which runs the Java constructor against that handle.
            SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Wait for latch to count down to zero in a blocking fashion.
        /// </summary>
        [global::Android.Runtime.Register("awaitUninterruptibly", "(Ljava/util/concurrent/CountDownLatch;)V", "")]
        public static unsafe void AwaitUninterruptibly(CountDownLatch p0)
        {
            // The argument array lives on the stack only for this call; a null latch crosses as a
            // zero handle, which Java sees as null.
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            // The key joins the Java method name and its JNI signature and must match the Register
            // attribute, or the Java method cannot be found.
            _members.StaticMethods.InvokeVoidMethod("awaitUninterruptibly.(Ljava/util/concurrent/CountDownLatch;)V", __args);
        }

        [global::Android.Runtime.Register("awaitUninterruptibly", "(Ljava/util/concurrent/CountDownLatch;J)Z", "")]
        public static unsafe bool AwaitUninterruptibly(CountDownLatch p0, long p1)
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            // The long crosses unchanged as a Java long, J in the signature.
            __args[1] = new JniArgumentValue(p1);
            // Returns the Java method's boolean result as is; the one-argument overload returns
            // nothing.
            return _members.StaticMethods.InvokeBooleanMethod("awaitUninterruptibly.(Ljava/util/concurrent/CountDownLatch;J)Z", __args);
        }

        /// <summary>
        /// Utility method to check if the current thread is the main thread.
        /// </summary>
        [global::Android.Runtime.Register("checkIsOnMainThread", "()V", "")]
        public static unsafe void CheckIsOnMainThread()
        {
            // No arguments, so null is passed instead of an argument array.
            _members.StaticMethods.InvokeVoidMethod("checkIsOnMainThread.()V", null);
        }

        /// <summary>
        /// Concatenate two stack traces and store it in an array.
        /// </summary>
        [global::Android.Runtime.Register("concatStackTraces", "([Ljava/lang/StackTraceElement;[Ljava/lang/StackTraceElement;)[Ljava/lang/StackTraceElement;", "")]
        public static unsafe Java.Lang.StackTraceElement[] ConcatStackTraces(Java.Lang.StackTraceElement[] p0, Java.Lang.StackTraceElement[] p1)
        {
            // Each managed array is copied into a new Java array held by a local reference. Both
            // are made before the try so that the finally block can release them.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            IntPtr native_p1 = JNIEnv.NewArray(p1);
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(native_p1);
                JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("concatStackTraces.([Ljava/lang/StackTraceElement;[Ljava/lang/StackTraceElement;)[Ljava/lang/StackTraceElement;", __args);
                // Copies the returned Java array into a new managed array; TransferLocalRef
                // releases the returned local reference.
                return (Java.Lang.StackTraceElement[])JNIEnv.GetArray(__result.Handle, JniHandleOwnership.TransferLocalRef, typeof(Java.Lang.StackTraceElement));
            }
            finally
            {
                // Copies each Java array back into the caller's array, so any change Java made is
                // visible, then frees the local reference. A null input produced no array to copy
                // back.
                if (p0 != null)
                {
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
                if (p1 != null)
                {
                    JNIEnv.CopyArray(native_p1, p1);
                    JNIEnv.DeleteLocalRef(native_p1);
                }
            }
        }

        /// <summary>
        /// p0 is cast to Java.Lang.Object to get its handle, so an implementation that is not a
        /// Java.Lang.Object throws InvalidCastException here.
        /// </summary>
        [global::Android.Runtime.Register("executeUninterruptibly", "(Lio/agora/rtc/utils/ThreadUtils$BlockingOperation;)V", "")]
        public static unsafe void ExecuteUninterruptibly(IBlockingOperation p0)
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members.StaticMethods.InvokeVoidMethod("executeUninterruptibly.(Lio/agora/rtc/utils/ThreadUtils$BlockingOperation;)V", __args);
        }

        /// <summary>
        /// Two overloads share this Java name; this Runnable form returns nothing.
        /// </summary>
        [global::Android.Runtime.Register("invokeAtFrontUninterruptibly", "(Landroid/os/Handler;Ljava/lang/Runnable;)V", "")]
        public static unsafe void InvokeAtFrontUninterruptibly(Handler p0, IRunnable p1)
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            _members.StaticMethods.InvokeVoidMethod("invokeAtFrontUninterruptibly.(Landroid/os/Handler;Ljava/lang/Runnable;)V", __args);
        }

        /// <summary>
        /// The Callable form returns the result typed as Object, so the caller casts it. V is the
        /// Java type parameter of that result.
        /// </summary>
        [global::Android.Runtime.Register("invokeAtFrontUninterruptibly", "(Landroid/os/Handler;Ljava/util/concurrent/Callable;)Ljava/lang/Object;", "")]
        [global::Java.Interop.JavaTypeParameters(new string[] { "V" })]
        public static unsafe Java.Lang.Object InvokeAtFrontUninterruptibly(Handler p0, ICallable p1)
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            // Wraps the returned reference in a managed peer and, through TransferLocalRef,
            // releases the local reference.
            return global::Java.Lang.Object.GetObject<Java.Lang.Object>(_members.StaticMethods.InvokeObjectMethod("invokeAtFrontUninterruptibly.(Landroid/os/Handler;Ljava/util/concurrent/Callable;)Ljava/lang/Object;", __args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [global::Android.Runtime.Register("joinUninterruptibly", "(Ljava/lang/Thread;)V", "")]
        public static unsafe void JoinUninterruptibly(Java.Lang.Thread p0)
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members.StaticMethods.InvokeVoidMethod("joinUninterruptibly.(Ljava/lang/Thread;)V", __args);
        }

        [global::Android.Runtime.Register("joinUninterruptibly", "(Ljava/lang/Thread;J)Z", "")]
        public static unsafe bool JoinUninterruptibly(Java.Lang.Thread p0, long p1)
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            __args[1] = new JniArgumentValue(p1);
            return _members.StaticMethods.InvokeBooleanMethod("joinUninterruptibly.(Ljava/lang/Thread;J)Z", __args);
        }

        /// <summary>
        /// Block until the condition object.This is like <see cref="Object.Wait()"/>.
        /// </summary>
        [global::Android.Runtime.Register("waitUninterruptibly", "(Ljava/lang/Object;)V", "")]
        public static unsafe void WaitUninterruptibly(Java.Lang.Object p0)
        {
            var __args = stackalloc JniArgumentValue[1];
            // p0 is already a Java.Lang.Object, so its handle is read without the cast the other
            // wrappers use.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            _members.StaticMethods.InvokeVoidMethod("waitUninterruptibly.(Ljava/lang/Object;)V", __args);
        }

        /// <summary>
        /// Managed proxy for a Java object that implements BlockingOperation. The Register
        /// attribute on IBlockingOperation names it, and its Run forwards the call back to Java.
        /// </summary>
        [global::Android.Runtime.Register("io/agora/rtc/utils/ThreadUtils$BlockingOperation", DoNotGenerateAcw = true)]
        internal class IBlockingOperationInvoker : Java.Lang.Object, IBlockingOperation
        {
            /// <summary>
            /// Per-instance global reference to the wrapped object's actual Java class. It is set
            /// in the constructor and released in Dispose.
            /// </summary>
            new IntPtr class_ref;

            internal static readonly JniPeerMembers _members = new global::Java.Interop.JniPeerMembers("io/agora/rtc/utils/ThreadUtils$BlockingOperation", typeof(IBlockingOperationInvoker));
            /// <summary>
            /// Class of the BlockingOperation interface itself; only Validate uses it.
            /// </summary>
            static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Unlike the outer classes, this returns the instance's own class reference rather
            /// than a static one.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Returns the managed peer for a handle, wrapping it when no peer exists yet.
            /// </summary>
            public static IBlockingOperation GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IBlockingOperation>(handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor, so a handle whose object lacks the interface
            /// throws InvalidCastException, naming its real class, and no wrapper is built.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance(handle), "io.agora.rtc.utils.ThreadUtils.BlockingOperation"));
                return handle;
            }

            /// <summary>
            /// The global class reference is deleted once and then zeroed, so a repeated Dispose
            /// does not delete it again; the base then releases the object handle.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            public IBlockingOperationInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                // GetObjectClass returns a local reference that cannot outlive this call. It is
                // promoted to a global reference for later Run calls, and the local one is freed.
                IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
                class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }
            /// <summary>
            /// Cached callback delegate, created on first request and reused.
            /// </summary>
            static Delegate cb_run;

            /// <summary>
            /// The connector string on IBlockingOperation.Run names this method; the runtime calls
            /// it to get the delegate it registers for run.
            /// </summary>
            static Delegate GetRunHandler()
            {
                if (cb_run == null)
                    cb_run = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Run);
                return cb_run;
            }

            /// <summary>
            /// Entry point when Java calls run on a managed implementation. It finds the managed
            /// peer without taking over Java's reference and calls its Run.
            /// </summary>
            static void n_Run(IntPtr jnienv, IntPtr native__this)
            {
                global::Java.Lang.Object.GetObject<ThreadUtils.IBlockingOperation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Run();
            }

            /// <summary>
            /// Method ID of run on class_ref; it is looked up on the first Run call and reused
            /// afterwards.
            /// </summary>
            IntPtr id_run;
            public void Run()
            {
                if (id_run == IntPtr.Zero)
                    id_run = JNIEnv.GetMethodID(class_ref, "run", "()V");
                JNIEnv.CallVoidMethod(Handle, id_run);
            }
        }

        /// <summary>
        /// Managed view of the Java BlockingOperation interface; Java objects that reach managed
        /// code as this type are wrapped by IBlockingOperationInvoker.
        /// </summary>
        [global::Android.Runtime.Register("io/agora/rtc/utils/ThreadUtils$BlockingOperation", "", "FENLAVIA.Xamarin.Agora.Utils.ThreadUtils/IBlockingOperationInvoker")]
        public interface IBlockingOperation : IJavaObject
        {
            /// <summary>
            /// The third argument names the handler method plus the type and assembly holding it,
            /// which lets Java calls reach n_Run.
            /// </summary>
            [global::Android.Runtime.Register("run", "()V", "GetRunHandler:FENLAVIA.Xamarin.Agora.Utils.ThreadUtils/IBlockingOperationInvoker, Xamarin.Agora.Full.Android")]
            void Run();
        }

        /// <summary>
        /// Utility class to be used for checking that a method is called on the correct thread.
        /// </summary>
        [global::Android.Runtime.Register("io/agora/rtc/utils/ThreadUtils$ThreadChecker", DoNotGenerateAcw = true)]
        public class ThreadChecker : Java.Lang.Object
        {

            internal static new IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Member table for the nested Java class, separate from the outer ThreadUtils table.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("io/agora/rtc/utils/ThreadUtils$ThreadChecker", typeof(ThreadChecker));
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

            protected ThreadChecker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe ThreadChecker() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;
                JniObjectReference o;
                o = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Cached delegate through which Java reaches a managed override of
            /// CheckIsOnValidThread; it is built on first use.
            /// </summary>
            static Delegate cb_checkIsOnValidThread;

            static Delegate GetCheckIsOnValidThreadHandler()
            {
                if (cb_checkIsOnValidThread == null)
                    cb_checkIsOnValidThread = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_CheckIsOnValidThread);
                return cb_checkIsOnValidThread;
            }

            /// <summary>
            /// Java's checkIsOnValidThread call on a managed subclass lands here, on the peer found
            /// without transferring Java's reference.
            /// </summary>
            static void n_CheckIsOnValidThread(IntPtr jnienv, IntPtr native__this)
            {
                global::Java.Lang.Object.GetObject<ThreadUtils.ThreadChecker>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).CheckIsOnValidThread();
            }

            /// <summary>
            /// Virtual so a subclass can override it; the base version forwards to the Java
            /// implementation.
            /// </summary>
            [global::Android.Runtime.Register("checkIsOnValidThread", "()V", "GetCheckIsOnValidThreadHandler")]
            public virtual unsafe void CheckIsOnValidThread()
            {
                _members.InstanceMethods.InvokeVirtualVoidMethod("checkIsOnValidThread.()V", this, null);
            }

            /// <summary>
            /// Same lazy delegate cache as above, for detachThread.
            /// </summary>
            static Delegate cb_detachThread;

            static Delegate GetDetachThreadHandler()
            {
                if (cb_detachThread == null)
                    cb_detachThread = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_DetachThread);
                return cb_detachThread;
            }

            /// <summary>
            /// Routes Java's detachThread call to the managed peer's DetachThread, possibly an
            /// override.
            /// </summary>
            static void n_DetachThread(IntPtr jnienv, IntPtr native__this)
            {
                global::Java.Lang.Object.GetObject<ThreadUtils.ThreadChecker>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).DetachThread();
            }

            [global::Android.Runtime.Register("detachThread", "()V", "GetDetachThreadHandler")]
            public virtual unsafe void DetachThread()
            {
                _members.InstanceMethods.InvokeVirtualVoidMethod("detachThread.()V", this, null);
            }

        }
    }
}
