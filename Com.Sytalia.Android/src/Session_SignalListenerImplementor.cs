/*
 * Implements the signal listener in managed code as a Java-visible object with one delegate field.
 * The constructor creates the registered Java class and stores the sender; OnSignalReceived copies
 * Handler and, if set, raises it with the sender and a SignalEventArgs of the four arguments.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
		// The ISignalListenerImplementor type is not bound but a proxy type is generated.
		[global::Android.Runtime.Register ("mono/com/sytalia/android/Session_SignalListenerImplementor")]
		internal sealed class ISignalListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.ISignalListener {

			object sender;

			public ISignalListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/Session_SignalListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			public EventHandler<SignalEventArgs> Handler;
#pragma warning restore 0649

			public void OnSignalReceived (global::Com.Sytalia.Android.Session p0, string p1, string p2, global::Com.Sytalia.Android.Connection p3)
			{
				// The local copy keeps a concurrent removal from nulling the delegate between the
				// check and the call.
				var __h = Handler;
				if (__h != null)
					__h (sender, new SignalEventArgs (p0, p1, p2, p3));
			}

			internal static bool __IsEmpty (ISignalListenerImplementor value)
			{
				// With a single field, emptiness is just a null Handler.
				return value.Handler == null;
			}
		}
	}
}
