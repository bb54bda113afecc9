/*
 * Binds the Java class io/agora/rtc/gl/VideoFrame through a Java.Interop member cache, and
 * declares its nested Java interface I420Buffer as an empty managed interface.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.GL {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.gl']/class[@name='VideoFrame']"
	[global::Android.Runtime.Register ("io/agora/rtc/gl/VideoFrame", DoNotGenerateAcw=true)]
	public partial class VideoFrame : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='io.agora.rtc.gl']/interface[@name='VideoFrame.I420Buffer']"
		[Register ("io/agora/rtc/gl/VideoFrame$I420Buffer", "", "")]
		public partial interface II420Buffer : IJavaObject, IDisposable {
		}

		/// <summary>
		/// Per-type cache holding the Java class name and managed type; class_ref, ThresholdClass
		/// and ThresholdType all read through it, so no separate handle field is kept.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/gl/VideoFrame", typeof (VideoFrame));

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

		protected VideoFrame (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
