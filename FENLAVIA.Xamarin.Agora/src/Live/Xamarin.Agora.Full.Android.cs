/*
 * Exposes the Java classes LivePublisherHandler, LiveStats and LiveSubscriber from the
 * io.agora.live package to C# as managed peers, each holding a JNI handle to a Java object. Calls
 * from C# go out through each class's static _members table, which finds Java constructors,
 * methods and fields by a name plus JNI signature string and invokes them on the object's handle.
 * Calls from Java into the overridable members come back through static n_ methods. Their
 * delegates are built lazily and named in each Register attribute, so the Android runtime can bind
 * them when a managed subclass is registered with Java. Constructors either adopt a handle that is
 * already set or create the Java object themselves, and local references made for string arguments
 * are deleted once each call ends.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.Live {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.live']/class[@name='LivePublisherHandler']"
	[global::Android.Runtime.Register("io/agora/live/LivePublisherHandler", DoNotGenerateAcw=true)]
	public abstract class LivePublisherHandler : global::Java.Lang.Object {
		
		/// <summary>
		/// JNI lookup table for the Java class io/agora/live/LivePublisherHandler; every member of
		/// this class resolves its Java counterpart through it. The class is abstract, so managed
		/// code subclasses it and overrides the On... callbacks that Java invokes.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/agora/live/LivePublisherHandler", typeof (LivePublisherHandler));
		
		/// <summary>
		/// Raw JNI handle of the Java class object, hiding the inherited member of the same name so
		/// code addressing this type gets the Agora class rather than java.lang.Object.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		/// <summary>
		/// Returns this class's table, so members inherited from Java.Lang.Object resolve against
		/// io/agora/live/LivePublisherHandler.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding layer stands for, so it can tell this type apart from managed
		/// subclasses of it.
		/// </summary>
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		
		/// <summary>
		/// Wraps an existing Java object by handle; transfer says whether this peer takes over the
		/// JNI reference. The invoker class below reaches the base through this constructor.
		/// </summary>
		protected LivePublisherHandler (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.agora.live']/class[@name='LivePublisherHandler']/constructor[@name='LivePublisherHandler' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LivePublisherHandler ()
			: base (
				global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// If Handle is already non-zero, the Java object exists and the constructor stops
			// here, so no second Java instance is made; only a zero handle falls through to
			// creation.
			if (Handle != global::System.IntPtr.Zero)
				return;
			
			// JNI signature of the Java no-argument constructor: empty parameter list, void
			// result.
			const string __id = "()V";
			// GetType() is passed so that for a managed subclass the Java object created is of
			// that subclass's Java type rather than the abstract base; the result is a local
			// reference.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// TransferLocalRef makes the peer take over that local reference as its own handle, so
			// nothing here deletes it afterwards.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Completes construction with the handle set on the previous line, running the Java
			// constructor if StartCreateInstance only allocated the object; these three steps must
			// stay in this order.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
		
		/// <summary>
		/// Cached delegate for the Java callback onPublishStreamUrlFailed; null until the runtime
		/// first asks for it.
		/// </summary>
		static global::System.Delegate? cb_onPublishStreamUrlFailed_Ljava_lang_String_I;
#pragma warning disable 0169
		/// <summary>
		/// Named by the third argument of the Register attribute on OnPublishStreamUrlFailed; the
		/// runtime calls it by that name when binding the Java native method for a managed
		/// subclass, so renaming it breaks the binding.
		/// </summary>
		static global::System.Delegate GetOnPublishStreamUrlFailed_Ljava_lang_String_IHandler ()
		{
			// Built once and reused; CreateDelegate wraps the n_ method with the runtime's
			// handling for exceptions raised during calls that come from Java.
			if (cb_onPublishStreamUrlFailed_Ljava_lang_String_I is null)
				cb_onPublishStreamUrlFailed_Ljava_lang_String_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, int>) n_OnPublishStreamUrlFailed_Ljava_lang_String_I);
			return cb_onPublishStreamUrlFailed_Ljava_lang_String_I;
		}
		
		/// <summary>
		/// Entry point when Java calls onPublishStreamUrlFailed(String, int) on an object backed by
		/// a managed subclass; the parameters after jnienv and native__this follow the Java
		/// signature one to one.
		/// </summary>
		static void n_OnPublishStreamUrlFailed_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			// Finds the managed peer for the Java receiver; DoNotTransfer because that reference
			// belongs to the JNI call frame, not to the peer.
			var __this = global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string without taking over the reference; a
			// null Java reference gives null.
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch reaches the subclass override, which is the point of the round
			// trip.
			__this.OnPublishStreamUrlFailed (p0, p1);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LivePublisherHandler']/method[@name='onPublishStreamUrlFailed' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("onPublishStreamUrlFailed", "(Ljava/lang/String;I)V", "GetOnPublishStreamUrlFailed_Ljava_lang_String_IHandler")]
		public virtual unsafe void OnPublishStreamUrlFailed (string? p0, int p1)
		{
			// Creates a Java string as a local reference for the call; a null p0 gives
			// IntPtr.Zero, which the finally block checks before deleting.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// Arguments are laid out in Java parameter order in a stack buffer that needs no
				// freeing.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				// The id is the method name, a dot, then the JNI signature: (Ljava/lang/String;I)V
				// reads as a String and an int returning void. This runs the Java implementation,
				// which is also what an override reaches by calling base.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onPublishStreamUrlFailed.(Ljava/lang/String;I)V", this, __args);
			} finally {
				// Keeps p0 reachable until the Java call has finished.
				global::System.GC.KeepAlive (p0);
				// JNI local references are limited per frame, so the string is deleted here, also
				// when the call throws.
				if (native_p0 != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		
		/// <summary>
		/// Same lazy delegate cache as above, for onPublisherTranscodingUpdated.
		/// </summary>
		static global::System.Delegate? cb_onPublisherTranscodingUpdated_Lio_agora_live_LivePublisher_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of OnPublisherTranscodingUpdated; it returns the cached
		/// delegate, creating it the first time.
		/// </summary>
		static global::System.Delegate GetOnPublisherTranscodingUpdated_Lio_agora_live_LivePublisher_Handler ()
		{
			if (cb_onPublisherTranscodingUpdated_Lio_agora_live_LivePublisher_ is null)
				cb_onPublisherTranscodingUpdated_Lio_agora_live_LivePublisher_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_OnPublisherTranscodingUpdated_Lio_agora_live_LivePublisher_);
			return cb_onPublisherTranscodingUpdated_Lio_agora_live_LivePublisher_;
		}
		
		/// <summary>
		/// Java entry point for onPublisherTranscodingUpdated; native_p0 is the Java LivePublisher
		/// argument.
		/// </summary>
		static void n_OnPublisherTranscodingUpdated_Lio_agora_live_LivePublisher_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Looks up or creates the managed LivePublisher peer for the Java argument without
			// taking over its reference.
			var p0 = global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LivePublisher> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnPublisherTranscodingUpdated (p0);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LivePublisherHandler']/method[@name='onPublisherTranscodingUpdated' and count(parameter)=1 and parameter[1][@type='io.agora.live.LivePublisher']]"
		[global::Android.Runtime.Register ("onPublisherTranscodingUpdated", "(Lio/agora/live/LivePublisher;)V", "GetOnPublisherTranscodingUpdated_Lio_agora_live_LivePublisher_Handler")]
		public virtual unsafe void OnPublisherTranscodingUpdated (FENLAVIA.Xamarin.Agora.Live.LivePublisher? p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null publisher reaches Java as a null reference; otherwise the peer's existing
			// handle is passed, so no local reference is created and none needs deleting.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Single-object signature: one io.agora.live.LivePublisher, void result.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onPublisherTranscodingUpdated.(Lio/agora/live/LivePublisher;)V", this, __args);
		}
		
		/// <summary>
		/// Delegate cache for onStreamInjectedStatus, filled on first request by the method below.
		/// </summary>
		static global::System.Delegate? cb_onStreamInjectedStatus_Ljava_lang_String_II;
#pragma warning disable 0169
		static global::System.Delegate GetOnStreamInjectedStatus_Ljava_lang_String_IIHandler ()
		{
			if (cb_onStreamInjectedStatus_Ljava_lang_String_II is null)
				cb_onStreamInjectedStatus_Ljava_lang_String_II = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, int, int>) n_OnStreamInjectedStatus_Ljava_lang_String_II);
			return cb_onStreamInjectedStatus_Ljava_lang_String_II;
		}
		
		/// <summary>
		/// Java entry point for onStreamInjectedStatus; the two ints arrive as plain values and
		/// need no conversion.
		/// </summary>
		static void n_OnStreamInjectedStatus_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			var __this = global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnStreamInjectedStatus (p0, p1, p2);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LivePublisherHandler']/method[@name='onStreamInjectedStatus' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("onStreamInjectedStatus", "(Ljava/lang/String;II)V", "GetOnStreamInjectedStatus_Ljava_lang_String_IIHandler")]
		public virtual unsafe void OnStreamInjectedStatus (string? p0, int p1, int p2)
		{
			// Same string handling as OnPublishStreamUrlFailed: a local reference released in the
			// finally block.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				// Signature (Ljava/lang/String;II)V: a String followed by two ints, matching the
				// three slots filled above.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onStreamInjectedStatus.(Ljava/lang/String;II)V", this, __args);
			} finally {
				// p0 stays alive and the string reference is freed whether or not the Java call
				// throws.
				global::System.GC.KeepAlive (p0);
				if (native_p0 != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		
		/// <summary>
		/// Delegate cache for onStreamUrlPublished, which takes a single string.
		/// </summary>
		static global::System.Delegate? cb_onStreamUrlPublished_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetOnStreamUrlPublished_Ljava_lang_String_Handler ()
		{
			if (cb_onStreamUrlPublished_Ljava_lang_String_ is null)
				cb_onStreamUrlPublished_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_OnStreamUrlPublished_Ljava_lang_String_);
			return cb_onStreamUrlPublished_Ljava_lang_String_;
		}
		
		/// <summary>
		/// Java entry point for onStreamUrlPublished; converts the string and forwards it to the
		/// virtual method.
		/// </summary>
		static void n_OnStreamUrlPublished_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnStreamUrlPublished (p0);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LivePublisherHandler']/method[@name='onStreamUrlPublished' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onStreamUrlPublished", "(Ljava/lang/String;)V", "GetOnStreamUrlPublished_Ljava_lang_String_Handler")]
		public virtual unsafe void OnStreamUrlPublished (string? p0)
		{
			// Local Java string for the single argument, deleted in the finally block.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onStreamUrlPublished.(Ljava/lang/String;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				if (native_p0 != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		
		/// <summary>
		/// Delegate cache for onStreamUrlUnpublished, the counterpart of onStreamUrlPublished.
		/// </summary>
		static global::System.Delegate? cb_onStreamUrlUnpublished_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetOnStreamUrlUnpublished_Ljava_lang_String_Handler ()
		{
			if (cb_onStreamUrlUnpublished_Ljava_lang_String_ is null)
				cb_onStreamUrlUnpublished_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_OnStreamUrlUnpublished_Ljava_lang_String_);
			return cb_onStreamUrlUnpublished_Ljava_lang_String_;
		}
		
		/// <summary>
		/// Java entry point for onStreamUrlUnpublished, handled the same way as
		/// onStreamUrlPublished.
		/// </summary>
		static void n_OnStreamUrlUnpublished_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnStreamUrlUnpublished (p0);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LivePublisherHandler']/method[@name='onStreamUrlUnpublished' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onStreamUrlUnpublished", "(Ljava/lang/String;)V", "GetOnStreamUrlUnpublished_Ljava_lang_String_Handler")]
		public virtual unsafe void OnStreamUrlUnpublished (string? p0)
		{
			// Same one-string call pattern as OnStreamUrlPublished, against the Java method
			// onStreamUrlUnpublished.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onStreamUrlUnpublished.(Ljava/lang/String;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				if (native_p0 != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		
	}

	/// <summary>
	/// Concrete wrapper for a Java LivePublisherHandler that has no managed subclass of its own:
	/// the abstract class cannot be instantiated, so the runtime builds this type through the
	/// handle constructor. It adds no overrides, so each On... call goes straight to the Java
	/// method.
	/// </summary>
	[global::Android.Runtime.Register ("io/agora/live/LivePublisherHandler", DoNotGenerateAcw=true)]
	internal class LivePublisherHandlerInvoker : global::FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler {

		/// <summary>
		/// Hides the base table with one whose managed type is this invoker; the inherited methods
		/// still resolve through the base class's own table.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("io/agora/live/LivePublisherHandler", typeof (LivePublisherHandlerInvoker));

		/// <summary>
		/// Returns the invoker's table, so members inherited from Java.Lang.Object see this type as
		/// the managed peer type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only constructor: wraps a handle passed in by the runtime, with transfer saying who owns
		/// the reference.
		/// </summary>
		public LivePublisherHandlerInvoker (nint handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		
	}
	
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']"
	[global::Android.Runtime.Register("io/agora/live/LiveStats", DoNotGenerateAcw=true)]
	public class LiveStats : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='cpuAppUsage']"
		[Register ("cpuAppUsage")]
		public unsafe double CpuAppUsage {
			// LiveStats mirrors public fields of the Java class. Each property reads or writes the
			// Java field on every access, so nothing is cached in managed code and a set is
			// visible to Java at once.
			get {
				// Field id is the name, a dot, then the JNI type code: cpuAppUsage.D names a
				// double field.
				return _members.InstanceFields.GetDoubleValue ("cpuAppUsage.D", this);
			}
			set {
				// Writes straight into the Java object's field; the overload chosen by the double
				// value must match the D type code.
				_members.InstanceFields.SetValue ("cpuAppUsage.D", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='cpuTotalUsage']"
		[Register ("cpuTotalUsage")]
		public unsafe double CpuTotalUsage {
			get {
				return _members.InstanceFields.GetDoubleValue ("cpuTotalUsage.D", this);
			}
			set {
				_members.InstanceFields.SetValue ("cpuTotalUsage.D", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='duration']"
		[Register ("duration")]
		public unsafe int Duration {
			get {
				return _members.InstanceFields.GetInt32Value ("duration.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("duration.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='rxAudioKBitrate']"
		[Register ("rxAudioKBitrate")]
		public unsafe int RxAudioKBitrate {
			get {
				return _members.InstanceFields.GetInt32Value ("rxAudioKBitrate.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("rxAudioKBitrate.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='rxBytes']"
		[Register ("rxBytes")]
		public unsafe int RxBytes {
			get {
				// Read as a 32-bit int, so the value can only span the int range of the Java
				// field.
				return _members.InstanceFields.GetInt32Value ("rxBytes.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("rxBytes.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='rxVideoKBitrate']"
		[Register ("rxVideoKBitrate")]
		public unsafe int RxVideoKBitrate {
			get {
				return _members.InstanceFields.GetInt32Value ("rxVideoKBitrate.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("rxVideoKBitrate.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='txAudioKBitrate']"
		[Register ("txAudioKBitrate")]
		public unsafe int TxAudioKBitrate {
			get {
				return _members.InstanceFields.GetInt32Value ("txAudioKBitrate.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("txAudioKBitrate.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='txBytes']"
		[Register ("txBytes")]
		public unsafe int TxBytes {
			get {
				// Same int field access as rxBytes, for the outgoing byte count field.
				return _members.InstanceFields.GetInt32Value ("txBytes.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("txBytes.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='txVideoKBitrate']"
		[Register ("txVideoKBitrate")]
		public unsafe int TxVideoKBitrate {
			get {
				return _members.InstanceFields.GetInt32Value ("txVideoKBitrate.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("txVideoKBitrate.I", this, value);
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/field[@name='userCount']"
		[Register ("userCount")]
		public unsafe int UserCount {
			get {
				// Last of the int fields; like the others, a write here changes the Java object
				// directly.
				return _members.InstanceFields.GetInt32Value ("userCount.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("userCount.I", this, value);
			}
		}
		
		/// <summary>
		/// Table for io/agora/live/LiveStats; though declared after the properties, it is a static
		/// field and is set before any instance member uses it.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/agora/live/LiveStats", typeof (LiveStats));
		
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		
		/// <summary>
		/// Wraps an existing Java LiveStats by handle, with transfer deciding ownership of the
		/// reference.
		/// </summary>
		protected LiveStats (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.agora.live']/class[@name='LiveStats']/constructor[@name='LiveStats' and count(parameter)=1 and parameter[1][@type='io.agora.rtc.IRtcEngineEventHandler.RtcStats']]"
		[global::Android.Runtime.Register (".ctor", "(Lio/agora/rtc/IRtcEngineEventHandler$RtcStats;)V", "")]
		public unsafe LiveStats (global::FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler.RtcStats? p0)
			: base (
				global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Stops when the peer already has a Java object, as in LivePublisherHandler.
			if (Handle != global::System.IntPtr.Zero)
				return;
			
			// One argument of type IRtcEngineEventHandler$RtcStats, where $ marks the nested Java
			// class.
			const string __id = "(Lio/agora/rtc/IRtcEngineEventHandler$RtcStats;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 reaches the Java constructor as a null reference; otherwise its
				// existing handle is passed.
				__args [0] = new JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// GetType() picks the Java class to create when a managed subclass is constructed.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps p0 alive until the Java constructor has read its handle.
				global::System.GC.KeepAlive (p0);
			}
		}
		
	}
	
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.live']/class[@name='LiveSubscriber']"
	[global::Android.Runtime.Register("io/agora/live/LiveSubscriber", DoNotGenerateAcw=true)]
	public class LiveSubscriber : global::Java.Lang.Object {
		
		/// <summary>
		/// LiveSubscriber wraps io/agora/live/LiveSubscriber; it is built from a LiveEngine and a
		/// LiveSubscriberHandler, and its handler getter, subscribe and unsubscribe can be
		/// overridden in C# and called from Java.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/agora/live/LiveSubscriber", typeof (LiveSubscriber));
		
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		
		/// <summary>
		/// Wraps an existing Java LiveSubscriber by handle.
		/// </summary>
		protected LiveSubscriber (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.agora.live']/class[@name='LiveSubscriber']/constructor[@name='LiveSubscriber' and count(parameter)=2 and parameter[1][@type='io.agora.live.LiveEngine'] and parameter[2][@type='io.agora.live.LiveSubscriberHandler']]"
		[global::Android.Runtime.Register (".ctor", "(Lio/agora/live/LiveEngine;Lio/agora/live/LiveSubscriberHandler;)V", "")]
		public unsafe LiveSubscriber (FENLAVIA.Xamarin.Agora.Live.LiveEngine? p0, FENLAVIA.Xamarin.Agora.Live.LiveSubscriberHandler? p1)
			: base (
				global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Adopts an already set handle instead of creating another Java object.
			if (Handle != global::System.IntPtr.Zero)
				return;
			
			const string __id = "(Lio/agora/live/LiveEngine;Lio/agora/live/LiveSubscriberHandler;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Each argument becomes its handle, or a null reference when null.
				__args [0] = new JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Both arguments stay reachable until construction finishes.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
		
		/// <summary>
		/// Delegate cache for the getter getLiveSubscriberHandler; it uses Func because the Java
		/// method returns an object.
		/// </summary>
		static global::System.Delegate? cb_getLiveSubscriberHandler;
#pragma warning disable 0169
		static global::System.Delegate GetGetLiveSubscriberHandlerHandler ()
		{
			if (cb_getLiveSubscriberHandler is null)
				cb_getLiveSubscriberHandler = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetLiveSubscriberHandler);
			return cb_getLiveSubscriberHandler;
		}
		
		/// <summary>
		/// Java entry point for getLiveSubscriberHandler on a managed subclass; the result goes
		/// back to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetLiveSubscriberHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::FENLAVIA.Xamarin.Agora.Live.LiveSubscriber __this = global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LiveSubscriber> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle creates a reference Java takes over, so the peer's own handle is
			// not given away.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LiveSubscriberHandler);
		}
#pragma warning restore 0169
		
		/// <summary>
		/// Read from Java each time the property is read; there is no managed field behind it.
		/// </summary>
		public virtual unsafe global::FENLAVIA.Xamarin.Agora.Live.LiveSubscriberHandler LiveSubscriberHandler {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveSubscriber']/method[@name='getLiveSubscriberHandler' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLiveSubscriberHandler", "()Lio/agora/live/LiveSubscriberHandler;", "GetGetLiveSubscriberHandlerHandler")]
			get {
				const string __id = "getLiveSubscriberHandler.()Lio/agora/live/LiveSubscriberHandler;";
				try {
					// The call returns a local reference owned by this method.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetObject take that reference over, reusing an
					// existing peer or creating one.
					return global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LiveSubscriberHandler> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		
		/// <summary>
		/// Delegate cache for subscribe, whose five arguments include a SurfaceView.
		/// </summary>
		static global::System.Delegate? cb_subscribe_IILandroid_view_SurfaceView_II;
#pragma warning disable 0169
		static global::System.Delegate GetSubscribe_IILandroid_view_SurfaceView_IIHandler ()
		{
			if (cb_subscribe_IILandroid_view_SurfaceView_II is null)
				cb_subscribe_IILandroid_view_SurfaceView_II = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, int, int, IntPtr, int, int>) n_Subscribe_IILandroid_view_SurfaceView_II);
			return cb_subscribe_IILandroid_view_SurfaceView_II;
		}
		
		/// <summary>
		/// Java entry point for subscribe; p0, p1, p3 and p4 are ints passed through as they are.
		/// </summary>
		static void n_Subscribe_IILandroid_view_SurfaceView_II (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2, int p3, int p4)
		{
			var __this = global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LiveSubscriber> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Only the SurfaceView needs a peer lookup, done without owning its reference.
			var p2 = global::Java.Lang.Object.GetObject<global::Android.Views.SurfaceView> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Subscribe (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveSubscriber']/method[@name='subscribe' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='android.view.SurfaceView'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[global::Android.Runtime.Register ("subscribe", "(IILandroid/view/SurfaceView;II)V", "GetSubscribe_IILandroid_view_SurfaceView_IIHandler")]
		public virtual unsafe void Subscribe (int p0, int p1, global::Android.Views.SurfaceView? p2, int p3, int p4)
		{
			// Signature (IILandroid/view/SurfaceView;II)V: int, int, SurfaceView, int, int,
			// returning void.
			const string __id = "subscribe.(IILandroid/view/SurfaceView;II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// A null view is passed to Java as a null reference.
				__args [2] = new JniArgumentValue ((p2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The view stays reachable while Java uses its handle.
				global::System.GC.KeepAlive (p2);
			}
		}
		
		/// <summary>
		/// Delegate cache for unsubscribe, which takes one int.
		/// </summary>
		static global::System.Delegate? cb_unsubscribe_I;
#pragma warning disable 0169
		static global::System.Delegate GetUnsubscribe_IHandler ()
		{
			if (cb_unsubscribe_I is null)
				cb_unsubscribe_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, int>) n_Unsubscribe_I);
			return cb_unsubscribe_I;
		}
		
		/// <summary>
		/// Java entry point for unsubscribe; only an int arrives, so there are no arguments to
		/// convert.
		/// </summary>
		static void n_Unsubscribe_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Live.LiveSubscriber> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.Unsubscribe (p0);
		}
#pragma warning restore 0169
		
		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.live']/class[@name='LiveSubscriber']/method[@name='unsubscribe' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("unsubscribe", "(I)V", "GetUnsubscribe_IHandler")]
		public virtual unsafe void Unsubscribe (int p0)
		{
			// Signature (I)V: a single int, void result.
			const string __id = "unsubscribe.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// No references are created for an int argument, which leaves the finally block
				// with nothing to release.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
		
	}
}
