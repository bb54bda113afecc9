// Tests: each job of the FENLAVIA.Xamarin.Agora binding reaches the Android runtime stand-in with the right Java class, member, signature and arguments, and Java's calls into the binding reach the .NET side.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Runtime;
using Android.Views;
using FENLAVIA.Xamarin.Agora;
using FENLAVIA.Xamarin.Agora.GL;
using FENLAVIA.Xamarin.Agora.Live;
using FENLAVIA.Xamarin.Agora.Live.Impl;
using FENLAVIA.Xamarin.Agora.Utils;
using FENLAVIA.Xamarin.Agora.Video;
using Xunit;

namespace Agora.Tests
{
	/// <summary>
	/// Each test calls the binding from .NET and checks, with Expect, the JNI call that the call
	/// leaves in JniJournal. Where the binding also takes calls from Java, the test then drives
	/// that call with FromJava into one of the recording subclasses at the end of this class and
	/// checks what the override stored.
	/// </summary>
	public class AgoraJobsTests
	{
		public AgoraJobsTests ()
		{
			// xUnit builds a new instance of this class for every test, so clearing here gives
			// each test an empty journal; without it, Expect could match an entry that an earlier
			// test left for the same member.
			JniJournal.Clear ();
		}

		[Fact]
		public void LiveEngine_IsCreatedJoinsAChannelAndTakesJavaCalls ()
		{
			var context = new Context ();
			var handler = new EngineHandler ();
			// CreateLiveEngine is a static factory, so its call is journaled as
			// InvokeObjectMethod, with the full Java signature and the three arguments as given.
			LiveEngine.CreateLiveEngine (context, "app-id", handler);
			Expect ("InvokeObjectMethod", "io/agora/live/LiveEngine", "createLiveEngine", "(Landroid/content/Context;Ljava/lang/String;Lio/agora/live/LiveEngineHandler;)Lio/agora/live/LiveEngine;", context, "app-id", handler);

			// Building the recording subclass still journals the constructor under the
			// LiveEngineImpl class name and its <init> signature, with the same three arguments.
			var engine = new RecordingEngine (context, "app-id", handler);
			Expect ("FinishCreateInstance", "io/agora/live/impl/LiveEngineImpl", "<init>", "(Landroid/content/Context;Ljava/lang/String;Lio/agora/live/LiveEngineHandler;)V", context, "app-id", handler);
			engine.LeaveChannel ();
			Expect ("InvokeVirtualInt32Method", "io/agora/live/impl/LiveEngineImpl", "leaveChannel", "()I");

			// Java's joinChannel reaches the override in RecordingEngine. After engine.Handle come
			// JNI handles for the two strings, IntPtr.Zero for a null LiveChannelConfig and the
			// int 7, which the binding turns back into "token", "room", null and 7.
			var result = FromJava (typeof (LiveEngineImpl), "joinChannel", "(Ljava/lang/String;Ljava/lang/String;Lio/agora/live/LiveChannelConfig;I)I", engine.Handle, JNIEnv.NewString ("token"), JNIEnv.NewString ("room"), IntPtr.Zero, 7);
			Assert.Equal ("token/room/7", engine.Joined);
			// The value FromJava returns is the override's 1, not what base.JoinChannel gave, so
			// it shows that the result comes from the .NET override.
			Assert.Equal (1, result);
			// This entry is the one that base.JoinChannel journals from inside the override, so it
			// shows the override still reaches Java with the converted arguments, the null config
			// included.
			Expect ("InvokeVirtualInt32Method", "io/agora/live/impl/LiveEngineImpl", "joinChannel", "(Ljava/lang/String;Ljava/lang/String;Lio/agora/live/LiveChannelConfig;I)I", "token", "room", null, 7);

			// The handler object is made by Java and only wrapped here; SetLiveHandler on it is
			// expected under InvokeAbstractVoidMethod rather than as a virtual call.
			var rtcHandler = Java.Lang.Object.GetObject<LiveEngineImpl.RtcEngineHandler> (JavaObject ("io/agora/live/impl/LiveEngineImpl$RtcEngineHandler"), JniHandleOwnership.TransferLocalRef);
			rtcHandler.SetLiveHandler (handler);
			Expect ("InvokeAbstractVoidMethod", "io/agora/live/impl/LiveEngineImpl$RtcEngineHandler", "setLiveHandler", "(Lio/agora/live/LiveEngineHandler;)V", handler);
			// This only checks that an RtcEngine wrapper can be made over a Java object of that
			// class; no call is made on it.
			Assert.NotNull (Java.Lang.Object.GetObject<RtcEngine> (JavaObject ("io/agora/rtc/RtcEngine"), JniHandleOwnership.TransferLocalRef));
		}

