/*
 * Maps JNI class names from nine Java packages to the managed binding types that wrap them.
 * RegisterPackages gives TypeManager one converter per package prefix. When a converter is called
 * with a JNI name, it builds that package's table on first use, caches it in a static field and
 * passes it with the name to Lookup. Lookup asks TypeManager.LookupTypeMapping for the managed
 * name listed against that Java name and resolves it with Type.GetType. Each entry is a single
 * string holding the JNI name and the managed name joined by a colon.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	/// <summary>
	/// Holds only static state; each package table is built on its own, so resolving a name in one
	/// package never builds another package's table.
	/// </summary>
	internal class __TypeRegistrations {

		/// <summary>
		/// Per-package caches, one per converter. Each stays null until its converter first runs,
		/// and the same array then serves every later lookup for that package.
		/// </summary>
		static string[] package_io_agora_live_mappings;
		static string[] package_io_agora_live_impl_mappings;
		static string[] package_io_agora_rtc_mappings;
		static string[] package_io_agora_rtc_audio_mappings;
		static string[] package_io_agora_rtc_gl_mappings;
		static string[] package_io_agora_rtc_live_mappings;
		static string[] package_io_agora_rtc_mediaio_mappings;
		static string[] package_io_agora_rtc_utils_mappings;
		static string[] package_io_agora_rtc_video_mappings;

		/// <summary>
		/// Until this runs, TypeManager has no converter for any of these prefixes. keys and values
		/// are paired by index, nine each, so adding a package means adding its prefix and its
		/// converter at the same position in both arrays.
		/// </summary>
		public static void RegisterPackages ()
		{
			// Prefixes are in JNI slash form, matching the Java names inside the tables rather
			// than dotted Java names.
			var keys = new string[] { "io/agora/live", "io/agora/live/impl", "io/agora/rtc", "io/agora/rtc/audio", "io/agora/rtc/gl", "io/agora/rtc/live", "io/agora/rtc/mediaio", "io/agora/rtc/utils", "io/agora/rtc/video" };
			// Each method group becomes a Converter<string, Type>. It takes a JNI class name and
			// returns the managed Type, or null.
			var values = new Converter<string, Type> [] { lookup_io_agora_live_package, lookup_io_agora_live_impl_package, lookup_io_agora_rtc_package, lookup_io_agora_rtc_audio_package, lookup_io_agora_rtc_gl_package, lookup_io_agora_rtc_live_package, lookup_io_agora_rtc_mediaio_package, lookup_io_agora_rtc_utils_package, lookup_io_agora_rtc_video_package};
			TypeManager.RegisterPackages (keys, values);
		}

		/// <summary>
		/// Shared by all nine converters: mappings is one package table and javaType a full JNI
		/// name such as io/agora/rtc/Constants$AudioProfile.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// Yields the managed half of the matching entry, or null when no entry lists this Java
			// name. For example, io/agora/rtc/utils/YuvUtils$Plane gives
			// FENLAVIA.Xamarin.Agora.Utils.YuvUtils/Plane.
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// The single-argument Type.GetType returns null rather than throwing when no type
			// matches. So a name missing from the table and a managed name that does not resolve
			// both end as null for the caller.
			return managedType == null ? null : Type.GetType (managedType);
		}
		/// <summary>
		/// Converter for the io/agora/live prefix; its entries carry the full Java path, not just
		/// the simple class name.
		/// </summary>
		static Type lookup_io_agora_live_package (string klass)
		{
			// Each table is built only on the first call. The null check takes no lock, so
			// concurrent first calls may each build an array; every such array holds the same
			// entries, and later calls reuse whichever one was stored.
			if (package_io_agora_live_mappings == null) {
				// Both this table and io/agora/rtc/live map into FENLAVIA.Xamarin.Agora.Live. A
				// simple class name used in both Java packages would need two different managed
				// names.
				package_io_agora_live_mappings = new string[] {
					"io/agora/live/LiveChannelConfig:FENLAVIA.Xamarin.Agora.Live.LiveChannelConfig",
					"io/agora/live/LiveEngine:FENLAVIA.Xamarin.Agora.Live.LiveEngine",
					"io/agora/live/LiveEngineHandler:FENLAVIA.Xamarin.Agora.Live.LiveEngineHandler",
					"io/agora/live/LivePublisher:FENLAVIA.Xamarin.Agora.Live.LivePublisher",
					"io/agora/live/LivePublisherHandler:FENLAVIA.Xamarin.Agora.Live.LivePublisherHandler",
					"io/agora/live/LiveStats:FENLAVIA.Xamarin.Agora.Live.LiveStats",
					"io/agora/live/LiveSubscriber:FENLAVIA.Xamarin.Agora.Live.LiveSubscriber",
					"io/agora/live/LiveSubscriberHandler:FENLAVIA.Xamarin.Agora.Live.LiveSubscriberHandler",
				};
			}
			// Classes under io/agora/live/impl are listed in the next table, not this one.
			return Lookup (package_io_agora_live_mappings, klass);
		}

		/// <summary>
		/// Converter for io/agora/live/impl; same lazy build-and-cache pattern as above.
		/// </summary>
		static Type lookup_io_agora_live_impl_package (string klass)
		{
			if (package_io_agora_live_impl_mappings == null) {
				// Java marks the nested class with $, as in LiveEngineImpl$RtcEngineHandler, and
				// it has its own entry. Its managed name places it under LiveEngineImpl after a
				// slash.
				package_io_agora_live_impl_mappings = new string[] {
					"io/agora/live/impl/LiveEngineImpl:FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl",
					"io/agora/live/impl/LiveEngineImpl$RtcEngineHandler:FENLAVIA.Xamarin.Agora.Live.Impl.LiveEngineImpl/RtcEngineHandler",
				};
			}
			return Lookup (package_io_agora_live_impl_mappings, klass);
		}

		/// <summary>
		/// Converter for the io/agora/rtc root package, whose managed types sit directly in
		/// FENLAVIA.Xamarin.Agora rather than in a sub-namespace.
		/// </summary>
		static Type lookup_io_agora_rtc_package (string klass)
		{
			if (package_io_agora_rtc_mappings == null) {
				// Nested classes of Constants and IRtcEngineEventHandler each have a separate
				// entry written with $ after the outer class name, next to the outer class's own
				// entry.
				package_io_agora_rtc_mappings = new string[] {
					"io/agora/rtc/BuildConfig:FENLAVIA.Xamarin.Agora.BuildConfig",
					"io/agora/rtc/Constants:FENLAVIA.Xamarin.Agora.Constants",
					"io/agora/rtc/Constants$AudioProfile:FENLAVIA.Xamarin.Agora.Constants/AudioProfile",
					"io/agora/rtc/Constants$AudioScenario:FENLAVIA.Xamarin.Agora.Constants/AudioScenario",
					"io/agora/rtc/Constants$MediaType:FENLAVIA.Xamarin.Agora.Constants/MediaType",
					"io/agora/rtc/IRtcEngineEventHandler:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler",
					"io/agora/rtc/IRtcEngineEventHandler$AudioVolumeInfo:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/AudioVolumeInfo",
					"io/agora/rtc/IRtcEngineEventHandler$ClientRole:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/ClientRole",
					"io/agora/rtc/IRtcEngineEventHandler$ErrorCode:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/ErrorCode",
					"io/agora/rtc/IRtcEngineEventHandler$LocalVideoStats:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/LocalVideoStats",
					"io/agora/rtc/IRtcEngineEventHandler$Quality:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/Quality",
					"io/agora/rtc/IRtcEngineEventHandler$RemoteAudioStats:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/RemoteAudioStats",
					"io/agora/rtc/IRtcEngineEventHandler$RemoteVideoStats:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/RemoteVideoStats",
					"io/agora/rtc/IRtcEngineEventHandler$RtcStats:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/RtcStats",
					"io/agora/rtc/IRtcEngineEventHandler$UserOfflineReason:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/UserOfflineReason",
					"io/agora/rtc/IRtcEngineEventHandler$VideoProfile:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/VideoProfile",
					"io/agora/rtc/IRtcEngineEventHandler$WarnCode:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandler/WarnCode",
					"io/agora/rtc/IRtcEngineEventHandlerEx:FENLAVIA.Xamarin.Agora.IRtcEngineEventHandlerEx",
					"io/agora/rtc/PublisherConfiguration:FENLAVIA.Xamarin.Agora.PublisherConfiguration",
					"io/agora/rtc/PublisherConfiguration$Builder:FENLAVIA.Xamarin.Agora.PublisherConfiguration/Builder",
					"io/agora/rtc/PublisherParameters:FENLAVIA.Xamarin.Agora.PublisherParameters",
					"io/agora/rtc/RtcEngine:FENLAVIA.Xamarin.Agora.RtcEngine",
					"io/agora/rtc/RtcEngineEx:FENLAVIA.Xamarin.Agora.RtcEngineEx",
				};
			}
			return Lookup (package_io_agora_rtc_mappings, klass);
		}

		/// <summary>
		/// Converter for io/agora/rtc/audio, whose three classes map into the Audio namespace.
		/// </summary>
		static Type lookup_io_agora_rtc_audio_package (string klass)
		{
			if (package_io_agora_rtc_audio_mappings == null) {
				package_io_agora_rtc_audio_mappings = new string[] {
					"io/agora/rtc/audio/AgoraAudioFrame:FENLAVIA.Xamarin.Agora.Audio.AgoraAudioFrame",
					"io/agora/rtc/audio/MediaCodecAudioDecoder:FENLAVIA.Xamarin.Agora.Audio.MediaCodecAudioDecoder",
					"io/agora/rtc/audio/MediaCodecAudioEncoder:FENLAVIA.Xamarin.Agora.Audio.MediaCodecAudioEncoder",
				};
			}
			return Lookup (package_io_agora_rtc_audio_mappings, klass);
		}

		/// <summary>
		/// GlRectDrawer and RendererCommon are also listed under io/agora/rtc/video. This table
		/// maps them into the GL namespace and the video table into Video, so the package prefix
		/// decides which managed type a name resolves to.
		/// </summary>
		static Type lookup_io_agora_rtc_gl_package (string klass)
		{
			if (package_io_agora_rtc_gl_mappings == null) {
				// VideoFrame$TextureBuffer$Type is nested two levels deep in Java but maps to one
				// managed nested type, VideoFrame/TextureBufferType. A managed name therefore need
				// not mirror the Java nesting.
				package_io_agora_rtc_gl_mappings = new string[] {
					"io/agora/rtc/gl/EglBase:FENLAVIA.Xamarin.Agora.GL.EglBase",
					"io/agora/rtc/gl/EglBase10:FENLAVIA.Xamarin.Agora.GL.EglBase10",
					"io/agora/rtc/gl/EglBase10$Context:FENLAVIA.Xamarin.Agora.GL.EglBase10/Context",
					"io/agora/rtc/gl/EglBase14:FENLAVIA.Xamarin.Agora.GL.EglBase14",
					"io/agora/rtc/gl/EglBase14$Context:FENLAVIA.Xamarin.Agora.GL.EglBase14/Context",
					"io/agora/rtc/gl/EglRenderer:FENLAVIA.Xamarin.Agora.GL.EglRenderer",
					"io/agora/rtc/gl/EglRenderer$EglSurfaceCreation:FENLAVIA.Xamarin.Agora.GL.EglRenderer/EglSurfaceCreation",
					"io/agora/rtc/gl/EglRenderer$FrameListenerAndParams:FENLAVIA.Xamarin.Agora.GL.EglRenderer/FrameListenerAndParams",
					"io/agora/rtc/gl/GlRectDrawer:FENLAVIA.Xamarin.Agora.GL.GlRectDrawer",
					"io/agora/rtc/gl/GlRectDrawer$Shader:FENLAVIA.Xamarin.Agora.GL.GlRectDrawer/Shader",
					"io/agora/rtc/gl/GlShader:FENLAVIA.Xamarin.Agora.GL.GlShader",
					"io/agora/rtc/gl/GlTextureFrameBuffer:FENLAVIA.Xamarin.Agora.GL.GlTextureFrameBuffer",
					"io/agora/rtc/gl/GlUtil:FENLAVIA.Xamarin.Agora.GL.GlUtil",
					"io/agora/rtc/gl/JavaI420Buffer:FENLAVIA.Xamarin.Agora.GL.JavaI420Buffer",
					"io/agora/rtc/gl/RendererCommon:FENLAVIA.Xamarin.Agora.GL.RendererCommon",
					"io/agora/rtc/gl/RendererCommon$ScalingType:FENLAVIA.Xamarin.Agora.GL.RendererCommon/ScalingType",
					"io/agora/rtc/gl/RendererCommon$VideoLayoutMeasure:FENLAVIA.Xamarin.Agora.GL.RendererCommon/VideoLayoutMeasure",
					"io/agora/rtc/gl/RgbaBuffer:FENLAVIA.Xamarin.Agora.GL.RgbaBuffer",
					"io/agora/rtc/gl/TextureBufferImpl:FENLAVIA.Xamarin.Agora.GL.TextureBufferImpl",
					"io/agora/rtc/gl/VideoFrame:FENLAVIA.Xamarin.Agora.GL.VideoFrame",
					"io/agora/rtc/gl/VideoFrame$TextureBuffer$Type:FENLAVIA.Xamarin.Agora.GL.VideoFrame/TextureBufferType",
					"io/agora/rtc/gl/VideoFrameDrawer:FENLAVIA.Xamarin.Agora.GL.VideoFrameDrawer",
					"io/agora/rtc/gl/VideoFrameDrawer$RGBAUploader:FENLAVIA.Xamarin.Agora.GL.VideoFrameDrawer/RGBAUploader",
					"io/agora/rtc/gl/VideoFrameDrawer$YuvUploader:FENLAVIA.Xamarin.Agora.GL.VideoFrameDrawer/YuvUploader",
					"io/agora/rtc/gl/YuvConverter:FENLAVIA.Xamarin.Agora.GL.YuvConverter",
				};
			}
			// Names missing from this table give null, including the video package's GlRectDrawer,
			// whose full path differs.
			return Lookup (package_io_agora_rtc_gl_mappings, klass);
		}

		/// <summary>
		/// Converter for io/agora/rtc/live, whose managed types share the Live namespace with the
		/// io/agora/live table.
		/// </summary>
		static Type lookup_io_agora_rtc_live_package (string klass)
		{
			if (package_io_agora_rtc_live_mappings == null) {
				// LiveInjectStreamConfig and LiveTranscoding each nest an AudioSampleRateType.
				// They stay separate managed types because each is listed under its own outer
				// class.
				package_io_agora_rtc_live_mappings = new string[] {
					"io/agora/rtc/live/LiveInjectStreamConfig:FENLAVIA.Xamarin.Agora.Live.LiveInjectStreamConfig",
					"io/agora/rtc/live/LiveInjectStreamConfig$AudioSampleRateType:FENLAVIA.Xamarin.Agora.Live.LiveInjectStreamConfig/AudioSampleRateType",
					"io/agora/rtc/live/LiveTranscoding:FENLAVIA.Xamarin.Agora.Live.LiveTranscoding",
					"io/agora/rtc/live/LiveTranscoding$AudioSampleRateType:FENLAVIA.Xamarin.Agora.Live.LiveTranscoding/AudioSampleRateType",
					"io/agora/rtc/live/LiveTranscoding$TranscodingUser:FENLAVIA.Xamarin.Agora.Live.LiveTranscoding/TranscodingUser",
					"io/agora/rtc/live/LiveTranscoding$VideoCodecProfileType:FENLAVIA.Xamarin.Agora.Live.LiveTranscoding/VideoCodecProfileType",
				};
			}
			return Lookup (package_io_agora_rtc_live_mappings, klass);
		}

		/// <summary>
		/// Converter for io/agora/rtc/mediaio, whose types map into the MediaIO namespace.
		/// </summary>
		static Type lookup_io_agora_rtc_mediaio_package (string klass)
		{
			if (package_io_agora_rtc_mediaio_mappings == null) {
				// SurfaceTextureHelper here is a top-level class. The video table lists a separate
				// MediaCodecVideoDecoder$SurfaceTextureHelper, and the two map to different
				// managed types.
				package_io_agora_rtc_mediaio_mappings = new string[] {
					"io/agora/rtc/mediaio/AgoraBufferedCamera2:FENLAVIA.Xamarin.Agora.MediaIO.AgoraBufferedCamera2",
					"io/agora/rtc/mediaio/AgoraBufferedCamera2$CompareSizesByArea:FENLAVIA.Xamarin.Agora.MediaIO.AgoraBufferedCamera2/CompareSizesByArea",
					"io/agora/rtc/mediaio/AgoraDefaultRender:FENLAVIA.Xamarin.Agora.MediaIO.AgoraDefaultRender",
					"io/agora/rtc/mediaio/AgoraDefaultSource:FENLAVIA.Xamarin.Agora.MediaIO.AgoraDefaultSource",
					"io/agora/rtc/mediaio/AgoraSurfaceView:FENLAVIA.Xamarin.Agora.MediaIO.AgoraSurfaceView",
					"io/agora/rtc/mediaio/AgoraTextureCamera:FENLAVIA.Xamarin.Agora.MediaIO.AgoraTextureCamera",
					"io/agora/rtc/mediaio/AgoraTextureView:FENLAVIA.Xamarin.Agora.MediaIO.AgoraTextureView",
					"io/agora/rtc/mediaio/BaseVideoRenderer:FENLAVIA.Xamarin.Agora.MediaIO.BaseVideoRenderer",
					"io/agora/rtc/mediaio/CameraSource:FENLAVIA.Xamarin.Agora.MediaIO.CameraSource",
					"io/agora/rtc/mediaio/CaptureParameters:FENLAVIA.Xamarin.Agora.MediaIO.CaptureParameters",
					"io/agora/rtc/mediaio/MediaIO:FENLAVIA.Xamarin.Agora.MediaIO.MediaIO",
					"io/agora/rtc/mediaio/MediaIO$BufferType:FENLAVIA.Xamarin.Agora.MediaIO.MediaIO/BufferType",
					"io/agora/rtc/mediaio/MediaIO$PixelFormat:FENLAVIA.Xamarin.Agora.MediaIO.MediaIO/PixelFormat",
					"io/agora/rtc/mediaio/SurfaceTextureHelper:FENLAVIA.Xamarin.Agora.MediaIO.SurfaceTextureHelper",
					"io/agora/rtc/mediaio/TextureSource:FENLAVIA.Xamarin.Agora.MediaIO.TextureSource",
					"io/agora/rtc/mediaio/VideoFrameConsumerImpl:FENLAVIA.Xamarin.Agora.MediaIO.VideoFrameConsumerImpl",
				};
			}
			return Lookup (package_io_agora_rtc_mediaio_mappings, klass);
		}

		/// <summary>
		/// Converter for io/agora/rtc/utils. Besides three top-level classes, it lists
		/// ThreadUtils$ThreadChecker and YuvUtils$Plane as nested types.
		/// </summary>
		static Type lookup_io_agora_rtc_utils_package (string klass)
		{
			if (package_io_agora_rtc_utils_mappings == null) {
				package_io_agora_rtc_utils_mappings = new string[] {
					"io/agora/rtc/utils/AgoraUtils:FENLAVIA.Xamarin.Agora.Utils.AgoraUtils",
					"io/agora/rtc/utils/ThreadUtils:FENLAVIA.Xamarin.Agora.Utils.ThreadUtils",
					"io/agora/rtc/utils/ThreadUtils$ThreadChecker:FENLAVIA.Xamarin.Agora.Utils.ThreadUtils/ThreadChecker",
					"io/agora/rtc/utils/YuvUtils:FENLAVIA.Xamarin.Agora.Utils.YuvUtils",
					"io/agora/rtc/utils/YuvUtils$Plane:FENLAVIA.Xamarin.Agora.Utils.YuvUtils/Plane",
				};
			}
			return Lookup (package_io_agora_rtc_utils_mappings, klass);
		}

		/// <summary>
		/// Converter for io/agora/rtc/video, the largest table. It is built on first use like the
		/// others, so its cost is paid only when a name in this package is resolved.
		/// </summary>
		static Type lookup_io_agora_rtc_video_package (string klass)
		{
			if (package_io_agora_rtc_video_mappings == null) {
				// MediaCodecVideoDecoder and MediaCodecVideoEncoder each nest a VideoCodecType,
				// and the two map to different managed nested types. Likewise, the two
				// GlRectDrawer$Shader names in this table and in the gl table resolve to different
				// managed types.
				package_io_agora_rtc_video_mappings = new string[] {
					"io/agora/rtc/video/AgoraImage:FENLAVIA.Xamarin.Agora.Video.AgoraImage",
					"io/agora/rtc/video/AgoraVideoFrame:FENLAVIA.Xamarin.Agora.Video.AgoraVideoFrame",
					"io/agora/rtc/video/CameraHelper:FENLAVIA.Xamarin.Agora.Video.CameraHelper",
					"io/agora/rtc/video/CameraHelper$Capability:FENLAVIA.Xamarin.Agora.Video.CameraHelper/Capability",
					"io/agora/rtc/video/CameraUtil:FENLAVIA.Xamarin.Agora.Video.CameraUtil",
					"io/agora/rtc/video/CaptureCapabilityAndroid:FENLAVIA.Xamarin.Agora.Video.CaptureCapabilityAndroid",
					"io/agora/rtc/video/CoordinatesTransform:FENLAVIA.Xamarin.Agora.Video.CoordinatesTransform",
					"io/agora/rtc/video/GlRectDrawer:FENLAVIA.Xamarin.Agora.Video.GlRectDrawer",
					"io/agora/rtc/video/GlRectDrawer$Shader:FENLAVIA.Xamarin.Agora.Video.GlRectDrawer/Shader",
					"io/agora/rtc/video/MediaCodecVideoDecoder:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoDecoder",
					"io/agora/rtc/video/MediaCodecVideoDecoder$DecodedOutputBuffer:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoDecoder/DecodedOutputBuffer",
					"io/agora/rtc/video/MediaCodecVideoDecoder$DecodedTextureBuffer:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoDecoder/DecodedTextureBuffer",
					"io/agora/rtc/video/MediaCodecVideoDecoder$DecoderProperties:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoDecoder/DecoderProperties",
					"io/agora/rtc/video/MediaCodecVideoDecoder$SurfaceTextureHelper:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoDecoder/SurfaceTextureHelper",
					"io/agora/rtc/video/MediaCodecVideoDecoder$TimeStamps:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoDecoder/TimeStamps",
					"io/agora/rtc/video/MediaCodecVideoDecoder$VideoCodecType:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoDecoder/VideoCodecType",
					"io/agora/rtc/video/MediaCodecVideoEncoder:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder",
					"io/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder/BitrateAdjustmentType",
					"io/agora/rtc/video/MediaCodecVideoEncoder$ChipProperties:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder/ChipProperties",
					"io/agora/rtc/video/MediaCodecVideoEncoder$EncoderProperties:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder/EncoderProperties",
					"io/agora/rtc/video/MediaCodecVideoEncoder$OutputBufferInfo:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder/OutputBufferInfo",
					"io/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder/VideoCodecType",
					"io/agora/rtc/video/RendererCommon:FENLAVIA.Xamarin.Agora.Video.RendererCommon",
					"io/agora/rtc/video/VideoCanvas:FENLAVIA.Xamarin.Agora.Video.VideoCanvas",
					"io/agora/rtc/video/VideoCapture:FENLAVIA.Xamarin.Agora.Video.VideoCapture",
					"io/agora/rtc/video/VideoCaptureCamera:FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera",
					"io/agora/rtc/video/VideoCaptureCamera2:FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2",
					"io/agora/rtc/video/VideoCaptureCamera2$CameraState:FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2/CameraState",
					"io/agora/rtc/video/VideoCaptureCamera2$CaptureSessionListener:FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2/CaptureSessionListener",
					"io/agora/rtc/video/VideoCaptureCamera2$CrStateListener:FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2/CrStateListener",
					"io/agora/rtc/video/VideoCaptureCamera2$ImageReaderListener:FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2/ImageReaderListener",
					"io/agora/rtc/video/VideoCaptureFactory:FENLAVIA.Xamarin.Agora.Video.VideoCaptureFactory",
					"io/agora/rtc/video/VideoCaptureFactory$AndroidCameraInfo:FENLAVIA.Xamarin.Agora.Video.VideoCaptureFactory/AndroidCameraInfo",
					"io/agora/rtc/video/VideoCompositingLayout:FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout",
					"io/agora/rtc/video/VideoCompositingLayout$Builder:FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout/Builder",
					"io/agora/rtc/video/VideoCompositingLayout$Canvas:FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout/Canvas",
					"io/agora/rtc/video/VideoCompositingLayout$Region:FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout/Region",
					"io/agora/rtc/video/VideoEncoderConfiguration:FENLAVIA.Xamarin.Agora.Video.VideoEncoderConfiguration",
					"io/agora/rtc/video/VideoEncoderConfiguration$FRAME_RATE:FENLAVIA.Xamarin.Agora.Video.VideoEncoderConfiguration/FRAME_RATE",
					"io/agora/rtc/video/VideoEncoderConfiguration$ORIENTATION_MODE:FENLAVIA.Xamarin.Agora.Video.VideoEncoderConfiguration/ORIENTATION_MODE",
					"io/agora/rtc/video/VideoEncoderConfiguration$VideoDimensions:FENLAVIA.Xamarin.Agora.Video.VideoEncoderConfiguration/VideoDimensions",
					"io/agora/rtc/video/VideoRenderer:FENLAVIA.Xamarin.Agora.Video.VideoRenderer",
					"io/agora/rtc/video/VideoRenderer$I420Frame:FENLAVIA.Xamarin.Agora.Video.VideoRenderer/I420Frame",
					"io/agora/rtc/video/ViEAndroidGLES20:FENLAVIA.Xamarin.Agora.Video.ViEAndroidGLES20",
					"io/agora/rtc/video/ViEAndroidGLES20$ConfigChooser:FENLAVIA.Xamarin.Agora.Video.ViEAndroidGLES20/ConfigChooser",
					"io/agora/rtc/video/ViEAndroidGLES20$ContextFactory:FENLAVIA.Xamarin.Agora.Video.ViEAndroidGLES20/ContextFactory",
					"io/agora/rtc/video/ViERenderer:FENLAVIA.Xamarin.Agora.Video.ViERenderer",
					"io/agora/rtc/video/ViESurfaceRenderer:FENLAVIA.Xamarin.Agora.Video.ViESurfaceRenderer",
				};
			}
			// Returns null for any name not listed here, such as io/agora/rtc/gl/RendererCommon,
			// which only the gl table covers.
			return Lookup (package_io_agora_rtc_video_mappings, klass);
		}
	}
}
