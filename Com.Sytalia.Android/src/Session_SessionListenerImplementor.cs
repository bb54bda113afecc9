/*
 * Implements the five-method session listener in managed code as a Java-visible object. The
 * constructor creates the registered Java class, lets the base own the reference and stores the
 * sender; each callback copies its delegate field and, when set, invokes it with the sender and
 * new EventArgs built from the Java arguments. __IsEmpty reports when all five delegate fields are
 * null, which is the only case in which the event removal code unregisters the listener.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
		// The ISessionListenerImplementor type is not bound but a proxy type is generated.
		[global::Android.Runtime.Register ("mono/com/sytalia/android/Session_SessionListenerImplementor")]
		internal sealed class ISessionListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.ISessionListener {

			object sender;

			public ISessionListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/Session_SessionListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			public EventHandler<ConnectedEventArgs> OnConnectedHandler;
#pragma warning restore 0649

			public void OnConnected (global::Com.Sytalia.Android.Session p0)
			{
				// Copying the field first means a handler removed on another thread between the
				// check and the call cannot cause a null invocation.
				var __h = OnConnectedHandler;
				if (__h != null)
					__h (sender, new ConnectedEventArgs (p0));
			}
#pragma warning disable 0649
			public EventHandler<DisconnectedEventArgs> OnDisconnectedHandler;
#pragma warning restore 0649

			public void OnDisconnected (global::Com.Sytalia.Android.Session p0)
			{
				var __h = OnDisconnectedHandler;
				if (__h != null)
					__h (sender, new DisconnectedEventArgs (p0));
			}
#pragma warning disable 0649
			public EventHandler<ErrorEventArgs> OnErrorHandler;
#pragma warning restore 0649

			public void OnError (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				var __h = OnErrorHandler;
				// A null field means no Error handler is attached, and the callback then does
				// nothing.
				if (__h != null)
					__h (sender, new ErrorEventArgs (p0, p1));
			}
#pragma warning disable 0649
			public EventHandler<StreamDroppedEventArgs> OnStreamDroppedHandler;
#pragma warning restore 0649

			public void OnStreamDropped (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1)
			{
				var __h = OnStreamDroppedHandler;
				if (__h != null)
					__h (sender, new StreamDroppedEventArgs (p0, p1));
			}
#pragma warning disable 0649
			public EventHandler<StreamReceivedEventArgs> OnStreamReceivedHandler;
#pragma warning restore 0649

			public void OnStreamReceived (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1)
			{
				var __h = OnStreamReceivedHandler;
				if (__h != null)
					__h (sender, new StreamReceivedEventArgs (p0, p1));
			}

			internal static bool __IsEmpty (ISessionListenerImplementor value)
			{
				// Requires all five fields null. Example: with only OnErrorHandler set, this
				// returns false and the listener stays registered; once that handler is removed it
				// returns true.
				return value.OnConnectedHandler == null && value.OnDisconnectedHandler == null && value.OnErrorHandler == null && value.OnStreamDroppedHandler == null && value.OnStreamReceivedHandler == null;
			}
		}
	}
}
