// Test helpers: read the runtime stand-in's journal and make the calls Java would make into the library.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Com.Sytalia.Android;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Sytalia.Tests
{
	static class Jvm
	{
		public static JniCall Last (string member) => JniJournal.Entries.Last (c => c.Member == member);

		public static void Called (JniCall call, string cls, string signature, object target, params object[] args)
		{
			Assert.Equal (cls, call.Class);
			Assert.Equal (signature, call.Signature);
			Assert.Same (target, call.Target);
			Assert.Equal (args, call.Arguments);
		}

		// A Java object with no .NET peer yet, as Java would hand it over.
		public static T New<T> (string cls) where T : class, IJavaObject
			=> global::Java.Lang.Object.GetObject<T> (JNIEnv.StartCreateInstance (cls, "()V"), JniHandleOwnership.TransferLocalRef);

		public static IntPtr Listener (string setter) => ((IJavaObject) Last (setter).Arguments [0]).Handle;

		public static Type Invoker (string name) => typeof (Session).Assembly.GetType ("Com.Sytalia.Android." + name, true);

		// Runs the n_ callback that the named Get*Handler registers, as the runtime does when Java calls it.
		public static object Callback (Type type, string handler, params object[] args)
		{
			var d = (Delegate) type.GetMethod (handler, BindingFlags.NonPublic | BindingFlags.Static).Invoke (null, null);
			return d.DynamicInvoke (new object[] { IntPtr.Zero }.Concat (args).ToArray ());
		}
	}
}
