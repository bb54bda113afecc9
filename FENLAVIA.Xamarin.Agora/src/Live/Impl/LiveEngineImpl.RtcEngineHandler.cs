/*
 * Lets managed code pass a live-engine handler to the Java handler type nested in the live engine
 * implementation. The static member table looks up the Java class once, and each call is sent
 * through it by method name and JNI signature.
 */
using System;
using Android.Runtime;

namespace FENLAVIA.Xamarin.Agora.Live.Impl
{
	public partial class LiveEngineImpl
	{
		[Register("io/agora/live/impl/LiveEngineImpl$RtcEngineHandler", DoNotGenerateAcw = true)]
		public sealed class RtcEngineHandler : global::FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler
		{
			internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("io/agora/live/impl/LiveEngineImpl$RtcEngineHandler", typeof(RtcEngineHandler));

			internal static IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			protected override IntPtr ThresholdClass
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when the runtime wraps a Java object that already exists. The transfer flag
			/// decides whether this peer takes over the given reference.
			/// </summary>
			internal RtcEngineHandler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			[Register("setLiveHandler", "(Lio/agora/live/LiveEngineHandler;)V", "")]
			public unsafe void SetLiveHandler(FENLAVIA.Xamarin.Agora.Live.LiveEngineHandler p0)
			{
				const string __id = "setLiveHandler.(Lio/agora/live/LiveEngineHandler;)V";
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
				// A null handler is sent as a zero handle, which Java receives as null.
				__args[0] = new global::Java.Interop.JniArgumentValue(((global::Java.Lang.Object)p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
			}
		}
	}
}
