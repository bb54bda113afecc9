/*
 * Binds the Java class io/agora/live/LiveChannelConfig as a managed peer whose class handle,
 * member cache and threshold values all come from one static XAPeerMembers instance; the only
 * constructor wraps an existing Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.Live {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.live']/class[@name='LiveChannelConfig']"
	[global::Android.Runtime.Register ("io/agora/live/LiveChannelConfig", DoNotGenerateAcw=true)]
	public class LiveChannelConfig : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/live/LiveChannelConfig", typeof (LiveChannelConfig));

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
		/// Called with a JNI reference to an existing object; transfer decides whether the peer
		/// owns it.
		/// </summary>
		protected LiveChannelConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
