// Stands in for Android.Runtime.JNIEnv of Mono.Android: lookups and objects live in the handle table, calls into Java are journaled and return default values, or a new object of the class a method returns.
using System;
using System.Collections.Generic;

namespace Android.Runtime {

	public static unsafe class JNIEnv {

		public static IntPtr FindClass (string classname)
		{
			// Every name gets a handle, created on first use, even a name no Java class bears,
			// whereas the real lookup fails for an unknown class.
			return JniHandles.Class (classname);
		}

		public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (className);
			return cachedJniClassHandle;
		}

		/// <summary>
		/// Any name and signature yields an id, and instance and static lookups of the same name
		/// and signature share one id; the real lookups fail for members the class lacks.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => JniHandles.Member (kls, name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => JniHandles.Member (kls, name, signature);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => JniHandles.Member (kls, name, signature);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => JniHandles.Member (kls, name, signature);

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			var name = JniHandles.Get (jobject)?.ClassName;
			return name == null ? IntPtr.Zero : FindClass (name);
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			var name = JniHandles.Get (clazz)?.ClassName;
			return name != null && JniHandles.IsInstance (obj, name);
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			return JniHandles.Get (jobject)?.ClassName?.Replace ('/', '.');
		}

		/// <summary>
		/// Returns the same handle rather than a new global reference as JNI does; deleting either
		/// reference drops only string and array entries.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
		public static void DeleteGlobalRef (IntPtr jobject) => JniHandles.Release (jobject);
		public static void DeleteLocalRef (IntPtr jobject) => JniHandles.Release (jobject);

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			return value == null ? IntPtr.Zero : value.Handle;
		}

		// Objects: Start* allocates the Java object, Finish* runs (journals) its constructor.
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters)
			=> JniHandles.NewObject (JniHandles.ClassNameOf (type), null);
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters)
			=> JniHandles.NewObject (JniHandles.ClassNameOf (type), null);
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue[] constructorParameters)
			=> JniHandles.NewObject (jniClassName, null);
		/// <summary>
		/// Every Start* overload ignores the constructor id and parameters; a class handle that is
		/// not in the table gives an entry with no class name.
		/// </summary>
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
			=> JniHandles.NewObject (JniHandles.Get (jclass)?.ClassName, null);
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
			=> JniHandles.NewObject (JniHandles.Get (jclass)?.ClassName, null);

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
			=> Ctor ("FinishCreateInstance", instance, jniCtorSignature, Raw (constructorParameters));
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
			=> Ctor ("FinishCreateInstance", instance, jniCtorSignature, Raw (constructorParameters, jniCtorSignature));
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
			=> Call ("FinishCreateInstance", instance, constructorId, Raw (constructorParameters));
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
			=> Call ("FinishCreateInstance", instance, constructorId, constructorParameters);

		/// <summary>
		/// Each call is only journaled with its decoded arguments. No Java code runs and no Java
		/// exception can arise, and nonvirtual calls ignore their jclass.
		/// </summary>
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => Call ("CallVoidMethod", jobject, jmethod, (JValue*) null);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call ("CallVoidMethod", jobject, jmethod, parms);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call ("CallVoidMethod", jobject, jmethod, Raw (parms));
		/// <summary>
		/// Object methods return a fresh handle of the method's declared return class instead of
		/// what Java returns, or zero for strings, arrays and unknown method ids.
		/// </summary>
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => Call<IntPtr> ("CallObjectMethod", jobject, jmethod, null);
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<IntPtr> ("CallObjectMethod", jobject, jmethod, parms);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => Call<bool> ("CallBooleanMethod", jobject, jmethod, null);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<bool> ("CallBooleanMethod", jobject, jmethod, parms);
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => Call<int> ("CallIntMethod", jobject, jmethod, null);
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call<int> ("CallIntMethod", jobject, jmethod, parms);
		public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod) => Call<float> ("CallFloatMethod", jobject, jmethod, null);

		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call ("CallNonvirtualVoidMethod", jobject, jmethod, (JValue*) null);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call ("CallNonvirtualVoidMethod", jobject, jmethod, parms);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Call ("CallNonvirtualVoidMethod", jobject, jmethod, Raw (parms));
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<IntPtr> ("CallNonvirtualObjectMethod", jobject, jmethod, null);
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<IntPtr> ("CallNonvirtualObjectMethod", jobject, jmethod, parms);
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<bool> ("CallNonvirtualBooleanMethod", jobject, jmethod, null);
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<bool> ("CallNonvirtualBooleanMethod", jobject, jmethod, parms);
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<int> ("CallNonvirtualIntMethod", jobject, jmethod, null);
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call<int> ("CallNonvirtualIntMethod", jobject, jmethod, parms);
		public static float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call<float> ("CallNonvirtualFloatMethod", jobject, jmethod, null);

		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Call ("CallStaticVoidMethod", IntPtr.Zero, jmethod, parms);
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => Call<IntPtr> ("CallStaticObjectMethod", IntPtr.Zero, jmethod, null);
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			Call ("CallStaticObjectMethod", IntPtr.Zero, jmethod, Raw (parms));
			return JniHandles.Returned (JniHandles.Get (jmethod)?.Signature);
		}

		/// <summary>
		/// Field reads only journal and return default values, a zero handle for object fields.
		/// Field writes are journaled but not stored, so a later read does not see them.
		/// </summary>
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => Field<IntPtr> ("GetStaticObjectField", IntPtr.Zero, jfieldID);
		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => Field<IntPtr> ("GetObjectField", jobject, jfieldID);
		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) => Field<int> ("GetIntField", jobject, jfieldID);
		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) => Field<bool> ("GetBooleanField", jobject, jfieldID);
		public static double GetDoubleField (IntPtr jobject, IntPtr jfieldID) => Field<double> ("GetDoubleField", jobject, jfieldID);
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) => Set (jobject, jfieldID, new JValue (val));
		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) => Set (jobject, jfieldID, new JValue (val));
		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) => Set (jobject, jfieldID, new JValue (val));
		public static void SetField (IntPtr jobject, IntPtr jfieldID, double val) => Set (jobject, jfieldID, new JValue (val));

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var s = JniHandles.Get (value)?.Value as string;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				JniHandles.Release (value);
			return s;
		}

		public static IntPtr NewString (string text)
		{
			return text == null ? IntPtr.Zero : JniHandles.NewObject ("java/lang/String", text);
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (!(JniHandles.Get (array_ptr)?.Value is Array source))
				return null;
			var result = Array.CreateInstance (element_type, source.Length);
			Array.Copy (source, result, source.Length);
			if (transfer != JniHandleOwnership.DoNotTransfer)
				JniHandles.Release (array_ptr);
			return result;
		}

		public static IntPtr NewArray (byte[] array) => NewArray<byte> (array);

		public static IntPtr NewArray<T> (T[] array)
		{
			// The recorded class is [B for bytes. Any other element type gets [L plus the type's
			// Register name, or java/lang/Object when it has none. So an int[] is not recorded as
			// a Java int array, which the real NewArray would create.
			return array == null ? IntPtr.Zero : JniHandles.NewObject ("[" + Descriptor (typeof (T)), array.Clone ());
		}

		public static void CopyArray (IntPtr src, byte[] dest) => CopyArray<byte> (src, dest);

		public static void CopyArray<T> (IntPtr src, T[] dest)
		{
			if (dest != null && JniHandles.Get (src)?.Value is Array source)
				Array.Copy (source, dest, Math.Min (source.Length, dest.Length));
		}

		public static void CopyArray<T> (T[] src, IntPtr dest)
		{
			if (src != null && JniHandles.Get (dest)?.Value is Array target)
				Array.Copy (src, target, Math.Min (src.Length, target.Length));
		}

		static string Descriptor (Type t)
		{
			return t == typeof (byte) ? "B" : "L" + JniHandles.ClassNameOf (t) + ";";
		}

		static long[] Raw (JValue[] parms)
		{
			var raw = new long [parms == null ? 0 : parms.Length];
			for (int i = 0; i < raw.Length; i++)
				raw [i] = parms [i].raw;
			return raw;
		}

		static long[] Raw (JValue* parms, string signature)
		{
			var raw = new long [parms == null ? 0 : JniHandles.ParameterTypes (signature).Count];
			for (int i = 0; i < raw.Length; i++)
				raw [i] = parms [i].raw;
			return raw;
		}

		static void Ctor (string api, IntPtr instance, string signature, long[] raw)
		{
			var types = JniHandles.ParameterTypes (signature);
			JniJournal.Add (api, instance, JniHandles.Get (instance)?.ClassName, "<init>", signature, types, Fit (raw, types.Count));
		}

		static void Call (string api, IntPtr target, IntPtr jmethod, JValue* parms)
		{
			var m = JniHandles.Get (jmethod);
			Call (api, target, jmethod, Raw (parms, m?.Signature ?? "()"));
		}

		static void Call (string api, IntPtr target, IntPtr jmethod, long[] raw)
		{
			var m = JniHandles.Get (jmethod);
			var types = JniHandles.ParameterTypes (m?.Signature ?? "()");
			JniJournal.Add (api, target, m?.ClassName, m?.Name, m?.Signature, types, Fit (raw, types.Count));
		}

		static T Call<T> (string api, IntPtr target, IntPtr jmethod, JValue* parms)
		{
			Call (api, target, jmethod, parms);
			return typeof (T) == typeof (IntPtr) ? (T) (object) JniHandles.Returned (JniHandles.Get (jmethod)?.Signature) : default (T);
		}

		static T Field<T> (string api, IntPtr target, IntPtr jfield)
		{
			var f = JniHandles.Get (jfield);
			JniJournal.Add (api, target, f?.ClassName, f?.Name, f?.Signature, new string[0], new long[0]);
			return default (T);
		}

		static void Set (IntPtr target, IntPtr jfield, JValue value)
		{
			var f = JniHandles.Get (jfield);
			JniJournal.Add ("SetField", target, f?.ClassName, f?.Name, f?.Signature, new[] { f?.Signature }, new[] { value.raw });
		}

		static long[] Fit (long[] raw, int count)
		{
			if (raw.Length == count)
				return raw;
			Array.Resize (ref raw, count);
			return raw;
		}
	}
}
