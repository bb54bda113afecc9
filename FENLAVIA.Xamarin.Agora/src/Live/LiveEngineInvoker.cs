/*
 * Supplies concrete bodies for LiveEngine's abstract members when the object behind the wrapper is
 * a Java LiveEngine. Each override builds JNI arguments in the order of the Java signature and
 * calls the Java instance method through this type's own _members table, using InvokeAbstract*
 * calls that dispatch on the Java object's actual class. Results come back as ints, as nothing for
 * void methods, or as local references handed to managed wrappers. Java strings created for
 * arguments are released in finally blocks.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.Live {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']"
	[global::Android.Runtime.Register ("io/agora/live/LiveEngine", DoNotGenerateAcw=true)]
	internal class LiveEngineInvoker : LiveEngine {

		/// <summary>
		/// Only wraps an existing Java object; transfer says whether the invoker takes over the
		/// given reference.
		/// </summary>
		public LiveEngineInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Declared with new, so it hides the base field: calls made here use a table bound to
		/// LiveEngineInvoker, and the base table keeps serving static calls.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new JniPeerMembers ("io/agora/live/LiveEngine", typeof (LiveEngineInvoker));

		/// <summary>
		/// Both overrides return this type's table, so the base class uses the invoker's binding
		/// for this instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='getLiveChannelConfig' and count(parameter)=0]"
		public override unsafe global::FENLAVIA.Xamarin.Agora.Live.LiveChannelConfig LiveChannelConfig {
			[Register ("getLiveChannelConfig", "()Lio/agora/live/LiveChannelConfig;", "GetGetLiveChannelConfigHandler")]
			get {
				const string __id = "getLiveChannelConfig.()Lio/agora/live/LiveChannelConfig;";
				try {
					// InvokeAbstractObjectMethod calls the getter on the Java object's actual
					// class, because this class supplies no Java implementation of its own.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The local reference from Java is handed to GetObject with TransferLocalRef,
					// so the returned wrapper owns it.
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LiveChannelConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='getRtcEngine' and count(parameter)=0]"
		public override unsafe global::FENLAVIA.Xamarin.Agora.RtcEngine RtcEngine {
			[Register ("getRtcEngine", "()Lio/agora/rtc/RtcEngine;", "GetGetRtcEngineHandler")]
			get {
				const string __id = "getRtcEngine.()Lio/agora/rtc/RtcEngine;";
				try {
					// Same pattern as LiveChannelConfig, but the result is wrapped as RtcEngine
					// from the io/agora/rtc package.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.RtcEngine> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='joinChannel' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='io.agora.live.LiveChannelConfig'] and parameter[4][@type='int']]"
		[Register ("joinChannel", "(Ljava/lang/String;Ljava/lang/String;Lio/agora/live/LiveChannelConfig;I)I", "GetJoinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_IHandler")]
		public override unsafe int JoinChannel (string? p0, string? p1, global::FENLAVIA.Xamarin.Agora.Live.LiveChannelConfig? p2, int p3)
		{
			const string __id = "joinChannel.(Ljava/lang/String;Ljava/lang/String;Lio/agora/live/LiveChannelConfig;I)I";
			// Both Java strings are created before the try so the finally block can release them
			// whatever the call does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Slot order must follow the signature: for JoinChannel("a", "b", null, 5), __args
				// holds the reference to "a", the reference to "b", IntPtr.Zero, and 5.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue (p3);
				// The Java int result is returned unchanged as the method's value.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Both temporary string references are released on success and on exception.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='leaveChannel' and count(parameter)=0]"
		[Register ("leaveChannel", "()I", "GetLeaveChannelHandler")]
		public override unsafe int LeaveChannel ()
		{
			const string __id = "leaveChannel.()I";
			try {
				// No arguments, so null is passed in place of an argument array; the int result is
				// returned as is.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='renewToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("renewToken", "(Ljava/lang/String;)I", "GetRenewToken_Ljava_lang_String_Handler")]
		public override unsafe int RenewToken (string? p0)
		{
			const string __id = "renewToken.(Ljava/lang/String;)I";
			// The string is created before the try so that the single DeleteLocalRef below always
			// has it to release.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='setPublisher' and count(parameter)=1 and parameter[1][@type='io.agora.live.LivePublisher']]"
		[Register ("setPublisher", "(Lio/agora/live/LivePublisher;)V", "GetSetPublisher_Lio_agora_live_LivePublisher_Handler")]
		public override unsafe void SetPublisher (global::FENLAVIA.Xamarin.Agora.Live.LivePublisher? p0)
		{
			const string __id = "setPublisher.(Lio/agora/live/LivePublisher;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null publisher becomes IntPtr.Zero, which Java receives as null; the Java
				// object is borrowed, not transferred.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='setSubscriber' and count(parameter)=1 and parameter[1][@type='io.agora.live.LiveSubscriber']]"
		[Register ("setSubscriber", "(Lio/agora/live/LiveSubscriber;)V", "GetSetSubscriber_Lio_agora_live_LiveSubscriber_Handler")]
		public override unsafe void SetSubscriber (global::FENLAVIA.Xamarin.Agora.Live.LiveSubscriber? p0)
		{
			const string __id = "setSubscriber.(Lio/agora/live/LiveSubscriber;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As in SetPublisher: the subscriber's handle is passed by reference and remains
				// owned by its managed wrapper.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='startPreview' and count(parameter)=2 and parameter[1][@type='android.view.SurfaceView'] and parameter[2][@type='int']]"
		[Register ("startPreview", "(Landroid/view/SurfaceView;I)I", "GetStartPreview_Landroid_view_SurfaceView_IHandler")]
		public override unsafe int StartPreview (global::Android.Views.SurfaceView? p0, int p1)
		{
			const string __id = "startPreview.(Landroid/view/SurfaceView;I)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The SurfaceView handle, or IntPtr.Zero for null, fills slot 0; the int follows
				// in slot 1, as the "(Landroid/view/SurfaceView;I)I" signature requires.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='stopPreview' and count(parameter)=0]"
		[Register ("stopPreview", "()I", "GetStopPreviewHandler")]
		public override unsafe int StopPreview ()
		{
			const string __id = "stopPreview.()I";
			try {
				// Calls stopPreview on the Java object's actual class and returns its int result
				// directly.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

	}
}
