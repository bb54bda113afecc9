/*
 * Lets .NET code drive the Java class io/agora/live/LiveEngine, and lets Java call back into
 * managed subclasses of it. The static members (MediaEngineVersion, SdkVersion, CreateLiveEngine,
 * Destroy) call Java static methods through the shared _members table, looked up by
 * "name.signature" strings. Each abstract instance member is paired with a cached delegate, a
 * Get…Handler method and an n_… method. The Register attribute names the handler; the handler
 * supplies the n_… delegate; n_… finds the managed peer for the Java object and calls the abstract
 * member on it. LiveEngineInvoker overrides these abstract members with calls into the Java
 * object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.Live {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']"
	[global::Android.Runtime.Register ("io/agora/live/LiveEngine", DoNotGenerateAcw=true)]
	public abstract class LiveEngine : global::Java.Lang.Object {
		/// <summary>
		/// One shared lookup table for the Java class, used by the constructor and every static
		/// call; each id string must match the Java method's name and JNI signature exactly, or the
		/// lookup fails.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/live/LiveEngine", typeof (LiveEngine));

		/// <summary>
		/// Raw JNI class handle for io/agora/live/LiveEngine, read from the same peer type as
		/// _members.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected LiveEngine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/constructor[@name='LiveEngine' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe LiveEngine () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A non-zero handle means a Java object is already attached to this instance, so no
			// second Java object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Passes the runtime type rather than LiveEngine, so a managed subclass is created
				// as its own registered Java type.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// TransferLocalRef hands the new local reference to this instance, which then owns
				// it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the "()V" constructor id; it must come after
				// SetHandle because it works on the handle just attached.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='getLiveChannelConfig' and count(parameter)=0]"
		public abstract LiveChannelConfig LiveChannelConfig {
			// The third Register argument names GetGetLiveChannelConfigHandler, which supplies the
			// callback Java uses when a managed subclass implements this getter.
			[Register ("getLiveChannelConfig", "()Lio/agora/live/LiveChannelConfig;", "GetGetLiveChannelConfigHandler")]
			get;
		}
		/// <summary>
		/// Cached callback delegate; it is built on the first request and reused after that.
		/// </summary>
		static Delegate cb_getLiveChannelConfig;
		static Delegate GetGetLiveChannelConfigHandler ()
		{
			// Wraps n_GetLiveChannelConfig in a delegate the runtime can bind to the Java native
			// method.
			if (cb_getLiveChannelConfig == null)
				cb_getLiveChannelConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLiveChannelConfig);
			return cb_getLiveChannelConfig;
		}
		/// <summary>
		/// Java-to-managed path: jnienv and native__this come from the JNI call, and the peer is
		/// looked up with DoNotTransfer because the reference still belongs to Java.
		/// </summary>
		static IntPtr n_GetLiveChannelConfig (IntPtr jnienv, IntPtr native__this)
		{
			// The property value is returned as a new local JNI reference, which the Java caller
			// receives as the method's result.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<LiveEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).LiveChannelConfig);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='getMediaEngineVersion' and count(parameter)=0]"
		public static unsafe string MediaEngineVersion {
			[Register ("getMediaEngineVersion", "()Ljava/lang/String;", "GetGetMediaEngineVersionHandler")]
			get {
				// Static call with no arguments, so null is passed instead of an argument array.
				const string __id = "getMediaEngineVersion.()Ljava/lang/String;";
				try {
					var __result = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// GetString copies the Java string into a .NET string and, because of
					// TransferLocalRef, releases the local reference it was given.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='getRtcEngine' and count(parameter)=0]"
		public abstract global::FENLAVIA.Xamarin.Agora.RtcEngine RtcEngine {
			[Register ("getRtcEngine", "()Lio/agora/rtc/RtcEngine;", "GetGetRtcEngineHandler")]
			get;
		}
		static Delegate cb_getRtcEngine;
		static Delegate GetGetRtcEngineHandler ()
		{
			if (cb_getRtcEngine == null)
				cb_getRtcEngine = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRtcEngine);
			return cb_getRtcEngine;
		}
		static IntPtr n_GetRtcEngine (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<LiveEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RtcEngine);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='getSdkVersion' and count(parameter)=0]"
		public static unsafe string SdkVersion {
			[Register ("getSdkVersion", "()Ljava/lang/String;", "GetGetSdkVersionHandler")]
			get {
				// Same pattern as MediaEngineVersion: the id selects the static method, and the
				// returned local reference is consumed by GetString.
				const string __id = "getSdkVersion.()Ljava/lang/String;";
				try {
					var __result = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='createLiveEngine' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='io.agora.live.LiveEngineHandler']]"
		[Register ("createLiveEngine", "(Landroid/content/Context;Ljava/lang/String;Lio/agora/live/LiveEngineHandler;)Lio/agora/live/LiveEngine;", "")]
		public static unsafe global::FENLAVIA.Xamarin.Agora.Live.LiveEngine? CreateLiveEngine (global::Android.Content.Context? p0, string? p1, global::FENLAVIA.Xamarin.Agora.Live.LiveEngineHandler? p2)
		{
			// The Java string is created before the try so that the finally block can always
			// release it.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Three argument slots on the stack, filled in the same order as the parameters in
				// the JNI signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null Context becomes IntPtr.Zero, which Java receives as null; p2 is handled
				// the same way below.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createLiveEngine.(Landroid/content/Context;Ljava/lang/String;Lio/agora/live/LiveEngineHandler;)Lio/agora/live/LiveEngine;", __args);
				// TransferLocalRef makes the returned wrapper own the local reference from Java;
				// the result type is the abstract LiveEngine.
				return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LiveEngine> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs on success and on exception, so the temporary string reference is released
				// on every path.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "")]
		public static unsafe void Destroy ()
		{
			// Static void call with no arguments; no result is read back.
			const string __id = "destroy.()V";
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='joinChannel' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='io.agora.live.LiveChannelConfig'] and parameter[4][@type='int']]"
		[Register ("joinChannel", "(Ljava/lang/String;Ljava/lang/String;Lio/agora/live/LiveChannelConfig;I)I", "GetJoinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_IHandler")]
		public abstract int JoinChannel (string? p0, string? p1, LiveChannelConfig? p2, int p3);

		/// <summary>
		/// Cached delegate for the joinChannel callback; its name encodes the JNI parameter list so
		/// overloads would not collide.
		/// </summary>
		static Delegate cb_joinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I;
		/// <summary>
		/// Java calls this when a managed subclass implements joinChannel: both string references
		/// are copied into .NET strings, and the config is mapped to its managed peer.
		/// DoNotTransfer is used throughout because Java still owns all these references. The int
		/// p3 and the int result cross unchanged.
		/// </summary>
		static int n_JoinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3)
		{
			LiveEngine @__this = global::Java.Lang.Object.GetObject<LiveEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			LiveChannelConfig? p2 = global::Java.Lang.Object.GetObject<LiveChannelConfig> (native_p2, JniHandleOwnership.DoNotTransfer)!;
			int __ret = @__this.JoinChannel (p0, p1, p2, p3);
			return __ret;
		}

		/// <summary>
		/// The Func type lists JNIEnv, this, three object references, the int, and the int result,
		/// matching n_JoinChannel's parameters in order.
		/// </summary>
		static Delegate GetJoinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_IHandler ()
		{
			if (cb_joinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I == null)
				cb_joinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_JoinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I);
			return cb_joinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='leaveChannel' and count(parameter)=0]"
		[Register ("leaveChannel", "()I", "GetLeaveChannelHandler")]
		public abstract int LeaveChannel ();

		static Delegate cb_leaveChannel;
		/// <summary>
		/// Handler for leaveChannel; it creates the delegate once and then returns the cached one.
		/// </summary>
		static Delegate GetLeaveChannelHandler ()
		{
			if (cb_leaveChannel == null)
				cb_leaveChannel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_LeaveChannel);
			return cb_leaveChannel;
		}
		/// <summary>
		/// Looks up the managed peer without taking the reference and returns its LeaveChannel
		/// result to Java as an int.
		/// </summary>
		static int n_LeaveChannel (IntPtr jnienv, IntPtr native__this)
		{
			LiveEngine @__this = global::Java.Lang.Object.GetObject<LiveEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = @__this.LeaveChannel ();
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='renewToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("renewToken", "(Ljava/lang/String;)I", "GetRenewToken_Ljava_lang_String_Handler")]
		public abstract int RenewToken (string? p0);

		static Delegate cb_renewToken_Ljava_lang_String_;
		/// <summary>
		/// Handler for renewToken; the Func shape is JNIEnv, this, one string reference and an int
		/// result.
		/// </summary>
		static Delegate GetRenewToken_Ljava_lang_String_Handler ()
		{
			if (cb_renewToken_Ljava_lang_String_ == null)
				cb_renewToken_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_RenewToken_Ljava_lang_String_);
			return cb_renewToken_Ljava_lang_String_;
		}
		/// <summary>
		/// Copies the Java string argument into a .NET string without releasing the caller's
		/// reference, then calls the managed override.
		/// </summary>
		static int n_RenewToken_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			LiveEngine @__this = global::Java.Lang.Object.GetObject<LiveEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			int __ret = @__this.RenewToken (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='setPublisher' and count(parameter)=1 and parameter[1][@type='io.agora.live.LivePublisher']]"
		[Register ("setPublisher", "(Lio/agora/live/LivePublisher;)V", "GetSetPublisher_Lio_agora_live_LivePublisher_Handler")]
		public abstract void SetPublisher (LivePublisher? p0);

		static Delegate cb_setPublisher_Lio_agora_live_LivePublisher_;
		/// <summary>
		/// Uses Action rather than Func because setPublisher returns void.
		/// </summary>
		static Delegate GetSetPublisher_Lio_agora_live_LivePublisher_Handler ()
		{
			if (cb_setPublisher_Lio_agora_live_LivePublisher_ == null)
				cb_setPublisher_Lio_agora_live_LivePublisher_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPublisher_Lio_agora_live_LivePublisher_);
			return cb_setPublisher_Lio_agora_live_LivePublisher_;
		}
		/// <summary>
		/// Maps the LivePublisher reference to its managed peer and forwards it; nothing is
		/// returned to Java.
		/// </summary>
		static void n_SetPublisher_Lio_agora_live_LivePublisher_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			LiveEngine @__this = global::Java.Lang.Object.GetObject<LiveEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			LivePublisher? p0 = global::Java.Lang.Object.GetObject<LivePublisher> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			@__this.SetPublisher (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='setSubscriber' and count(parameter)=1 and parameter[1][@type='io.agora.live.LiveSubscriber']]"
		[Register ("setSubscriber", "(Lio/agora/live/LiveSubscriber;)V", "GetSetSubscriber_Lio_agora_live_LiveSubscriber_Handler")]
		public abstract void SetSubscriber (LiveSubscriber? p0);

		static Delegate cb_setSubscriber_Lio_agora_live_LiveSubscriber_;
		static Delegate GetSetSubscriber_Lio_agora_live_LiveSubscriber_Handler ()
		{
			if (cb_setSubscriber_Lio_agora_live_LiveSubscriber_ == null)
				cb_setSubscriber_Lio_agora_live_LiveSubscriber_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSubscriber_Lio_agora_live_LiveSubscriber_);
			return cb_setSubscriber_Lio_agora_live_LiveSubscriber_;
		}
		/// <summary>
		/// Same shape as n_SetPublisher, for LiveSubscriber.
		/// </summary>
		static void n_SetSubscriber_Lio_agora_live_LiveSubscriber_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			LiveEngine @__this = global::Java.Lang.Object.GetObject<LiveEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			LiveSubscriber? p0 = global::Java.Lang.Object.GetObject<LiveSubscriber> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			@__this.SetSubscriber (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='startPreview' and count(parameter)=2 and parameter[1][@type='android.view.SurfaceView'] and parameter[2][@type='int']]"
		[Register ("startPreview", "(Landroid/view/SurfaceView;I)I", "GetStartPreview_Landroid_view_SurfaceView_IHandler")]
		public abstract int StartPreview (global::Android.Views.SurfaceView? p0, int p1);

		static Delegate cb_startPreview_Landroid_view_SurfaceView_I;
		/// <summary>
		/// The Func shape is JNIEnv, this, a SurfaceView reference, the int argument and the int
		/// result.
		/// </summary>
		static Delegate GetStartPreview_Landroid_view_SurfaceView_IHandler ()
		{
			if (cb_startPreview_Landroid_view_SurfaceView_I == null)
				cb_startPreview_Landroid_view_SurfaceView_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_StartPreview_Landroid_view_SurfaceView_I);
			return cb_startPreview_Landroid_view_SurfaceView_I;
		}
		/// <summary>
		/// Maps the SurfaceView reference to its managed peer; the int argument passes through
		/// unchanged.
		/// </summary>
		static int n_StartPreview_Landroid_view_SurfaceView_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			LiveEngine @__this = global::Java.Lang.Object.GetObject<LiveEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Views.SurfaceView? p0 = global::Java.Lang.Object.GetObject<global::Android.Views.SurfaceView> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			int __ret = @__this.StartPreview (p0, p1);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveEngine']/method[@name='stopPreview' and count(parameter)=0]"
		[Register ("stopPreview", "()I", "GetStopPreviewHandler")]
		public abstract int StopPreview ();

		static Delegate cb_stopPreview;
		/// <summary>
		/// Handler for stopPreview, built once and then cached like the others.
		/// </summary>
		static Delegate GetStopPreviewHandler ()
		{
			if (cb_stopPreview == null)
				cb_stopPreview = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_StopPreview);
			return cb_stopPreview;
		}
		/// <summary>
		/// Calls the managed StopPreview on the peer found for native__this and returns its int
		/// result to Java.
		/// </summary>
		static int n_StopPreview (IntPtr jnienv, IntPtr native__this)
		{
			LiveEngine @__this = global::Java.Lang.Object.GetObject<LiveEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __ret = @__this.StopPreview ();
			return __ret;
		}

	}
}