		[Fact]
		public void LivePublisher_PublishesWithItsSettingsAndHearsJava ()
		{
			var engine = new LiveEngineImpl (new Context (), "app-id", new EngineHandler ());
			var handler = new PublisherHandler ();
			var publisher = new LivePublisher (engine, handler);
			// The journal stores the engine and handler objects themselves as arguments, so they
			// are compared with the very instances passed in.
			Expect ("FinishCreateInstance", "io/agora/live/LivePublisher", "<init>", "(Lio/agora/live/LiveEngine;Lio/agora/live/LivePublisherHandler;)V", engine, handler);
			publisher.Publish ();
			Expect ("InvokeVirtualVoidMethod", "io/agora/live/LivePublisher", "publish", "()V");

			// The transcoding, inject-stream and image objects come from Java, as the binding
			// would receive them, and each must appear as the argument of its own call.
			var transcoding = Java.Lang.Object.GetObject<LiveTranscoding> (JavaObject ("io/agora/rtc/live/LiveTranscoding"), JniHandleOwnership.TransferLocalRef);
			publisher.SetLiveTranscoding (transcoding);
			Expect ("InvokeVirtualInt32Method", "io/agora/live/LivePublisher", "setLiveTranscoding", "(Lio/agora/rtc/live/LiveTranscoding;)I", transcoding);
			var inject = Java.Lang.Object.GetObject<LiveInjectStreamConfig> (JavaObject ("io/agora/rtc/live/LiveInjectStreamConfig"), JniHandleOwnership.TransferLocalRef);
			publisher.AddInjectStreamUrl ("rtmp://in", inject);
			Expect ("InvokeVirtualInt32Method", "io/agora/live/LivePublisher", "addInjectStreamUrl", "(Ljava/lang/String;Lio/agora/rtc/live/LiveInjectStreamConfig;)I", "rtmp://in", inject);
			var image = Java.Lang.Object.GetObject<AgoraImage> (JavaObject ("io/agora/rtc/video/AgoraImage"), JniHandleOwnership.TransferLocalRef);
			publisher.AddVideoWatermark (image);
			Expect ("InvokeVirtualVoidMethod", "io/agora/live/LivePublisher", "addVideoWatermark", "(Lio/agora/rtc/video/AgoraImage;)V", image);

			// Java reports the published URL on the handler's handle; the string arrives as a JNI
			// string handle, and PublisherHandler's override stores it as a .NET string.
			FromJava (typeof (LivePublisherHandler), "onStreamUrlPublished", "(Ljava/lang/String;)V", handler.Handle, JNIEnv.NewString ("rtmp://out"));
			Assert.Equal ("rtmp://out", handler.Published);
		}

