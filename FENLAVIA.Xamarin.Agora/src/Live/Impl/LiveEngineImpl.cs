/*
 * Connects the Java live engine implementation and managed code in both directions. Managed calls
 * go out through the static member table, which finds each Java method by name and JNI signature.
 * Strings are converted to Java strings and objects to their handles, and the temporary string
 * references are freed afterwards. Calls coming in from Java reach the static n_ methods through
 * delegates that each connector named in a Register attribute builds and caches. Those methods
 * find the managed instance, convert the arguments back and call the virtual member, so a managed
 * subclass override runs.
 */
using System;
using Android.Runtime;

namespace FENLAVIA.Xamarin.Agora.Live.Impl
{
	[Register ("io/agora/live/impl/LiveEngineImpl", DoNotGenerateAcw = true)]
	public partial class LiveEngineImpl : LiveEngine
	{
		/// <summary>
		/// Shared by every instance. It resolves the Java class for this type and looks up methods
		/// by the name-and-signature strings held in each __id constant.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("io/agora/live/impl/LiveEngineImpl", typeof (LiveEngineImpl));

		/// <summary>
		/// Raw JNI class handle, for code that needs the Java class itself rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this marks where this wrapper sits in the class hierarchy.
		/// The runtime uses it to choose between virtual and non-virtual calls when the instance is
		/// a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, so no Java constructor runs. The transfer flag
		/// decides whether this peer takes ownership of the reference.
		/// </summary>
		protected LiveEngineImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java live engine from a context, a string and a handler. The base call
		/// starts with no handle so that the Java object can be created below.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Lio/agora/live/LiveEngineHandler;)V", "")]
		public unsafe LiveEngineImpl (global::Android.Content.Context p0, string p1, global::FENLAVIA.Xamarin.Agora.Live.LiveEngineHandler p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;Ljava/lang/String;Lio/agora/live/LiveEngineHandler;)V";

			// A non-zero handle here means the peer is already bound to a Java object, for
			// instance when Java itself created the instance. In that case a second Java object
			// must not be made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The string becomes a JNI local reference, and the finally block must release it
			// whatever the outcome.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Creation takes two steps. First the Java object is made for the actual runtime
				// type and its handle is adopted. Only then is construction finished with the same
				// arguments, so this instance is registered before the Java constructor can call
				// back into overridden members.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// TransferLocalRef makes this peer the owner of the returned reference, so it must
				// not be deleted anywhere else.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed path of the getter. It is filled on the first request
		/// and reused afterwards.
		/// </summary>
		static Delegate cb_getLiveChannelConfig;
		public override unsafe global::FENLAVIA.Xamarin.Agora.Live.LiveChannelConfig LiveChannelConfig {
			[Register ("getLiveChannelConfig", "()Lio/agora/live/LiveChannelConfig;", "GetGetLiveChannelConfigHandler")]
			get {
				const string __id = "getLiveChannelConfig.()Lio/agora/live/LiveChannelConfig;";
				try {
					// A null argument pointer is how a Java method with no parameters is invoked.
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject takes ownership of the returned local reference and gives back the
					// matching managed wrapper, reusing an existing one if there is one. A Java
					// null comes back as null.
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LiveChannelConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The runtime calls this connector by the name given in the Register attribute. It builds
		/// the native-callable delegate once and returns the same delegate on every later call.
		/// </summary>
		static Delegate GetGetLiveChannelConfigHandler ()
		{
			if (cb_getLiveChannelConfig == null)
				cb_getLiveChannelConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLiveChannelConfig);
			return cb_getLiveChannelConfig;
		}

		/// <summary>
		/// Runs when Java calls getLiveChannelConfig on an object backed by a managed subclass. It
		/// finds the managed peer without taking ownership of the JNI reference and reads the
		/// property through normal virtual dispatch. It then returns a new local reference that
		/// Java takes as the result.
		/// </summary>
		static IntPtr n_GetLiveChannelConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LiveChannelConfig);
		}

