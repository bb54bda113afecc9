/*
 * Implements the connection listener in managed code as a Java-visible object. Its constructor
 * creates the registered Java class, hands the local reference to the base and keeps the sender;
 * the two callbacks copy their delegate fields and, if non-null, raise them with the sender and
 * fresh EventArgs. __IsEmpty reports when both fields are null so the event removal code can
 * unregister the listener.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
		// The IConnectionListenerImplementor type is not bound but a proxy type is generated.
		[global::Android.Runtime.Register ("mono/com/sytalia/android/Session_ConnectionListenerImplementor")]
		internal sealed class IConnectionListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.IConnectionListener {

			object sender;

			public IConnectionListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/Session_ConnectionListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			public EventHandler<ConnectionCreatedEventArgs> OnConnectionCreatedHandler;
#pragma warning restore 0649

			public void OnConnectionCreated (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Connection p1)
			{
				// The local copy keeps a concurrent removal from nulling the delegate between the
				// check and the call.
				var __h = OnConnectionCreatedHandler;
				if (__h != null)
					__h (sender, new ConnectionCreatedEventArgs (p0, p1));
			}
#pragma warning disable 0649
			public EventHandler<ConnectionDestroyedEventArgs> OnConnectionDestroyedHandler;
#pragma warning restore 0649

			public void OnConnectionDestroyed (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Connection p1)
			{
				var __h = OnConnectionDestroyedHandler;
				if (__h != null)
					__h (sender, new ConnectionDestroyedEventArgs (p0, p1));
			}

			internal static bool __IsEmpty (IConnectionListenerImplementor value)
			{
				// True only when neither connection event has a handler left.
				return value.OnConnectionCreatedHandler == null && value.OnConnectionDestroyedHandler == null;
			}
		}
	}
}
