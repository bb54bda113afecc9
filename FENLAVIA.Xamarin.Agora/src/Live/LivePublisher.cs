/*
 * Lets managed code drive a Java LivePublisher object through JNI, and lets Java call back into
 * managed subclasses that override its methods. Every Java method gets three pieces. A public
 * virtual method packs its arguments into a stack-allocated JniArgumentValue array and invokes the
 * Java method by its name-plus-descriptor string through the shared static _members. A static n_
 * method is the entry point from Java: it resolves the managed peer for the incoming handle and
 * calls that virtual method. A Get...Handler method lazily builds the delegate for that entry
 * point and caches it in a static cb_ field; the Register attribute on each member names this
 * handler. String arguments become JNI local references that are released in a finally block;
 * object arguments pass their Handle, or zero for null.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace FENLAVIA.Xamarin.Agora.Live
{
    // Metadata.xml XPath class reference: path="/api/package[@name='io.agora.live']/class[@name='LivePublisher']"
    [global::Android.Runtime.Register ("io/agora/live/LivePublisher", DoNotGenerateAcw=true)]
    public class LivePublisher : global::Java.Lang.Object {

        /// <summary>
        /// The single per-type cache shared by every member below. It holds the Java class
        /// reference for io/agora/live/LivePublisher and looks up method IDs by the descriptor
        /// strings passed to it, so all calls on every instance go through it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/live/LivePublisher", typeof (LivePublisher));
        /// <summary>
        /// Exposes the raw JNI handle of the Java class, taken from the same _members cache, for
        /// code that needs the class reference itself rather than an instance.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returning the shared _members lets the Java.Interop base class resolve and invoke
        /// methods for this type using the same cached class and method IDs as the members below.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, tells the runtime which Java class and which managed type
        /// this binding corresponds to. That is how a call on a managed subclass can be told apart
        /// from a call on this exact type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java reference that already exists instead of creating a new Java object;
        /// transfer states whether this peer takes over the reference (for example a local
        /// reference it must free) or leaves it with the caller.
        /// </summary>
        protected LivePublisher (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// The descriptor "(Lio/agora/live/LiveEngine;Lio/agora/live/LivePublisherHandler;)V" says
        /// the Java constructor takes an engine and a handler object and returns void. The base
        /// call starts the peer with no handle, so the body below must create the Java instance
        /// itself.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Lio/agora/live/LiveEngine;Lio/agora/live/LivePublisherHandler;)V", "")]
        public unsafe LivePublisher (global::FENLAVIA.Xamarin.Agora.Live.LiveEngine p0, global::FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler p1)
            : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle at this point means a Java instance is already bound to this peer,
            // so creating a second Java object is skipped.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // Two slots, one per constructor parameter, in the same order as the descriptor. A
            // null engine or handler is passed as a zero handle, and Java receives null for it.
            var __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            // Passing the runtime type, not typeof(LivePublisher), lets a managed subclass get the
            // Java class that stands for that subclass rather than the base Java class.
            var __r = _members.InstanceMethods.StartCreateInstance ("(Lio/agora/live/LiveEngine;Lio/agora/live/LivePublisherHandler;)V", ((object) this).GetType (), __args);
            // The new reference arrives as a JNI local reference; TransferLocalRef makes this peer
            // take ownership of it. It is recorded before the constructor call finishes so the
            // Java instance is already tied to this managed object.
            SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            // Completes construction by running the Java constructor with the same descriptor and
            // arguments used in StartCreateInstance; the two calls must use matching descriptors.
            _members.InstanceMethods.FinishCreateInstance ("(Lio/agora/live/LiveEngine;Lio/agora/live/LivePublisherHandler;)V", this, __args);
        }

        /// <summary>
        /// Caches the delegate for n_GetLivePublisherHandler so it is built once per process on
        /// first request, not on every registration.
        /// </summary>
        static Delegate cb_getLivePublisherHandler;
#pragma warning disable 0169
        /// <summary>
        /// Named as the connector in the Register attribute on the LivePublisherHandler getter. The
        /// null check makes repeated calls return the same delegate.
        /// </summary>
        static Delegate GetGetLivePublisherHandlerHandler ()
        {
            if (cb_getLivePublisherHandler == null)
                cb_getLivePublisherHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLivePublisherHandler);
            return cb_getLivePublisherHandler;
        }

        /// <summary>
        /// Entry point from Java for getLivePublisherHandler on a managed subclass. It finds the
        /// managed peer for native__this without taking ownership of that reference, since Java
        /// still owns it.
        /// </summary>
        static IntPtr n_GetLivePublisherHandler (IntPtr jnienv, IntPtr native__this)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed getter's result is turned into a new JNI local reference, because Java
            // expects a local reference as the return value of a native method.
            return JNIEnv.ToLocalJniHandle (__this.LivePublisherHandler);
        }
#pragma warning restore 0169

        /// <summary>
        /// Reads the handler the Java object currently holds, with no state kept on the managed
        /// side. Each read is a JNI call.
        /// </summary>
        public virtual unsafe global::FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler LivePublisherHandler {
            [global::Android.Runtime.Register ("getLivePublisherHandler", "()Lio/agora/live/LivePublisherHandler;", "GetGetLivePublisherHandlerHandler")]
            get {
                // The id joins the Java method name and its descriptor with a dot; _members uses
                // it as the lookup key for the cached method ID.
                const string __id = "getLivePublisherHandler.()Lio/agora/live/LivePublisherHandler;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // The returned local reference is handed to GetObject with TransferLocalRef, so
                // the resulting wrapper owns it and no separate release is needed here.
                return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate cache for the addInjectStreamUrl entry point, filled on first request by the
        /// handler method below.
        /// </summary>
        static Delegate cb_addInjectStreamUrl_Ljava_lang_String_Lio_agora_rtc_live_LiveInjectStreamConfig_;
#pragma warning disable 0169
        static Delegate GetAddInjectStreamUrl_Ljava_lang_String_Lio_agora_rtc_live_LiveInjectStreamConfig_Handler ()
        {
            if (cb_addInjectStreamUrl_Ljava_lang_String_Lio_agora_rtc_live_LiveInjectStreamConfig_ == null)
                cb_addInjectStreamUrl_Ljava_lang_String_Lio_agora_rtc_live_LiveInjectStreamConfig_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_AddInjectStreamUrl_Ljava_lang_String_Lio_agora_rtc_live_LiveInjectStreamConfig_);
            return cb_addInjectStreamUrl_Ljava_lang_String_Lio_agora_rtc_live_LiveInjectStreamConfig_;
        }

        /// <summary>
        /// Converts both Java arguments to managed values without taking ownership, since Java owns
        /// the incoming references, then passes the int result straight back to Java.
        /// </summary>
        static int n_AddInjectStreamUrl_Ljava_lang_String_Lio_agora_rtc_live_LiveInjectStreamConfig_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetString copies the Java string into a managed string, so p0 stays valid after the
            // native reference goes away.
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            global::FENLAVIA.Xamarin.Agora.Live.LiveInjectStreamConfig p1 = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LiveInjectStreamConfig> (native_p1, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.AddInjectStreamUrl (p0, p1);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Descriptor "(Ljava/lang/String;Lio/agora/rtc/live/LiveInjectStreamConfig;)I": a string
        /// and a config object in, an int out. The int from Java is returned unchanged.
        /// </summary>
        [global::Android.Runtime.Register ("addInjectStreamUrl", "(Ljava/lang/String;Lio/agora/rtc/live/LiveInjectStreamConfig;)I", "GetAddInjectStreamUrl_Ljava_lang_String_Lio_agora_rtc_live_LiveInjectStreamConfig_Handler")]
        public virtual unsafe int AddInjectStreamUrl (string p0, global::FENLAVIA.Xamarin.Agora.Live.LiveInjectStreamConfig p1)
        {
            // Creates a JNI local reference holding a Java copy of p0. It must be released after
            // the call, which is why the invocation sits in the try block.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            const string __id = "addInjectStreamUrl.(Ljava/lang/String;Lio/agora/rtc/live/LiveInjectStreamConfig;)I";
            try {
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
                return __rm;
            } finally {
                // Runs even if the Java call throws, so the local reference made from p0 is freed.
                // This matters because JNI local reference slots are limited within a native
                // frame.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for the addStreamUrl entry point, filled on first request by the handler
        /// method below.
        /// </summary>
        static Delegate cb_addStreamUrl_Ljava_lang_String_Z;
#pragma warning disable 0169
        static Delegate GetAddStreamUrl_Ljava_lang_String_ZHandler ()
        {
            if (cb_addStreamUrl_Ljava_lang_String_Z == null)
                cb_addStreamUrl_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, int>) n_AddStreamUrl_Ljava_lang_String_Z);
            return cb_addStreamUrl_Ljava_lang_String_Z;
        }

        /// <summary>
        /// The Java boolean arrives already marshalled as a managed bool, so only the string
        /// argument needs converting before the virtual AddStreamUrl is called.
        /// </summary>
        static int n_AddStreamUrl_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.AddStreamUrl (p0, p1);
            return __ret;
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register ("addStreamUrl", "(Ljava/lang/String;Z)I", "GetAddStreamUrl_Ljava_lang_String_ZHandler")]
        public virtual unsafe int AddStreamUrl (string p0, bool p1)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            const string __id = "addStreamUrl.(Ljava/lang/String;Z)I";
            try {
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                // The bool goes into the argument slot directly, with no reference to create or
                // free.
                __args [1] = new JniArgumentValue (p1);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
                return __rm;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for the addVideoWatermark entry point, filled on first request by the
        /// handler method below.
        /// </summary>
        static Delegate cb_addVideoWatermark_Lio_agora_rtc_video_AgoraImage_;
#pragma warning disable 0169
        static Delegate GetAddVideoWatermark_Lio_agora_rtc_video_AgoraImage_Handler ()
        {
            if (cb_addVideoWatermark_Lio_agora_rtc_video_AgoraImage_ == null)
                cb_addVideoWatermark_Lio_agora_rtc_video_AgoraImage_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddVideoWatermark_Lio_agora_rtc_video_AgoraImage_);
            return cb_addVideoWatermark_Lio_agora_rtc_video_AgoraImage_;
        }

        /// <summary>
        /// Void entry point: it resolves the peer and the image argument without taking ownership
        /// of either reference, then calls AddVideoWatermark and returns nothing to Java.
        /// </summary>
        static void n_AddVideoWatermark_Lio_agora_rtc_video_AgoraImage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::FENLAVIA.Xamarin.Agora.Video.AgoraImage p0 = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.AgoraImage> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AddVideoWatermark (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Descriptor "(Lio/agora/rtc/video/AgoraImage;)V": one image object in, no result. No
        /// local reference is created here, so no finally block is needed.
        /// </summary>
        [global::Android.Runtime.Register ("addVideoWatermark", "(Lio/agora/rtc/video/AgoraImage;)V", "GetAddVideoWatermark_Lio_agora_rtc_video_AgoraImage_Handler")]
        public virtual unsafe void AddVideoWatermark (global::FENLAVIA.Xamarin.Agora.Video.AgoraImage p0)
        {
            const string __id = "addVideoWatermark.(Lio/agora/rtc/video/AgoraImage;)V";
            var __args = stackalloc JniArgumentValue [1];
            // A null image is sent as a zero handle, which Java receives as null; what the Java
            // method then does with it is up to that method.
            __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for the clearVideoWatermarks entry point.
        /// </summary>
        static Delegate cb_clearVideoWatermarks;
#pragma warning disable 0169
        static Delegate GetClearVideoWatermarksHandler ()
        {
            if (cb_clearVideoWatermarks == null)
                cb_clearVideoWatermarks = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearVideoWatermarks);
            return cb_clearVideoWatermarks;
        }

        static void n_ClearVideoWatermarks (IntPtr jnienv, IntPtr native__this)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ClearVideoWatermarks ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Takes no arguments, so null is passed instead of an argument array.
        /// </summary>
        [global::Android.Runtime.Register ("clearVideoWatermarks", "()V", "GetClearVideoWatermarksHandler")]
        public virtual unsafe void ClearVideoWatermarks ()
        {
            const string __id = "clearVideoWatermarks.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Delegate cache for the publish entry point.
        /// </summary>
        static Delegate cb_publish;
#pragma warning disable 0169
        static Delegate GetPublishHandler ()
        {
            if (cb_publish == null)
                cb_publish = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Publish);
            return cb_publish;
        }

        static void n_Publish (IntPtr jnienv, IntPtr native__this)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Publish ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Takes no arguments and returns nothing, so nothing is marshalled. Any outcome of the
        /// call is reported only on the Java side.
        /// </summary>
        [global::Android.Runtime.Register ("publish", "()V", "GetPublishHandler")]
        public virtual unsafe void Publish ()
        {
            const string __id = "publish.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Delegate cache for the removeInjectStreamUrl entry point.
        /// </summary>
        static Delegate cb_removeInjectStreamUrl_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetRemoveInjectStreamUrl_Ljava_lang_String_Handler ()
        {
            if (cb_removeInjectStreamUrl_Ljava_lang_String_ == null)
                cb_removeInjectStreamUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_RemoveInjectStreamUrl_Ljava_lang_String_);
            return cb_removeInjectStreamUrl_Ljava_lang_String_;
        }

        static int n_RemoveInjectStreamUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.RemoveInjectStreamUrl (p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Same string handling as AddInjectStreamUrl: a local reference is created for p0, passed
        /// as the only argument, and released in finally. The int result from Java is returned
        /// unchanged.
        /// </summary>
        [global::Android.Runtime.Register ("removeInjectStreamUrl", "(Ljava/lang/String;)I", "GetRemoveInjectStreamUrl_Ljava_lang_String_Handler")]
        public virtual unsafe int RemoveInjectStreamUrl (string p0)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            const string __id = "removeInjectStreamUrl.(Ljava/lang/String;)I";
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
                return __rm;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for the removeStreamUrl entry point.
        /// </summary>
        static Delegate cb_removeStreamUrl_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetRemoveStreamUrl_Ljava_lang_String_Handler ()
        {
            if (cb_removeStreamUrl_Ljava_lang_String_ == null)
                cb_removeStreamUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_RemoveStreamUrl_Ljava_lang_String_);
            return cb_removeStreamUrl_Ljava_lang_String_;
        }

        static int n_RemoveStreamUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.RemoveStreamUrl (p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Descriptor "(Ljava/lang/String;)I". The string local reference is freed in finally
        /// whether or not the Java call succeeds.
        /// </summary>
        [global::Android.Runtime.Register ("removeStreamUrl", "(Ljava/lang/String;)I", "GetRemoveStreamUrl_Ljava_lang_String_Handler")]
        public virtual unsafe int RemoveStreamUrl (string p0)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            const string __id = "removeStreamUrl.(Ljava/lang/String;)I";
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
                return __rm;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for the setLiveTranscoding entry point.
        /// </summary>
        static Delegate cb_setLiveTranscoding_Lio_agora_rtc_live_LiveTranscoding_;
#pragma warning disable 0169
        static Delegate GetSetLiveTranscoding_Lio_agora_rtc_live_LiveTranscoding_Handler ()
        {
            if (cb_setLiveTranscoding_Lio_agora_rtc_live_LiveTranscoding_ == null)
                cb_setLiveTranscoding_Lio_agora_rtc_live_LiveTranscoding_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_SetLiveTranscoding_Lio_agora_rtc_live_LiveTranscoding_);
            return cb_setLiveTranscoding_Lio_agora_rtc_live_LiveTranscoding_;
        }

        static int n_SetLiveTranscoding_Lio_agora_rtc_live_LiveTranscoding_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::FENLAVIA.Xamarin.Agora.Live.LiveTranscoding p0 = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LiveTranscoding> (native_p0, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.SetLiveTranscoding (p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes a single transcoding object and returns the Java int result unchanged; no local
        /// reference is created, so no cleanup is needed.
        /// </summary>
        [global::Android.Runtime.Register ("setLiveTranscoding", "(Lio/agora/rtc/live/LiveTranscoding;)I", "GetSetLiveTranscoding_Lio_agora_rtc_live_LiveTranscoding_Handler")]
        public virtual unsafe int SetLiveTranscoding (global::FENLAVIA.Xamarin.Agora.Live.LiveTranscoding p0)
        {
            const string __id = "setLiveTranscoding.(Lio/agora/rtc/live/LiveTranscoding;)I";
            var __args = stackalloc JniArgumentValue [1];
            // As elsewhere, a null transcoding argument becomes a zero handle, which Java sees as
            // null.
            __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
            return __rm;
        }

        /// <summary>
        /// Delegate cache for the setMediaType entry point, which takes a plain int.
        /// </summary>
        static Delegate cb_setMediaType_I;
#pragma warning disable 0169
        static Delegate GetSetMediaType_IHandler ()
        {
            if (cb_setMediaType_I == null)
                cb_setMediaType_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMediaType_I);
            return cb_setMediaType_I;
        }

        static void n_SetMediaType_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetMediaType (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Descriptor "(I)V": the int is passed through unchanged with no range check on the
        /// managed side, so any validation is left to Java.
        /// </summary>
        [global::Android.Runtime.Register ("setMediaType", "(I)V", "GetSetMediaType_IHandler")]
        public virtual unsafe void SetMediaType (int p0)
        {
            const string __id = "setMediaType.(I)V";
            var __args = stackalloc JniArgumentValue [1];
            // Primitive ints fill the argument slot directly and need no cleanup.
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Delegate cache for the four-int setVideoProfile entry point; its Func type lists the
        /// env, the instance, four ints and an int result.
        /// </summary>
        static Delegate cb_setVideoProfile_IIII;
#pragma warning disable 0169
        static Delegate GetSetVideoProfile_IIIIHandler ()
        {
            if (cb_setVideoProfile_IIII == null)
                cb_setVideoProfile_IIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, int>) n_SetVideoProfile_IIII);
            return cb_setVideoProfile_IIII;
        }

        static int n_SetVideoProfile_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.SetVideoProfile (p0, p1, p2, p3);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Descriptor "(IIII)I": four ints in, one int out. None of the values is checked here
        /// before crossing into Java.
        /// </summary>
        [global::Android.Runtime.Register ("setVideoProfile", "(IIII)I", "GetSetVideoProfile_IIIIHandler")]
        public virtual unsafe int SetVideoProfile (int p0, int p1, int p2, int p3)
        {
            const string __id = "setVideoProfile.(IIII)I";
            // Slot order must match the descriptor: a call SetVideoProfile(1, 2, 3, 4) fills slots
            // 0 to 3 with 1, 2, 3 and 4, and Java receives them as its first to fourth parameters.
            var __args = stackalloc JniArgumentValue [4];
            __args [0] = new JniArgumentValue (p0);
            __args [1] = new JniArgumentValue (p1);
            __args [2] = new JniArgumentValue (p2);
            __args [3] = new JniArgumentValue (p3);
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
            return __rm;
        }

        /// <summary>
        /// Delegate cache for the switchCamera entry point.
        /// </summary>
        static Delegate cb_switchCamera;
#pragma warning disable 0169
        static Delegate GetSwitchCameraHandler ()
        {
            if (cb_switchCamera == null)
                cb_switchCamera = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SwitchCamera);
            return cb_switchCamera;
        }

        static void n_SwitchCamera (IntPtr jnienv, IntPtr native__this)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SwitchCamera ();
        }
#pragma warning restore 0169

        /// <summary>
        /// A call with no arguments and no result; its effect happens entirely in the Java object.
        /// </summary>
        [global::Android.Runtime.Register ("switchCamera", "()V", "GetSwitchCameraHandler")]
        public virtual unsafe void SwitchCamera ()
        {
            const string __id = "switchCamera.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Delegate cache for the unpublish entry point.
        /// </summary>
        static Delegate cb_unpublish;
#pragma warning disable 0169
        static Delegate GetUnpublishHandler ()
        {
            if (cb_unpublish == null)
                cb_unpublish = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Unpublish);
            return cb_unpublish;
        }

        static void n_Unpublish (IntPtr jnienv, IntPtr native__this)
        {
            global::FENLAVIA.Xamarin.Agora.Live.LivePublisher __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Live.LivePublisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Unpublish ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Descriptor "()V", the counterpart of Publish. Like Publish, it passes no arguments and
        /// reports nothing back to managed code.
        /// </summary>
        [global::Android.Runtime.Register ("unpublish", "()V", "GetUnpublishHandler")]
        public virtual unsafe void Unpublish ()
        {
            const string __id = "unpublish.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }
    }
}
