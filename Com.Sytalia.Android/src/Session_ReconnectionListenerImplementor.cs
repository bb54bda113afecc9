/*
 * Implements the reconnection listener in managed code as a Java-visible object. The constructor
 * creates the registered Java class and stores the sender; each callback copies its delegate field
 * and, if set, raises it with the sender and new EventArgs wrapping the Session; __IsEmpty reports
 * when both fields are null.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
		// The IReconnectionListenerImplementor type is not bound but a proxy type is generated.
		[global::Android.Runtime.Register ("mono/com/sytalia/android/Session_ReconnectionListenerImplementor")]
		internal sealed class IReconnectionListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.IReconnectionListener {

			object sender;

			public IReconnectionListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/Session_ReconnectionListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			public EventHandler<ReconnectedEventArgs> OnReconnectedHandler;
#pragma warning restore 0649

			public void OnReconnected (global::Com.Sytalia.Android.Session p0)
			{
				// Reading the field once into a local keeps a concurrent removal from nulling it
				// between check and call.
				var __h = OnReconnectedHandler;
				if (__h != null)
					__h (sender, new ReconnectedEventArgs (p0));
			}
#pragma warning disable 0649
			public EventHandler<ReconnectingEventArgs> OnReconnectingHandler;
#pragma warning restore 0649

			public void OnReconnecting (global::Com.Sytalia.Android.Session p0)
			{
				var __h = OnReconnectingHandler;
				if (__h != null)
					__h (sender, new ReconnectingEventArgs (p0));
			}

			internal static bool __IsEmpty (IReconnectionListenerImplementor value)
			{
				// True only when both reconnection handler fields are null.
				return value.OnReconnectedHandler == null && value.OnReconnectingHandler == null;
			}
		}
	}
}
