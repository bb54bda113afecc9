// Stands in for the device's Java VM behind Android.Runtime: a table of handles (objects, strings, arrays, classes, member ids) and a journal of the calls made into Java.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime {

	public sealed class JniCall {
		internal JniCall (string api, object target, string cls, string member, string signature, object[] arguments)
		{
			Api = api; Target = target; Class = cls; Member = member; Signature = signature; Arguments = arguments;
		}

		public string Api { get; }
		public object Target { get; }
		public string Class { get; }
		public string Member { get; }
		public string Signature { get; }
		public object[] Arguments { get; }

		public override string ToString ()
		{
			return Class + "." + Member + Signature + " (" + string.Join (", ", Arguments.Select (Format)) + ")";
		}

		static string Format (object value)
		{
			if (value == null)
				return "null";
			if (value is string s)
				return "\"" + s + "\"";
			if (value is IJavaObject o)
				return o.GetType ().Name + "@" + o.Handle.ToString ("x");
			if (value is IntPtr p)
				return "0x" + p.ToString ("x");
			if (value is IEnumerable e)
				return "[" + string.Join (", ", e.Cast<object> ().Select (Format)) + "]";
			return Convert.ToString (value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public static class JniJournal {
		static readonly List<JniCall> entries = new List<JniCall> ();

		public static IReadOnlyList<JniCall> Entries {
			get { lock (entries) return entries.ToArray (); }
		}

		public static void Clear ()
		{
			lock (entries) entries.Clear ();
		}

		internal static void Add (string api, IntPtr target, string cls, string member, string signature, IList<string> types, long[] raw)
		{
			var args = new object[raw.Length];
			for (int i = 0; i < raw.Length; i++)
				args [i] = JniHandles.Decode (types [i], raw [i]);
			var call = new JniCall (api, target == IntPtr.Zero ? null : JniHandles.Resolve (target), cls, member, signature, args);
			lock (entries) entries.Add (call);
		}
	}

	internal sealed class JniEntry {
		public string ClassName;
		public string Name;
		public string Signature;
		public object Value;
	}

	internal static class JniHandles {
		static readonly Dictionary<IntPtr, JniEntry> table = new Dictionary<IntPtr, JniEntry> ();
		static readonly Dictionary<string, IntPtr> ids = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type> ();
		static long next = 0x1000;

		internal static IntPtr Add (JniEntry entry)
		{
			lock (table) {
				var handle = new IntPtr (next += 8);
				table [handle] = entry;
				return handle;
			}
		}

		internal static JniEntry Get (IntPtr handle)
		{
			lock (table) return table.TryGetValue (handle, out var e) ? e : null;
		}

		internal static void Release (IntPtr handle)
		{
			// Only entries holding strings or arrays are dropped. Object, class and member entries
			// stay, so unlike a deleted JNI reference, a released object handle keeps working.
			lock (table)
				if (table.TryGetValue (handle, out var e) && e.Value is IEnumerable)
					table.Remove (handle);
		}

		internal static IntPtr Id (string key, Func<JniEntry> create)
		{
			lock (table) {
				if (!ids.TryGetValue (key, out var id))
					ids [key] = id = Add (create ());
				return id;
			}
		}

		internal static IntPtr Class (string name)
		{
			return Id (name, () => new JniEntry { ClassName = name });
		}

		internal static IntPtr Member (IntPtr cls, string name, string signature)
		{
			var c = Get (cls)?.ClassName;
			return Id (c + "." + name + signature, () => new JniEntry { ClassName = c, Name = name, Signature = signature });
		}

		internal static IntPtr NewObject (string className, object value)
		{
			return Add (new JniEntry { ClassName = className, Value = value });
		}

		// What a call into Java answers for its JNI signature's return type: a new object of that class (strings and arrays come back null).
		internal static IntPtr Returned (string signature)
		{
			var type = signature?.Substring (signature.IndexOf (')') + 1);
			return type == null || !type.StartsWith ("L") || type == "Ljava/lang/String;" ? IntPtr.Zero : NewObject (type.Substring (1, type.Length - 2), null);
		}

		internal static object Resolve (IntPtr handle)
		{
			var e = Get (handle);
			return e?.Value ?? (object) handle;
		}

		internal static void Bind (IntPtr handle, IJavaObject peer)
		{
			lock (table) {
				if (table.TryGetValue (handle, out var e))
					e.Value = peer;
				else
					table [handle] = new JniEntry { ClassName = ClassNameOf (peer.GetType ()), Value = peer };
			}
		}

		internal static void Unbind (IntPtr handle, IJavaObject peer)
		{
			lock (table)
				if (table.TryGetValue (handle, out var e) && e.Value == peer)
					e.Value = null;
		}

		internal static string ClassNameOf (Type type)
		{
			for (var t = type; t != null; t = t.BaseType) {
				var r = t.GetCustomAttribute<RegisterAttribute> (false);
				if (r != null)
					return r.Name;
			}
			return "java/lang/Object";
		}

		internal static bool IsInstance (IntPtr obj, string className)
		{
			var e = Get (obj);
			if (e == null)
				return false;
			// Class relations come from class names and from the Register attributes on the bound
			// peer's .NET base types and interfaces, not from Java's class hierarchy. An entry
			// with no bound peer is an instance only of its own class and java/lang/Object.
			if (e.ClassName == className || className == "java/lang/Object")
				return true;
			if (e.Value is IJavaObject peer) {
				var t = peer.GetType ();
				return t.GetInterfaces ().Concat (Bases (t)).Any (x => x.GetCustomAttribute<RegisterAttribute> (false)?.Name == className);
			}
			return false;
		}

		static IEnumerable<Type> Bases (Type t)
		{
			for (; t != null; t = t.BaseType)
				yield return t;
		}

		internal static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			// Apart from being handed to a new wrapper's constructor, transfer is ignored: no
			// reference is deleted or made global here.
			if (handle == IntPtr.Zero)
				return null;
			var e = Get (handle);
			if (e?.Value is IJavaObject peer)
				return (T) peer;
			var type = WrapperType (e?.ClassName, typeof (T));
			return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
		}

		static Type WrapperType (string className, Type wanted)
		{
			Type found = null;
			if (className != null) {
				lock (types) {
					if (!types.TryGetValue (className, out found)) {
						found = Java.Interop.TypeManager.Resolve (className) ?? AppDomain.CurrentDomain.GetAssemblies ().SelectMany (Loadable)
							.FirstOrDefault (t => !t.IsInterface && !t.IsAbstract && t.GetCustomAttribute<RegisterAttribute> (false)?.Name == className);
						types [className] = found;
					}
				}
			}
			if (found != null && !found.IsAbstract && wanted.IsAssignableFrom (found))
				return found;
			if (wanted.IsInterface || wanted.IsAbstract)
				return wanted.Assembly.GetType (wanted.FullName + "Invoker", true);
			return wanted;
		}

		static IEnumerable<Type> Loadable (Assembly a)
		{
			try {
				return a.GetTypes ();
			} catch (ReflectionTypeLoadException ex) {
				return ex.Types.Where (t => t != null);
			}
		}

		internal static List<string> ParameterTypes (string signature)
		{
			var list = new List<string> ();
			int i = signature.IndexOf ('(') + 1;
			while (i > 0 && i < signature.Length && signature [i] != ')') {
				int start = i;
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				i++;
				list.Add (signature.Substring (start, i - start));
			}
			return list;
		}

		internal static object Decode (string type, long raw)
		{
			switch (type) {
			case "Z": return (raw & 0xff) != 0;
			case "B": return (sbyte) raw;
			case "C": return (char) raw;
			case "S": return (short) raw;
			case "I": return (int) raw;
			case "J": return raw;
			case "F": return BitConverter.Int32BitsToSingle ((int) raw);
			case "D": return BitConverter.Int64BitsToDouble (raw);
			default: return raw == 0 ? null : Resolve (new IntPtr (raw));
			}
		}
	}
}
