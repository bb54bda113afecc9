/*
 * Binds the abstract Java class io/agora/live/LiveSubscriberHandler for subclassing from managed
 * code, in the same shape as LiveEngineHandler: a constructor that builds and binds a Java object,
 * plus an internal invoker for wrapping existing ones.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.Live {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.live']/class[@name='LiveSubscriberHandler']"
	[global::Android.Runtime.Register ("io/agora/live/LiveSubscriberHandler", DoNotGenerateAcw=true)]
	public abstract class LiveSubscriberHandler : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/live/LiveSubscriberHandler", typeof (LiveSubscriberHandler));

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

		protected LiveSubscriberHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe LiveSubscriberHandler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// Skips creation when a Java object is already attached, so one managed peer never
			// ends up with two Java instances.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// TransferLocalRef hands the local reference from StartCreateInstance to the peer;
				// FinishCreateInstance runs only after that, with the same "()V" signature, so
				// construction finishes on an object already bound to this instance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}
	}

	[global::Android.Runtime.Register ("io/agora/live/LiveSubscriberHandler", DoNotGenerateAcw=true)]
	internal class LiveSubscriberHandlerInvoker : LiveSubscriberHandler {

		public LiveSubscriberHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Hides the base cache with one whose managed type is the invoker, which ThresholdType
		/// then returns.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("io/agora/live/LiveSubscriberHandler", typeof (LiveSubscriberHandlerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
