// Stands in for java.lang as bound by Mono.Android (Object, Throwable, Enum and the few classes the bindings name); peers are bound to their handles in the handle table.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {

	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IJavaPeerable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
		IntPtr handle;

		public Object ()
		{
			// Instead of creating a Java object, this allocates a handle in the stub's table and
			// journals a ()V constructor call.
			SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "()V");
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			// The ownership argument is ignored: the handle is only bound to this peer, and no
			// local reference is made global or deleted as the real binding does.
			handle = value;
			if (value != IntPtr.Zero)
				JniHandles.Bind (value, this);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return JniHandles.GetObject<T> (handle, transfer);
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return JniHandles.GetObject<T> (handle, transfer);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			// Disposing only unbinds the peer from its table entry; no Java reference is deleted.
			if (handle != IntPtr.Zero)
				JniHandles.Unbind (handle, this);
			handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject {
		IntPtr handle;

		public Throwable (IntPtr handle, JniHandleOwnership transfer)
		{
			this.handle = handle;
			if (handle != IntPtr.Zero)
				JniHandles.Bind (handle, this);
		}

		public IntPtr Handle => handle;

		public void Dispose ()
		{
			if (handle != IntPtr.Zero)
				JniHandles.Unbind (handle, this);
			handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object {
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/Comparable", DoNotGenerateAcw = true)]
	public interface IComparable : IJavaObject {
		int CompareTo (Object another);
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object {
		internal Boolean (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/StackTraceElement", DoNotGenerateAcw = true)]
	public sealed class StackTraceElement : Object {
		internal StackTraceElement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/Thread", DoNotGenerateAcw = true)]
	public class Thread : Object {
		protected Thread (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/Runnable", DoNotGenerateAcw = true)]
	public interface IRunnable : IJavaObject {
	}
}

namespace Java.Lang.Reflect {

	[Register ("java/lang/reflect/Type", DoNotGenerateAcw = true)]
	public interface IType : IJavaObject {
	}
}

namespace Java.Util {

	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public class Date : Java.Lang.Object {
		protected Date (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Util.Concurrent {

	[Register ("java/util/concurrent/ConcurrentHashMap", DoNotGenerateAcw = true)]
	public class ConcurrentHashMap : Java.Lang.Object {
		protected ConcurrentHashMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/util/concurrent/CountDownLatch", DoNotGenerateAcw = true)]
	public class CountDownLatch : Java.Lang.Object {
		protected CountDownLatch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/util/concurrent/Callable", DoNotGenerateAcw = true)]
	public interface ICallable : IJavaObject {
	}
}

namespace Java.Nio {

	[Register ("java/nio/Buffer", DoNotGenerateAcw = true)]
	public abstract class Buffer : Java.Lang.Object {
		protected Buffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
	public class ByteBuffer : Buffer {
		protected ByteBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/nio/ShortBuffer", DoNotGenerateAcw = true)]
	public class ShortBuffer : Buffer {
		protected ShortBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.IO {

	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object {
		protected File (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
