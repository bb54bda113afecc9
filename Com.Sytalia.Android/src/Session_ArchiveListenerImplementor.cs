/*
 * Implements the archive listener in managed code as a Java-visible object that raises managed
 * events. The constructor creates its registered Java class, lets the base own the reference and
 * stores the sender; each callback copies its delegate field and, when set, invokes it with the
 * sender and new EventArgs; __IsEmpty tells the event removal code when no handler remains.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
		// The IArchiveListenerImplementor type is not bound but a proxy type is generated.
		[global::Android.Runtime.Register ("mono/com/sytalia/android/Session_ArchiveListenerImplementor")]
		internal sealed class IArchiveListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.IArchiveListener {

			object sender;

			public IArchiveListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/Session_ArchiveListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			public EventHandler<ArchiveStartedEventArgs> OnArchiveStartedHandler;
#pragma warning restore 0649

			public void OnArchiveStarted (global::Com.Sytalia.Android.Session p0, string p1, string p2)
			{
				// Copying the field first means a handler removed on another thread between the
				// check and the call cannot cause a null invocation.
				var __h = OnArchiveStartedHandler;
				if (__h != null)
					__h (sender, new ArchiveStartedEventArgs (p0, p1, p2));
			}
#pragma warning disable 0649
			public EventHandler<ArchiveStoppedEventArgs> OnArchiveStoppedHandler;
#pragma warning restore 0649

			public void OnArchiveStopped (global::Com.Sytalia.Android.Session p0, string p1)
			{
				var __h = OnArchiveStoppedHandler;
				if (__h != null)
					__h (sender, new ArchiveStoppedEventArgs (p0, p1));
			}

			internal static bool __IsEmpty (IArchiveListenerImplementor value)
			{
				// True only when both archive handler fields are null; the event removal code then
				// unregisters the Java listener.
				return value.OnArchiveStartedHandler == null && value.OnArchiveStoppedHandler == null;
			}
		}
	}
}