		[Fact]
		public void LiveSubscriber_SubscribesAStreamAndTakesJavaCalls ()
		{
			var engine = new LiveEngineImpl (new Context (), "app-id", new EngineHandler ());
			var handler = new SubscriberHandler ();
			// RecordingSubscriber overrides Unsubscribe without calling base, so the FromJava call
			// below leaves no journal entry, and only its field shows that the call arrived.
			var subscriber = new RecordingSubscriber (engine, handler);
			Expect ("FinishCreateInstance", "io/agora/live/LiveSubscriber", "<init>", "(Lio/agora/live/LiveEngine;Lio/agora/live/LiveSubscriberHandler;)V", engine, handler);
			var view = new SurfaceView (new Context ());
			// The five arguments follow the signature (IILandroid/view/SurfaceView;II)V in order:
			// the ints 42 and 3, the view, then 1 and 0.
			subscriber.Subscribe (42, 3, view, 1, 0);
			Expect ("InvokeVirtualVoidMethod", "io/agora/live/LiveSubscriber", "subscribe", "(IILandroid/view/SurfaceView;II)V", 42, 3, view, 1, 0);

			var rtcStats = Java.Lang.Object.GetObject<IRtcEngineEventHandler.RtcStats> (JavaObject ("io/agora/rtc/IRtcEngineEventHandler$RtcStats"), JniHandleOwnership.TransferLocalRef);
			// The LiveStats is built only for the constructor call it journals; the object itself
			// is not kept.
			new LiveStats (rtcStats);
			Expect ("FinishCreateInstance", "io/agora/live/LiveStats", "<init>", "(Lio/agora/rtc/IRtcEngineEventHandler$RtcStats;)V", rtcStats);

			FromJava (typeof (LiveSubscriber), "unsubscribe", "(I)V", subscriber.Handle, 42);
			Assert.Equal (42, subscriber.Unsubscribed);
			Assert.NotNull (Java.Lang.Object.GetObject<LiveSubscriberHandler> (JavaObject ("io/agora/live/LiveSubscriberHandler"), JniHandleOwnership.TransferLocalRef));
		}

		[Fact]
		public void PublisherConfigurationBuilder_SetsValuesAndTakesJavaCalls ()
		{
			var builder = new RecordingBuilder ();
			Expect ("FinishCreateInstance", "io/agora/rtc/PublisherConfiguration$Builder", "<init>", "()V");
			// Each setter returns the builder, so it is journaled as InvokeVirtualObjectMethod
			// with a Builder return type in its signature; Build's signature returns
			// PublisherConfiguration instead.
			builder.Owner (true);
			Expect ("InvokeVirtualObjectMethod", "io/agora/rtc/PublisherConfiguration$Builder", "owner", "(Z)Lio/agora/rtc/PublisherConfiguration$Builder;", true);
			builder.Size (640, 480);
			Expect ("InvokeVirtualObjectMethod", "io/agora/rtc/PublisherConfiguration$Builder", "size", "(II)Lio/agora/rtc/PublisherConfiguration$Builder;", 640, 480);
			builder.Build ();
			Expect ("InvokeVirtualObjectMethod", "io/agora/rtc/PublisherConfiguration$Builder", "build", "()Lio/agora/rtc/PublisherConfiguration;");

			// Java's frameRate reaches RecordingBuilder.FrameRate, which returns this, so the
			// boxed IntPtr that FromJava returns must equal builder.Handle.
			var result = FromJava (typeof (PublisherConfiguration.Builder), "frameRate", "(I)Lio/agora/rtc/PublisherConfiguration$Builder;", builder.Handle, 15);
			Assert.Equal (15, builder.FrameRateSet);
			Assert.Equal (builder.Handle, (IntPtr) result);
		}

		[Fact]
		public void VideoCapture_IsMadeByTheFactoryDrivenAndTakesJavaCalls ()
		{
			var context = new Context ();
			// The J in the signature is a Java long, so 99 is passed as 99L and expected as a
			// long.
			VideoCaptureFactory.CreateVideoCapture (1, context, 99L);
			Expect ("InvokeObjectMethod", "io/agora/rtc/video/VideoCaptureFactory", "createVideoCapture", "(ILandroid/content/Context;J)Lio/agora/rtc/video/VideoCapture;", 1, context, 99L);

			// Calls on VideoCapture are expected as InvokeAbstractInt32Method, unlike
			// LivePublisher's calls, which are expected as InvokeVirtual ones.
			var capture = Java.Lang.Object.GetObject<VideoCapture> (JavaObject ("io/agora/rtc/video/VideoCapture"), JniHandleOwnership.TransferLocalRef);
			capture.StartCapture (640, 480, 30);
			Expect ("InvokeAbstractInt32Method", "io/agora/rtc/video/VideoCapture", "startCapture", "(III)I", 640, 480, 30);
			capture.SetExposure (0.25f, 0.5f, true);
			Expect ("InvokeAbstractInt32Method", "io/agora/rtc/video/VideoCapture", "setExposure", "(FFZ)I", 0.25f, 0.5f, true);

			// RecordingCamera wraps a Java-made object through its handle instead of creating a
			// new one.
			var camera = new RecordingCamera (JavaObject ("io/agora/rtc/video/VideoCaptureCamera2"));
			// setZoom from Java returns the override's 3, and the 2.5f argument it received is
			// kept in Zoom.
			Assert.Equal (3, FromJava (typeof (VideoCaptureCamera2), "setZoom", "(F)I", camera.Handle, 2.5f));
			Assert.Equal (2.5f, camera.Zoom);
		}

