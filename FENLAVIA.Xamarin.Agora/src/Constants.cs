/*
 * Gives C# code a managed peer of a Java constants class. The outer Object subclass holds fixed
 * integer codes as C# compile-time constants: error and warning codes, video and audio profiles,
 * log filters, routes, roles, states and event codes. Three nested sealed classes wrap Java enums,
 * and their instances are fetched over JNI. Each class keeps one static JniPeerMembers, built from
 * its Java type name, and uses it for instance creation, static method calls and static field
 * reads. The int constants are never read from Java at runtime, while every enum accessor makes a
 * live JNI call and wraps the local reference it gets back.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using Object = Java.Lang.Object;

namespace FENLAVIA.Xamarin.Agora
{
    /// <summary>
    /// Wraps the io.agora.rtc.Constants java class
    /// </summary>
    [Register("io/agora/rtc/Constants", DoNotGenerateAcw = true)]
    public class Constants : Object
    {
        /// <summary>
        /// Static cache of JNI member lookups for this type, keyed by the slash-separated Java
        /// class name. Every method, field and constructor access below resolves through it, so if
        /// this string does not name the Java class exactly, those lookups fail at runtime instead
        /// of at compile time.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("io/agora/rtc/Constants", typeof(Constants));

        /// <summary>
        /// Raw JNI class handle taken from the cached peer type. It is exposed so ThresholdClass
        /// below can return it without a second class lookup.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returns the shared static cache, not a per-instance object, so instance-level JNI calls
        /// on any Constants resolve against the same Java class.
        /// </summary>
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Paired with ThresholdType below. The binding runtime compares these two against an
        /// object's actual type to tell whether it is exactly this wrapper or a managed subclass of
        /// it.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Must stay typeof(Constants) and not GetType(). A subclass would otherwise report itself
        /// as the threshold and lose the distinction the runtime draws.
        /// </summary>
        protected override Type ThresholdType
        {
            get { return typeof(Constants); }
        }

        /// <summary>
        /// Activation constructor that wraps an existing Java object handle. The transfer argument
        /// says whether this wrapper takes over the JNI reference or only looks at it; nothing here
        /// creates a Java object.
        /// </summary>
        protected Constants(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <java-name>io/agora/rtc/Constants</java-name>
        [Register(".ctor", "()V", "")]
        public unsafe Constants() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call passes IntPtr.Zero, so a non-zero handle here means a Java peer was
            // already attached during construction. In that case this constructor must not
            // allocate a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // Uses GetType() rather than typeof(Constants), so a managed subclass gets a Java
            // object of its own registered type. The returned local reference is handed over with
            // TransferLocalRef, which makes this wrapper responsible for it.
            SetHandle(
                JniPeerMembers.InstanceMethods.StartCreateInstance("()V", GetType(), null).Handle
                , JniHandleOwnership.TransferLocalRef
            );
            // Runs the Java no-argument constructor on the object allocated above. It has to come
            // after SetHandle, so the handle is already set when the Java constructor runs.
            JniPeerMembers.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// The codes below are C# const fields, so their values are compiled into every caller, and
        /// a changed value here reaches an already-built assembly only after it is recompiled.
        /// Register only records which Java field each constant mirrors. Nothing reads the Java
        /// value at runtime, so agreement with the Java side depends on the literals here matching
        /// it.
        /// </summary>
        [Register("ERR_OK")]
        public const int ErrOk = 0;

        [Register("ERR_FAILED")]
        public const int ErrFailed = 1;

        [Register("ERR_INVALID_ARGUMENT")]
        public const int ErrInvalidArgument = 2;

        [Register("ERR_NOT_READY")]
        public const int ErrNotReady = 3;

        [Register("ERR_NOT_SUPPORTED")]
        public const int ErrNotSupported = 4;

        [Register("ERR_REFUSED")]
        public const int ErrRefused = 5;

        [Register("ERR_BUFFER_TOO_SMALL")]
        public const int ErrBufferTooSmall = 6;

        [Register("ERR_NOT_INITIALIZED")]
        public const int ErrNotInitialized = 7;

        /// <summary>
        /// The error codes skip 8. That value belongs to WarnInvalidView further down, just as 16
        /// and 20 go to warnings, so in this low range errors and warnings share one integer space
        /// without overlapping.
        /// </summary>
        [Register("ERR_NO_PERMISSION")]
        public const int ErrNoPermission = 9;

        [Register("ERR_TIMEDOUT")]
        public const int ErrTimedout = 10;

        [Register("ERR_CANCELED")]
        public const int ErrCanceled = 11;

        [Register("ERR_TOO_OFTEN")]
        public const int ErrTooOften = 12;

        [Register("ERR_BIND_SOCKET")]
        public const int ErrBindSocket = 13;

        [Register("ERR_NET_DOWN")]
        public const int ErrNetDown = 14;

        [Register("ERR_NET_NOBUFS")]
        public const int ErrNetNobufs = 15;

        /// <summary>
        /// Jumps from 15 to 17 because 16 is WarnInitVideo. ErrJoinChannelRejected through
        /// ErrAlreadyInUse then run on as 17, 18 and 19.
        /// </summary>
        [Register("ERR_JOIN_CHANNEL_REJECTED")]
        public const int ErrJoinChannelRejected = 17;

        [Register("ERR_LEAVE_CHANNEL_REJECTED")]
        public const int ErrLeaveChannelRejected = 18;

        [Register("ERR_ALREADY_IN_USE")]
        public const int ErrAlreadyInUse = 19;

        /// <summary>
        /// Warning codes placed among the error codes. Their values 16, 20 and 8 are exactly the
        /// gaps the errors leave in 0 to 20, so no number in this range means both an error and a
        /// warning.
        /// </summary>
        [Register("WARN_INIT_VIDEO")]
        public const int WarnInitVideo = 16;

        [Register("WARN_PENDING")]
        public const int WarnPending = 20;

        [Register("WARN_INVALID_VIEW")]
        public const int WarnInvalidView = 8;

        /// <summary>
        /// The error numbering jumps from 19 to 101 here. The 100s range is shared with the
        /// warnings declared further down (103–107, 111, 118, 119, 121, 122).
        /// </summary>
        [Register("ERR_INVALID_APP_ID")]
        public const int ErrInvalidAppId = 101;

        [Register("ERR_INVALID_CHANNEL_NAME")]
        public const int ErrInvalidChannelName = 102;

        [Register("ERR_INVALID_TOKEN")]
        public const int ErrInvalidToken = 110;

        /// <summary>
        /// Declared after ErrInvalidToken (110) although its value is lower. The order of const
        /// declarations has no effect, so the source order is not a guide to numeric order.
        /// </summary>
        [Register("ERR_TOKEN_EXPIRED")]
        public const int ErrTokenExpired = 109;

        /// <summary>
        /// The value 111 is used twice, here and by WarnSwitchLiveVideoTimeout below. Code that
        /// switches on a raw int must already know whether it holds an error or a warning, because
        /// the number alone cannot tell.
        /// </summary>
        [Register("ERR_CONNECTION_INTERRUPTED")]
        public const int ErrConnectionInterrupted = 111;

        [Register("ERR_CONNECTION_LOST")]
        public const int ErrConnectionLost = 112;

        [Register("ERR_NOT_IN_CHANNEL")]
        public const int ErrNotInChannel = 113;

        /*
         * SDK streaming error code
         */
        [Register("ERR_SIZE_TOO_LARGE")]
        public const int ErrSizeTooLarge = 114;

        /// <summary>
        /// ErrSizeTooLarge through ErrTooManyDataStreams run 114 to 116. The error sequence then
        /// resumes at 120.
        /// </summary>
        [Register("ERR_BITRATE_LIMIT")]
        public const int ErrBitrateLimit = 115;

        [Register("ERR_TOO_MANY_DATA_STREAMS")]
        public const int ErrTooManyDataStreams = 116;

        /// <summary>
        /// Values 117 to 119 are skipped here. 118 and 119 are WarnSetClientRoleTimeout and
        /// WarnSetClientRoleNotAuthorized, and nothing shown uses 117.
        /// </summary>
        [Register("ERR_DECRYPTION_FAILED")]
        public const int ErrDecryptionFailed = 120;

        /// <summary>
        /// Jumps from 120 to 123 because 121 and 122 are the two WarnOpenChannel warnings further
        /// down.
        /// </summary>
        [Register("ERR_CLIENT_IS_BANNED_BY_SERVER")]
        public const int ErrClientIsBannedByServer = 123;

        /// <summary>
        /// The watermark errors take the consecutive values 124 to 129, and the encrypted-stream
        /// error after them ends the run at 130.
        /// </summary>
        [Register("ERR_WATERMARK_PARAM")]
        public const int ErrWatermarkParam = 124;

        [Register("ERR_WATERMARK_PATH")]
        public const int ErrWatermarkPath = 125;

        [Register("ERR_WATERMARK_PNG")]
        public const int ErrWatermarkPng = 126;

        /// <summary>
        /// Both the registered Java field name and the C# name are spelled WATERMARKR. If the C#
        /// name is ever changed, the Register string must keep the Java spelling or the mapping no
        /// longer names the Java field.
        /// </summary>
        [Register("ERR_WATERMARKR_INFO")]
        public const int ErrWatermarkrInfo = 127;

        [Register("ERR_WATERMARK_ARGB")]
        public const int ErrWatermarkArgb = 128;

        [Register("ERR_WATERMARK_READ")]
        public const int ErrWatermarkRead = 129;

        /// <summary>
        /// 130 is the highest error code in this 100s range. Everything from 1001 upward belongs to
        /// a separate block.
        /// </summary>
        [Register("ERR_ENCRYPTED_STREAM_NOT_ALLOWED_PUBLISHED")]
        public const int ErrEncryptedStreamNotAllowedPublished = 130;

        /*
         * WARNING: an application should not depend on these values.
         */
        [Register("WARN_NO_AVAILABLE_CHANNEL")]
        public const int WarnNoAvailableChannel = 103;

        /// <summary>
        /// Together with WarnNoAvailableChannel above, these fill 103 to 107. The errors skip those
        /// values: they go from ErrInvalidChannelName at 102 to ErrTokenExpired at 109.
        /// </summary>
        [Register("WARN_LOOKUP_CHANNEL_TIMEOUT")]
        public const int WarnLookupChannelTimeout = 104;

        [Register("WARN_LOOKUP_CHANNEL_REJECTED")]
        public const int WarnLookupChannelRejected = 105;

        [Register("WARN_OPEN_CHANNEL_TIMEOUT")]
        public const int WarnOpenChannelTimeout = 106;

        [Register("WARN_OPEN_CHANNEL_REJECTED")]
        public const int WarnOpenChannelRejected = 107;

        /*
         * Switch to live video when in live broadcasting mode but no host 'pushing'
         *
         * the stream.
         */
        [Register("WARN_SWITCH_LIVE_VIDEO_TIMEOUT")]
        public const int WarnSwitchLiveVideoTimeout = 111;

        /// <summary>
        /// 118 and 119 sit in the gap between ErrTooManyDataStreams (116) and ErrDecryptionFailed
        /// (120).
        /// </summary>
        [Register("WARN_SET_CLIENT_ROLE_TIMEOUT")]
        public const int WarnSetClientRoleTimeout = 118;

        [Register("WARN_SET_CLIENT_ROLE_NOT_AUTHORIZED")]
        public const int WarnSetClientRoleNotAuthorized = 119;

        /// <summary>
        /// 121 and 122 fill the gap between ErrDecryptionFailed (120) and ErrClientIsBannedByServer
        /// (123).
        /// </summary>
        [Register("WARN_OPEN_CHANNEL_INVALID_TICKET")]
        public const int WarnOpenChannelInvalidTicket = 121;

        [Register("WARN_OPEN_CHANNEL_TRY_NEXT_VOS")]
        public const int WarnOpenChannelTryNextVos = 122;

        /// <summary>
        /// 701 stands alone. No other shown constant uses the 700s.
        /// </summary>
        [Register("WARN_AUDIO_MIXING_OPEN_ERROR")]
        public const int WarnAudioMixingOpenError = 701;

        /*
         *Start from ERR_LOAD_MEDIA_ENGINE to Media Engine
         */
        [Register("ERR_LOAD_MEDIA_ENGINE")]
        public const int ErrLoadMediaEngine = 1001;

        /// <summary>
        /// From ErrLoadMediaEngine at 1001 the values run without gaps to 1019, mixing errors and
        /// warnings in one sequence.
        /// </summary>
        [Register("ERR_START_CALL")]
        public const int ErrStartCall = 1002;

        [Register("ERR_START_CAMERA")]
        public const int ErrStartCamera = 1003;

        [Register("ERR_START_VIDEO_RENDER")]
        public const int ErrStartVideoRender = 1004;

        [Register("ERR_ADM_GENERAL_ERROR")]
        public const int ErrAdmGeneralError = 1005;

        [Register("ERR_ADM_JAVA_RESOURCE")]
        public const int ErrAdmJavaResource = 1006;

        [Register("ERR_ADM_SAMPLE_RATE")]
        public const int ErrAdmSampleRate = 1007;

        [Register("ERR_ADM_INIT_PLAYOUT")]
        public const int ErrAdmInitPlayout = 1008;

        [Register("ERR_ADM_START_PLAYOUT")]
        public const int ErrAdmStartPlayout = 1009;

        [Register("ERR_ADM_STOP_PLAYOUT")]
        public const int ErrAdmStopPlayout = 1010;

        [Register("ERR_ADM_INIT_RECORDING")]
        public const int ErrAdmInitRecording = 1011;

        [Register("ERR_ADM_START_RECORDING")]
        public const int ErrAdmStartRecording = 1012;

        [Register("ERR_ADM_STOP_RECORDING")]
        public const int ErrAdmStopRecording = 1013;

        /// <summary>
        /// 1014, 1016 and 1019 are warnings inside the otherwise consecutive 1001–1019 block. Only
        /// the Err or Warn prefix, not the numeric range, separates them from the errors.
        /// </summary>
        [Register("WARN_ADM_RUNTIME_PLAYOUT_WARNING")]
        public const int WarnAdmRuntimePlayoutWarning = 1014;

        [Register("ERR_ADM_RUNTIME_PLAYOUT_ERROR")]
        public const int ErrAdmRuntimePlayoutError = 1015;

        [Register("WARN_ADM_RUNTIME_RECORDING_WARNING")]
        public const int WarnAdmRuntimeRecordingWarning = 1016;

        [Register("ERR_ADM_RUNTIME_RECORDING_ERROR")]
        public const int ErrAdmRuntimeRecordingError = 1017;

        [Register("ERR_ADM_RECORD_AUDIO_FAILED")]
        public const int ErrAdmRecordAudioFailed = 1018;

        [Register("WARN_ADM_RECORD_AUDIO_SILENCE")]
        public const int WarnAdmRecordAudioSilence = 1019;

        /*
         * Audio module
         */
        [Register("ERR_ADM_INIT_LOOPBACK")]
        public const int ErrAdmInitLoopback = 1022;

        [Register("ERR_ADM_START_LOOPBACK")]
        public const int ErrAdmStartLoopback = 1023;

        /// <summary>
        /// 1359 and 1360 are declared among the 1020s and 1030s but lie well above them. Any range
        /// check built on declaration order would miss them.
        /// </summary>
        [Register("ERR_ADM_NO_RECORDING_DEVICE")]
        public const int ErrAdmNoRecordingDevice = 1359;

        [Register("ERR_ADM_NO_PLAYOUT_DEVICE")]
        public const int ErrAdmNoPlayoutDevice = 1360;

        /// <summary>
        /// 1030 is declared after the two device errors (1359 and 1360) though it is lower than
        /// both.
        /// </summary>
        [Register("ERR_AUDIO_BT_SCO_FAILED")]
        public const int ErrAudioBtScoFailed = 1030;

        /// <summary>
        /// Declared before WarnAdmRecordAudioLowlevel (1031) although it is 1032.
        /// </summary>
        [Register("WARN_ADM_PLAYOUT_AUDIO_LOWLEVEL")]
        public const int WarnAdmPlayoutAudioLowlevel = 1032;

        [Register("WARN_ADM_RECORD_AUDIO_LOWLEVEL")]
        public const int WarnAdmRecordAudioLowlevel = 1031;

        [Register("WARN_ADM_RECORD_IS_OCCUPIED")]
        public const int WarnAdmRecordIsOccupied = 1033;

        /// <summary>
        /// 1052 and 1053, together with WarnApmHowling (1051) declared just after them, make up the
        /// 1050s.
        /// </summary>
        [Register("WARN_ADM_GLITCH_STATE")]
        public const int WarnAdmGlitchState = 1052;

        [Register("WARN_ADM_IMPROPER_SETTINGS")]
        public const int WarnAdmImproperSettings = 1053;

        /*
         * APM error code or waning
         */
        [Register("WARN_APM_HOWLING")]
        public const int WarnApmHowling = 1051;

        /*
         * Start from ERR_VDM_CAMERA_NOT_AUTHORIZED to Camera.
         */
        [Register("ERR_VDM_CAMERA_NOT_AUTHORIZED")]
        public const int ErrVdmCameraNotAuthorized = 1501;

        /*
         * Video capture module
         */
        [Register("ERR_VCM_UNKNOWN_ERROR")]
        public const int ErrVcmUnknownError = 1600;

        /// <summary>
        /// The video capture errors are consecutive from ErrVcmUnknownError at 1600 to
        /// ErrVcmEncoderSetError at 1603.
        /// </summary>
        [Register("ERR_VCM_ENCODER_INIT_ERROR")]
        public const int ErrVcmEncoderInitError = 1601;

        [Register("ERR_VCM_ENCODER_ENCODE_ERROR")]
        public const int ErrVcmEncoderEncodeError = 1602;

        /// <summary>
        /// Obsolete with the message "deprecated" only makes the compiler warn at each use. The
        /// value is still compiled into the callers.
        /// </summary>
        [Register("ERR_VCM_ENCODER_SET_ERROR")]
        [Obsolete("deprecated")]
        public const int ErrVcmEncoderSetError = 1603;

        /// <summary>
        /// A const may refer to a const declared later, so this resolves to VideoProfile360p's
        /// value, 30. Because both members are marked Obsolete, this reference does not produce a
        /// warning of its own.
        /// </summary>
        [Register("VIDEO_PROFILE_DEFAULT")]
        [Obsolete("deprecated")]
        public const int VideoProfileDefault = VideoProfile360p;

        /// <summary>
        /// The base profiles step by ten per resolution: 120P is 0, 180P 10, 240P 20, 360P 30, 480P
        /// 40, 720P 50, 1080P 60 and 4K 70.
        /// </summary>
        [Register("VIDEO_PROFILE_120P")]
        [Obsolete("deprecated")]
        public const int VideoProfile120p = 0;

        [Register("VIDEO_PROFILE_180P")]
        [Obsolete("deprecated")]
        public const int VideoProfile180p = 10;

        [Register("VIDEO_PROFILE_240P")]
        [Obsolete("deprecated")]
        public const int VideoProfile240p = 20;

        [Register("VIDEO_PROFILE_360P")]
        [Obsolete("deprecated")]
        public const int VideoProfile360p = 30;

        [Register("VIDEO_PROFILE_480P")]
        [Obsolete("deprecated")]
        public const int VideoProfile480p = 40;

        [Register("VIDEO_PROFILE_720P")]
        [Obsolete("deprecated")]
        public const int VideoProfile720p = 50;

        [Register("VIDEO_PROFILE_1080P")]
        [Obsolete("deprecated")]
        public const int VideoProfile1080p = 60;

        /// <summary>
        /// A suffix _n is added to its family's base as n - 1. Here 120P_3 is 0 + 2 = 2, and below
        /// 240P_4 is 20 + 3 = 23.
        /// </summary>
        [Register("VIDEO_PROFILE_120P_3")]
        [Obsolete("deprecated")]
        public const int VideoProfile120p3 = 2;

        [Register("VIDEO_PROFILE_180P_3")]
        [Obsolete("deprecated")]
        public const int VideoProfile180p3 = 12;

        [Register("VIDEO_PROFILE_180P_4")]
        [Obsolete("deprecated")]
        public const int VideoProfile180p4 = 13;

        [Register("VIDEO_PROFILE_240P_3")]
        [Obsolete("deprecated")]
        public const int VideoProfile240p3 = 22;

        [Register("VIDEO_PROFILE_240P_4")]
        [Obsolete("deprecated")]
        public const int VideoProfile240p4 = 23;

        [Register("VIDEO_PROFILE_360P_3")]
        [Obsolete("deprecated")]
        public const int VideoProfile360p3 = 32;

        [Register("VIDEO_PROFILE_360P_4")]
        [Obsolete("deprecated")]
        public const int VideoProfile360p4 = 33;

        /// <summary>
        /// 360P_6 is 30 + 5 = 35. No 360P_5 is declared, so 34 is not used by any profile.
        /// </summary>
        [Register("VIDEO_PROFILE_360P_6")]
        [Obsolete("deprecated")]
        public const int VideoProfile360p6 = 35;

        [Register("VIDEO_PROFILE_360P_7")]
        [Obsolete("deprecated")]
        public const int VideoProfile360p7 = 36;

        [Register("VIDEO_PROFILE_360P_8")]
        [Obsolete("deprecated")]
        public const int VideoProfile360p8 = 37;

        [Register("VIDEO_PROFILE_360P_9")]
        [Obsolete("deprecated")]
        public const int VideoProfile360p9 = 38;

        [Register("VIDEO_PROFILE_360P_10")]
        [Obsolete("deprecated")]
        public const int VideoProfile360p10 = 39;

        /// <summary>
        /// Falls outside the pattern: 360P_11 is 100, not 30 + 10, since 40 already begins the 480P
        /// family.
        /// </summary>
        [Register("VIDEO_PROFILE_360P_11")]
        [Obsolete("deprecated")]
        public const int VideoProfile360p11 = 100;

        [Register("VIDEO_PROFILE_480P_3")]
        [Obsolete("deprecated")]
        public const int VideoProfile480p3 = 42;

        [Register("VIDEO_PROFILE_480P_4")]
        [Obsolete("deprecated")]
        public const int VideoProfile480p4 = 43;

        [Register("VIDEO_PROFILE_480P_6")]
        [Obsolete("deprecated")]
        public const int VideoProfile480p6 = 45;

        [Register("VIDEO_PROFILE_480P_8")]
        [Obsolete("deprecated")]
        public const int VideoProfile480p8 = 47;

        [Register("VIDEO_PROFILE_480P_9")]
        [Obsolete("deprecated")]
        public const int VideoProfile480p9 = 48;

        [Register("VIDEO_PROFILE_480P_10")]
        [Obsolete("deprecated")]
        public const int VideoProfile480p10 = 49;

        [Register("VIDEO_PROFILE_720P_3")]
        [Obsolete("deprecated")]
        public const int VideoProfile720p3 = 52;

        [Register("VIDEO_PROFILE_720P_5")]
        [Obsolete("deprecated")]
        public const int VideoProfile720p5 = 54;

        [Register("VIDEO_PROFILE_720P_6")]
        [Obsolete("deprecated")]
        public const int VideoProfile720p6 = 55;

        [Register("VIDEO_PROFILE_1080P_3")]
        [Obsolete("deprecated")]
        public const int VideoProfile1080p3 = 62;

        [Register("VIDEO_PROFILE_1080P_5")]
        [Obsolete("deprecated")]
        public const int VideoProfile1080p5 = 64;

        /// <summary>
        /// 1440P and 1440P_2 (66 and 67) sit inside the 60s after the 1080P entries. Unlike the
        /// other resolutions, they do not get a base of their own.
        /// </summary>
        [Register("VIDEO_PROFILE_1440P")]
        [Obsolete("deprecated")]
        public const int VideoProfile1440p = 66;

        [Register("VIDEO_PROFILE_1440P_2")]
        [Obsolete("deprecated")]
        public const int VideoProfile1440p2 = 67;

        [Register("VIDEO_PROFILE_4K")]
        [Obsolete("deprecated")]
        public const int VideoProfile4k = 70;

        [Register("VIDEO_PROFILE_4K_3")]
        [Obsolete("deprecated")]
        public const int VideoProfile4k3 = 72;

        /// <summary>
        /// The int audio profiles run 0 to 5. They are separate from the nested AudioProfile enum
        /// below, whose int per constant comes only from calling GetValue on the Java side.
        /// </summary>
        [Register("AUDIO_PROFILE_DEFAULT")]
        public const int AudioProfileDefault = 0;

        [Register("AUDIO_PROFILE_SPEECH_STANDARD")]
        public const int AudioProfileSpeechStandard = 1;

        [Register("AUDIO_PROFILE_MUSIC_STANDARD")]
        public const int AudioProfileMusicStandard = 2;

        [Register("AUDIO_PROFILE_MUSIC_STANDARD_STEREO")]
        public const int AudioProfileMusicStandardStereo = 3;

        [Register("AUDIO_PROFILE_MUSIC_HIGH_QUALITY")]
        public const int AudioProfileMusicHighQuality = 4;

        [Register("AUDIO_PROFILE_MUSIC_HIGH_QUALITY_STEREO")]
        public const int AudioProfileMusicHighQualityStereo = 5;

        [Register("AUDIO_SCENARIO_DEFAULT")]
        public const int AudioScenarioDefault = 0;

        [Register("AUDIO_SCENARIO_CHATROOM_ENTERTAINMENT")]
        public const int AudioScenarioChatroomEntertainment = 1;

        [Register("AUDIO_SCENARIO_EDUCATION")]
        public const int AudioScenarioEducation = 2;

        [Register("AUDIO_SCENARIO_GAME_STREAMING")]
        public const int AudioScenarioGameStreaming = 3;

        [Register("AUDIO_SCENARIO_SHOWROOM")]
        public const int AudioScenarioShowroom = 4;

        [Register("AUDIO_SCENARIO_CHATROOM_GAMING")]
        public const int AudioScenarioChatroomGaming = 5;

        /// <summary>
        /// Equals the number of scenarios above (Default 0 through ChatroomGaming 5), so it is one
        /// past the last valid scenario. It can serve as an exclusive upper bound.
        /// </summary>
        [Register("AUDIO_SCENARIO_NUM")]
        public const int AudioScenarioNum = 6;

        /**
         * Supported logging filter options.
         */
        [Register("LOG_FILTER_OFF")]
        public const int LogFilterOff = 0;

        /// <summary>
        /// Filters are bit masks, and each wider level keeps every bit of the narrower one.
        /// Critical is 0x0008, Error is 0x000c = 0x0008 | 0x0004, and Warning is 0x000e, which adds
        /// 0x0002.
        /// </summary>
        [Register("LOG_FILTER_CRITICAL")]
        public const int LogFilterCritical = 0x0008;

        [Register("LOG_FILTER_ERROR")]
        public const int LogFilterError = 0x000c;

        [Register("LOG_FILTER_WARNING")]
        public const int LogFilterWarning = 0x000e;

        /// <summary>
        /// Info, 0x000f, adds the last low bit 0x0001 to Warning's 0x000e.
        /// </summary>
        [Register("LOG_FILTER_INFO")]
        public const int LogFilterInfo = 0x000f;

        /// <summary>
        /// Debug, 0x080f, is Info's 0x000f plus the 0x0800 bit, so it still includes every bit of
        /// Info.
        /// </summary>
        [Register("LOG_FILTER_DEBUG")]
        public const int LogFilterDebug = 0x080f;

        /**
         * Supported render modes
         */
        [Register("RENDER_MODE_HIDDEN")]
        public const int RenderModeHidden = 1;

        /// <summary>
        /// Render modes start at 1, so 0 names no render mode here.
        /// </summary>
        [Register("RENDER_MODE_FIT")]
        public const int RenderModeFit = 2;

        [Register("RENDER_MODE_ADAPTIVE")]
        [Obsolete("deprecated")]
        public const int RenderModeAdaptive = 3;

        /**
        * Supported hardware encoder types
        */
        [Register("HARDWARE_ENCODER")]
        public const int HardwareEncoder = 0;

        /// <summary>
        /// The encoder types are 0 for hardware and 1 for software.
        /// </summary>
        [Register("SOFTWARE_ENCODER")]
        public const int SoftwareEncoder = 1;

        /**
         * Audio route types
         */
        [Register("AUDIO_ROUTE_DEFAULT")]
        public const int AudioRouteDefault = -1;

        /// <summary>
        /// Routes count up from 0, while AudioRouteDefault above is -1. A check that a value is 0
        /// or more therefore excludes the default.
        /// </summary>
        [Register("AUDIO_ROUTE_HEADSET")]
        public const int AudioRouteHeadset = 0;

        [Register("AUDIO_ROUTE_EARPIECE")]
        public const int AudioRouteEarpiece = 1;

        [Register("AUDIO_ROUTE_HEADSETNOMIC")]
        public const int AudioRouteHeadsetnomic = 2;

        [Register("AUDIO_ROUTE_SPEAKERPHONE")]
        public const int AudioRouteSpeakerphone = 3;

        [Register("AUDIO_ROUTE_LOUDSPEAKER")]
        public const int AudioRouteLoudspeaker = 4;

        [Register("AUDIO_ROUTE_HEADSETBLUETOOTH")]
        public const int AudioRouteHeadsetbluetooth = 5;

        /// <summary>
        /// Each value is the band's position, not its frequency. AUDIO_EQUALIZATION_BAND_1K is 5
        /// because it is the sixth band, and the ten bands take 0 to 9.
        /// </summary>
        [Register("AUDIO_EQUALIZATION_BAND_31")]
        public const int AudioEqualizationBand31 = 0;

        [Register("AUDIO_EQUALIZATION_BAND_62")]
        public const int AudioEqualizationBand62 = 1;

        [Register("AUDIO_EQUALIZATION_BAND_125")]
        public const int AudioEqualizationBand125 = 2;

        [Register("AUDIO_EQUALIZATION_BAND_250")]
        public const int AudioEqualizationBand250 = 3;

        [Register("AUDIO_EQUALIZATION_BAND_500")]
        public const int AudioEqualizationBand500 = 4;

        [Register("AUDIO_EQUALIZATION_BAND_1K")]
        public const int AudioEqualizationBand1k = 5;

        [Register("AUDIO_EQUALIZATION_BAND_2K")]
        public const int AudioEqualizationBand2k = 6;

        [Register("AUDIO_EQUALIZATION_BAND_4K")]
        public const int AudioEqualizationBand4k = 7;

        [Register("AUDIO_EQUALIZATION_BAND_8K")]
        public const int AudioEqualizationBand8k = 8;

        [Register("AUDIO_EQUALIZATION_BAND_16K")]
        public const int AudioEqualizationBand16k = 9;

        /// <summary>
        /// The recording qualities are 0 for low, 1 for medium and 2 for high.
        /// </summary>
        [Register("AUDIO_RECORDING_QUALITY_LOW")]
        public const int AudioRecordingQualityLow = 0;

        [Register("AUDIO_RECORDING_QUALITY_MEDIUM")]
        public const int AudioRecordingQualityMedium = 1;

        [Register("AUDIO_RECORDING_QUALITY_HIGH")]
        public const int AudioRecordingQualityHigh = 2;

        /// <summary>
        /// The reverb settings are numbered 0 to 4. Each value selects which reverb parameter is
        /// meant, not the amount of it.
        /// </summary>
        [Register("AUDIO_REVERB_DRY_LEVEL")]
        public const int AudioReverbDryLevel = 0;

        [Register("AUDIO_REVERB_WET_LEVEL")]
        public const int AudioReverbWetLevel = 1;

        [Register("AUDIO_REVERB_ROOM_SIZE")]
        public const int AudioReverbRoomSize = 2;

        [Register("AUDIO_REVERB_WET_DELAY")]
        public const int AudioReverbWetDelay = 3;

        [Register("AUDIO_REVERB_STRENGTH")]
        public const int AudioReverbStrength = 4;

        /**
         * Client role in the live Broadcast
         */
        [Register("CLIENT_ROLE_BROADCASTER")]
        public const int ClientRoleBroadcaster = 1;

        /// <summary>
        /// Client roles start at 1, so 0 is not a role: 1 is broadcaster and 2 is audience.
        /// </summary>
        [Register("CLIENT_ROLE_AUDIENCE")]
        public const int ClientRoleAudience = 2;

        /**
         * Channel profiles
         */
        [Register("CHANNEL_PROFILE_COMMUNICATION")]
        public const int ChannelProfileCommunication = 0;

        /// <summary>
        /// The channel profiles run 0 to 2, with CHANNEL_PROFILE_COMMUNICATION at 0.
        /// </summary>
        [Register("CHANNEL_PROFILE_LIVE_BROADCASTING")]
        public const int ChannelProfileLiveBroadcasting = 1;

        [Register("CHANNEL_PROFILE_GAME")]
        public const int ChannelProfileGame = 2;

        /**
         * Quality change of remote video
         */
        [Register("QUALITY_UNKNOWN")]
        public const int QualityUnknown = 0;

        /// <summary>
        /// From Excellent at 1 to Vbad at 5, the value rises as the named quality gets worse, and
        /// Down at 6 comes after them. Unknown is 0 and stands outside that order.
        /// </summary>
        [Register("QUALITY_EXCELLENT")]
        public const int QualityExcellent = 1;

        [Register("QUALITY_GOOD")]
        public const int QualityGood = 2;

        [Register("QUALITY_POOR")]
        public const int QualityPoor = 3;

        [Register("QUALITY_BAD")]
        public const int QualityBad = 4;

        [Register("QUALITY_VBAD")]
        public const int QualityVbad = 5;

        [Register("QUALITY_DOWN")]
        public const int QualityDown = 6;

        /**
         * Stream switch states
         */
        [Register("VIDEO_STREAM_HIGH")]
        public const int VideoStreamHigh = 0;

        /// <summary>
        /// The high stream is 0 and the low stream is 1.
        /// </summary>
        [Register("VIDEO_STREAM_LOW")]
        public const int VideoStreamLow = 1;

        /**
         * User offline reasons
         */
        [Register("USER_OFFLINE_QUIT")]
        public const int UserOfflineQuit = 0;

        /// <summary>
        /// The offline reasons are numbered 0 to 2, with quitting at 0 and being dropped at 1.
        /// </summary>
        [Register("USER_OFFLINE_DROPPED")]
        public const int UserOfflineDropped = 1;

        [Register("USER_OFFLINE_BECOME_AUDIENCE")]
        public const int UserOfflineBecomeAudience = 2;

        /**
         * Connection changing reasons
         */
        [Register("CONNECTION_CHANGED_CONNECTING")]
        public const int ConnectionChangedConnecting = 0;

        /// <summary>
        /// The connection-change reasons start at 0, but the connection states below start at 1, so
        /// the two sets must not be mixed up.
        /// </summary>
        [Register("CONNECTION_CHANGED_JOIN_SUCCESS")]
        public const int ConnectionChangedJoinSuccess = 1;

        [Register("CONNECTION_CHANGED_INTERRUPTED")]
        public const int ConnectionChangedInterrupted = 2;

        [Register("CONNECTION_CHANGED_BANNED_BY_SERVER")]
        public const int ConnectionChangedBannedByServer = 3;

        [Register("CONNECTION_CHANGED_JOIN_FAILED")]
        public const int ConnectionChangedJoinFailed = 4;

        [Register("CONNECTION_CHANGED_LEAVE_CHANNEL")]
        public const int ConnectionChangedLeaveChannel = 5;

        /**
         * Connection states
         */
        [Register("CONNECTION_STATE_DISCONNECTED")]
        public const int ConnectionStateDisconnected = 1;

        /// <summary>
        /// The connection states run 1 to 5, and 0 is not a state.
        /// </summary>
        [Register("CONNECTION_STATE_CONNECTING")]
        public const int ConnectionStateConnecting = 2;

        [Register("CONNECTION_STATE_CONNECTED")]
        public const int ConnectionStateConnected = 3;

        [Register("CONNECTION_STATE_RECONNECTING")]
        public const int ConnectionStateReconnecting = 4;

        [Register("CONNECTION_STATE_FAILED")]
        public const int ConnectionStateFailed = 5;

        /**
         * Local video mirror modes
         */
        [Register("VIDEO_MIRROR_MODE_AUTO")]
        public const int VideoMirrorModeAuto = 0;

        /// <summary>
        /// The mirror modes are 0 for automatic, 1 for enabled and 2 for disabled.
        /// </summary>
        [Register("VIDEO_MIRROR_MODE_ENABLED")]
        public const int VideoMirrorModeEnabled = 1;

        [Register("VIDEO_MIRROR_MODE_DISABLED")]
        public const int VideoMirrorModeDisabled = 2;

        /**
         * Raw audio frame operation mode
         */
        [Register("RAW_AUDIO_FRAME_OP_MODE_READ_ONLY")]
        public const int RawAudioFrameOpModeReadOnly = 0;

        /// <summary>
        /// These are plain enumerated values, not flags. ReadWrite is 2, while ReadOnly | WriteOnly
        /// would be 0 | 1 = 1.
        /// </summary>
        [Register("RAW_AUDIO_FRAME_OP_MODE_WRITE_ONLY")]
        public const int RawAudioFrameOpModeWriteOnly = 1;

        [Register("RAW_AUDIO_FRAME_OP_MODE_READ_WRITE")]
        public const int RawAudioFrameOpModeReadWrite = 2;
        /**
         * Supported media engine role in peer-to-peer call.
         */
        [Register("MEDIA_ENGINE_ROLE_BROADCASTER_SOLO")]
        public const int MediaEngineRoleBroadcasterSolo = 20;

        /// <summary>
        /// The media engine roles take 20 to 23, a range no other group in this class uses.
        /// </summary>
        [Register("MEDIA_ENGINE_ROLE_BROADCASTER_INTERACTIVE")]
        public const int MediaEngineRoleBroadcasterInteractive = 21;

        [Register("MEDIA_ENGINE_ROLE_AUDIENCE")]
        public const int MediaEngineRoleAudience = 22;

        [Register("MEDIA_ENGINE_ROLE_COMM_PEER")]
        public const int MediaEngineRoleCommPeer = 23;

        /**
         * Media engine events.
         */
        [Register("MEDIA_ENGINE_RECORDING_ERROR")]
        public const int MediaEngineRecordingError = 0;

        /// <summary>
        /// The media engine events are not consecutive. They use 0 to 3, then 10, then 14 and 15.
        /// </summary>
        [Register("MEDIA_ENGINE_PLAYOUT_ERROR")]
        public const int MediaEnginePlayoutError = 1;

        [Register("MEDIA_ENGINE_RECORDING_WARNING")]
        public const int MediaEngineRecordingWarning = 2;

        [Register("MEDIA_ENGINE_PLAYOUT_WARNING")]
        public const int MediaEnginePlayoutWarning = 3;

        [Register("MEDIA_ENGINE_AUDIO_FILE_MIX_FINISH")]
        public const int MediaEngineAudioFileMixFinish = 10;

        [Register("MEDIA_ENGINE_LOCAL_AUDIO_RECORD_ENABLED")]
        public const int MediaEngineLocalAudioRecordEnabled = 14;

        [Register("MEDIA_ENGINE_LOCAL_AUDIO_RECORD_DISABLED")]
        public const int MediaEngineLocalAudioRecordDisabled = 15;

        [Register("MEDIA_TYPE_NONE")]
        public const int MediaTypeNone = 0;

        /// <summary>
        /// Unlike the raw audio frame modes, these combine bitwise: AudioAndVideo, 3, equals
        /// AudioOnly 1 | VideoOnly 2, and None is 0.
        /// </summary>
        [Register("MEDIA_TYPE_AUDIO_ONLY")]
        public const int MediaTypeAudioOnly = 1;

        [Register("MEDIA_TYPE_VIDEO_ONLY")]
        public const int MediaTypeVideoOnly = 2;

        [Register("MEDIA_TYPE_AUDIO_AND_VIDEO")]
        public const int MediaTypeAudioAndVideo = 3;

        /// <summary>
        /// The two life-cycle values are declared in reverse order: Bind2owner is 2 and
        /// Bind2channel is 1.
        /// </summary>
        [Register("STREAM_LIFE_CYCLE_BIND2OWNER")]
        [Obsolete("deprecated")]
        public const int StreamLifeCycleBind2owner = 2;

        [Register("STREAM_LIFE_CYCLE_BIND2CHANNEL")]
        [Obsolete("deprecated")]
        public const int StreamLifeCycleBind2channel = 1;

        /// <summary>
        /// The fallback options run 0 to 2, with 0 meaning fallback is disabled.
        /// </summary>
        [Register("STREAM_FALLBACK_OPTION_DISABLED")]
        public const int StreamFallbackOptionDisabled = 0;

        [Register("STREAM_FALLBACK_OPTION_VIDEO_STREAM_LOW")]
        public const int StreamFallbackOptionVideoStreamLow = 1;

        [Register("STREAM_FALLBACK_OPTION_AUDIO_ONLY")]
        public const int StreamFallbackOptionAudioOnly = 2;

        /**
         * Inject online streaming events.
         */
        [Register("INJECT_STREAM_STATUS_START_SUCCESS")]
        public const int InjectStreamStatusStartSuccess = 0;

        /// <summary>
        /// The inject statuses are grouped by range. Start outcomes take 0 to 4, stop outcomes take
        /// 5 to 9, and Broken is 10.
        /// </summary>
        [Register("INJECT_STREAM_STATUS_START_ALREADY_EXISTS")]
        public const int InjectStreamStatusStartAlreadyExists = 1;

        [Register("INJECT_STREAM_STATUS_START_UNAUTHORIZED")]
        public const int InjectStreamStatusStartUnauthorized = 2;

        [Register("INJECT_STREAM_STATUS_START_TIMEDOUT")]
        public const int InjectStreamStatusStartTimedout = 3;

        [Register("INJECT_STREAM_STATUS_START_FAILED")]
        public const int InjectStreamStatusStartFailed = 4;

        [Register("INJECT_STREAM_STATUS_STOP_SUCCESS")]
        public const int InjectStreamStatusStopSuccess = 5;

        [Register("INJECT_STREAM_STATUS_STOP_NOT_FOUND")]
        public const int InjectStreamStatusStopNotFound = 6;

        [Register("INJECT_STREAM_STATUS_STOP_UNAUTHORIZED")]
        public const int InjectStreamStatusStopUnauthorized = 7;

        [Register("INJECT_STREAM_STATUS_STOP_TIMEDOUT")]
        public const int InjectStreamStatusStopTimedout = 8;

        [Register("INJECT_STREAM_STATUS_STOP_FAILED")]
        public const int InjectStreamStatusStopFailed = 9;

        [Register("INJECT_STREAM_STATUS_BROKEN")]
        public const int InjectStreamStatusBroken = 10;

        /// <summary>
        /// The report formats are 0 for JSON and 1 for HTML.
        /// </summary>
        [Register("QUALITY_REPORT_FORMAT_JSON")]
        public const int QualityReportFormatJson = 0;

        [Register("QUALITY_REPORT_FORMAT_HTML")]
        public const int QualityReportFormatHtml = 1;

        /// <summary>
        /// Managed peer of the Java enum nested in Constants, which JNI names with a '$' separator.
        /// It is sealed and its constructor is internal, so instances come only from the runtime
        /// wrapping Java objects returned by the static members below.
        /// </summary>
        [Register("io/agora/rtc/Constants$AudioProfile", DoNotGenerateAcw = true)]
        public sealed class AudioProfile : Java.Lang.Enum
        {
            /// <summary>
            /// Inside this class, _members refers to this field and hides the outer
            /// Constants._members, so every call below resolves against the nested Java enum class.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("io/agora/rtc/Constants$AudioProfile", typeof(AudioProfile));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                get { return typeof(AudioProfile); }
            }

            /// <summary>
            /// Used only by the runtime when it wraps a Java enum object. Callers cannot construct
            /// new constants.
            /// </summary>
            internal AudioProfile(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Calls a static Java method that takes an enum constant and returns its int. The
            /// lookup key is the method name, a dot and the exact JNI signature, so it must match
            /// the Java declaration character for character.
            /// </summary>
            [Register("getValue", "(Lio/agora/rtc/Constants$AudioProfile;)I", "")]
            public static unsafe int GetValue(AudioProfile p0)
            {
                // Stack space for the single JNI argument. It lives until this method returns,
                // which covers the synchronous call below.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null argument is not rejected here. It is sent to Java as a null reference
                // (IntPtr.Zero).
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                return _members.StaticMethods.InvokeInt32Method("getValue.(Lio/agora/rtc/Constants$AudioProfile;)I", __args);
            }

            /// <summary>
            /// Java's implicit enum valueOf: it needs the exact, case-sensitive constant name, such
            /// as "SPEECH_STANDARD". A name that matches no constant makes the Java call throw, and
            /// that reaches the caller as an exception.
            /// </summary>
            [Register("valueOf", "(Ljava/lang/String;)Lio/agora/rtc/Constants$AudioProfile;", "")]
            public static unsafe AudioProfile ValueOf(string p0)
            {
                // Creates a Java string as a JNI local reference. It must be deleted in the
                // finally block below or it stays alive until the current native frame ends.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lio/agora/rtc/Constants$AudioProfile;", __args);
                    // TransferLocalRef hands the returned local reference to the wrapper, so it is
                    // not deleted separately here.
                    return Object.GetObject<AudioProfile>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Runs even when the Java call throws, so a failed lookup does not leak the
                    // argument string.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            [Register("values", "()[Lio/agora/rtc/Constants$AudioProfile;", "")]
            public static unsafe AudioProfile[] Values()
            {
                // Calls Java's values(), which builds a new array on every call. GetArray turns it
                // into a managed array of wrappers, and TransferLocalRef releases the JNI array
                // reference.
                return (AudioProfile[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lio/agora/rtc/Constants$AudioProfile;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(AudioProfile));
            }

            /// <summary>
            /// Each property below reads its Java static field afresh on every get. Nothing is
            /// cached on the managed side.
            /// </summary>
            [Register("DEFAULT")]
            public static AudioProfile Default
            {
                get
                {
                    // The field key joins the field name and its JNI type signature. The returned
                    // local reference is handed to the wrapper.
                    return Object.GetObject<AudioProfile>(_members.StaticFields.GetObjectValue("DEFAULT.Lio/agora/rtc/Constants$AudioProfile;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The properties are declared alphabetically, not by the order or int value of the
            /// Java constants.
            /// </summary>
            [Register("MUSIC_HIGH_QUALITY")]
            public static AudioProfile MusicHighQuality
            {
                get
                {
                    return Object.GetObject<AudioProfile>(_members.StaticFields.GetObjectValue("MUSIC_HIGH_QUALITY.Lio/agora/rtc/Constants$AudioProfile;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("MUSIC_HIGH_QUALITY_STEREO")]
            public static AudioProfile MusicHighQualityStereo
            {
                get
                {
                    return Object.GetObject<AudioProfile>(_members.StaticFields.GetObjectValue("MUSIC_HIGH_QUALITY_STEREO.Lio/agora/rtc/Constants$AudioProfile;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("MUSIC_STANDARD")]
            public static AudioProfile MusicStandard
            {
                get
                {
                    return Object.GetObject<AudioProfile>(_members.StaticFields.GetObjectValue("MUSIC_STANDARD.Lio/agora/rtc/Constants$AudioProfile;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("MUSIC_STANDARD_STEREO")]
            public static AudioProfile MusicStandardStereo
            {
                get
                {
                    return Object.GetObject<AudioProfile>(_members.StaticFields.GetObjectValue("MUSIC_STANDARD_STEREO.Lio/agora/rtc/Constants$AudioProfile;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("SPEECH_STANDARD")]
            public static AudioProfile SpeechStandard
            {
                get
                {
                    return Object.GetObject<AudioProfile>(_members.StaticFields.GetObjectValue("SPEECH_STANDARD.Lio/agora/rtc/Constants$AudioProfile;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }

        /// <summary>
        /// Same structure as AudioProfile, for the Java AudioScenario enum. It exposes six
        /// constants, as many as the int scenarios 0 to 5 above, but only GetValue connects an enum
        /// constant to an int.
        /// </summary>
        [Register("io/agora/rtc/Constants$AudioScenario", DoNotGenerateAcw = true)]
        public sealed class AudioScenario : Java.Lang.Enum
        {
            /// <summary>
            /// Hides the outer _members inside this class, so all lookups target the nested
            /// AudioScenario Java class.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("io/agora/rtc/Constants$AudioScenario", typeof(AudioScenario));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                get { return typeof(AudioScenario); }
            }

            /// <summary>
            /// Internal, so only the runtime creates AudioScenario wrappers around Java objects.
            /// </summary>
            internal AudioScenario(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// The int returned comes from Java at call time. Nothing shown ties it to the
            /// AudioScenario* constants in the outer class.
            /// </summary>
            [Register("getValue", "(Lio/agora/rtc/Constants$AudioScenario;)I", "")]
            public static unsafe int GetValue(AudioScenario p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Null goes through to Java as IntPtr.Zero, the same way as in
                // AudioProfile.GetValue.
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                return _members.StaticMethods.InvokeInt32Method("getValue.(Lio/agora/rtc/Constants$AudioScenario;)I", __args);
            }

            [Register("valueOf", "(Ljava/lang/String;)Lio/agora/rtc/Constants$AudioScenario;", "")]
            public static unsafe AudioScenario ValueOf(string p0)
            {
                // The local string reference created here is released in the finally block whether
                // or not valueOf succeeds.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lio/agora/rtc/Constants$AudioScenario;", __args);
                    // The result wraps the local reference Java returned; the caller receives a
                    // managed AudioScenario.
                    return Object.GetObject<AudioScenario>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            [Register("values", "()[Lio/agora/rtc/Constants$AudioScenario;", "")]
            public static unsafe AudioScenario[] Values()
            {
                // Each call makes a new Java array and a new managed array, so callers that need
                // the list repeatedly should keep one copy.
                return (AudioScenario[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lio/agora/rtc/Constants$AudioScenario;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(AudioScenario));
            }

            /// <summary>
            /// Each getter below performs a JNI static field read and wraps the result.
            /// </summary>
            [Register("CHATROOM_ENTERTAINMENT")]
            public static AudioScenario ChatroomEntertainment
            {
                get
                {
                    return Object.GetObject<AudioScenario>(_members.StaticFields.GetObjectValue("CHATROOM_ENTERTAINMENT.Lio/agora/rtc/Constants$AudioScenario;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("CHATROOM_GAMING")]
            public static AudioScenario ChatroomGaming
            {
                get
                {
                    return Object.GetObject<AudioScenario>(_members.StaticFields.GetObjectValue("CHATROOM_GAMING.Lio/agora/rtc/Constants$AudioScenario;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("DEFAULT")]
            public static AudioScenario Default
            {
                get
                {
                    return Object.GetObject<AudioScenario>(_members.StaticFields.GetObjectValue("DEFAULT.Lio/agora/rtc/Constants$AudioScenario;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("EDUCATION")]
            public static AudioScenario Education
            {
                get
                {
                    return Object.GetObject<AudioScenario>(_members.StaticFields.GetObjectValue("EDUCATION.Lio/agora/rtc/Constants$AudioScenario;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("GAME_STREAMING")]
            public static AudioScenario GameStreaming
            {
                get
                {
                    return Object.GetObject<AudioScenario>(_members.StaticFields.GetObjectValue("GAME_STREAMING.Lio/agora/rtc/Constants$AudioScenario;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("SHOWROOM")]
            public static AudioScenario Showroom
            {
                get
                {
                    return Object.GetObject<AudioScenario>(_members.StaticFields.GetObjectValue("SHOWROOM.Lio/agora/rtc/Constants$AudioScenario;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }

        /// <summary>
        /// Same structure again, for the Java MediaType enum with four constants. The int GetValue
        /// returns for AudioAndVideo comes from Java and is not assumed to be the 3 that
        /// MediaTypeAudioAndVideo holds above.
        /// </summary>
        [Register("io/agora/rtc/Constants$MediaType", DoNotGenerateAcw = true)]
        public sealed class MediaType : Java.Lang.Enum
        {
            /// <summary>
            /// Shadows the outer cache so calls in MediaType resolve against the nested Java class.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("io/agora/rtc/Constants$MediaType", typeof(MediaType));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                get { return typeof(MediaType); }
            }

            /// <summary>
            /// Internal activation constructor, used only when the runtime wraps a MediaType object
            /// coming from Java.
            /// </summary>
            internal MediaType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// The argument's handle goes to the static Java getValue, and the int result comes
            /// back unchanged.
            /// </summary>
            [Register("getValue", "(Lio/agora/rtc/Constants$MediaType;)I", "")]
            public static unsafe int GetValue(MediaType p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                return _members.StaticMethods.InvokeInt32Method("getValue.(Lio/agora/rtc/Constants$MediaType;)I", __args);
            }

            [Register("valueOf", "(Ljava/lang/String;)Lio/agora/rtc/Constants$MediaType;", "")]
            public static unsafe MediaType ValueOf(string p0)
            {
                // Java string for the constant name, such as "AUDIO_ONLY". It is deleted in
                // finally.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lio/agora/rtc/Constants$MediaType;", __args);
                    // Ownership of the returned local reference passes to the new wrapper.
                    return Object.GetObject<MediaType>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            [Register("values", "()[Lio/agora/rtc/Constants$MediaType;", "")]
            public static unsafe MediaType[] Values()
            {
                // Converts the Java array from values() into a managed MediaType array and
                // releases the array's local reference.
                return (MediaType[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lio/agora/rtc/Constants$MediaType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(MediaType));
            }

            /// <summary>
            /// Read from the Java static field on every access, like the other enum properties.
            /// </summary>
            [Register("AUDIO_AND_VIDEO")]
            public static MediaType AudioAndVideo
            {
                get
                {
                    return Object.GetObject<MediaType>(_members.StaticFields.GetObjectValue("AUDIO_AND_VIDEO.Lio/agora/rtc/Constants$MediaType;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("AUDIO_ONLY")]
            public static MediaType AudioOnly
            {
                get
                {
                    return Object.GetObject<MediaType>(_members.StaticFields.GetObjectValue("AUDIO_ONLY.Lio/agora/rtc/Constants$MediaType;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// None wraps the Java constant named NONE. It is a real enum object, not a null
            /// reference.
            /// </summary>
            [Register("NONE")]
            public static MediaType None
            {
                get
                {
                    return Object.GetObject<MediaType>(_members.StaticFields.GetObjectValue("NONE.Lio/agora/rtc/Constants$MediaType;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("VIDEO_ONLY")]
            public static MediaType VideoOnly
            {
                get
                {
                    return Object.GetObject<MediaType>(_members.StaticFields.GetObjectValue("VIDEO_ONLY.Lio/agora/rtc/Constants$MediaType;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }
    }
}
