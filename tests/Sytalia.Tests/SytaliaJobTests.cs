/*
 * Tests for the .NET binding of an Android library. Each test calls a binding member and reads the
 * last JNI call recorded in JniJournal, checking its class, JNI signature, target and arguments
 * with Jvm.Called. The tests then act as Java calling back: Callback runs an invoker's n_ handler
 * with the listener handle that a set*Listener call recorded, and the test asserts that the .NET
 * event got back the same wrapped objects. The constructor builds a Session and then clears the
 * journal, so a test sees only its own calls.
 */
using System;
using Android.Content;
using Android.Runtime;
using Com.Sytalia.Android;
using Xunit;
using static Sytalia.Tests.Jvm;

namespace Sytalia.Tests
{
	public class SytaliaJobTests
	{
		readonly Context context = new Context ();
		readonly Session session;

		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets a new Session and an empty
		/// journal.
		/// </summary>
		public SytaliaJobTests ()
		{
			session = new Session.Builder (context, "key", "sid").Build ();
			JniJournal.Clear ();
		}

		[Fact]
		public void Session_ConnectsAndRaisesSessionEvents ()
		{
			// A second builder is created after the journal was cleared, so its <init> is the last
			// entry.
			var builder = new Session.Builder (context, "key", "sid");
			Called (Last ("<init>"), "com/sytalia/android/Session$Builder", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", builder, context, "key", "sid");
			Session connected = null;
			Stream received = null;
			// Adding these handlers is what puts a setSessionListener entry in the cleared
			// journal, and Listener reads that entry below.
			session.Connected += (s, e) => connected = e.P0;
			session.StreamReceived += (s, e) => received = e.P1;
			session.Connect ("token");
			Called (Last ("connect"), "com/sytalia/android/Session", "(Ljava/lang/String;)V", session, "token");

			// The stream comes from Java with no .NET peer, so the event must wrap its handle into
			// this same Stream object for Assert.Same to pass.
			var stream = New<Stream> ("com/sytalia/android/Stream");
			var invoker = Invoker ("Session+ISessionListenerInvoker");
			// Callback puts IntPtr.Zero first in place of the JNIEnv, then the listener handle as
			// Java's this, then the session handle as the argument.
			Callback (invoker, "GetOnConnected_Lcom_sytalia_android_Session_Handler", Listener ("setSessionListener"), session.Handle);
			Callback (invoker, "GetOnStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Handler", Listener ("setSessionListener"), session.Handle, stream.Handle);
			Assert.Same (session, connected);
			Assert.Same (stream, received);
		}

		[Fact]
		public void Session_SendsAndReceivesSignals ()
		{
			var connection = New<Connection> ("com/sytalia/android/Connection");
			session.SendSignal ("chat", "hi");
			Called (Last ("sendSignal"), "com/sytalia/android/Session", "(Ljava/lang/String;Ljava/lang/String;)V", session, "chat", "hi");
			// This overload adds a Connection and a boolean, shown as "Z" in the JNI signature, so
			// it is logged with a different signature under the same member name.
			session.SendSignal ("chat", "hi", connection, true);
			Called (Last ("sendSignal"), "com/sytalia/android/Session", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;Z)V", session, "chat", "hi", connection, true);

			Session.SignalEventArgs signal = null;
			session.Signal += (s, e) => signal = e;
			Callback (Invoker ("Session+ISignalListenerInvoker"), "GetOnSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Handler",
				Listener ("setSignalListener"), session.Handle, JNIEnv.NewString ("chat"), JNIEnv.NewString ("hello"), connection.Handle);
			Assert.Equal ("chat", signal.P1);
			Assert.Equal ("hello", signal.P2);
			Assert.Same (connection, signal.P3);
		}

		[Fact]
		public void Publisher_PublishesCameraAndMicrophone ()
		{
			var kit = new PublisherKit (context);
			// The PublisherKit constructor must log exactly one <init> call whose target is the
			// new kit.
			Assert.Single (JniJournal.Entries, c => c.Member == "<init>" && c.Target == kit);
			var publisher = new Publisher (context, "cam");
			Called (Last ("<init>"), "com/sytalia/android/Publisher", "(Landroid/content/Context;Ljava/lang/String;)V", publisher, context, "cam");
			session.Publish (publisher);
			// A Publisher is passed to publish, whose JNI signature takes a PublisherKit. The
			// journal records the Publisher object itself.
			Called (Last ("publish"), "com/sytalia/android/Session", "(Lcom/sytalia/android/PublisherKit;)V", session, publisher);

			int camera = -1;
			Stream created = null;
			publisher.CameraChanged += (s, e) => camera = e.P1;
			publisher.StreamCreated += (s, e) => created = e.P1;
			var stream = New<Stream> ("com/sytalia/android/Stream");
			Callback (Invoker ("Publisher+ICameraListenerInvoker"), "GetOnCameraChanged_Lcom_sytalia_android_Publisher_IHandler", Listener ("setCameraListener"), publisher.Handle, 1);
			Callback (Invoker ("PublisherKit+IPublisherListenerInvoker"), "GetOnStreamCreated_Lcom_sytalia_android_PublisherKit_Lcom_sytalia_android_Stream_Handler", Listener ("setPublisherListener"), publisher.Handle, stream.Handle);
			Assert.Equal (1, camera);
			Assert.Same (stream, created);
		}

		[Fact]
		public void Subscriber_SubscribesToAStream ()
		{
			var stream = New<Stream> ("com/sytalia/android/Stream");
			var subscriber = new Subscriber (context, stream);
			Called (Last ("<init>"), "com/sytalia/android/Subscriber", "(Landroid/content/Context;Lcom/sytalia/android/Stream;)V", subscriber, context, stream);
			session.Subscribe (subscriber);
			Called (Last ("subscribe"), "com/sytalia/android/Session", "(Lcom/sytalia/android/SubscriberKit;)V", session, subscriber);

			string reason = null;
			subscriber.VideoDisabled += (s, e) => reason = e.P1;
			// The reason string "quality" comes from Java as a string handle and must reach the
			// VideoDisabled event as a .NET string.
			Callback (Invoker ("SubscriberKit+IVideoListenerInvoker"), "GetOnVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_Handler",
				Listener ("setVideoListener"), subscriber.Handle, JNIEnv.NewString ("quality"));
			Assert.Equal ("quality", reason);
			session.Unsubscribe (subscriber);
			Called (Last ("unsubscribe"), "com/sytalia/android/Session", "(Lcom/sytalia/android/SubscriberKit;)V", session, subscriber);
		}

		[Fact]
		public void Stream_ReadsMetadataAndItsChanges ()
		{
			var stream = New<Stream> ("com/sytalia/android/Stream");
			// Reading the Name property must make a single getName call with no arguments that
			// returns a Java string.
			_ = stream.Name;
			Called (Last ("getName"), "com/sytalia/android/Stream", "()Ljava/lang/String;", stream);

			Session.StreamHasAudioChangedEventArgs change = null;
			session.StreamHasAudioChanged += (s, e) => change = e;
			// The final "true" is the boolean (the Z in the handler name) that becomes change.P2.
			Callback (Invoker ("Session+IStreamPropertiesListenerInvoker"), "GetOnStreamHasAudioChanged_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_ZHandler",
				Listener ("setStreamPropertiesListener"), session.Handle, stream.Handle, true);
			Assert.Same (stream, change.P1);
			Assert.True (change.P2);
		}

		[Fact]
		public void Session_ReportsSytaliaErrors ()
		{
			var error = New<SytaliaError> ("com/sytalia/android/SytaliaError");
			_ = error.Message;
			// Message on this error must read through getMessage on the Java object.
			Called (Last ("getMessage"), "com/sytalia/android/SytaliaError", "()Ljava/lang/String;", error);

			SytaliaError raised = null;
			session.Error += (s, e) => raised = e.P1;
			Callback (Invoker ("Session+ISessionListenerInvoker"), "GetOnError_Lcom_sytalia_android_Session_Lcom_sytalia_android_SytaliaError_Handler",
				Listener ("setSessionListener"), session.Handle, error.Handle);
			Assert.Same (error, raised);
		}

		[Fact]
		public void AudioDeviceManager_InstallsACustomAudioDevice ()
		{
			var device = new TestAudioDevice ();
			Called (Last ("<init>"), "com/sytalia/android/BaseAudioDevice", "()V", device);
			AudioDeviceManager.AudioDevice = device;
			// setAudioDevice is static, so the recorded target is null and the device is the only
			// argument.
			Called (Last ("setAudioDevice"), "com/sytalia/android/AudioDeviceManager", "(Lcom/sytalia/android/BaseAudioDevice;)V", null, device);
			var settings = new BaseAudioDevice.AudioSettings (44100, 1);
			Called (Last ("<init>"), "com/sytalia/android/BaseAudioDevice$AudioSettings", "(II)V", settings, 44100, 1);
			// Setting the property must become a setSampleRate call with the int 48000.
			settings.SampleRate = 48000;
			Called (Last ("setSampleRate"), "com/sytalia/android/BaseAudioDevice$AudioSettings", "(I)V", settings, 48000);
			var bus = New<BaseAudioDevice.AudioBus> ("com/sytalia/android/BaseAudioDevice$AudioBus");
			// The null is cast so that the ByteBuffer overload is picked. The journal then records
			// null and 480 as the arguments.
			bus.WriteCaptureData ((Java.Nio.ByteBuffer) null, 480);
			Called (Last ("writeCaptureData"), "com/sytalia/android/BaseAudioDevice$AudioBus", "(Ljava/nio/ByteBuffer;I)V", bus, null, 480);

			// The handler comes from BaseAudioDevice itself, and device.Handle is Java's this, so
			// the call reaches the TestAudioDevice override. That override raises CapturerInits
			// from 0 to 1 and returns true.
			Assert.Equal (true, Callback (typeof (BaseAudioDevice), "GetInitCapturerHandler", device.Handle));
			Assert.Equal (1, device.CapturerInits);
		}

		[Fact]
		public void OtLogToken_LogsAndTakesJavaCalls ()
		{
			var token = new OtLog.LogToken ();
			Called (Last ("<init>"), "com/sytalia/android/OtLog$LogToken", "()V", token);
			token.W ("low battery");
			// W takes a params array, so the JNI signature ends in an Object array even when only
			// a message is given.
			Assert.Equal ("low battery", Last ("w").Arguments [0]);
			Assert.Equal ("(Ljava/lang/String;[Ljava/lang/Object;)V", Last ("w").Signature);

			var own = new TestToken ();
			// The Java call goes to the subclass override: E gets "failed" and an empty Java
			// array, and TestToken stores the message.
			Callback (typeof (OtLog.LogToken), "GetE_Ljava_lang_String_arrayLjava_lang_Object_Handler", own.Handle, JNIEnv.NewString ("failed"), JNIEnv.NewArray (new Java.Lang.Object [0]));
			Assert.Equal ("failed", own.Logged);
		}

		/// <summary>
		/// A subclass that records the message E gets, so a test can see that a call from Java
		/// reached .NET code.
		/// </summary>
		class TestToken : OtLog.LogToken
		{
			public string Logged;
			public override void E (string p0, params Java.Lang.Object[] p1) => Logged = p0;
		}

		/// <summary>
		/// An audio device whose InitCapturer counts its calls: the first call makes CapturerInits
		/// 1 and returns true. The other members return fixed values.
		/// </summary>
		class TestAudioDevice : BaseAudioDevice
		{
			public int CapturerInits;
			public override BaseAudioDevice.AudioSettings CaptureSettings => null;
			public override BaseAudioDevice.AudioSettings RenderSettings => null;
			public override int EstimatedCaptureDelay => 0;
			public override int EstimatedRenderDelay => 0;
			public override bool InitCapturer () => ++CapturerInits > 0;
			public override bool InitRenderer () => true;
			public override bool StartCapturer () => true;
			public override bool StartRenderer () => true;
			public override bool StopCapturer () => true;
			public override bool StopRenderer () => true;
			public override bool DestroyCapturer () => true;
			public override bool DestroyRenderer () => true;
			public override void OnPause () { }
			public override void OnResume () { }
		}
	}
}