		[Fact]
		public void MediaCodecVideoEncoder_AnswersQueriesAndPassesErrorsToTheCallback ()
		{
			// Reading the property makes the static boolean call; only the call is checked, not
			// the value returned.
			var supported = MediaCodecVideoEncoder.IsH264HwSupported;
			Expect ("InvokeBooleanMethod", "io/agora/rtc/video/MediaCodecVideoEncoder", "isH264HwSupported", "()Z");
			var callback = new ErrorCallback ();
			MediaCodecVideoEncoder.SetErrorCallback (callback);
			Expect ("InvokeVoidMethod", "io/agora/rtc/video/MediaCodecVideoEncoder", "setErrorCallback", "(Lio/agora/rtc/video/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback;)V", callback);

			// The call goes through the interface's registered connector with callback.Handle as
			// the target, and it reaches ErrorCallback's method with code 7.
			FromJava (typeof (MediaCodecVideoEncoder.IMediaCodecVideoEncoderErrorCallback), "onMediaCodecVideoEncoderCriticalError", "(I)V", callback.Handle, 7);
			Assert.Equal (7, callback.Code);
		}

		[Fact]
		public void YuvUtils_ConvertsI420BuffersAndBytes ()
		{
			var buffer = new I420Buffer ();
			// Both Yuv420toNV21 overloads have the same Java name, so Expect tells them apart by
			// signature: one takes VideoFrame$I420Buffer and the other takes [B.
			YuvUtils.Yuv420toNV21 (buffer, 4, 2);
			Expect ("InvokeObjectMethod", "io/agora/rtc/utils/YuvUtils", "yuv420toNV21", "(Lio/agora/rtc/gl/VideoFrame$I420Buffer;II)[B", buffer, 4, 2);
			var data = new byte[] { 1, 2, 3 };
			YuvUtils.Yuv420toNV21 (data, 4, 2);
			Expect ("InvokeObjectMethod", "io/agora/rtc/utils/YuvUtils", "yuv420toNV21", "([BII)[B", data, 4, 2);
		}

		[Fact]
		public void ThreadUtils_RunsABlockingOperationThatJavaCallsBack ()
		{
			var operation = new BlockingOperation ();
			// ExecuteUninterruptibly is only journaled. Run is called afterwards through FromJava,
			// so Ran being true shows that the interface callback reaches the .NET object, not
			// that ExecuteUninterruptibly ran it.
			ThreadUtils.ExecuteUninterruptibly (operation);
			Expect ("InvokeVoidMethod", "io/agora/rtc/utils/ThreadUtils", "executeUninterruptibly", "(Lio/agora/rtc/utils/ThreadUtils$BlockingOperation;)V", operation);

			FromJava (typeof (ThreadUtils.IBlockingOperation), "run", "()V", operation.Handle);
			Assert.True (operation.Ran);
		}