		static Delegate cb_getRtcEngine;
		public override unsafe global::FENLAVIA.Xamarin.Agora.RtcEngine RtcEngine {
			[Register ("getRtcEngine", "()Lio/agora/rtc/RtcEngine;", "GetGetRtcEngineHandler")]
			get {
				const string __id = "getRtcEngine.()Lio/agora/rtc/RtcEngine;";
				try {
					// Same pattern as the LiveChannelConfig getter: call the Java getter, then
					// wrap the returned reference and take ownership of it.
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.RtcEngine> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Connector for getRtcEngine. It creates the delegate on the first request and then
		/// returns the cached one.
		/// </summary>
		static Delegate GetGetRtcEngineHandler ()
		{
			if (cb_getRtcEngine == null)
				cb_getRtcEngine = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRtcEngine);
			return cb_getRtcEngine;
		}

		/// <summary>
		/// Java-to-managed path for getRtcEngine, so a managed override of the RtcEngine property
		/// supplies the object Java receives.
		/// </summary>
		static IntPtr n_GetRtcEngine (IntPtr jnienv, IntPtr native__this)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RtcEngine);
		}

		/// <summary>
		/// Cached delegate for the destroy callback. DoDestroy is declared virtual here rather than
		/// overriding a base member, so managed subclasses can replace it.
		/// </summary>
		static Delegate cb_doDestroy;

		#pragma warning disable 0169

		/// <summary>
		/// Connector named in the Register attribute on DoDestroy. It caches the delegate so that
		/// later lookups return the same instance.
		/// </summary>
		static Delegate GetDoDestroyHandler ()
		{
			if (cb_doDestroy == null)
				cb_doDestroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DoDestroy);
			return cb_doDestroy;
		}

