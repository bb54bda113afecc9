// Example: a video session through Com.Sytalia.Android on the Android runtime stand-in (stubs/Android), then the stand-in's journal of Java calls.
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Com.Sytalia.Android;

namespace SytaliaExample
{
	static class Program
	{
		static void Main ()
		{
			var context = new Context ();
			var session = new Session.Builder (context, "example-api-key", "example-session").Build ();
			session.Connected += (s, e) => Console.WriteLine ("event: connected");
			session.StreamReceived += (s, e) => {
				Console.WriteLine ("event: stream received");
				session.Subscribe (new Subscriber (context, e.P1));
			};
			session.Connect ("example-token");

			var publisher = new Publisher.Builder (context).Build ();
			session.Publish (publisher);

			// What Java does next: it reports the connection and a new stream to the listener the session set.
			var listener = (Session.ISessionListener) JniJournal.Entries.Last (c => c.Member == "setSessionListener").Arguments [0];
			var stream = Java.Lang.Object.GetObject<Stream> (JNIEnv.StartCreateInstance ("com/sytalia/android/Stream", "()V"), JniHandleOwnership.TransferLocalRef);
			listener.OnConnected (session);
			listener.OnStreamReceived (session, stream);

			Console.WriteLine ("journal:");
			foreach (var call in JniJournal.Entries)
				Console.WriteLine ("  " + call);
		}
	}
}
