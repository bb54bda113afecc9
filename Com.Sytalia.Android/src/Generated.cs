/*
 * Binds a Java stream class and its nested video-type enumeration to managed code. Stream's
 * read-only members each call the matching Java getter through a method ID cached on first use,
 * and when the object is a managed subclass they call the Java implementation nonvirtually
 * instead. Each virtual member also has a handler factory and an n_ callback, through which Java
 * reaches a managed override. StreamVideoType reads its constants from Java static fields, and
 * Stream's CompareTo orders objects through CompareHelper.CompareSafe, which puts null first and
 * otherwise compares hash codes.
 */
using System;
using System.Text;

using Android.Runtime;

using Com.Sytalia.Android;

namespace Com.Sytalia.Android
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']"
    [global::Android.Runtime.Register("com/sytalia/android/Stream", DoNotGenerateAcw=true)]
    public class Stream : global::Java.Lang.Object, global::Java.Lang.IComparable
    {
        /// <summary>
        /// <para>Describes the various types of video sources a publisher can use to share video.</para>
        /// </summary>
        /// <java-name>
        /// com/sytalia/android/Stream$StreamVideoType
        /// </java-name>
        [global::Android.Runtime.Register("com/sytalia/android/Stream$StreamVideoType", DoNotGenerateAcw=true)]
        public sealed class StreamVideoType : global::Java.Lang.Enum
        {
            /// <summary>
            /// Field ID for the camera constant, found on the first read and reused after that.
            /// </summary>
            static IntPtr StreamVideoTypeCamera_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream.StreamVideoType']/field[@name='StreamVideoTypeCamera']"
            [global::Android.Runtime.Register("StreamVideoTypeCamera")]
            public static global::Com.Sytalia.Android.Stream.StreamVideoType StreamVideoTypeCamera {
                get {
                    // The ID lookup needs class_ref, which resolves the nested Java class the
                    // first time it is read.
                    if (StreamVideoTypeCamera_jfieldId == IntPtr.Zero)
                        StreamVideoTypeCamera_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "StreamVideoTypeCamera", "Lcom/sytalia/android/Stream$StreamVideoType;");
                    // The static field is read again on every get rather than cached as a managed
                    // value; the local reference it returns is passed on below.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, StreamVideoTypeCamera_jfieldId);
                    // GetObject maps the reference to a managed StreamVideoType and takes
                    // ownership of the local reference.
                    return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream.StreamVideoType> (__ret, JniHandleOwnership.TransferLocalRef)!;
                }
            }

            /// <summary>
            /// Field ID for the screen constant, cached the same way as the camera one.
            /// </summary>
            static IntPtr StreamVideoTypeScreen_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream.StreamVideoType']/field[@name='StreamVideoTypeScreen']"
            [global::Android.Runtime.Register("StreamVideoTypeScreen")]
            public static global::Com.Sytalia.Android.Stream.StreamVideoType StreamVideoTypeScreen {
                get {
                    if (StreamVideoTypeScreen_jfieldId == IntPtr.Zero)
                        StreamVideoTypeScreen_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "StreamVideoTypeScreen", "Lcom/sytalia/android/Stream$StreamVideoType;");
                    // Same steps as the camera constant: cached field ID, a fresh read of the
                    // static field, and ownership of the local reference handed to GetObject.
                    IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, StreamVideoTypeScreen_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream.StreamVideoType> (__ret, JniHandleOwnership.TransferLocalRef)!;
                }
            }

            internal static IntPtr java_class_handle;
            /// <summary>
            /// FindClass resolves the nested Java class on the first read and afterwards returns
            /// the reference kept in java_class_handle. Every field and method lookup in this
            /// enumeration depends on it.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/sytalia/android/Stream$StreamVideoType", ref java_class_handle);
                }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType tell the base wrapper which Java class and which
            /// managed type this binding represents.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (StreamVideoType); }
            }

            /// <summary>
            /// Used when the runtime wraps an enum value that already exists in Java; the ownership
            /// flag decides whether the wrapper takes over the reference.
            /// </summary>
            internal StreamVideoType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Method ID for the instance getter getVideoType, cached after its first use.
            /// </summary>
            static IntPtr id_getVideoType;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream.StreamVideoType']/method[@name='getVideoType' and count(parameter)=0]"
            public int VideoType
            {
                [global::Android.Runtime.Register("getVideoType", "()I", "GetGetVideoTypeHandler")]
                get {
                    // The ID is looked up on class_ref, so it is valid for every constant of this
                    // enumeration.
                    if (id_getVideoType == IntPtr.Zero)
                        id_getVideoType = JNIEnv.GetMethodID (class_ref, "getVideoType", "()I");
                    try {
                        // The int comes straight from Java; this code applies no conversion or
                        // range check to it.
                        return JNIEnv.CallIntMethod (Handle, id_getVideoType);
                    } finally {
                    }
                }
            }

            static IntPtr id_valueOf_Ljava_lang_String_;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream.StreamVideoType']/method[@name='values' and count(parameter)=0]"
            [global::Android.Runtime.Register("values", "()[Lcom/sytalia/android/Stream$StreamVideoType;", "")]
            public static unsafe global::Com.Sytalia.Android.Stream.StreamVideoType[] Values()
            {
                // id_values is a static field declared further down; its position does not matter,
                // and it stays zero until this first call fills it.
                if (id_values == IntPtr.Zero)
                    id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/sytalia/android/Stream$StreamVideoType;");
                try {
                    // GetArray copies the returned Java array into a managed StreamVideoType
                    // array, one wrapper per element, and TransferLocalRef releases the array's
                    // local reference.
                    return (global::Com.Sytalia.Android.Stream.StreamVideoType[]) JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sytalia.Android.Stream.StreamVideoType));
                } finally {
                }
            }

            /// <summary>
            /// Method ID for the static values() call, set by Values on its first use.
            /// </summary>
            static IntPtr id_values;
        }


        /// <summary>
        /// Field ID for Stream's own videoType instance field; the getter and setter share it, and
        /// whichever runs first looks it up.
        /// </summary>
        static IntPtr videoType_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/field[@name='videoType']"
        [global::Android.Runtime.Register("videoType")]
        protected global::Com.Sytalia.Android.Stream.StreamVideoType VideoType {
            get {
                if (videoType_jfieldId == IntPtr.Zero)
                    videoType_jfieldId = JNIEnv.GetFieldID (class_ref, "videoType", "Lcom/sytalia/android/Stream$StreamVideoType;");
                // Reads the Java field directly instead of calling a getter, so no Java method
                // runs and no override is involved.
                IntPtr __ret = JNIEnv.GetObjectField (Handle, videoType_jfieldId);
                // The field's local reference goes to GetObject, which wraps it as a
                // StreamVideoType.
                return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream.StreamVideoType> (__ret, JniHandleOwnership.TransferLocalRef)!;
            }
            // The setter repeats the lazy field ID lookup, because it can run before the getter
            // ever has.
            set {
                if (videoType_jfieldId == IntPtr.Zero)
                    videoType_jfieldId = JNIEnv.GetFieldID (class_ref, "videoType", "Lcom/sytalia/android/Stream$StreamVideoType;");
                // A local reference to the value is made just for SetField.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, videoType_jfieldId, native_value);
                } finally {
                    // Deleting the local reference in finally frees it even when SetField throws,
                    // so repeated sets do not build up local references.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        public int CompareTo (global::Java.Lang.Object another) {
            // Ordering comes from CompareSafe, which uses hash codes, not from any Java-side
            // comparison.
            return CompareHelper.CompareSafe(this, another);
        }

        internal static IntPtr java_class_handle;
        /// <summary>
        /// Cached lookup of the Java Stream class. ThresholdClass returns it, and the nonvirtual
        /// calls below pass it so that the Java Stream implementation runs.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/sytalia/android/Stream", ref java_class_handle);
            }
        }

        /// <summary>
        /// Subclasses inherit this value, so it names the Java Stream class even for a managed
        /// subclass; the dispatch checks below depend on that.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() in each getter to tell an exact Stream from a managed subclass.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (Stream); }
        }

        static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_IIZZLcom_sytalia_android_Connection_Lcom_sytalia_android_Session_I;
        /// <summary>
        /// Used by the runtime to wrap a Java Stream that already exists. This class declares no
        /// public constructor, so managed code obtains streams from Java.
        /// </summary>
        protected Stream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        /// <summary>
        /// Holds the delegate for the Connection callback, so it is built only once.
        /// </summary>
        static Delegate cb_getConnection;
