/*
 * Binds the Java class io/agora/rtc/live/LiveInjectStreamConfig; the Java package is
 * io.agora.rtc.live while the managed namespace is Live, since the Register string, not the
 * namespace, decides the Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.Live {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.live']/class[@name='LiveInjectStreamConfig']"
	[global::Android.Runtime.Register ("io/agora/rtc/live/LiveInjectStreamConfig", DoNotGenerateAcw=true)]
	public class LiveInjectStreamConfig : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/live/LiveInjectStreamConfig", typeof (LiveInjectStreamConfig));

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

		/// <summary>
		/// Wraps an existing Java object; transfer tells the peer whether to take ownership of
		/// javaReference.
		/// </summary>
		protected LiveInjectStreamConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
