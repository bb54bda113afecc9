/*
 * Exposes the Java publisher builder to C# so a caller can set options in a chain and then get a
 * publisher. The constructor creates the Java builder from an Android Context. AudioBitrate,
 * AudioTrack, VideoTrack, Capturer, Renderer and Name each forward one argument over JNI and wrap
 * the builder that Java returns, which is what makes chaining work; Build wraps the publisher Java
 * produces. Calls from Java into a C# subclass arrive through the static n_ methods, which find
 * the C# peer and call the virtual member, so an override takes part in the chain. The class
 * reference, method IDs and callback delegates are looked up once and shared by every Builder.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Content;

namespace Com.Sytalia.Android
{
	public partial class PublisherKit {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.Builder']"
		[global::Android.Runtime.Register ("com/sytalia/android/PublisherKit$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Cache slot for the Java builder class. class_ref passes it by ref to
			/// JNIEnv.FindClass, which fills it on the first lookup, so the search by class name
			/// happens once rather than on every call.
			/// </summary>
			internal static IntPtr java_class_handle;

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/sytalia/android/PublisherKit$Builder", ref java_class_handle);
				}
			}

			/// <summary>
			/// Marks where the binding ends. Each wrapper compares GetType() with ThresholdType.
			/// When a C# subclass is calling, the wrapper invokes the Java method non-virtually on
			/// this class, so base.X() inside an override reaches the Java code. A virtual call
			/// there would go back through the subclass's Java callback into the same override and
			/// loop.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Only an exact Builder equals this type; any subclass fails the test in the wrappers
			/// below and takes their non-virtual branch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Wraps a Java builder that already exists, such as one returned by an option method.
			/// The transfer value decides whether this wrapper takes over the JNI reference it is
			/// given or leaves it to the caller.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Holds the audioBitrate callback delegate once it is made. The static field also
			/// keeps the delegate reachable for as long as Java may call it through the registered
			/// native method.
			/// </summary>
			static Delegate cb_audioBitrate_I;
#pragma warning disable 0169
			/// <summary>
			/// Found by the connector name in AudioBitrate's Register attribute when a C# subclass
			/// is registered with Java. Creates the delegate on the first call and returns the same
			/// one afterwards, so all subclasses share it.
			/// </summary>
			static Delegate GetAudioBitrate_IHandler ()
			{
				if (cb_audioBitrate_I == null)
					cb_audioBitrate_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_AudioBitrate_I);
				return cb_audioBitrate_I;
			}

			/// <summary>
			/// Entry point when Java calls audioBitrate on a C# subclass. Maps the native this
			/// pointer to its C# peer without taking ownership of the reference, then calls the
			/// virtual AudioBitrate so an override runs. The resulting builder goes back to Java as
			/// a new local reference, which Java owns once the native call returns.
			/// </summary>
			static IntPtr n_AudioBitrate_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Sytalia.Android.PublisherKit.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AudioBitrate (p0));
			}
#pragma warning restore 0169

			static Delegate cb_audioTrack_Z;
#pragma warning disable 0169
			static Delegate GetAudioTrack_ZHandler ()
			{
				if (cb_audioTrack_Z == null)
					cb_audioTrack_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_AudioTrack_Z);
				return cb_audioTrack_Z;
			}

			/// <summary>
			/// Same route for audioTrack: the Java boolean arrives already converted to bool, and
			/// the builder returned by the C# AudioTrack goes back as a fresh local reference.
			/// </summary>
			static IntPtr n_AudioTrack_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Sytalia.Android.PublisherKit.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AudioTrack (p0));
			}
#pragma warning restore 0169

			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Lets Java's build reach a C# override of Build; the publisher it returns is handed
			/// back as a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Sytalia.Android.PublisherKit.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for build(), looked up against class_ref on the first call to Build and
			/// reused after that. The ID belongs to the class, not to any one builder, so a static
			/// field is enough.
			/// </summary>
			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/sytalia/android/PublisherKit;", "GetBuildHandler")]
			public virtual unsafe global::Com.Sytalia.Android.PublisherKit Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/sytalia/android/PublisherKit;");
				try {

					// For an exact Builder, the cached ID is used in an ordinary virtual call. For
					// a subclass, the ID is looked up again on ThresholdClass on every call and
					// used non-virtually. Either way, TransferLocalRef lets the returned publisher
					// wrapper take over, and later release, the local reference the call produced.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/sytalia/android/PublisherKit;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_capturer_Lcom_sytalia_android_BaseVideoCapturer_;
#pragma warning disable 0169
			static Delegate GetCapturer_Lcom_sytalia_android_BaseVideoCapturer_Handler ()
			{
				if (cb_capturer_Lcom_sytalia_android_BaseVideoCapturer_ == null)
					cb_capturer_Lcom_sytalia_android_BaseVideoCapturer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Capturer_Lcom_sytalia_android_BaseVideoCapturer_);
				return cb_capturer_Lcom_sytalia_android_BaseVideoCapturer_;
			}

			static IntPtr n_Capturer_Lcom_sytalia_android_BaseVideoCapturer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.PublisherKit.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The capturer reference belongs to the JNI call frame, so it is wrapped with
				// DoNotTransfer and left for JNI to release.
				global::Com.Sytalia.Android.BaseVideoCapturer p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoCapturer> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Capturer (p0));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_name_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetName_Ljava_lang_String_Handler ()
			{
				if (cb_name_Ljava_lang_String_ == null)
					cb_name_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Name_Ljava_lang_String_);
				return cb_name_Ljava_lang_String_;
			}

			static IntPtr n_Name_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.PublisherKit.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString copies the Java string into a C# string before the override runs;
				// DoNotTransfer leaves the argument reference to JNI.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Name (p0));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_renderer_Lcom_sytalia_android_BaseVideoRenderer_;
#pragma warning disable 0169
			static Delegate GetRenderer_Lcom_sytalia_android_BaseVideoRenderer_Handler ()
			{
				if (cb_renderer_Lcom_sytalia_android_BaseVideoRenderer_ == null)
					cb_renderer_Lcom_sytalia_android_BaseVideoRenderer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Renderer_Lcom_sytalia_android_BaseVideoRenderer_);
				return cb_renderer_Lcom_sytalia_android_BaseVideoRenderer_;
			}

			static IntPtr n_Renderer_Lcom_sytalia_android_BaseVideoRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.PublisherKit.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Same pattern as the capturer callback: the renderer is wrapped without taking
				// ownership, then passed to the virtual Renderer.
				global::Com.Sytalia.Android.BaseVideoRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.BaseVideoRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Renderer (p0));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_videoTrack_Z;
#pragma warning disable 0169
			static Delegate GetVideoTrack_ZHandler ()
			{
				if (cb_videoTrack_Z == null)
					cb_videoTrack_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_VideoTrack_Z);
				return cb_videoTrack_Z;
			}

			static IntPtr n_VideoTrack_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Sytalia.Android.PublisherKit.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.VideoTrack (p0));
			}
#pragma warning restore 0169
			
			/// <summary>
			/// Constructor ID, cached only on the path where the exact Builder type is being
			/// created.
			/// </summary>
			static IntPtr id_ctor_Landroid_content_Context_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.Builder']/constructor[@name='PublisherKit.Builder' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
			[Register (".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe Builder (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A valid peer reference means a Java object is already bound to this instance,
				// for example when Java created it, so the constructor stops and makes no second
				// Java builder.
				if (PeerReference.IsValid)
					return;
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// A C# subclass has its own Java class, and only that class can route
					// overrides back to C#. So StartCreateInstance locates the class from the C#
					// type and constructor signature and allocates the object. SetHandle binds it
					// to this instance, and FinishCreateInstance runs the Java constructor with
					// the same Context. The return stops the exact-type path below from creating
					// another object.
					if (((object) this).GetType () != typeof (PublisherKit.Builder)) {
						SetHandle (
								JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;)V", __args),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;)V", __args);
						return;
					}

					// For an exact Builder, the <init> ID is looked up once against class_ref. The
					// object is then allocated, bound to this instance with SetHandle, and
					// initialised in that order.
					if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
						id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
				} finally {
				}
			}

			static IntPtr id_audioBitrate_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.Builder']/method[@name='audioBitrate' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("audioBitrate", "(I)Lcom/sytalia/android/PublisherKit$Builder;", "GetAudioBitrate_IHandler")]
			public unsafe virtual global::Com.Sytalia.Android.PublisherKit.Builder AudioBitrate (int p0)
			{
				// The int is passed unchanged as the single JNI argument. The wrapper returned is
				// for whatever builder object Java returns, which lets the next option call chain
				// on it.
				if (id_audioBitrate_I == IntPtr.Zero)
					id_audioBitrate_I = JNIEnv.GetMethodID (class_ref, "audioBitrate", "(I)Lcom/sytalia/android/PublisherKit$Builder;");
				try {
					// The one-slot JValue array is stack-allocated and lives only for this call;
					// nothing in it needs releasing.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallObjectMethod  (Handle, id_audioBitrate_I, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "audioBitrate", "(I)Lcom/sytalia/android/PublisherKit$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_audioTrack_Z;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.Builder']/method[@name='audioTrack' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("audioTrack", "(Z)Lcom/sytalia/android/PublisherKit$Builder;", "GetAudioTrack_ZHandler")]
			public unsafe virtual global::Com.Sytalia.Android.PublisherKit.Builder AudioTrack (bool p0)
			{
				if (id_audioTrack_Z == IntPtr.Zero)
					id_audioTrack_Z = JNIEnv.GetMethodID (class_ref, "audioTrack", "(Z)Lcom/sytalia/android/PublisherKit$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallObjectMethod  (Handle, id_audioTrack_Z, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "audioTrack", "(Z)Lcom/sytalia/android/PublisherKit$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_capturer_Lcom_sytalia_android_BaseVideoCapturer_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.Builder']/method[@name='capturer' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.BaseVideoCapturer']]"
			[Register ("capturer", "(Lcom/sytalia/android/BaseVideoCapturer;)Lcom/sytalia/android/PublisherKit$Builder;", "GetCapturer_Lcom_sytalia_android_BaseVideoCapturer_Handler")]
			public unsafe virtual global::Com.Sytalia.Android.PublisherKit.Builder Capturer (global::Com.Sytalia.Android.BaseVideoCapturer p0)
			{
				if (id_capturer_Lcom_sytalia_android_BaseVideoCapturer_ == IntPtr.Zero)
					id_capturer_Lcom_sytalia_android_BaseVideoCapturer_ = JNIEnv.GetMethodID (class_ref, "capturer", "(Lcom/sytalia/android/BaseVideoCapturer;)Lcom/sytalia/android/PublisherKit$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					// JValue takes the capturer's existing handle, so no local reference is
					// created here and the empty finally has nothing to free.
					__args [0] = new JValue (p0);

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallObjectMethod  (Handle, id_capturer_Lcom_sytalia_android_BaseVideoCapturer_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "capturer", "(Lcom/sytalia/android/BaseVideoCapturer;)Lcom/sytalia/android/PublisherKit$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_name_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.Builder']/method[@name='name' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("name", "(Ljava/lang/String;)Lcom/sytalia/android/PublisherKit$Builder;", "GetName_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Sytalia.Android.PublisherKit.Builder Name (string p0)
			{
				if (id_name_Ljava_lang_String_ == IntPtr.Zero)
					id_name_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "name", "(Ljava/lang/String;)Lcom/sytalia/android/PublisherKit$Builder;");
				// The C# string is copied into a new Java string before the call. The finally
				// deletes that local reference whether the call returns or throws, so repeated
				// Name calls do not fill the local reference table.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallObjectMethod  (Handle, id_name_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "name", "(Ljava/lang/String;)Lcom/sytalia/android/PublisherKit$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_renderer_Lcom_sytalia_android_BaseVideoRenderer_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.Builder']/method[@name='renderer' and count(parameter)=1 and parameter[1][@type='com.sytalia.android.BaseVideoRenderer']]"
			[Register ("renderer", "(Lcom/sytalia/android/BaseVideoRenderer;)Lcom/sytalia/android/PublisherKit$Builder;", "GetRenderer_Lcom_sytalia_android_BaseVideoRenderer_Handler")]
			public unsafe virtual global::Com.Sytalia.Android.PublisherKit.Builder Renderer (global::Com.Sytalia.Android.BaseVideoRenderer p0)
			{
				if (id_renderer_Lcom_sytalia_android_BaseVideoRenderer_ == IntPtr.Zero)
					id_renderer_Lcom_sytalia_android_BaseVideoRenderer_ = JNIEnv.GetMethodID (class_ref, "renderer", "(Lcom/sytalia/android/BaseVideoRenderer;)Lcom/sytalia/android/PublisherKit$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallObjectMethod  (Handle, id_renderer_Lcom_sytalia_android_BaseVideoRenderer_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderer", "(Lcom/sytalia/android/BaseVideoRenderer;)Lcom/sytalia/android/PublisherKit$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr id_videoTrack_Z;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='PublisherKit.Builder']/method[@name='videoTrack' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("videoTrack", "(Z)Lcom/sytalia/android/PublisherKit$Builder;", "GetVideoTrack_ZHandler")]
			public unsafe virtual global::Com.Sytalia.Android.PublisherKit.Builder VideoTrack (bool p0)
			{
				if (id_videoTrack_Z == IntPtr.Zero)
					id_videoTrack_Z = JNIEnv.GetMethodID (class_ref, "videoTrack", "(Z)Lcom/sytalia/android/PublisherKit$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// VideoTrack mirrors AudioTrack: one boolean argument and a chained builder
					// result.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallObjectMethod  (Handle, id_videoTrack_Z, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "videoTrack", "(Z)Lcom/sytalia/android/PublisherKit$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