#pragma warning disable 0169
        /// <summary>
        /// Named as the handler in the Register attribute on the Connection getter; it builds the
        /// delegate on first request and then returns the cached one.
        /// </summary>
        static Delegate GetGetConnectionHandler ()
        {
            if (cb_getConnection == null)
                cb_getConnection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnection);
            return cb_getConnection;
        }

        /// <summary>
        /// Entry point when Java calls getConnection on a managed object. It receives the JNI
        /// environment and the Java this reference.
        /// </summary>
        static IntPtr n_GetConnection (IntPtr jnienv, IntPtr native__this)
        {
            // Java owns native__this, so DoNotTransfer leaves that reference alone; the lookup
            // yields the managed object, whose Connection may be an override.
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed result is turned into a new local reference for the Java caller.
            return JNIEnv.ToLocalJniHandle (__this.Connection);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for the virtual call, used only when the object is an exact Stream.
        /// </summary>
        static IntPtr id_getConnection;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='getConnection' and count(parameter)=0]"
        public virtual global::Com.Sytalia.Android.Connection Connection
        {
            [global::Android.Runtime.Register ("getConnection", "()Lcom/sytalia/android/Connection;", "GetGetConnectionHandler")]
            get {
                if (id_getConnection == IntPtr.Zero)
                    id_getConnection = JNIEnv.GetMethodID (class_ref, "getConnection", "()Lcom/sytalia/android/Connection;");
                try {

                    // An exact Stream calls the Java method virtually with the cached ID. For a
                    // managed subclass the call is nonvirtual on ThresholdClass, so a base call
                    // from an overriding property runs Java's Stream code instead of dispatching
                    // back into the override and recursing. That branch looks up the method ID on
                    // every call.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (JNIEnv.CallObjectMethod (Handle, id_getConnection), JniHandleOwnership.TransferLocalRef)!;
                    else
                        return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnection", "()Lcom/sytalia/android/Connection;")), JniHandleOwnership.TransferLocalRef)!;
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the creation-time callback.
        /// </summary>
        static Delegate cb_getCreationTime;
#pragma warning disable 0169
        static Delegate GetGetCreationTimeHandler ()
        {
            if (cb_getCreationTime == null)
                cb_getCreationTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCreationTime);
            return cb_getCreationTime;
        }

        static IntPtr n_GetCreationTime (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed Date is handed back to Java as a local reference.
            return JNIEnv.ToLocalJniHandle (__this.CreationTime);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getCreationTime, filled on the first virtual call.
        /// </summary>
        static IntPtr id_getCreationTime;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='getCreationTime' and count(parameter)=0]"
        public virtual global::Java.Util.Date CreationTime
        {
            [global::Android.Runtime.Register ("getCreationTime", "()Ljava/util/Date;", "GetGetCreationTimeHandler")]
            get {
                if (id_getCreationTime == IntPtr.Zero)
                    id_getCreationTime = JNIEnv.GetMethodID (class_ref, "getCreationTime", "()Ljava/util/Date;");
                try {

                    // Same dispatch as Connection: a virtual call for an exact Stream, a
                    // nonvirtual call on the Java Stream class for subclasses.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod (Handle, id_getCreationTime), JniHandleOwnership.TransferLocalRef)!;
                    else
                        return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCreationTime", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef)!;
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the hasAudio callback.
        /// </summary>
        static Delegate cb_hasAudio;
#pragma warning disable 0169
        static Delegate GetHasAudioHandler ()
        {
            if (cb_hasAudio == null)
                cb_hasAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasAudio);
            return cb_hasAudio;
        }

        static bool n_HasAudio (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // A bool goes back to Java as is; no reference conversion is needed.
            return __this.HasAudio;
        }
#pragma warning restore 0169

        static IntPtr id_hasAudio;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='hasAudio' and count(parameter)=0]"
        public virtual bool HasAudio
        {
            [global::Android.Runtime.Register ("hasAudio", "()Z", "GetHasAudioHandler")]
            get {
                if (id_hasAudio == IntPtr.Zero)
                    id_hasAudio = JNIEnv.GetMethodID (class_ref, "hasAudio", "()Z");
                try {

                    // Same exact-type check as the other getters; the boolean call variants match
                    // the ()Z signature.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallBooleanMethod (Handle, id_hasAudio);
                    else
                        return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasAudio", "()Z"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the hasVideo callback.
        /// </summary>
        static Delegate cb_hasVideo;
#pragma warning disable 0169
        static Delegate GetHasVideoHandler ()
        {
            if (cb_hasVideo == null)
                cb_hasVideo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasVideo);
            return cb_hasVideo;
        }

        static bool n_HasVideo (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Returns the managed, possibly overridden, value to Java unchanged.
            return __this.HasVideo;
        }
#pragma warning restore 0169

        static IntPtr id_hasVideo;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='hasVideo' and count(parameter)=0]"
        public virtual bool HasVideo
        {
            [global::Android.Runtime.Register ("hasVideo", "()Z", "GetHasVideoHandler")]
            get {
                if (id_hasVideo == IntPtr.Zero)
                    id_hasVideo = JNIEnv.GetMethodID (class_ref, "hasVideo", "()Z");
                try {

                    // Exact Stream calls virtually; a subclass reaches the Java Stream
                    // implementation nonvirtually.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallBooleanMethod (Handle, id_hasVideo);
                    else
                        return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasVideo", "()Z"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getName callback.
        /// </summary>
        static Delegate cb_getName;
#pragma warning disable 0169
        static Delegate GetGetNameHandler ()
        {
            if (cb_getName == null)
                cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
            return cb_getName;
        }

        static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // NewString builds a fresh Java string from the managed result for the Java caller.
            return JNIEnv.NewString (__this.Name);
        }
#pragma warning restore 0169

        static IntPtr id_getName;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='getName' and count(parameter)=0]"
        public virtual unsafe string Name
        {
            [global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
            get {
                if (id_getName == IntPtr.Zero)
                    id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
                try {

                    // GetString turns the returned Java string into a managed string and, with
                    // TransferLocalRef, releases the local reference.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getSession callback.
        /// </summary>
        static Delegate cb_getSession;
#pragma warning disable 0169
        static Delegate GetGetSessionHandler ()
        {
            if (cb_getSession == null)
                cb_getSession = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSession);
            return cb_getSession;
        }

        static IntPtr n_GetSession (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The managed Session goes back to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle (__this.Session);
        }
#pragma warning restore 0169

        static IntPtr id_getSession;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='getSession' and count(parameter)=0]"
        public virtual global::Com.Sytalia.Android.Session Session
        {
            [global::Android.Runtime.Register ("getSession", "()Lcom/sytalia/android/Session;", "GetGetSessionHandler")]
            get {
                if (id_getSession == IntPtr.Zero)
                    id_getSession = JNIEnv.GetMethodID (class_ref, "getSession", "()Lcom/sytalia/android/Session;");
                try {

                    // The Session wrapper takes ownership of the returned local reference in both
                    // branches.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (JNIEnv.CallObjectMethod (Handle, id_getSession), JniHandleOwnership.TransferLocalRef)!;
                    else
                        return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSession", "()Lcom/sytalia/android/Session;")), JniHandleOwnership.TransferLocalRef)!;
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getStreamId callback.
        /// </summary>
        static Delegate cb_getStreamId;
#pragma warning disable 0169
        static Delegate GetGetStreamIdHandler ()
        {
            if (cb_getStreamId == null)
                cb_getStreamId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStreamId);
            return cb_getStreamId;
        }

        static IntPtr n_GetStreamId (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // As with Name, the managed string is copied into a new Java string.
            return JNIEnv.NewString (__this.StreamId);
        }
#pragma warning restore 0169

        static IntPtr id_getStreamId;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='getStreamId' and count(parameter)=0]"
        public virtual unsafe string StreamId
        {
            [global::Android.Runtime.Register ("getStreamId", "()Ljava/lang/String;", "GetGetStreamIdHandler")]
            get {
                if (id_getStreamId == IntPtr.Zero)
                    id_getStreamId = JNIEnv.GetMethodID (class_ref, "getStreamId", "()Ljava/lang/String;");
                try {

                    // The ID string is read from Java on every access; nothing is cached on the
                    // managed side.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getStreamId), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStreamId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getVideoHeight callback.
        /// </summary>
        static Delegate cb_getVideoHeight;
#pragma warning disable 0169
        static Delegate GetGetVideoHeightHandler ()
        {
            if (cb_getVideoHeight == null)
                cb_getVideoHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetVideoHeight);
            return cb_getVideoHeight;
        }

        static int n_GetVideoHeight (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The int goes straight back to Java.
            return __this.VideoHeight;
        }
#pragma warning restore 0169

        static IntPtr id_getVideoHeight;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='getVideoHeight' and count(parameter)=0]"
        public virtual int VideoHeight
        {
            [global::Android.Runtime.Register ("getVideoHeight", "()I", "GetGetVideoHeightHandler")]
            get {
                if (id_getVideoHeight == IntPtr.Zero)
                    id_getVideoHeight = JNIEnv.GetMethodID (class_ref, "getVideoHeight", "()I");
                try {

                    // The height comes straight from Java; no range or unit is enforced here.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getVideoHeight);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVideoHeight", "()I"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the getVideoWidth callback.
        /// </summary>
        static Delegate cb_getVideoWidth;
#pragma warning disable 0169
        static Delegate GetGetVideoWidthHandler ()
        {
            if (cb_getVideoWidth == null)
                cb_getVideoWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetVideoWidth);
            return cb_getVideoWidth;
        }

        static int n_GetVideoWidth (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The int goes straight back to Java.
            return __this.VideoWidth;
        }
#pragma warning restore 0169

        static IntPtr id_getVideoWidth;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='getVideoWidth' and count(parameter)=0]"
        public virtual int VideoWidth
        {
            [global::Android.Runtime.Register ("getVideoWidth", "()I", "GetGetVideoWidthHandler")]
            get {
                if (id_getVideoWidth == IntPtr.Zero)
                    id_getVideoWidth = JNIEnv.GetMethodID (class_ref, "getVideoWidth", "()I");
                try {

                    // Like the height, the width is returned as Java gives it, read fresh on each
                    // access.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallIntMethod (Handle, id_getVideoWidth);
                    else
                        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVideoWidth", "()I"));
                } finally {
                }
            }
        }

        /// <summary>
        /// Cached delegate for the compareTo callback, which takes one Stream argument.
        /// </summary>
        static Delegate cb_compareTo_Lcom_sytalia_android_Stream_;
#pragma warning disable 0169
        static Delegate GetCompareTo_Lcom_sytalia_android_Stream_Handler ()
        {
            if (cb_compareTo_Lcom_sytalia_android_Stream_ == null)
                cb_compareTo_Lcom_sytalia_android_Stream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Lcom_sytalia_android_Stream_);
            return cb_compareTo_Lcom_sytalia_android_Stream_;
        }

        /// <summary>
        /// Receives the Java this reference and the argument reference, and returns the comparison
        /// result as an int.
        /// </summary>
        static int n_CompareTo_Lcom_sytalia_android_Stream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The argument is wrapped without taking ownership, because Java still owns that
            // reference.
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The comparison runs through CompareTo, so a Java-side compareTo on a managed Stream
            // gets CompareSafe's hash-code order.
            int __ret = __this.CompareTo (p0);
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_compareTo_Lcom_sytalia_android_Stream_;

        /// <summary>
        /// Cached delegate for the getStreamVideoType callback.
        /// </summary>
        static Delegate cb_getStreamVideoType;
#pragma warning disable 0169
        static Delegate GetGetStreamVideoTypeHandler ()
        {
            if (cb_getStreamVideoType == null)
                cb_getStreamVideoType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStreamVideoType);
            return cb_getStreamVideoType;
        }

        static IntPtr n_GetStreamVideoType (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Sytalia.Android.Stream __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Calls the managed GetStreamVideoType, which an override may replace, then hands a
            // local reference to its result back to Java.
            return JNIEnv.ToLocalJniHandle (__this.GetStreamVideoType ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getStreamVideoType, used only on the virtual path.
        /// </summary>
        static IntPtr id_getStreamVideoType;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Stream']/method[@name='getStreamVideoType' and count(parameter)=0]"
        [global::Android.Runtime.Register ("getStreamVideoType", "()Lcom/sytalia/android/Stream$StreamVideoType;", "GetGetStreamVideoTypeHandler")]
        public virtual unsafe global::Com.Sytalia.Android.Stream.StreamVideoType GetStreamVideoType()
        {
            if (id_getStreamVideoType == IntPtr.Zero)
                id_getStreamVideoType = JNIEnv.GetMethodID (class_ref, "getStreamVideoType", "()Lcom/sytalia/android/Stream$StreamVideoType;");
            try {

                // Exact Stream calls virtually; a subclass calls Java's Stream implementation
                // nonvirtually so a base call from an override does not recurse.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream.StreamVideoType> (JNIEnv.CallObjectMethod (Handle, id_getStreamVideoType), JniHandleOwnership.TransferLocalRef)!;
                else
                    return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream.StreamVideoType> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStreamVideoType", "()Lcom/sytalia/android/Stream$StreamVideoType;")), JniHandleOwnership.TransferLocalRef)!;
            } finally {
            }
        }

    }

    /// <summary>
    /// Extension helper that orders null before non-null and otherwise orders by hash code.
    /// </summary>
    public static class CompareHelper
    {
        public static int CompareSafe(this object source, object target)
        {
            // object == compares references, so the same instance, or two nulls, yields 0 at once.
            if (source == target)
                return 0;

            if (source == null && target == null)
                return 0;

            // A null source sorts before any non-null target and returns -1.
            if (source == null)
                return -1;

            // A non-null source sorts after a null target and returns 1.
            if (target == null)
                return 1;

            // Orders by hash code: hashes 5 and 9 give a negative result, 9 and 5 a positive one.
            // Two different objects with the same hash code compare as 0.
            int hashResult = source.GetHashCode().CompareTo(target.GetHashCode());
            return hashResult;
        }
    }
}
