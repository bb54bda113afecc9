// Stands in for Java.Interop (JniPeerMembers and its method/field tables, references, argument values, EventHelper, TypeManager): member calls are journaled and return default values, or a new object of the class a method returns.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop {

	public interface IJavaPeerable {
		JniObjectReference PeerReference { get; }
	}

	/// <summary>
	/// Carries only a handle; the real struct also records the reference kind (local, global or
	/// weak global), which this stub does not track.
	/// </summary>
	public struct JniObjectReference {
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
		public bool IsValid => Handle != IntPtr.Zero;
	}

	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue {
		[FieldOffset (0)] internal long raw;
		[FieldOffset (0)] bool z;
		[FieldOffset (0)] int i;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] float f;
		[FieldOffset (0)] double d;
		[FieldOffset (0)] IntPtr l;

		public JniArgumentValue (bool value) : this () { z = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (float value) : this () { f = value; }
		public JniArgumentValue (double value) : this () { d = value; }
		public JniArgumentValue (IntPtr value) : this () { l = value; }
	}

	public sealed class JniType {
		internal JniType (string name)
		{
			// Any class name gets a handle from the stub's table, even a name no Java class bears,
			// whereas a real class lookup fails for an unknown name.
			PeerReference = new JniObjectReference (JNIEnv.FindClass (name));
		}

		public JniObjectReference PeerReference { get; }
	}

	public unsafe class JniPeerMembers {
		readonly string name;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			name = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticMethods = new JniStaticMethods (this);
			StaticFields = new JniStaticFields (this);
		}

		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }

		// encodedMember is "name.(signature)R" for methods and "name.Type" for fields.
		T Record<T> (string api, IJavaPeerable self, string encodedMember, JniArgumentValue* args, bool field = false)
		{
			int dot = encodedMember.IndexOf ('.');
			string member = encodedMember.Substring (0, dot), signature = encodedMember.Substring (dot + 1);
			var types = field ? new List<string> () : JniHandles.ParameterTypes (signature);
			var raw = new long [args == null ? 0 : types.Count];
			for (int i = 0; i < raw.Length; i++)
				raw [i] = args [i].raw;
			Array.Resize (ref raw, types.Count);
			JniJournal.Add (api, self == null ? IntPtr.Zero : self.PeerReference.Handle, name, member, signature, types, raw);
			// Nothing runs in Java: each call is only journaled. Primitive results are default
			// values. An object method yields a fresh handle of its declared return class, or zero
			// for strings and arrays. Every field read, even of an object field, yields a default
			// reference. The real members return what Java holds.
			return typeof (T) == typeof (JniObjectReference) && !field ? (T) (object) new JniObjectReference (JniHandles.Returned (signature)) : default (T);
		}

		void Set (string api, IJavaPeerable self, string encodedMember, long raw)
		{
			int dot = encodedMember.IndexOf ('.');
			string signature = encodedMember.Substring (dot + 1);
			JniJournal.Add (api, self.PeerReference.Handle, name, encodedMember.Substring (0, dot), signature, new[] { signature }, new[] { raw });
		}

		public sealed class JniInstanceMethods {
			readonly JniPeerMembers m;
			internal JniInstanceMethods (JniPeerMembers members) { m = members; }

			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				// Allocates a table entry of the peer's class, or of a subclass's Register name,
				// without running a constructor; the signature and parameters are ignored here,
				// whereas the real call creates the Java object.
				var cls = declaringType == m.ManagedPeerType ? m.name : JniHandles.ClassNameOf (declaringType);
				return new JniObjectReference (JniHandles.NewObject (cls, null));
			}

			public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
				var types = JniHandles.ParameterTypes (constructorSignature);
				var raw = new long [types.Count];
				for (int i = 0; parameters != null && i < raw.Length; i++)
					raw [i] = parameters [i].raw;
				var h = self.PeerReference.Handle;
				// The constructor only shows up in the journal as an <init> call; no Java code
				// runs.
				JniJournal.Add ("FinishCreateInstance", h, JniHandles.Get (h)?.ClassName ?? m.name, "<init>", constructorSignature, types, raw);
			}

			public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<int> ("InvokeVirtualVoidMethod", self, encodedMember, parameters);
			public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<bool> ("InvokeVirtualBooleanMethod", self, encodedMember, parameters);
			public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<int> ("InvokeVirtualInt32Method", self, encodedMember, parameters);
			public float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<float> ("InvokeVirtualSingleMethod", self, encodedMember, parameters);
			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<JniObjectReference> ("InvokeVirtualObjectMethod", self, encodedMember, parameters);
			public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<int> ("InvokeAbstractVoidMethod", self, encodedMember, parameters);
			public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<bool> ("InvokeAbstractBooleanMethod", self, encodedMember, parameters);
			public int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<int> ("InvokeAbstractInt32Method", self, encodedMember, parameters);
			public float InvokeAbstractSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<float> ("InvokeAbstractSingleMethod", self, encodedMember, parameters);
			public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<JniObjectReference> ("InvokeAbstractObjectMethod", self, encodedMember, parameters);
			public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => m.Record<int> ("InvokeNonvirtualInt32Method", self, encodedMember, parameters);
		}

		public sealed class JniStaticMethods {
			readonly JniPeerMembers m;
			internal JniStaticMethods (JniPeerMembers members) { m = members; }

			public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => m.Record<int> ("InvokeVoidMethod", null, encodedMember, parameters);
			public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => m.Record<bool> ("InvokeBooleanMethod", null, encodedMember, parameters);
			public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => m.Record<int> ("InvokeInt32Method", null, encodedMember, parameters);
			public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => m.Record<JniObjectReference> ("InvokeObjectMethod", null, encodedMember, parameters);
		}

		public sealed class JniInstanceFields {
			readonly JniPeerMembers m;
			internal JniInstanceFields (JniPeerMembers members) { m = members; }

			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => m.Record<bool> ("GetBooleanValue", self, encodedMember, null, true);
			public int GetInt32Value (string encodedMember, IJavaPeerable self) => m.Record<int> ("GetInt32Value", self, encodedMember, null, true);
			public long GetInt64Value (string encodedMember, IJavaPeerable self) => m.Record<long> ("GetInt64Value", self, encodedMember, null, true);
			public double GetDoubleValue (string encodedMember, IJavaPeerable self) => m.Record<double> ("GetDoubleValue", self, encodedMember, null, true);
			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => m.Record<JniObjectReference> ("GetObjectValue", self, encodedMember, null, true);

			/// <summary>
			/// Setting a field is only journaled, not stored, so a later Get*Value still returns a
			/// default value rather than what was set.
			/// </summary>
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) => m.Set ("SetValue", self, encodedMember, new JniArgumentValue (value).raw);
			public void SetValue (string encodedMember, IJavaPeerable self, int value) => m.Set ("SetValue", self, encodedMember, new JniArgumentValue (value).raw);
			public void SetValue (string encodedMember, IJavaPeerable self, long value) => m.Set ("SetValue", self, encodedMember, new JniArgumentValue (value).raw);
			public void SetValue (string encodedMember, IJavaPeerable self, double value) => m.Set ("SetValue", self, encodedMember, new JniArgumentValue (value).raw);
			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) => m.Set ("SetValue", self, encodedMember, (long) value.Handle);
		}

		public sealed class JniStaticFields {
			readonly JniPeerMembers m;
			internal JniStaticFields (JniPeerMembers members) { m = members; }

			public JniObjectReference GetObjectValue (string encodedMember) => m.Record<JniObjectReference> ("GetObjectValue", null, encodedMember, null, true);
		}
	}

	public static class EventHelper {
		public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null) {
				impl = creator ();
				implementor = new WeakReference (impl, true);
				setListener (impl);
			}
			add (impl);
		}

		public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null)
				return;
			remove (impl);
			if (empty (impl)) {
				unsetListener (impl);
				implementor = null;
				impl.Dispose ();
			}
		}
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class JavaTypeParametersAttribute : Attribute {
		public JavaTypeParametersAttribute (string[] typeParameters)
		{
		}
	}

	public static class TypeManager {
		static readonly List<KeyValuePair<string, Converter<string, Type>>> packages = new List<KeyValuePair<string, Converter<string, Type>>> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++)
					TypeManager.packages.Add (new KeyValuePair<string, Converter<string, Type>> (packages [i], lookups [i]));
		}

		internal static Type Resolve (string javaType)
		{
			int slash = javaType.LastIndexOf ('/');
			var package = slash < 0 ? "" : javaType.Substring (0, slash);
			lock (packages)
				foreach (var p in packages)
					if (p.Key == package)
						return p.Value (javaType);
			return null;
		}

		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			var prefix = javaType + ":";
			foreach (var m in mappings)
				if (m.StartsWith (prefix, StringComparison.Ordinal))
					return m.Substring (prefix.Length);
			return null;
		}
	}
}
