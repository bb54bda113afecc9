// Example: an app goes live through the FENLAVIA.Xamarin.Agora binding on the Android runtime stand-in, then prints the stand-in's journal.
using System;
using Android.Content;
using Android.Runtime;
using FENLAVIA.Xamarin.Agora.Live;

namespace AgoraExample
{
	class EngineHandler : LiveEngineHandler
	{
	}

	class PublisherHandler : LivePublisherHandler
	{
		public override void OnStreamUrlPublished (string url)
		{
			Console.WriteLine ("stream published: " + url);
		}
	}

	static class Program
	{
		static void Main ()
		{
			var context = new Context ();
			var handler = new EngineHandler ();
			LiveEngine engine = LiveEngine.CreateLiveEngine (context, "example-app-id", handler);
			engine.JoinChannel (null, "example-channel", engine.LiveChannelConfig, 1001);
			var publisher = new LivePublisher (engine, new PublisherHandler ());
			publisher.SetVideoProfile (640, 360, 15, 800);
			publisher.Publish ();
			foreach (var call in JniJournal.Entries)
				Console.WriteLine (call);
		}
	}
}
