/*
 * Wraps a Java class that holds a single shared audio device, exposing its static Java getter and
 * setter as the static AudioDevice property. Each Java call goes through the class reference that
 * class_ref finds and caches, plus a method ID looked up on first use and kept in a static field.
 * The constructor either keeps a handle that is already attached or creates a new Java object,
 * choosing the Java class from the runtime type.
 */
namespace Com.Sytalia.Android
{
	using System;
    using global::Android.Runtime;

// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='AudioDeviceManager']"
[global::Android.Runtime.Register("com/sytalia/android/AudioDeviceManager", DoNotGenerateAcw=true)]
public class AudioDeviceManager : global::Java.Lang.Object
{

	internal static IntPtr java_class_handle;
	/// <summary>
	/// Resolves the Java class on the first read and keeps the reference in java_class_handle, so
	/// later reads and all method ID lookups here reuse it.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("com/sytalia/android/AudioDeviceManager", ref java_class_handle);
		}
	}

	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (AudioDeviceManager); }
	}

	protected AudioDeviceManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static IntPtr id_ctor;
	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='AudioDeviceManager']/constructor[@name='AudioDeviceManager' and count(parameter)=0]"
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public AudioDeviceManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle means a Java object is already attached to this wrapper, so creating
		// another would give one wrapper two Java objects.
		if (Handle != IntPtr.Zero)
			return;

		try {
			
			// A managed subclass needs its own Java class, so the object is created from GetType()
			// and its signature rather than from the cached AudioDeviceManager constructor ID.
			if (GetType () != typeof (AudioDeviceManager)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The no-argument constructor ID is looked up once and reused by every later instance
			// of this exact type.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		} finally {
		}
	}

	static IntPtr id_getAudioDevice;
	static IntPtr id_setAudioDevice_Lcom_sytalia_android_BaseAudioDevice_;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='AudioDeviceManager']/method[@name='getAudioDevice' and count(parameter)=0]"
	public static unsafe global::Com.Sytalia.Android.BaseAudioDevice AudioDevice
	{
		[global::Android.Runtime.Register ("getAudioDevice", "()Lcom/sytalia/android/BaseAudioDevice;", "GetGetAudioDeviceHandler")]
		get {
			if (id_getAudioDevice == IntPtr.Zero)
				id_getAudioDevice = JNIEnv.GetStaticMethodID (class_ref, "getAudioDevice", "()Lcom/sytalia/android/BaseAudioDevice;");
			try {
				// The result is whatever device the Java side holds at the time of the call;
				// TransferLocalRef hands the returned local reference to GetObject to release.
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseAudioDevice> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAudioDevice), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		[global::Android.Runtime.Register ("setAudioDevice", "(Lcom/sytalia/android/BaseAudioDevice;)V", "")]
		set {
			if (id_setAudioDevice_Lcom_sytalia_android_BaseAudioDevice_ == IntPtr.Zero)
				id_setAudioDevice_Lcom_sytalia_android_BaseAudioDevice_ = JNIEnv.GetStaticMethodID (class_ref, "setAudioDevice", "(Lcom/sytalia/android/BaseAudioDevice;)V");
			try {
				// The single argument is packed into a one-slot stack buffer, because the static
				// void call takes its arguments as a JValue pointer.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallStaticVoidMethod (class_ref, id_setAudioDevice_Lcom_sytalia_android_BaseAudioDevice_, __args);
			} finally {
			}
		}
	}
}
}