		[Fact]
		public void VideoCompositingLayoutBuilder_BuildsALayoutFromRegions ()
		{
			// Both constructors take no arguments, so their entries are expected with an empty
			// argument list.
			var builder = new VideoCompositingLayout.Builder ();
			Expect ("FinishCreateInstance", "io/agora/rtc/video/VideoCompositingLayout$Builder", "<init>", "()V");
			var region = new VideoCompositingLayout.Region ();
			Expect ("FinishCreateInstance", "io/agora/rtc/video/VideoCompositingLayout$Region", "<init>", "()V");
			builder.SetCanvas (640, 360, "#000000");
			Expect ("InvokeVirtualObjectMethod", "io/agora/rtc/video/VideoCompositingLayout$Builder", "setCanvas", "(IILjava/lang/String;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", 640, 360, "#000000");
			builder.AddWindow (region);
			Expect ("InvokeVirtualObjectMethod", "io/agora/rtc/video/VideoCompositingLayout$Builder", "addWindow", "(Lio/agora/rtc/video/VideoCompositingLayout$Region;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", region);
			builder.Create ();
			Expect ("InvokeVirtualObjectMethod", "io/agora/rtc/video/VideoCompositingLayout$Builder", "create", "()Lio/agora/rtc/video/VideoCompositingLayout;");
		}

		[Fact]
		public void ConstantsEnums_AreLookedUpInJava ()
		{
			// ValueOf and GetValue are static calls that take the constant's name and the constant
			// itself. Default is read as a static field and journaled as GetObjectValue, with the
			// field's type in place of a method signature.
			Constants.AudioProfile.ValueOf ("MUSIC_STANDARD");
			Expect ("InvokeObjectMethod", "io/agora/rtc/Constants$AudioProfile", "valueOf", "(Ljava/lang/String;)Lio/agora/rtc/Constants$AudioProfile;", "MUSIC_STANDARD");
			var profile = Java.Lang.Object.GetObject<Constants.AudioProfile> (JavaObject ("io/agora/rtc/Constants$AudioProfile"), JniHandleOwnership.TransferLocalRef);
			Constants.AudioProfile.GetValue (profile);
			Expect ("InvokeInt32Method", "io/agora/rtc/Constants$AudioProfile", "getValue", "(Lio/agora/rtc/Constants$AudioProfile;)I", profile);
			// The property read is assigned only so it can stand as a statement; its value is not
			// checked.
			var unused = Constants.AudioProfile.Default;
			Expect ("GetObjectValue", "io/agora/rtc/Constants$AudioProfile", "DEFAULT", "Lio/agora/rtc/Constants$AudioProfile;");
		}

		// A Java object that no .NET code made, as Java would hand it over.
		static IntPtr JavaObject (string className)
		{
			// Only StartCreateInstance is called, with a no-argument constructor signature. The
			// raw handle is returned for the caller to wrap with GetObject or with an (IntPtr,
			// JniHandleOwnership) constructor under TransferLocalRef.
			return JNIEnv.StartCreateInstance (className, "()V");
		}

		static void Expect (string api, string className, string member, string signature, params object[] arguments)
		{
			// This takes the latest entry with this class, member and signature, so an earlier
			// call to the same member is passed over. After FromJava joinChannel, for example, it
			// finds the base call that the override made.
			var call = JniJournal.Entries.LastOrDefault (c => c.Class == className && c.Member == member && c.Signature == signature);
			// This is checked first, so a missing call fails with the member named rather than
			// with a null dereference on the next line.
			Assert.True (call != null, "no call to " + className + "." + member + signature);
			Assert.Equal (api, call.Api);
			// Arguments are compared as boxed values, in order and by type, so an int 99 would not
			// match a journaled 99L; a call with no arguments must match an empty list.
			Assert.Equal (arguments, call.Arguments);
		}

		// Calls the binding as Java would: through the handler that the member's Register connector names.
		static object FromJava (Type type, string javaName, string signature, params object[] arguments)
		{
			// Only members declared on the given type itself are searched, so tests pass the
			// declaring binding type (LivePublisherHandler, not PublisherHandler). First throws,
			// and the test fails, when no Register attribute with three arguments has this Java
			// name and signature.
			var register = type.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.SelectMany (m => m.GetCustomAttributesData ())
				.First (a => a.AttributeType == typeof (RegisterAttribute) && a.ConstructorArguments.Count == 3
					&& (string) a.ConstructorArguments [0].Value == javaName && (string) a.ConstructorArguments [1].Value == signature);
			// The third argument is the connector, a static method name that may be followed by
			// ':' and an assembly-qualified type holding that method. "GetXHandler" alone is
			// looked up on type, while in "GetXHandler:Ns.Outer/Inner, Asm" the part before the
			// comma names the type, with '/' turned into '+', the reflection form of a nested
			// type.
			var connector = ((string) register.ConstructorArguments [2].Value).Split (':');
			var declaring = connector.Length == 1 ? type : type.Assembly.GetType (connector [1].Split (',') [0].Replace ('/', '+'), true);
			// The connector method takes no arguments and returns the delegate that Java's native
			// call would invoke.
			var handler = (Delegate) declaring.GetMethod (connector [0], BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke (null, null);
			// IntPtr.Zero is put first as the JNI environment pointer, followed by the arguments,
			// which begin with the target's handle for instance members. The delegate's result is
			// returned boxed, or as null for a void method.
			return handler.DynamicInvoke (new object[] { IntPtr.Zero }.Concat (arguments).ToArray ());
		}

