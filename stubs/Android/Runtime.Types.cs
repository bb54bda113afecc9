// Stands in for the Android.Runtime types of Mono.Android (attributes, JValue, JNINativeWrapper, Java collection bridges); the collections live in the handle table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		/// <summary>
		/// The signature and connector arguments are ignored in this stub. Mono.Android's
		/// RegisterAttribute keeps them in its Signature and Connector properties.
		/// </summary>
		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
		}

		public string Name { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute {
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	[StructLayout (LayoutKind.Explicit)]
	public struct JValue {
		[FieldOffset (0)] internal long raw;
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		public JValue (bool value) : this () { z = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (float value) : this () { f = value; }
		public JValue (double value) : this () { d = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	public static class JNINativeWrapper {
		/// <summary>
		/// This stub returns the same delegate unchanged. Mono.Android instead wraps it in a method
		/// that catches managed exceptions at the Java boundary.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}

	public class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
		{
		}
	}

	static class JavaCollections {
		internal static IntPtr ToHandle (string className, object value)
		{
			return value == null ? IntPtr.Zero : JniHandles.NewObject (className, value);
		}

		internal static T FromHandle<T> (IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			var value = JniHandles.Get (handle)?.Value as T;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				JniHandles.Release (handle);
			return value;
		}
	}

	public static class JavaSet {
		public static ICollection FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollections.FromHandle<ICollection> (handle, transfer);
		public static IntPtr ToLocalJniHandle (ICollection items) => JavaCollections.ToHandle ("java/util/HashSet", items);
	}

	public static class JavaList {
		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollections.FromHandle<IList> (handle, transfer);
		public static IntPtr ToLocalJniHandle (IList items) => JavaCollections.ToHandle ("java/util/ArrayList", items);
	}

	public static class JavaList<T> {
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollections.FromHandle<IList<T>> (handle, transfer);
		public static IntPtr ToLocalJniHandle (IList<T> items) => JavaCollections.ToHandle ("java/util/ArrayList", items);
	}

	public static class JavaArray<T> {
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollections.FromHandle<IList<T>> (handle, transfer);
		public static IntPtr ToLocalJniHandle (IList<T> items) => JavaCollections.ToHandle ("[" + (typeof (T) == typeof (byte) ? "B" : "L" + JniHandles.ClassNameOf (typeof (T)) + ";"), items);
	}
}