		/// <summary>
		/// Runs when Java calls doDestroy on a managed subclass and passes the call on to the
		/// managed DoDestroy.
		/// </summary>
		static void n_DoDestroy (IntPtr jnienv, IntPtr native__this)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DoDestroy ();
		}

		#pragma warning restore 0169

		/// <summary>
		/// Asks the Java object to tear itself down. The finally block is empty because no
		/// temporary references are created.
		/// </summary>
		[Register ("doDestroy", "()V", "GetDoDestroyHandler")]
		public virtual unsafe void DoDestroy ()
		{
			const string __id = "doDestroy.()V";
			try {
				// Dispatch goes through the member table, so a managed subclass that calls base
				// reaches the Java implementation instead of calling its own override again.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for joinChannel. Its long name encodes the Java parameter types so it
		/// stays distinct from any overloads.
		/// </summary>
		static Delegate cb_joinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I;
		#pragma warning disable 0169
		static Delegate GetJoinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_IHandler ()
		{
			if (cb_joinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I == null)
				cb_joinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, int>) n_JoinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I);
			return cb_joinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I;
		}

		/// <summary>
		/// Java-to-managed path for joinChannel. Both strings and the config are read without
		/// taking ownership because the references belong to the Java caller's frame. The int
		/// result goes back to Java unchanged.
		/// </summary>
		static int n_JoinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Live.LiveChannelConfig p2 = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LiveChannelConfig> (native_p2, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.JoinChannel (p0, p1, p2, p3);
			return __ret;
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Forwards to the Java joinChannel method with two strings, a config object and an int,
		/// and returns Java's int result as it is.
		/// </summary>
		[Register ("joinChannel", "(Ljava/lang/String;Ljava/lang/String;Lio/agora/live/LiveChannelConfig;I)I", "GetJoinChannel_Ljava_lang_String_Ljava_lang_String_Lio_agora_live_LiveChannelConfig_IHandler")]
		public override unsafe int JoinChannel (string p0, string p1, global::FENLAVIA.Xamarin.Agora.Live.LiveChannelConfig p2, int p3)
		{
			const string __id = "joinChannel.(Ljava/lang/String;Ljava/lang/String;Lio/agora/live/LiveChannelConfig;I)I";
			// Both strings become local references. The finally block deletes them even if the
			// Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				// A null config is sent as a zero handle, which means Java null.
				__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue (p3);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
		#pragma warning restore 0169

		static Delegate cb_leaveChannel;
		#pragma warning disable 0169
		/// <summary>
		/// Connector for leaveChannel. It builds the delegate on the first request only.
		/// </summary>
		static Delegate GetLeaveChannelHandler ()
		{
			if (cb_leaveChannel == null)
				cb_leaveChannel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_LeaveChannel);
			return cb_leaveChannel;
		}

		/// <summary>
		/// Runs when Java calls leaveChannel on a managed subclass and returns the managed
		/// override's int to Java.
		/// </summary>
		static int n_LeaveChannel (IntPtr jnienv, IntPtr native__this)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.LeaveChannel ();
			return __ret;
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Takes no arguments, so a null argument array is passed. Java's int result is returned as
		/// it is.
		/// </summary>
		[Register ("leaveChannel", "()I", "GetLeaveChannelHandler")]
		public override unsafe int LeaveChannel ()
		{
			const string __id = "leaveChannel.()I";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}
		#pragma warning restore 0169

		static Delegate cb_reinitialize_Landroid_content_Context_Ljava_lang_String_Lio_agora_live_LiveEngineHandler_;
		#pragma warning disable 0169
		/// <summary>
		/// Connector for reinitialize. The delegate takes the environment, the instance and three
		/// object references, and returns nothing.
		/// </summary>
		static Delegate GetReinitialize_Landroid_content_Context_Ljava_lang_String_Lio_agora_live_LiveEngineHandler_Handler ()
		{
			if (cb_reinitialize_Landroid_content_Context_Ljava_lang_String_Lio_agora_live_LiveEngineHandler_ == null)
				cb_reinitialize_Landroid_content_Context_Ljava_lang_String_Lio_agora_live_LiveEngineHandler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>)n_Reinitialize_Landroid_content_Context_Ljava_lang_String_Lio_agora_live_LiveEngineHandler_);
			return cb_reinitialize_Landroid_content_Context_Ljava_lang_String_Lio_agora_live_LiveEngineHandler_;
		}

		/// <summary>
		/// Java-to-managed path for reinitialize. It converts the context, string and handler back
		/// to managed objects without owning their references, then calls the virtual Reinitialize.
		/// </summary>
		static void n_Reinitialize_Landroid_content_Context_Ljava_lang_String_Lio_agora_live_LiveEngineHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Live.LiveEngineHandler p2 = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LiveEngineHandler> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.Reinitialize (p0, p1, p2);
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Re-runs initialization on the existing Java object, using the same argument types as the
		/// constructor. Like DoDestroy, it is declared virtual here rather than overriding a base
		/// member.
		/// </summary>
		[Register ("reinitialize", "(Landroid/content/Context;Ljava/lang/String;Lio/agora/live/LiveEngineHandler;)V", "GetReinitialize_Landroid_content_Context_Ljava_lang_String_Lio_agora_live_LiveEngineHandler_Handler")]
		public virtual unsafe void Reinitialize (global::Android.Content.Context p0, string p1, global::FENLAVIA.Xamarin.Agora.Live.LiveEngineHandler p2)
		{
			const string __id = "reinitialize.(Landroid/content/Context;Ljava/lang/String;Lio/agora/live/LiveEngineHandler;)V";
			// Only the string needs a temporary reference. The context and handler pass their
			// existing handles, or zero for null.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
		#pragma warning restore 0169

		static Delegate cb_renewToken_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetRenewToken_Ljava_lang_String_Handler ()
		{
			if (cb_renewToken_Ljava_lang_String_ == null)
				cb_renewToken_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_RenewToken_Ljava_lang_String_);
			return cb_renewToken_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls renewToken on a managed subclass. It converts the Java string
		/// without owning it and passes the int result back.
		/// </summary>
		static int n_RenewToken_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RenewToken (p0);
			return __ret;
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Sends the new string to the Java renewToken method and returns Java's int result
		/// unchanged.
		/// </summary>
		[Register ("renewToken", "(Ljava/lang/String;)I", "GetRenewToken_Ljava_lang_String_Handler")]
		public override unsafe int RenewToken (string p0)
		{
			const string __id = "renewToken.(Ljava/lang/String;)I";
			// The Java string made here is released in the finally block whether the call succeeds
			// or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		#pragma warning restore 0169

		static Delegate cb_setPublisher_Lio_agora_live_LivePublisher_;
		#pragma warning disable 0169
		static Delegate GetSetPublisher_Lio_agora_live_LivePublisher_Handler ()
		{
			if (cb_setPublisher_Lio_agora_live_LivePublisher_ == null)
				cb_setPublisher_Lio_agora_live_LivePublisher_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>)n_SetPublisher_Lio_agora_live_LivePublisher_);
			return cb_setPublisher_Lio_agora_live_LivePublisher_;
		}

		/// <summary>
		/// Java-to-managed path for setPublisher. The publisher reference is wrapped without taking
		/// ownership, then passed to the managed SetPublisher.
		/// </summary>
		static void n_SetPublisher_Lio_agora_live_LivePublisher_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Live.LivePublisher p0 = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPublisher (p0);
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Hands a publisher object to the Java engine. No temporary references are created, so the
		/// finally block has nothing to clean up.
		/// </summary>
		[Register ("setPublisher", "(Lio/agora/live/LivePublisher;)V", "GetSetPublisher_Lio_agora_live_LivePublisher_Handler")]
		public override unsafe void SetPublisher (global::FENLAVIA.Xamarin.Agora.Live.LivePublisher p0)
		{
			const string __id = "setPublisher.(Lio/agora/live/LivePublisher;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null publisher is sent as a zero handle, so Java receives null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
		#pragma warning restore 0169

		static Delegate cb_setSubscriber_Lio_agora_live_LiveSubscriber_;
		#pragma warning disable 0169
		static Delegate GetSetSubscriber_Lio_agora_live_LiveSubscriber_Handler ()
		{
			if (cb_setSubscriber_Lio_agora_live_LiveSubscriber_ == null)
				cb_setSubscriber_Lio_agora_live_LiveSubscriber_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>)n_SetSubscriber_Lio_agora_live_LiveSubscriber_);
			return cb_setSubscriber_Lio_agora_live_LiveSubscriber_;
		}

		/// <summary>
		/// Java-to-managed path for setSubscriber. The subscriber reference is wrapped without
		/// taking ownership, then passed to the managed SetSubscriber.
		/// </summary>
		static void n_SetSubscriber_Lio_agora_live_LiveSubscriber_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Live.LiveSubscriber p0 = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LiveSubscriber> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSubscriber (p0);
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Hands a subscriber object to the Java engine in the same way SetPublisher hands over a
		/// publisher.
		/// </summary>
		[Register ("setSubscriber", "(Lio/agora/live/LiveSubscriber;)V", "GetSetSubscriber_Lio_agora_live_LiveSubscriber_Handler")]
		public override unsafe void SetSubscriber (global::FENLAVIA.Xamarin.Agora.Live.LiveSubscriber p0)
		{
			const string __id = "setSubscriber.(Lio/agora/live/LiveSubscriber;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
		#pragma warning restore 0169

		static Delegate cb_startPreview_Landroid_view_SurfaceView_I;
		#pragma warning disable 0169
		static Delegate GetStartPreview_Landroid_view_SurfaceView_IHandler ()
		{
			if (cb_startPreview_Landroid_view_SurfaceView_I == null)
				cb_startPreview_Landroid_view_SurfaceView_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_StartPreview_Landroid_view_SurfaceView_I);
			return cb_startPreview_Landroid_view_SurfaceView_I;
		}

		/// <summary>
		/// Runs when Java calls startPreview on a managed subclass. It wraps the view without
		/// owning it, passes the int through and returns the override's int result.
		/// </summary>
		static int n_StartPreview_Landroid_view_SurfaceView_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.SurfaceView p0 = global::Java.Lang.Object.GetObject<global::Android.Views.SurfaceView> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.StartPreview (p0, p1);
			return __ret;
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Forwards a surface view and an int to the Java startPreview method and returns Java's
		/// int result as it is.
		/// </summary>
		[Register ("startPreview", "(Landroid/view/SurfaceView;I)I", "GetStartPreview_Landroid_view_SurfaceView_IHandler")]
		public override unsafe int StartPreview (global::Android.Views.SurfaceView p0, int p1)
		{
			const string __id = "startPreview.(Landroid/view/SurfaceView;I)I";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The int needs no conversion and is passed to Java by value.
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
			}
		}
		#pragma warning restore 0169

		static Delegate cb_stopPreview;
		#pragma warning disable 0169
		static Delegate GetStopPreviewHandler ()
		{
			if (cb_stopPreview == null)
				cb_stopPreview = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_StopPreview);
			return cb_stopPreview;
		}

		/// <summary>
		/// Runs when Java calls stopPreview on a managed subclass and returns the managed
		/// override's int to Java.
		/// </summary>
		static int n_StopPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.StopPreview ();
			return __ret;
		}
		#pragma warning restore 0169

		#pragma warning disable 0169
		/// <summary>
		/// Takes no arguments and returns Java's int result unchanged.
		/// </summary>
		[Register ("stopPreview", "()I", "GetStopPreviewHandler")]
		public override unsafe int StopPreview ()
		{
			const string __id = "stopPreview.()I";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}
		#pragma warning restore 0169
	}
}