		/// <summary>
		/// This empty subclass gives the tests a LiveEngineHandler instance to pass in and to find
		/// again among the journaled arguments.
		/// </summary>
		class EngineHandler : LiveEngineHandler
		{
		}

		/// <summary>
		/// It stores what Java's joinChannel delivered and returns 1, so the test can tell the
		/// override's result apart from the base call's.
		/// </summary>
		class RecordingEngine : LiveEngineImpl
		{
			public string Joined;

			public RecordingEngine (Context context, string appId, LiveEngineHandler handler) : base (context, appId, handler)
			{
			}

			public override int JoinChannel (string token, string channel, LiveChannelConfig config, int uid)
			{
				Joined = token + "/" + channel + "/" + uid;
				// The base call is kept so that the JNI call is journaled as well; its result is
				// discarded.
				base.JoinChannel (token, channel, config, uid);
				return 1;
			}
		}

		class PublisherHandler : LivePublisherHandler
		{
			public string Published;

			public override void OnStreamUrlPublished (string url)
			{
				Published = url;
			}
		}

		class SubscriberHandler : LiveSubscriberHandler
		{
		}

		/// <summary>
		/// It records the uid that Java sends and never calls base.
		/// </summary>
		class RecordingSubscriber : LiveSubscriber
		{
			public int Unsubscribed;

			public RecordingSubscriber (LiveEngine engine, LiveSubscriberHandler handler) : base (engine, handler)
			{
			}

			public override void Unsubscribe (int uid)
			{
				Unsubscribed = uid;
			}
		}

		class RecordingBuilder : PublisherConfiguration.Builder
		{
			public int FrameRateSet;

			/// <summary>
			/// This stores fps and returns this, so the handle that goes back to Java can be
			/// compared with builder.Handle.
			/// </summary>
			public override PublisherConfiguration.Builder FrameRate (int fps)
			{
				FrameRateSet = fps;
				return this;
			}
		}

		class RecordingCamera : VideoCaptureCamera2
		{
			public float Zoom;

			public RecordingCamera (IntPtr handle) : base (handle, JniHandleOwnership.TransferLocalRef)
			{
			}

			/// <summary>
			/// It returns 3 so that the value FromJava returns can be traced to this override.
			/// </summary>
			public override int SetZoom (float zoom)
			{
				Zoom = zoom;
				return 3;
			}
		}

		/// <summary>
		/// Deriving from Java.Lang.Object gives the callback a Handle, both for SetErrorCallback's
		/// argument and as FromJava's target.
		/// </summary>
		class ErrorCallback : Java.Lang.Object, MediaCodecVideoEncoder.IMediaCodecVideoEncoderErrorCallback
		{
			public int Code;

			public void OnMediaCodecVideoEncoderCriticalError (int code)
			{
				Code = code;
			}
		}

		/// <summary>
		/// This empty implementation only serves as the I420 buffer argument whose passing the test
		/// checks.
		/// </summary>
		class I420Buffer : Java.Lang.Object, VideoFrame.II420Buffer
		{
		}

		class BlockingOperation : Java.Lang.Object, ThreadUtils.IBlockingOperation
		{
			/// <summary>
			/// It is set only when Java's run reaches Run through FromJava.
			/// </summary>
			public bool Ran;

			public void Run ()
			{
				Ran = true;
			}
		}
	}
}
