/*
 * Exposes a Java video encoder class and its nested types to C# through JNI. Each property or
 * method resolves a Java field or method by name and JNI signature, calls it, and wraps any
 * returned reference in a managed peer. The two enum wrappers read static Java constants on
 * demand. The property-holder classes read and write Java instance fields on every access and keep
 * no managed copy. The error-callback interface has an invoker that carries calls both from Java
 * into a C# implementation and from C# into a Java one. Each nested type keeps its own static peer
 * member table for the Java class it mirrors.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Nio;

namespace FENLAVIA.Xamarin.Agora.Video {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']"
	[global::Android.Runtime.Register ("io/agora/rtc/video/MediaCodecVideoEncoder", DoNotGenerateAcw=true)]
	public partial class MediaCodecVideoEncoder : global::Java.Lang.Object {

		
		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']"
		[global::Android.Runtime.Register ("io/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType", DoNotGenerateAcw=true)]
		public sealed partial class BitrateAdjustmentType : global::Java.Lang.Enum {


			/// <summary>
			/// Holds the JNI field ID of the static constant, with zero meaning it has not been
			/// looked up yet; the property below fills it on its first read and reuses it
			/// afterwards, because a field ID stays valid while the class is loaded.
			/// </summary>
			static IntPtr ACTUAL_FRAMERATE_ADJUSTMENT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/field[@name='ACTUAL_FRAMERATE_ADJUSTMENT']"
			[Register ("ACTUAL_FRAMERATE_ADJUSTMENT")]
			public static global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType ActualFramerateAdjustment {
				// Each read looks up the field ID only once, but it fetches the static object
				// again every time, so nothing of the constant itself is cached on the C# side.
				get {
					if (ACTUAL_FRAMERATE_ADJUSTMENT_jfieldId == IntPtr.Zero)
						ACTUAL_FRAMERATE_ADJUSTMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACTUAL_FRAMERATE_ADJUSTMENT", "Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;");
					// GetStaticObjectField returns a new local reference to the Java constant, and
					// it must not be deleted here.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ACTUAL_FRAMERATE_ADJUSTMENT_jfieldId);
					// TransferLocalRef passes ownership of that local reference to the wrapper, so
					// the caller has nothing to free and the reference is released when the
					// wrapper is done with it.
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached field ID for the second constant, filled lazily by its getter in the same way
			/// as the first.
			/// </summary>
			static IntPtr DYNAMIC_ADJUSTMENT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/field[@name='DYNAMIC_ADJUSTMENT']"
			[Register ("DYNAMIC_ADJUSTMENT")]
			public static global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType DynamicAdjustment {
				// Reads the constant through the same two steps: a one-time ID lookup, then a
				// fresh static field read whose local reference the wrapper takes over.
				get {
					if (DYNAMIC_ADJUSTMENT_jfieldId == IntPtr.Zero)
						DYNAMIC_ADJUSTMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DYNAMIC_ADJUSTMENT", "Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DYNAMIC_ADJUSTMENT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached field ID for the third constant; zero until its getter first runs.
			/// </summary>
			static IntPtr FRAMERATE_ADJUSTMENT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/field[@name='FRAMERATE_ADJUSTMENT']"
			[Register ("FRAMERATE_ADJUSTMENT")]
			public static global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType FramerateAdjustment {
				// Follows the same lazy lookup and ownership hand-off as the other constant
				// getters in this enum.
				get {
					if (FRAMERATE_ADJUSTMENT_jfieldId == IntPtr.Zero)
						FRAMERATE_ADJUSTMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FRAMERATE_ADJUSTMENT", "Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FRAMERATE_ADJUSTMENT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached field ID for the fourth constant, the last of the four that this enum exposes
			/// as properties.
			/// </summary>
			static IntPtr NO_ADJUSTMENT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/field[@name='NO_ADJUSTMENT']"
			[Register ("NO_ADJUSTMENT")]
			public static global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType NoAdjustment {
				// Same pattern as the other getters: the field-name string and the signature
				// passed to GetStaticFieldID must match the Java declaration exactly, or the
				// lookup fails at run time.
				get {
					if (NO_ADJUSTMENT_jfieldId == IntPtr.Zero)
						NO_ADJUSTMENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_ADJUSTMENT", "Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_ADJUSTMENT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Holds the peer member table keyed by this Java class name; "new" hides the table
			/// inherited from the base wrapper, so field and method lookups made through this type
			/// resolve against this enum's class.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType", typeof (BitrateAdjustmentType));
			
			/// <summary>
			/// Gives the JNI class handle from the member table, which the static field lookups
			/// above need as their first argument.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			
			/// <summary>
			/// Returning this type's own table makes the instance field and method helpers resolve
			/// names against this enum's Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class handle and the managed type below are what the runtime compares against to
			/// tell an instance of exactly this type from one of a derived type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java enum reference, and transfer says whether the wrapper takes
			/// ownership of it; because this is internal, outside code gets instances only from the
			/// constant properties, ValueOf or Values.
			/// </summary>
			internal BitrateAdjustmentType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;", "")]
			public static unsafe global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType ValueOf (string p0)
			{
				// Converts the name into a new local Java string, which the finally block deletes
				// even when the Java call throws. Java enum valueOf throws when no constant has
				// that name. For example, ValueOf("NO_ADJUSTMENT") resolves to the same Java
				// constant that NoAdjustment reads.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// One stack-allocated argument slot for the single string parameter; it lives
					// only for this call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The member key is the Java method name, a dot, and its full JNI signature;
					// any mismatch with the Java declaration makes the lookup fail when the call
					// runs.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;", __args);
					// The returned local reference is handed to the wrapper with TransferLocalRef,
					// so it is not deleted in the finally block, which frees only the argument
					// string.
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.BitrateAdjustmentType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;", "")]
			public static unsafe global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType[] Values ()
			{
				// Calls the static Java values(), which builds a new Java array on each call.
				// GetArray takes over the array's local reference and turns it into a managed
				// array of wrappers whose length equals the number of Java constants.
				return (global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType));
			}
			
		}

		
		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.ChipProperties']"
		[global::Android.Runtime.Register ("io/agora/rtc/video/MediaCodecVideoEncoder$ChipProperties", DoNotGenerateAcw=true)]
		public partial class ChipProperties : global::Java.Lang.Object {


			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.ChipProperties']/field[@name='baseFrameRate']"
			[Register ("baseFrameRate")]
			public int BaseFrameRate {
				get {
					return _members.InstanceFields.GetInt32Value ("baseFrameRate.I", this);
				}
				set {
					// Writes straight into the Java object's field; there is no managed backing
					// field to keep in step.
					_members.InstanceFields.SetValue ("baseFrameRate.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.ChipProperties']/field[@name='bitrateAdjustmentType']"
			[Register ("bitrateAdjustmentType")]
			public global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType BitrateAdjustmentType {
				// GetObjectValue returns a local reference to the enum object held in the field,
				// and the wrapper takes ownership of it through TransferLocalRef.
				get {
					var __v = _members.InstanceFields.GetObjectValue ("bitrateAdjustmentType.Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;", this);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.BitrateAdjustmentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Makes a temporary local reference for the value. The Java field keeps its
					// own reference to the object once it is stored, so the temporary reference
					// can be deleted in the finally block.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("bitrateAdjustmentType.Lio/agora/rtc/video/MediaCodecVideoEncoder$BitrateAdjustmentType;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.ChipProperties']/field[@name='chipName']"
			[Register ("chipName")]
			public string ChipName {
				// GetString with TransferLocalRef turns the Java string into a managed string and
				// releases the local reference in the same step.
				get {
					var __v = _members.InstanceFields.GetObjectValue ("chipName.Ljava/lang/String;", this);
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Each assignment creates a new Java string. Deleting the local reference
					// afterwards does not free the string, because the field now refers to it.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("chipName.Ljava/lang/String;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.ChipProperties']/field[@name='highProfileMinSdkVersion']"
			[Register ("highProfileMinSdkVersion")]
			public int HighProfileMinSdkVersion {
				get {
					return _members.InstanceFields.GetInt32Value ("highProfileMinSdkVersion.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("highProfileMinSdkVersion.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.ChipProperties']/field[@name='initFrameRate']"
			[Register ("initFrameRate")]
			public int InitFrameRate {
				// Another int field, read on each access without caching.
				get {
					return _members.InstanceFields.GetInt32Value ("initFrameRate.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("initFrameRate.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.ChipProperties']/field[@name='isNeedResetWhenDownBps']"
			[Register ("isNeedResetWhenDownBps")]
			public bool IsNeedResetWhenDownBps {
				// Z is the JNI type code for boolean, so this pair uses the boolean accessors
				// instead of the int ones.
				get {
					return _members.InstanceFields.GetBooleanValue ("isNeedResetWhenDownBps.Z", this);
				}
				set {
					_members.InstanceFields.SetValue ("isNeedResetWhenDownBps.Z", this, value);
				}
			}

			/// <summary>
			/// Member table for this holder class, hiding the one inherited from the base wrapper
			/// so that the instance field keys above resolve against this Java class.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/agora/rtc/video/MediaCodecVideoEncoder$ChipProperties", typeof (ChipProperties));
			
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			
			/// <summary>
			/// The InstanceFields helper used by every property above depends on this table being
			/// the one for this class.
			/// </summary>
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
			/// The only constructor declared here wraps a Java reference that already exists; it
			/// does not create a new Java object.
			/// </summary>
			protected ChipProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
		}

		
		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.EncoderProperties']"
		[global::Android.Runtime.Register ("io/agora/rtc/video/MediaCodecVideoEncoder$EncoderProperties", DoNotGenerateAcw=true)]
		public partial class EncoderProperties : global::Java.Lang.Object {


			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.EncoderProperties']/field[@name='codecName']"
			[Register ("codecName")]
			public string CodecName {
				// Reads the Java string field on each access; the local reference is released
				// inside GetString.
				get {
					var __v = _members.InstanceFields.GetObjectValue ("codecName.Ljava/lang/String;", this);
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Creates a temporary Java string for the field and deletes its local
					// reference once the field holds the object.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("codecName.Ljava/lang/String;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.EncoderProperties']/field[@name='colorFormat']"
			[Register ("colorFormat")]
			public int ColorFormat {
				get {
					return _members.InstanceFields.GetInt32Value ("colorFormat.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("colorFormat.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.EncoderProperties']/field[@name='supportedList']"
			[Register ("supportedList")]
			public bool SupportedList {
				// Boolean field using the Z type code; like the others, it is read live from the
				// Java object.
				get {
					return _members.InstanceFields.GetBooleanValue ("supportedList.Z", this);
				}
				set {
					_members.InstanceFields.SetValue ("supportedList.Z", this, value);
				}
			}

			/// <summary>
			/// Member table for this class, which both the field accessors and the three-argument
			/// constructor below use.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/agora/rtc/video/MediaCodecVideoEncoder$EncoderProperties", typeof (EncoderProperties));
			
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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
			/// Wraps an existing Java instance; the public constructor below creates a new one
			/// instead.
			/// </summary>
			protected EncoderProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.EncoderProperties']/constructor[@name='MediaCodecVideoEncoder.EncoderProperties' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
			[Register (".ctor", "(Ljava/lang/String;IZ)V", "")]
			public unsafe EncoderProperties (string p0, int p1, bool p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero Handle means a Java object already backs this peer, so the body
				// returns rather than create a second Java object for one wrapper.
				if (Handle != IntPtr.Zero)
					return;

				// Creates the string argument as a local reference; the finally block deletes it
				// whether or not construction succeeds.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// The constructor signature lists a String, an int and a boolean in the order
					// of p0, p1 and p2, and returns void.
					const string __id = "(Ljava/lang/String;IZ)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (native_p0);
					__args [1] = new JniArgumentValue (p1);
					__args [2] = new JniArgumentValue (p2);
					// The runtime type is passed in so that a managed subclass gets its matching
					// Java subclass. For this exact type the object is created in the start step;
					// for a subclass it is only allocated there, and its constructor runs in the
					// finish step.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// Binds the new Java reference to this wrapper before the finish step, so that
					// any call back into managed code during construction finds this peer.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Deleting the local reference does not affect the Java object, which can
					// still hold the string it received.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='io.agora.rtc.video']/interface[@name='MediaCodecVideoEncoder.MediaCodecVideoEncoderErrorCallback']"
		[Register ("io/agora/rtc/video/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback", "", "FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder/IMediaCodecVideoEncoderErrorCallbackInvoker")]
		public partial interface IMediaCodecVideoEncoderErrorCallback : IJavaObject, IDisposable {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/interface[@name='MediaCodecVideoEncoder.MediaCodecVideoEncoderErrorCallback']/method[@name='onMediaCodecVideoEncoderCriticalError' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onMediaCodecVideoEncoderCriticalError", "(I)V", "GetOnMediaCodecVideoEncoderCriticalError_IHandler:FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder/IMediaCodecVideoEncoderErrorCallbackInvoker, Xamarin.Agora.Full.Android")]
			void OnMediaCodecVideoEncoderCriticalError (int p0);
			
		}
		
		/// <summary>
		/// Wraps a Java object that implements the callback interface so that C# can call it. It
		/// also holds the static entry point that Java uses to call a C# implementation.
		/// </summary>
		[global::Android.Runtime.Register ("io/agora/rtc/video/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback", DoNotGenerateAcw=true)]
		internal class IMediaCodecVideoEncoderErrorCallbackInvoker : global::Java.Lang.Object, IMediaCodecVideoEncoderErrorCallback {

			/// <summary>
			/// Uses a plain peer member table keyed by the interface name; its class handle is used
			/// only to check that a handle implements the interface.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("io/agora/rtc/video/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback", typeof (IMediaCodecVideoEncoderErrorCallbackInvoker));
			
			/// <summary>
			/// Handle of the interface class itself, which Validate tests against. It is distinct
			/// from the per-instance class_ref of the concrete class.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the concrete class of the wrapped object rather than the interface, because
			/// method IDs for calls are resolved against that class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object. The constructor
			/// sets it and Dispose frees it, and the method ID lookup needs it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the interface view of a handle, reusing or creating the matching managed
			/// peer according to transfer.
			/// </summary>
			public static global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.IMediaCodecVideoEncoderErrorCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.IMediaCodecVideoEncoderErrorCallback> (handle, transfer);
			}

		/// <summary>
		/// Runs before the base constructor, so a handle whose object does not implement the
		/// interface throws InvalidCastException before the wrapper takes it over. The message
		/// names the actual Java class and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "io.agora.rtc.video.MediaCodecVideoEncoder.MediaCodecVideoEncoderErrorCallback"));
			return handle;
		}

		/// <summary>
		/// Frees the class global reference first and then zeroes it, so a second Dispose does not
		/// delete it twice, and only then lets the base release the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

			/// <summary>
			/// Validate is applied to the handle in the base call, so by the time this body runs,
			/// Handle is known to implement the interface.
			/// </summary>
			public IMediaCodecVideoEncoderErrorCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is valid only in the current JNI
				// frame. It is promoted to a global reference so it outlives the frame, and the
				// local one is then deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached marshaling delegate, built on first request and shared by all implementations
			/// of the interface.
			/// </summary>
			static Delegate cb_onMediaCodecVideoEncoderCriticalError_I;
#pragma warning disable 0169
			/// <summary>
			/// The handler name matches the connector string in the interface method's Register
			/// attribute, so this is what gets bound when Java calls the method on an object backed
			/// by C#.
			/// </summary>
			static Delegate GetOnMediaCodecVideoEncoderCriticalError_IHandler ()
			{
				// CreateDelegate wraps the static method so it can be called from Java, and the
				// result is stored so the wrapping happens only once.
				if (cb_onMediaCodecVideoEncoderCriticalError_I == null)
					cb_onMediaCodecVideoEncoderCriticalError_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnMediaCodecVideoEncoderCriticalError_I);
				return cb_onMediaCodecVideoEncoderCriticalError_I;
			}

			/// <summary>
			/// Receives the JNI environment, the Java object's handle and the int argument.
			/// DoNotTransfer is used because the reference belongs to the caller's JNI frame and
			/// must not be freed here.
			/// </summary>
			static void n_OnMediaCodecVideoEncoderCriticalError_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.IMediaCodecVideoEncoderErrorCallback __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.IMediaCodecVideoEncoderErrorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Forwards the call to the managed implementation that is the peer of that Java
				// object.
				__this.OnMediaCodecVideoEncoderCriticalError (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID cache, because it is resolved against this instance's
			/// concrete class and not against a shared class.
			/// </summary>
			IntPtr id_onMediaCodecVideoEncoderCriticalError_I;
			
			/// <summary>
			/// Carries the call from C# to a Java implementation: it looks up the method ID once,
			/// then passes the int in a one-slot argument array.
			/// </summary>
			public unsafe void OnMediaCodecVideoEncoderCriticalError (int p0)
			{
				if (id_onMediaCodecVideoEncoderCriticalError_I == IntPtr.Zero)
					id_onMediaCodecVideoEncoderCriticalError_I = JNIEnv.GetMethodID (class_ref, "onMediaCodecVideoEncoderCriticalError", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Calls the method with the cached ID on the wrapped object; a Java exception
				// thrown inside it is raised back to the C# caller.
				JNIEnv.CallVoidMethod (Handle, id_onMediaCodecVideoEncoderCriticalError_I, __args);
			}
			
		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.OutputBufferInfo']"
		[global::Android.Runtime.Register ("io/agora/rtc/video/MediaCodecVideoEncoder$OutputBufferInfo", DoNotGenerateAcw=true)]
		public partial class OutputBufferInfo : global::Java.Lang.Object {


			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.OutputBufferInfo']/field[@name='buffer']"
			[Register ("buffer")]
			public global::Java.Nio.ByteBuffer Buffer {
				// Returns a wrapper for the ByteBuffer object stored in the Java field, taking
				// ownership of the local reference that the read returns.
				get {
					var __v = _members.InstanceFields.GetObjectValue ("buffer.Ljava/nio/ByteBuffer;", this);
					return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Creates a temporary local reference for the buffer; the field keeps the
					// object after the store, so that reference is freed in the finally block.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("buffer.Ljava/nio/ByteBuffer;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.OutputBufferInfo']/field[@name='index']"
			[Register ("index")]
			public int Index {
				// Int field read live from the Java object on each access.
				get {
					return _members.InstanceFields.GetInt32Value ("index.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("index.I", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.OutputBufferInfo']/field[@name='isKeyFrame']"
			[Register ("isKeyFrame")]
			public bool IsKeyFrame {
				// Boolean flag stored in the Java object under the Z type code.
				get {
					return _members.InstanceFields.GetBooleanValue ("isKeyFrame.Z", this);
				}
				set {
					_members.InstanceFields.SetValue ("isKeyFrame.Z", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.OutputBufferInfo']/field[@name='presentationTimestampUs']"
			[Register ("presentationTimestampUs")]
			public long PresentationTimestampUs {
				// J is the JNI type code for long, so this property uses the 64-bit accessors; the
				// name gives the unit as microseconds.
				get {
					return _members.InstanceFields.GetInt64Value ("presentationTimestampUs.J", this);
				}
				set {
					_members.InstanceFields.SetValue ("presentationTimestampUs.J", this, value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.OutputBufferInfo']/field[@name='size']"
			[Register ("size")]
			public int Size {
				// Int field read and written on each access with no managed copy.
				get {
					return _members.InstanceFields.GetInt32Value ("size.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("size.I", this, value);
				}
			}

			/// <summary>
			/// Member table for this class, used by the five field accessors and the constructor.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/agora/rtc/video/MediaCodecVideoEncoder$OutputBufferInfo", typeof (OutputBufferInfo));
			
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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

			protected OutputBufferInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.OutputBufferInfo']/constructor[@name='MediaCodecVideoEncoder.OutputBufferInfo' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='java.nio.ByteBuffer'] and parameter[3][@type='boolean'] and parameter[4][@type='long'] and parameter[5][@type='int']]"
			[Register (".ctor", "(ILjava/nio/ByteBuffer;ZJI)V", "")]
			public unsafe OutputBufferInfo (int p0, global::Java.Nio.ByteBuffer p1, bool p2, long p3, int p4) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns at once when a Java object already backs this peer, the same guard as in
				// the other creating constructors.
				if (Handle != IntPtr.Zero)
					return;

				// The signature gives the Java parameter order as int, ByteBuffer, boolean, long
				// and int, which matches p0 through p4.
				const string __id = "(ILjava/nio/ByteBuffer;ZJI)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0);
				// A null buffer is passed as a zero handle, which Java receives as null. Otherwise
				// the wrapper's own handle is passed as it is, so no temporary reference is made
				// and no finally block is needed.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				// Same start, bind and finish sequence as the other creating constructors, with
				// the five arguments passed to both steps.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			}

		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.VideoCodecType']"
		[global::Android.Runtime.Register ("io/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType", DoNotGenerateAcw=true)]
		public sealed partial class VideoCodecType : global::Java.Lang.Enum {


			/// <summary>
			/// Cached field ID for the first codec constant, looked up when its getter first runs.
			/// </summary>
			static IntPtr VIDEO_CODEC_H264_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/field[@name='VIDEO_CODEC_H264']"
			[Register ("VIDEO_CODEC_H264")]
			public static global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType VideoCodecH264 {
				// Looks up the ID once, then reads the static constant fresh on every access; the
				// wrapper takes over the returned local reference.
				get {
					if (VIDEO_CODEC_H264_jfieldId == IntPtr.Zero)
						VIDEO_CODEC_H264_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VIDEO_CODEC_H264", "Lio/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VIDEO_CODEC_H264_jfieldId);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached field ID for the second codec constant.
			/// </summary>
			static IntPtr VIDEO_CODEC_VP8_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/field[@name='VIDEO_CODEC_VP8']"
			[Register ("VIDEO_CODEC_VP8")]
			public static global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType VideoCodecVp8 {
				// Same lazy lookup and ownership hand-off as the first codec getter.
				get {
					if (VIDEO_CODEC_VP8_jfieldId == IntPtr.Zero)
						VIDEO_CODEC_VP8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VIDEO_CODEC_VP8", "Lio/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VIDEO_CODEC_VP8_jfieldId);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached field ID for the third of the three codec constants exposed here.
			/// </summary>
			static IntPtr VIDEO_CODEC_VP9_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/field[@name='VIDEO_CODEC_VP9']"
			[Register ("VIDEO_CODEC_VP9")]
			public static global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType VideoCodecVp9 {
				// Follows the same pattern, and the signature string must match the Java field
				// type exactly.
				get {
					if (VIDEO_CODEC_VP9_jfieldId == IntPtr.Zero)
						VIDEO_CODEC_VP9_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VIDEO_CODEC_VP9", "Lio/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VIDEO_CODEC_VP9_jfieldId);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Member table for this codec enum, hiding the inherited one so that its lookups
			/// target this Java class.
			/// </summary>
			internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType", typeof (VideoCodecType));
			
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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
			/// Internal wrapping constructor; instances come only from the constants, ValueOf or
			/// Values.
			/// </summary>
			internal VideoCodecType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lio/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType;", "")]
			public static unsafe global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType ValueOf (string p0)
			{
				// Creates the name as a local Java string and deletes it in the finally block; a
				// name that matches no constant makes Java's valueOf throw.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The key combines the method name with its full JNI signature, which is
					// looked up on the static method table.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lio/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType;", __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder.VideoCodecType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lio/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType;", "")]
			public static unsafe global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType[] Values ()
			{
				// Gets a new Java array from values() and turns it into a managed array of codec
				// wrappers, one for each Java constant.
				return (global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lio/agora/rtc/video/MediaCodecVideoEncoder$VideoCodecType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.VideoCodecType));
			}
			
		}

		/// <summary>
		/// Member table for the outer encoder class, which its constructor and all of its static
		/// methods resolve against.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/agora/rtc/video/MediaCodecVideoEncoder", typeof (MediaCodecVideoEncoder));

		/// <summary>
		/// Class handle of the outer Java class, read from the member table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Instance method helpers use this table to resolve against the encoder class.
		/// </summary>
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
		/// Wraps an existing Java encoder reference without creating a new object.
		/// </summary>
		protected MediaCodecVideoEncoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/constructor[@name='MediaCodecVideoEncoder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MediaCodecVideoEncoder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle here means a Java object already backs this peer, so no second
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passes null as the argument pointer because the Java constructor takes no
			// parameters.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Binds the new reference before the finish step, so that managed callbacks made
			// during construction can find this peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// A static property backed by a Java static boolean method; every read calls Java again,
		/// so the value is not cached on the C# side.
		/// </summary>
		public static unsafe bool IsH264HwSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='isH264HwSupported' and count(parameter)=0]"
			[Register ("isH264HwSupported", "()Z", "GetIsH264HwSupportedHandler")]
			get {
				const string __id = "isH264HwSupported.()Z";
			
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
			}
		}

		/// <summary>
		/// Same live static call as the property above, for the texture-based variant.
		/// </summary>
		public static unsafe bool IsH264HwSupportedUsingTextures {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='isH264HwSupportedUsingTextures' and count(parameter)=0]"
			[Register ("isH264HwSupportedUsingTextures", "()Z", "GetIsH264HwSupportedUsingTexturesHandler")]
			get {
				const string __id = "isH264HwSupportedUsingTextures.()Z";
			
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
			}
		}

		/// <summary>
		/// Calls the Java static method on each read; no instance is needed.
		/// </summary>
		public static unsafe bool IsVp8HwSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='isVp8HwSupported' and count(parameter)=0]"
			[Register ("isVp8HwSupported", "()Z", "GetIsVp8HwSupportedHandler")]
			get {
				const string __id = "isVp8HwSupported.()Z";
			
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
			}
		}

		/// <summary>
		/// Reads live from Java on each access, with no arguments passed.
		/// </summary>
		public static unsafe bool IsVp8HwSupportedUsingTextures {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='isVp8HwSupportedUsingTextures' and count(parameter)=0]"
			[Register ("isVp8HwSupportedUsingTextures", "()Z", "GetIsVp8HwSupportedUsingTexturesHandler")]
			get {
				const string __id = "isVp8HwSupportedUsingTextures.()Z";
			
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
			}
		}

		/// <summary>
		/// Same live static boolean query as the other codec support properties.
		/// </summary>
		public static unsafe bool IsVp9HwSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='isVp9HwSupported' and count(parameter)=0]"
			[Register ("isVp9HwSupported", "()Z", "GetIsVp9HwSupportedHandler")]
			get {
				const string __id = "isVp9HwSupported.()Z";
			
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
			}
		}

		/// <summary>
		/// The last of the six support queries; each one is a fresh static call on every read.
		/// </summary>
		public static unsafe bool IsVp9HwSupportedUsingTextures {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='isVp9HwSupportedUsingTextures' and count(parameter)=0]"
			[Register ("isVp9HwSupportedUsingTextures", "()Z", "GetIsVp9HwSupportedUsingTexturesHandler")]
			get {
				const string __id = "isVp9HwSupportedUsingTextures.()Z";
			
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='disableH264HwCodec' and count(parameter)=0]"
		[Register ("disableH264HwCodec", "()V", "")]
		public static unsafe void DisableH264HwCodec ()
		{
			// A static void call with no arguments; it acts on state in the Java class, not on any
			// encoder instance.
			const string __id = "disableH264HwCodec.()V";
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='disableVp8HwCodec' and count(parameter)=0]"
		[Register ("disableVp8HwCodec", "()V", "")]
		public static unsafe void DisableVp8HwCodec ()
		{
			// Same argument-free static call as the other disable methods.
			const string __id = "disableVp8HwCodec.()V";
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='disableVp9HwCodec' and count(parameter)=0]"
		[Register ("disableVp9HwCodec", "()V", "")]
		public static unsafe void DisableVp9HwCodec ()
		{
			// Static void call resolved by name and signature against the outer class.
			const string __id = "disableVp9HwCodec.()V";
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='preferEnableVQC' and count(parameter)=0]"
		[Register ("preferEnableVQC", "()Z", "")]
		public static unsafe bool PreferEnableVQC ()
		{
			// Returns the Java boolean result of the static method directly.
			const string __id = "preferEnableVQC.()Z";
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='printStackTrace' and count(parameter)=0]"
		[Register ("printStackTrace", "()V", "")]
		public static unsafe void PrintStackTrace ()
		{
			// Static void call with no arguments, resolved against the outer class.
			const string __id = "printStackTrace.()V";
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='MediaCodecVideoEncoder']/method[@name='setErrorCallback' and count(parameter)=1 and parameter[1][@type='io.agora.rtc.video.MediaCodecVideoEncoder.MediaCodecVideoEncoderErrorCallback']]"
		[Register ("setErrorCallback", "(Lio/agora/rtc/video/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback;)V", "")]
		public static unsafe void SetErrorCallback (global::FENLAVIA.Xamarin.Agora.Video.MediaCodecVideoEncoder.IMediaCodecVideoEncoderErrorCallback p0)
		{
			// The signature fixes the single parameter to the callback interface type, and the
			// method returns void.
			const string __id = "setErrorCallback.(Lio/agora/rtc/video/MediaCodecVideoEncoder$MediaCodecVideoEncoderErrorCallback;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null callback is passed as a zero handle. Otherwise the explicit cast needs the
			// implementation to derive from Java.Lang.Object, and an implementation that does not
			// derive from it throws InvalidCastException here.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

	}
}
