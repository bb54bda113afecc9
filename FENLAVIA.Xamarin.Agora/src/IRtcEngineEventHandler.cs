/*
 * Binds the abstract Java class io/agora/rtc/IRtcEngineEventHandler and its nested class RtcStats
 * as separate peers. Each keeps its own static member cache, from which its class handle,
 * JniPeerMembers and threshold values are all read, and each is created only around an existing
 * JNI reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc']/class[@name='IRtcEngineEventHandler']"
	[global::Android.Runtime.Register ("io/agora/rtc/IRtcEngineEventHandler", DoNotGenerateAcw=true)]
	public abstract partial class IRtcEngineEventHandler : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc']/class[@name='IRtcEngineEventHandler.RtcStats']"
		[global::Android.Runtime.Register ("io/agora/rtc/IRtcEngineEventHandler$RtcStats", DoNotGenerateAcw=true)]
		public partial class RtcStats : global::Java.Lang.Object {
			/// <summary>
			/// The nested Java class is named with $, and this cache belongs to RtcStats alone, not
			/// shared with the outer class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/IRtcEngineEventHandler$RtcStats", typeof (RtcStats));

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

			protected RtcStats (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// The outer class's cache; its ManagedPeerType is IRtcEngineEventHandler, so ThresholdType
		/// reports that type even when the instance is a managed subclass.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/IRtcEngineEventHandler", typeof (IRtcEngineEventHandler));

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
		/// Wraps a Java object that already exists; transfer says who owns javaReference
		/// afterwards.
		/// </summary>
		protected IRtcEngineEventHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
