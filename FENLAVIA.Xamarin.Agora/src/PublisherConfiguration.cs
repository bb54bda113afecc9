/*
 * Binds the Java class io/agora/rtc/PublisherConfiguration, the object that Builder.Build returns.
 * Managed code only wraps existing Java references here, through the protected constructor.
 * ToJsonString and Validate forward to the Java toJsonString and validate methods. Each also has a
 * cached delegate and an n_ callback, so Java can reach a managed override.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using Java.Nio;
using Android.Content;

namespace FENLAVIA.Xamarin.Agora
{
//This class is obsoleted in this android platform
// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration']"
[global::Android.Runtime.Register("io/agora/rtc/PublisherConfiguration", DoNotGenerateAcw=true)]
[global::System.Obsolete(@"This class is obsoleted in this android platform")]
public partial class PublisherConfiguration : global::Java.Lang.Object {
	/// <summary>
	/// Per-class cache of the Java type and method IDs. It is separate from the one Builder uses.
	/// </summary>
	internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/PublisherConfiguration", typeof (PublisherConfiguration));

	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (PublisherConfiguration); }
	}

	/// <summary>
	/// Wraps an existing Java reference; transfer decides whether this object takes ownership of
	/// it.
	/// </summary>
	protected PublisherConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static Delegate cb_toJsonString;
	static Delegate GetToJsonStringHandler ()
	{
		if (cb_toJsonString == null)
			cb_toJsonString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToJsonString);
		return cb_toJsonString;
	}

	/// <summary>
	/// Java-side entry for toJsonString. The managed result is copied into a new Java string local
	/// reference, and a null result gives a zero handle.
	/// </summary>
	static IntPtr n_ToJsonString (IntPtr jnienv, IntPtr native__this)
	{
		global::FENLAVIA.Xamarin.Agora.PublisherConfiguration __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.ToJsonString ());
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration']/method[@name='toJsonString' and count(parameter)=0]"
	[Register ("toJsonString", "()Ljava/lang/String;", "GetToJsonStringHandler")]
	public virtual unsafe string ToJsonString ()
	{
		const string __id = "toJsonString.()Ljava/lang/String;";
		try {
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetString with TransferLocalRef reads the Java string into a managed string and
			// releases the local reference. A null Java result gives null.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
		}
	}

	static Delegate cb_validate;
	static Delegate GetValidateHandler ()
	{
		if (cb_validate == null)
			cb_validate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Validate);
		return cb_validate;
	}

	static bool n_Validate (IntPtr jnienv, IntPtr native__this)
	{
		global::FENLAVIA.Xamarin.Agora.PublisherConfiguration __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.Validate ();
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration']/method[@name='validate' and count(parameter)=0]"
	[Register ("validate", "()Z", "GetValidateHandler")]
	public virtual unsafe bool Validate ()
	{
		const string __id = "validate.()Z";
		try {
			// The Z result comes back as a plain bool, so no reference has to be released.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		} finally {
		}
	}

}

}
