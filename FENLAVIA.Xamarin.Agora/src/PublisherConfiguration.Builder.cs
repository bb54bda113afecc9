/*
 * Wraps the Java builder class io/agora/rtc/PublisherConfiguration$Builder so managed code can
 * create it and call its setters. Each setter works the same way. It packs its arguments into a
 * stack array of JNI values and invokes the Java method through the shared _members table. It then
 * wraps the returned Java reference as a managed Builder, so calls can be chained until Build
 * yields a PublisherConfiguration. The static cb_ fields, the Get…Handler methods and the n_
 * methods run the other way. They let Java call a managed override of a setter, turning incoming
 * handles into managed objects and the result back into a local JNI handle.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using Java.Nio;
using Android.Content;

namespace FENLAVIA.Xamarin.Agora
{
	public partial class PublisherConfiguration : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']"
		[global::Android.Runtime.Register ("io/agora/rtc/PublisherConfiguration$Builder", DoNotGenerateAcw=true)]
		[global::System.Obsolete (@"This class is obsoleted in this android platform")]
		public partial class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Single per-class cache of the Java type and its method IDs. Every call below finds
			/// its Java method by an __id string made of the name plus the JNI signature. If that
			/// string does not match the Java method, the call fails at run time rather than at
			/// compile time.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/PublisherConfiguration$Builder", typeof (Builder));

			/// <summary>
			/// Raw handle of the Java class object, read from _members. ThresholdClass hands it to
			/// the base class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType together identify this exact binding type to the
			/// base class, which uses them to decide how calls on this object, or on a managed
			/// subclass of it, are dispatched.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Used when an existing Java reference is wrapped, as GetObject does in the callbacks
			/// below. The transfer value says whether this object takes over the reference or
			/// leaves it with the caller.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/constructor[@name='PublisherConfiguration.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a handle is already set, this object is already bound to a Java instance, so
				// the constructor returns instead of creating a second Java object.
				if (Handle != IntPtr.Zero)
					return;

				const string __id = "()V";
				try {
					// GetType() is passed so that, for a managed subclass, the Java peer of that
					// subclass can be created. SetHandle with TransferLocalRef makes the returned
					// local reference this object's handle and takes ownership of it.
					// FinishCreateInstance then completes the no-argument ()V constructor call.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='audioProfile' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("audioProfile", "(III)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetAudioProfile_IIIHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder AudioProfile (int p0, int p1, int p2)
			{
				// Method key: three ints in, a Builder reference out. It must match the Register
				// attribute above.
				const string __id = "audioProfile.(III)Lio/agora/rtc/PublisherConfiguration$Builder;";
				try {
					// The three argument slots live on the stack only for this call. Their order
					// must follow the (III) signature, with p0 first, then p1, then p2.
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (p0);
					__args [1] = new JniArgumentValue (p1);
					__args [2] = new JniArgumentValue (p2);
					// Virtual dispatch, so a Java override of audioProfile runs in place of the
					// base method.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The Java method returns a fresh local reference. GetObject with
					// TransferLocalRef takes ownership of it and returns its managed wrapper. That
					// may be this same instance if Java returns its own builder, or null for a
					// null reference.
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='bitRate' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("bitRate", "(I)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetBitRate_IHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder BitRate (int p0)
			{
				// Same pattern as AudioProfile with a single int argument, which is passed to Java
				// unchanged.
				const string __id = "bitRate.(I)Lio/agora/rtc/PublisherConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lio/agora/rtc/PublisherConfiguration;", "GetBuildHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration Build ()
			{
				// No arguments, so null is passed in place of an argument array.
				const string __id = "build.()Lio/agora/rtc/PublisherConfiguration;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The reference is wrapped as PublisherConfiguration rather than Builder, so
					// this call ends a setter chain.
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='defaultLayout' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("defaultLayout", "(I)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetDefaultLayout_IHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder DefaultLayout (int p0)
			{
				// Same single-int pattern as BitRate. The value is not checked here, so any range
				// rule is up to the Java side.
				const string __id = "defaultLayout.(I)Lio/agora/rtc/PublisherConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='extraInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("extraInfo", "(Ljava/lang/String;)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetExtraInfo_Ljava_lang_String_Handler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder ExtraInfo (string p0)
			{
				const string __id = "extraInfo.(Ljava/lang/String;)Lio/agora/rtc/PublisherConfiguration$Builder;";
				// NewString copies the managed string into a new Java string local reference; a
				// null argument becomes a zero handle. It is created before the try block so that
				// the finally block always has a handle to release.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The Java string reference is released whether the call returns or throws, so
					// repeated calls do not fill the local reference table. If Java keeps the
					// value, it holds its own reference.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='frameRate' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("frameRate", "(I)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetFrameRate_IHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder FrameRate (int p0)
			{
				// Same single-int pattern as BitRate.
				const string __id = "frameRate.(I)Lio/agora/rtc/PublisherConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='injectStream' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("injectStream", "(Ljava/lang/String;II)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetInjectStream_Ljava_lang_String_IIHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder InjectStream (string p0, int p1, int p2)
			{
				const string __id = "injectStream.(Ljava/lang/String;II)Lio/agora/rtc/PublisherConfiguration$Builder;";
				// The string argument is converted first and released in finally, as in ExtraInfo.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					// Slot order follows the (Ljava/lang/String;II) signature: the string handle,
					// then p1, then p2.
					__args [0] = new JniArgumentValue (native_p0);
					__args [1] = new JniArgumentValue (p1);
					__args [2] = new JniArgumentValue (p2);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='owner' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("owner", "(Z)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetOwner_ZHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder Owner (bool p0)
			{
				const string __id = "owner.(Z)Lio/agora/rtc/PublisherConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool goes over as a JNI boolean, matching the Z in the signature.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='publishUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("publishUrl", "(Ljava/lang/String;)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetPublishUrl_Ljava_lang_String_Handler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder PublishUrl (string p0)
			{
				const string __id = "publishUrl.(Ljava/lang/String;)Lio/agora/rtc/PublisherConfiguration$Builder;";
				// Same string handling as ExtraInfo: the Java copy is created before the try block
				// and deleted in the finally block.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='rawStreamUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("rawStreamUrl", "(Ljava/lang/String;)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetRawStreamUrl_Ljava_lang_String_Handler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder RawStreamUrl (string p0)
			{
				const string __id = "rawStreamUrl.(Ljava/lang/String;)Lio/agora/rtc/PublisherConfiguration$Builder;";
				// Same string handling as ExtraInfo, with the local reference deleted after the
				// call returns or throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='size' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("size", "(II)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetSize_IIHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder Size (int p0, int p1)
			{
				const string __id = "size.(II)Lio/agora/rtc/PublisherConfiguration$Builder;";
				try {
					// Two slots, in the order p0 then p1, matching (II).
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (p0);
					__args [1] = new JniArgumentValue (p1);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc']/class[@name='PublisherConfiguration.Builder']/method[@name='streamLifeCycle' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("streamLifeCycle", "(I)Lio/agora/rtc/PublisherConfiguration$Builder;", "GetStreamLifeCycle_IHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder StreamLifeCycle (int p0)
			{
				// Same single-int pattern as BitRate.
				const string __id = "streamLifeCycle.(I)Lio/agora/rtc/PublisherConfiguration$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegates Java uses to reach managed overrides. Each field starts null and is filled
			/// the first time its Get…Handler runs. The handler's name is the third argument of the
			/// Register attribute on the matching method.
			/// </summary>
			static Delegate cb_audioProfile_III;
			static Delegate cb_bitRate_I;
			static Delegate cb_build;
			static Delegate cb_defaultLayout_I;
			static Delegate cb_extraInfo_Ljava_lang_String_;
			static Delegate cb_frameRate_I;
			static Delegate cb_injectStream_Ljava_lang_String_II;
			static Delegate cb_owner_Z;
			static Delegate cb_publishUrl_Ljava_lang_String_;
			static Delegate cb_rawStreamUrl_Ljava_lang_String_;
			static Delegate cb_size_II;
			static Delegate cb_streamLifeCycle_I;

			static Delegate GetAudioProfile_IIIHandler ()
			{
				// The delegate is created once and kept in the static field. The same instance is
				// then returned on later requests and stays reachable while native code holds it.
				if (cb_audioProfile_III == null)
					cb_audioProfile_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr>) n_AudioProfile_III);
				return cb_audioProfile_III;
			}

			/// <summary>
			/// Called from Java, not from managed code. It looks up the managed wrapper for
			/// native__this without taking the caller's reference (DoNotTransfer), so Java keeps
			/// ownership. It then runs the virtual AudioProfile, which reaches any managed
			/// override.
			/// </summary>
			static IntPtr n_AudioProfile_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The returned wrapper is turned into a new local handle for Java to own; a null
				// result becomes a zero handle.
				return JNIEnv.ToLocalJniHandle ( __this.AudioProfile (p0, p1, p2));
			}

			static Delegate GetBitRate_IHandler ()
			{
				// Lazy, cached creation, as in GetAudioProfile_IIIHandler.
				if (cb_bitRate_I == null)
					cb_bitRate_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_BitRate_I);
				return cb_bitRate_I;
			}

			/// <summary>
			/// Java-side entry for bitRate: wraps native__this without taking ownership, calls
			/// BitRate and returns a new local handle.
			/// </summary>
			static IntPtr n_BitRate_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.BitRate (p0));
			}

			static Delegate GetBuildHandler ()
			{
				// Lazy, cached creation of the build callback.
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Java-side entry for build. The result is a PublisherConfiguration handle, not a
			/// Builder.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.Build ());
			}

			static Delegate GetDefaultLayout_IHandler ()
			{
				// Lazy, cached creation of the defaultLayout callback.
				if (cb_defaultLayout_I == null)
					cb_defaultLayout_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_DefaultLayout_I);
				return cb_defaultLayout_I;
			}

			/// <summary>
			/// Java-side entry for defaultLayout, using the same DoNotTransfer lookup and
			/// local-handle return.
			/// </summary>
			static IntPtr n_DefaultLayout_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.DefaultLayout (p0));
			}

			static Delegate GetExtraInfo_Ljava_lang_String_Handler ()
			{
				// Lazy, cached creation of the extraInfo callback.
				if (cb_extraInfo_Ljava_lang_String_ == null)
					cb_extraInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ExtraInfo_Ljava_lang_String_);
				return cb_extraInfo_Ljava_lang_String_;
			}

			static IntPtr n_ExtraInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The incoming Java string is read into a managed string. DoNotTransfer leaves the
				// caller's reference undeleted, since Java still owns it.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.ExtraInfo (p0));
			}

			static Delegate GetFrameRate_IHandler ()
			{
				// Lazy, cached creation of the frameRate callback.
				if (cb_frameRate_I == null)
					cb_frameRate_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_FrameRate_I);
				return cb_frameRate_I;
			}

			/// <summary>
			/// Java-side entry for frameRate, using the same pattern as n_BitRate_I.
			/// </summary>
			static IntPtr n_FrameRate_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.FrameRate (p0));
			}

			static Delegate GetInjectStream_Ljava_lang_String_IIHandler ()
			{
				// Lazy, cached creation of the injectStream callback.
				if (cb_injectStream_Ljava_lang_String_II == null)
					cb_injectStream_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_InjectStream_Ljava_lang_String_II);
				return cb_injectStream_Ljava_lang_String_II;
			}

			static IntPtr n_InjectStream_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Only the string argument needs conversion; p1 and p2 arrive as plain ints.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.InjectStream (p0, p1, p2));
			}

			static Delegate GetOwner_ZHandler ()
			{
				// Lazy, cached creation of the owner callback.
				if (cb_owner_Z == null)
					cb_owner_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_Owner_Z);
				return cb_owner_Z;
			}

			/// <summary>
			/// The JNI boolean arrives already converted to a managed bool.
			/// </summary>
			static IntPtr n_Owner_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.Owner (p0));
			}

			static Delegate GetPublishUrl_Ljava_lang_String_Handler ()
			{
				// Lazy, cached creation of the publishUrl callback.
				if (cb_publishUrl_Ljava_lang_String_ == null)
					cb_publishUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_PublishUrl_Ljava_lang_String_);
				return cb_publishUrl_Ljava_lang_String_;
			}

			static IntPtr n_PublishUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the Java string without taking its reference, as in
				// n_ExtraInfo_Ljava_lang_String_.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.PublishUrl (p0));
			}

			static Delegate GetRawStreamUrl_Ljava_lang_String_Handler ()
			{
				// Lazy, cached creation of the rawStreamUrl callback.
				if (cb_rawStreamUrl_Ljava_lang_String_ == null)
					cb_rawStreamUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RawStreamUrl_Ljava_lang_String_);
				return cb_rawStreamUrl_Ljava_lang_String_;
			}

			static IntPtr n_RawStreamUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Reads the Java string without taking its reference, as in
				// n_ExtraInfo_Ljava_lang_String_.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.RawStreamUrl (p0));
			}

			static Delegate GetSize_IIHandler ()
			{
				// Lazy, cached creation of the size callback.
				if (cb_size_II == null)
					cb_size_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_Size_II);
				return cb_size_II;
			}

			/// <summary>
			/// Java-side entry for size. It passes both ints through in the order p0, then p1.
			/// </summary>
			static IntPtr n_Size_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.Size (p0, p1));
			}

			static Delegate GetStreamLifeCycle_IHandler ()
			{
				// Lazy, cached creation of the streamLifeCycle callback.
				if (cb_streamLifeCycle_I == null)
					cb_streamLifeCycle_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_StreamLifeCycle_I);
				return cb_streamLifeCycle_I;
			}

			/// <summary>
			/// Java-side entry for streamLifeCycle, using the same pattern as n_BitRate_I.
			/// </summary>
			static IntPtr n_StreamLifeCycle_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.PublisherConfiguration.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( __this.StreamLifeCycle (p0));
			}

		}
	}
}
