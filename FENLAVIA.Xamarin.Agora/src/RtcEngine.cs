/*
 * Binds the abstract Java class io/agora/rtc/RtcEngine. Since the managed type is abstract, the
 * internal RtcEngineInvoker registered to the same Java class is the concrete type through which
 * the runtime wraps Java RtcEngine objects.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc']/class[@name='RtcEngine']"
	[global::Android.Runtime.Register ("io/agora/rtc/RtcEngine", DoNotGenerateAcw=true)]
	public abstract class RtcEngine : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/RtcEngine", typeof (RtcEngine));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected RtcEngine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("io/agora/rtc/RtcEngine", DoNotGenerateAcw=true)]
	internal class RtcEngineInvoker : RtcEngine {

		public RtcEngineInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// The invoker's own cache, hiding the inherited one: JniPeerMembers and ThresholdType read
		/// this and report RtcEngineInvoker, while ThresholdClass comes from the base and points to
		/// the same Java class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("io/agora/rtc/RtcEngine", typeof (RtcEngineInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
