/*
 * Exposes a Java camera-publishing class, its nested builder, two enum types and a listener
 * interface to C# through JNI. Managed code can construct the Java object, read and write three of
 * its protected fields and call its camera methods. Each managed call caches a Java field or
 * method ID in a static, packs its arguments into a stack-allocated JValue array, and calls Java
 * virtually for the exact type or nonvirtually for a managed subclass. In the other direction,
 * Java calls the static n_ methods through delegates that the Get…Handler methods return; these
 * find the managed peer for the Java handle and run its virtual member. The CameraChanged and
 * CameraError events share one listener object, held by a weak reference. It is installed through
 * SetCameraListener when the first handler is added and detached when the last one is removed.
 */
using Android.Runtime;
using System;

namespace Com.Sytalia.Android {
	[global::Android.Runtime.Register ("com/sytalia/android/Publisher", DoNotGenerateAcw=true)]
	public partial class Publisher : global::Com.Sytalia.Android.PublisherKit {
		/// <summary>
		/// Cached JNI field ID for the Java cameraFrameRate field, shared by the getter and setter
		/// below. It stays zero until the first access looks it up against class_ref, and is then
		/// reused on every instance, since a field ID belongs to the class, not to one object.
		/// </summary>
		static IntPtr cameraFrameRate_jfieldId;

		[global::Android.Runtime.Register ("cameraFrameRate")]
		protected global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate CameraFrameRate {
			get {
				if (cameraFrameRate_jfieldId == IntPtr.Zero)
					cameraFrameRate_jfieldId = JNIEnv.GetFieldID (class_ref, "cameraFrameRate", "Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;");
			// GetObjectField returns a fresh local reference to whatever the field holds.
			// TransferLocalRef lets GetObject take that reference over and release it, so repeated
			// reads do not pile up local references.
			IntPtr __ret = JNIEnv.GetObjectField (Handle, cameraFrameRate_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate> (__ret, JniHandleOwnership.TransferLocalRef);
			}

			set {
				if (cameraFrameRate_jfieldId == IntPtr.Zero)
					cameraFrameRate_jfieldId = JNIEnv.GetFieldID (class_ref, "cameraFrameRate", "Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;");
				// A temporary local reference is made for value only to hand it to SetField. The
				// stored field does not depend on it, so finally deletes it, even when SetField
				// throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, cameraFrameRate_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the Java cameraListener field, cached the same way as the frame-rate one.
		/// </summary>
		static IntPtr cameraListener_jfieldId;

		[global::Android.Runtime.Register ("cameraListener")]
		protected global::Com.Sytalia.Android.Publisher.ICameraListener CameraListener {
			get {
				if (cameraListener_jfieldId == IntPtr.Zero)
					cameraListener_jfieldId = JNIEnv.GetFieldID (class_ref, "cameraListener", "Lcom/sytalia/android/Publisher$CameraListener;");
			IntPtr __ret = JNIEnv.GetObjectField (Handle, cameraListener_jfieldId);
			// The field is typed as the ICameraListener interface, so a listener written only in
			// Java has no managed class of its own. GetObject then wraps it through
			// ICameraListenerInvoker, which the interface's Register attribute names.
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.ICameraListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}

			set {
				if (cameraListener_jfieldId == IntPtr.Zero)
					cameraListener_jfieldId = JNIEnv.GetFieldID (class_ref, "cameraListener", "Lcom/sytalia/android/Publisher$CameraListener;");
				// Writes the raw Java field only. It does not touch the implementor that the
				// CameraChanged and CameraError events keep in weak_implementor_SetCameraListener.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, cameraListener_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached field ID for cameraResolution. Its getter and setter handle references exactly
		/// like CameraFrameRate.
		/// </summary>
		static IntPtr cameraResolution_jfieldId;

		[global::Android.Runtime.Register ("cameraResolution")]
		protected global::Com.Sytalia.Android.Publisher.CameraCaptureResolution CameraResolution {
			get {
				if (cameraResolution_jfieldId == IntPtr.Zero)
					cameraResolution_jfieldId = JNIEnv.GetFieldID (class_ref, "cameraResolution", "Lcom/sytalia/android/Publisher$CameraCaptureResolution;");
			IntPtr __ret = JNIEnv.GetObjectField (Handle, cameraResolution_jfieldId);
			return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureResolution> (__ret, JniHandleOwnership.TransferLocalRef);
			}

			set {
				if (cameraResolution_jfieldId == IntPtr.Zero)
					cameraResolution_jfieldId = JNIEnv.GetFieldID (class_ref, "cameraResolution", "Lcom/sytalia/android/Publisher$CameraCaptureResolution;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, cameraResolution_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Holds the Java class reference for this type once FindClass has resolved it. class_ref
		/// passes it by ref, so the first call fills it and later calls return it without another
		/// lookup. Every field and method ID in this class is looked up against it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/Publisher", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType decide how each member calls Java. When this object's
		/// runtime type is exactly ThresholdType, the cached ID is used for a normal virtual call.
		/// When it is a managed subclass, the call goes nonvirtually to the method as
		/// ThresholdClass defines it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Subclasses do not override this, so for an instance of a class P2 : Publisher it still
		/// returns typeof(Publisher). GetType() returns P2, the comparison fails, and the
		/// nonvirtual branch is chosen.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Publisher); }
		}

		/// <summary>
		/// Wraps a Java Publisher that already exists, such as one passed into a callback. transfer
		/// says whether the wrapper now owns javaReference and must release it.
		/// </summary>
		protected Publisher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the eight-argument Java constructor. It is looked up on first use and
		/// needed only when the exact Publisher type is built; subclass construction passes the
		/// signature string instead.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_Lcom_sytalia_android_BaseVideoRenderer_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/constructor[@name='Publisher' and count(parameter)=8 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean'] and parameter[5][@type='com.sytalia.android.BaseVideoCapturer'] and parameter[6][@type='com.sytalia.android.Publisher.CameraCaptureResolution'] and parameter[7][@type='com.sytalia.android.Publisher.CameraCaptureFrameRate'] and parameter[8][@type='com.sytalia.android.BaseVideoRenderer']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;ZZLcom/sytalia/android/BaseVideoCapturer;Lcom/sytalia/android/Publisher$CameraCaptureResolution;Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;Lcom/sytalia/android/BaseVideoRenderer;)V", "")]
		public unsafe Publisher (global::Android.Content.Context context, string p1, bool p2, bool p3, global::Com.Sytalia.Android.BaseVideoCapturer videoCapturer, global::Com.Sytalia.Android.Publisher.CameraCaptureResolution cameraResolution, global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate cameraFrameRate, global::Com.Sytalia.Android.BaseVideoRenderer renderer)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call binds no Java object, so Handle is normally zero here. It is already
			// set when Java created the object first and the runtime is only activating its
			// managed peer; in that case nothing more is built.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Converts p1 to a Java string local reference that both creation calls read through
			// __args. The finally deletes it on every way out, including the subclass branch's
			// early return and exceptions from the Java constructor.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				// Eight slots in the order of the Java signature: Context, String, the two
				// booleans (the ZZ), capturer, resolution, frame rate and renderer. Each object
				// goes in as its JNI handle, so the managed objects passed in must still be bound
				// to live Java objects.
				JValue* __args = stackalloc JValue [8];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (videoCapturer);
				__args [5] = new JValue (cameraResolution);
				__args [6] = new JValue (cameraFrameRate);
				__args [7] = new JValue (renderer);
				// For a managed subclass, StartCreateInstance uses the runtime type, so it creates
				// an instance of the Java class registered for that subclass rather than plain
				// Publisher. Java calls to overridden methods then come back to managed code.
				if (((object) this).GetType () != typeof (Publisher)) {
					// SetHandle runs before FinishCreateInstance. Start only allocates the Java
					// object and Finish runs its constructor, so binding the peer first means any
					// overridden method the Java constructor calls already finds this managed
					// instance.
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Ljava/lang/String;ZZLcom/sytalia/android/BaseVideoCapturer;Lcom/sytalia/android/Publisher$CameraCaptureResolution;Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;Lcom/sytalia/android/BaseVideoRenderer;)V", __args), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Ljava/lang/String;ZZLcom/sytalia/android/BaseVideoCapturer;Lcom/sytalia/android/Publisher$CameraCaptureResolution;Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;Lcom/sytalia/android/BaseVideoRenderer;)V", __args);
					return;
				}

				// Reached only when GetType() is exactly Publisher. The constructor ID is looked
				// up once and reused by later constructions.
				if (id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_Lcom_sytalia_android_BaseVideoRenderer_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_Lcom_sytalia_android_BaseVideoRenderer_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;ZZLcom/sytalia/android/BaseVideoCapturer;Lcom/sytalia/android/Publisher$CameraCaptureResolution;Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;Lcom/sytalia/android/BaseVideoRenderer;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_Lcom_sytalia_android_BaseVideoRenderer_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_ZZLcom_sytalia_android_BaseVideoCapturer_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_Lcom_sytalia_android_BaseVideoRenderer_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/constructor[@name='Publisher' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;ZZ)V", "")]
		[Obsolete ("deprecated")]
		public unsafe Publisher (global::Android.Content.Context context, string p1, bool p2, bool p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same flow as the eight-argument constructor, with only the context, the string p1
			// and the two boolean flags; the attribute marks it obsolete.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				if (((object) this).GetType () != typeof (Publisher)) {
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Ljava/lang/String;ZZ)V", __args), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Ljava/lang/String;ZZ)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;ZZ)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_ZZ, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_BaseVideoCapturer_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/constructor[@name='Publisher' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.sytalia.android.BaseVideoCapturer']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Lcom/sytalia/android/BaseVideoCapturer;)V", "")]
		public unsafe Publisher (global::Android.Content.Context context, string p1, global::Com.Sytalia.Android.BaseVideoCapturer p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same construction flow with a context, the string p1 and a capturer as p2. p2 goes
			// in as its existing JNI handle, so only the string needs a local reference and
			// cleanup.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				if (((object) this).GetType () != typeof (Publisher)) {
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Ljava/lang/String;Lcom/sytalia/android/BaseVideoCapturer;)V", __args), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Ljava/lang/String;Lcom/sytalia/android/BaseVideoCapturer;)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_BaseVideoCapturer_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_BaseVideoCapturer_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;Lcom/sytalia/android/BaseVideoCapturer;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_BaseVideoCapturer_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_BaseVideoCapturer_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}


		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/constructor[@name='Publisher' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe Publisher (global::Android.Content.Context context, string p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Two-argument form taking a context and the string p1. It uses the same subclass path
			// or exact-type path as the larger constructors.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_p1);
				if (((object) this).GetType () != typeof (Publisher)) {
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Ljava/lang/String;)V", __args), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Ljava/lang/String;)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/constructor[@name='Publisher' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe Publisher (global::Android.Content.Context context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// One-argument form. With no string there is no local reference to release, so unlike
			// the other constructors it needs no try/finally around the creation calls.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (context);
			if (((object) this).GetType () != typeof (Publisher)) {
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;)V", __args), JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;)V", __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/constructor[@name='Publisher' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.sytalia.android.Publisher.CameraCaptureResolution'] and parameter[4][@type='com.sytalia.android.Publisher.CameraCaptureFrameRate']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Lcom/sytalia/android/Publisher$CameraCaptureResolution;Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;)V", "")]
		public unsafe Publisher (global::Android.Content.Context context, string p1, global::Com.Sytalia.Android.Publisher.CameraCaptureResolution cameraResolution, global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate cameraFrameRate)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Four-argument form with resolution and frame rate but no capturer or renderer. Its
			// Java signature differs from the obsolete four-argument one only in the types of the
			// last two parameters, which is how JNI tells the two apart.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (context);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (cameraResolution);
				__args [3] = new JValue (cameraFrameRate);
				if (((object) this).GetType () != typeof (Publisher)) {
					SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;Ljava/lang/String;Lcom/sytalia/android/Publisher$CameraCaptureResolution;Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;)V", __args), JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;Ljava/lang/String;Lcom/sytalia/android/Publisher$CameraCaptureResolution;Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/lang/String;Lcom/sytalia/android/Publisher$CameraCaptureResolution;Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_Ljava_lang_String_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Holds the delegate Java uses for getCameraId once it has been handed out. Keeping it in
		/// a static field keeps the delegate alive, because native code holds only a pointer to it,
		/// which the garbage collector cannot see.
		/// </summary>
		static Delegate cb_getCameraId;
#pragma warning disable 0169
		/// <summary>
		/// Named by the third argument of the getter's Register attribute. The runtime calls it
		/// when registering native methods for a Java class that overrides getCameraId; it is
		/// reached only through that name, never called directly from C#.
		/// </summary>
		static Delegate GetGetCameraIdHandler ()
		{
			if (cb_getCameraId == null)
				cb_getCameraId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCameraId);
			return cb_getCameraId;
		}

		/// <summary>
		/// Entry point when Java calls getCameraId on an object whose class was registered for a
		/// managed subclass. It finds the managed peer for native__this without taking ownership of
		/// that reference, then reads CameraId, which runs the subclass override if there is one.
		/// </summary>
		static int n_GetCameraId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Publisher __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CameraId;
		}
#pragma warning restore 0169

		static Delegate cb_setCameraId_I;
#pragma warning disable 0169
		static Delegate GetSetCameraId_IHandler ()
		{
			if (cb_setCameraId_I == null)
				cb_setCameraId_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCameraId_I);
			return cb_setCameraId_I;
		}

		/// <summary>
		/// Setter counterpart, where Java passes the new int in p0. For example, setCameraId(1)
		/// arrives here as p0 = 1 and becomes __this.CameraId = 1.
		/// </summary>
		static void n_SetCameraId_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Sytalia.Android.Publisher __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CameraId = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getCameraId;
		static IntPtr id_setCameraId_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/method[@name='getCameraId' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		public virtual unsafe int CameraId {
			[Register ("getCameraId", "()I", "GetGetCameraIdHandler")]
			get {
				if (id_getCameraId == IntPtr.Zero)
					id_getCameraId = JNIEnv.GetMethodID (class_ref, "getCameraId", "()I");
				try {
					// Exact Publisher instances call getCameraId virtually through the cached ID.
					// A subclass calls Publisher's own Java getCameraId nonvirtually, looking up
					// the ID against ThresholdClass on each such call, so an override that calls
					// base.CameraId does not loop back into itself through Java.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getCameraId);
					else
						return JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCameraId", "()I"));
				} finally {
				}
			}
			[Register ("setCameraId", "(I)V", "GetSetCameraId_IHandler")]
			set {
				if (id_setCameraId_I == IntPtr.Zero)
					id_setCameraId_I = JNIEnv.GetMethodID (class_ref, "setCameraId", "(I)V");
				try {
					// The int goes into a one-slot argument array; setting CameraId = 1 passes
					// JValue(1) to setCameraId(I)V.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);

					if (((object) this).GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_setCameraId_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraId", "(I)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_cycleCamera;
#pragma warning disable 0169
		static Delegate GetCycleCameraHandler ()
		{
			if (cb_cycleCamera == null)
				cb_cycleCamera = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CycleCamera);
			return cb_cycleCamera;
		}

		/// <summary>
		/// Runs when Java calls cycleCamera on an object of a managed subclass's Java class. It
		/// sends the call to the managed CycleCamera, which may be overridden.
		/// </summary>
		static void n_CycleCamera (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Publisher __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CycleCamera ();
		}
#pragma warning restore 0169

		static IntPtr id_cycleCamera;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/method[@name='cycleCamera' and count(parameter)=0]"
		[Register ("cycleCamera", "()V", "GetCycleCameraHandler")]
		public virtual unsafe void CycleCamera ()
		{
			if (id_cycleCamera == IntPtr.Zero)
				id_cycleCamera = JNIEnv.GetMethodID (class_ref, "cycleCamera", "()V");
			try {

				// Suppose P2 : Publisher overrides CycleCamera and calls base.CycleCamera().
				// GetType() is then P2, so this takes the nonvirtual branch and runs Publisher's
				// Java cycleCamera. A virtual call would reach P2's Java override, which calls
				// n_CycleCamera and then P2.CycleCamera again without end.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_cycleCamera);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cycleCamera", "()V"));
			} finally {
			}
		}

		static Delegate cb_onCameraChanged_I;
#pragma warning disable 0169
		static Delegate GetOnCameraChanged_IHandler ()
		{
			if (cb_onCameraChanged_I == null)
				cb_onCameraChanged_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnCameraChanged_I);
			return cb_onCameraChanged_I;
		}

		/// <summary>
		/// Java's onCameraChanged(int) on the Publisher itself lands here. It takes one int and is
		/// a different method from the listener's two-argument OnCameraChanged, which raises the
		/// CameraChanged event.
		/// </summary>
		static void n_OnCameraChanged_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Sytalia.Android.Publisher __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCameraChanged (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onCameraChanged_I;
		[Register ("onCameraChanged", "(I)V", "GetOnCameraChanged_IHandler")]
		public virtual unsafe void OnCameraChanged (int p0)
		{
			if (id_onCameraChanged_I == IntPtr.Zero)
				id_onCameraChanged_I = JNIEnv.GetMethodID (class_ref, "onCameraChanged", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onCameraChanged_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onCameraChanged", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Weak reference to the single ICameraListenerImplementor that both CameraChanged and
		/// CameraError add their handlers to. It is empty until the first handler is added, and
		/// because it is weak it does not by itself keep the implementor alive from the Publisher
		/// side.
		/// </summary>
		WeakReference weak_implementor_SetCameraListener;

		public event EventHandler<CameraChangedEventArgs> CameraChanged {
			// When a handler is added, the helper reuses the implementor in the weak reference if
			// it is still alive. Otherwise it makes one with __CreateICameraListenerImplementor
			// and installs it through SetCameraListener, then appends value to
			// OnCameraChangedHandler. For example, CameraChanged += a and then CameraError += b
			// give one implementor and one setCameraListener call.
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.Publisher.ICameraListener, global::Com.Sytalia.Android.Publisher.ICameraListenerImplementor> (ref weak_implementor_SetCameraListener, __CreateICameraListenerImplementor, SetCameraListener, __h => __h.OnCameraChangedHandler += value); }
			// When a handler is removed, value is taken off OnCameraChangedHandler. Once __IsEmpty
			// reports that neither handler list has entries, the listener is detached by
			// SetCameraListener(null). Continuing the example, removing a keeps the listener
			// because b remains, and removing b then detaches it.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.Publisher.ICameraListener, global::Com.Sytalia.Android.Publisher.ICameraListenerImplementor> (ref weak_implementor_SetCameraListener, global::Com.Sytalia.Android.Publisher.ICameraListenerImplementor.__IsEmpty, __v => SetCameraListener (null), __h => __h.OnCameraChangedHandler -= value); }
		}

		static Delegate cb_onCameraError_Lcom_sytalia_android_SytaliaError_;
#pragma warning disable 0169
		static Delegate GetOnCameraError_Lcom_sytalia_android_SytaliaError_Handler ()
		{
			if (cb_onCameraError_Lcom_sytalia_android_SytaliaError_ == null)
				cb_onCameraError_Lcom_sytalia_android_SytaliaError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCameraError_Lcom_sytalia_android_SytaliaError_);
			return cb_onCameraError_Lcom_sytalia_android_SytaliaError_;
		}

		/// <summary>
		/// The SytaliaError reference belongs to the calling Java frame. DoNotTransfer wraps it
		/// without releasing it.
		/// </summary>
		static void n_OnCameraError_Lcom_sytalia_android_SytaliaError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Publisher __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SytaliaError p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnCameraError (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for the Publisher's own onCameraError taking an error object. This is not the
		/// listener's method; the CameraError event below is fed by the listener.
		/// </summary>
		static IntPtr id_onCameraError_Lcom_sytalia_android_SytaliaError_;
		[Register ("onCameraError", "(Lcom/sytalia/android/SytaliaError;)V", "GetOnCameraError_Lcom_sytalia_android_SytaliaError_Handler")]
		public virtual unsafe void OnCameraError (global::Com.Sytalia.Android.SytaliaError p0)
		{
			if (id_onCameraError_Lcom_sytalia_android_SytaliaError_ == IntPtr.Zero)
				id_onCameraError_Lcom_sytalia_android_SytaliaError_ = JNIEnv.GetMethodID (class_ref, "onCameraError", "(Lcom/sytalia/android/SytaliaError;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// p0 goes in as its JNI handle and the wrapper keeps ownership of it, so nothing
				// is released after the call.
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onCameraError_Lcom_sytalia_android_SytaliaError_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onCameraError", "(Lcom/sytalia/android/SytaliaError;)V"), __args);
			} finally {
			}
		}


		/// <summary>
		/// CameraError shares weak_implementor_SetCameraListener and __IsEmpty with CameraChanged.
		/// Removing the last handler of one event therefore does not detach the listener while the
		/// other event still has a handler.
		/// </summary>
		public event EventHandler<CameraErrorEventArgs> CameraError {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::Com.Sytalia.Android.Publisher.ICameraListener, global::Com.Sytalia.Android.Publisher.ICameraListenerImplementor> (ref weak_implementor_SetCameraListener, __CreateICameraListenerImplementor, SetCameraListener, __h => __h.OnCameraErrorHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Sytalia.Android.Publisher.ICameraListener, global::Com.Sytalia.Android.Publisher.ICameraListenerImplementor> (ref weak_implementor_SetCameraListener, global::Com.Sytalia.Android.Publisher.ICameraListenerImplementor.__IsEmpty, __v => SetCameraListener (null), __h => __h.OnCameraErrorHandler -= value); }
		}

		static Delegate cb_setCameraListener_Lcom_sytalia_android_Publisher_CameraListener_;
#pragma warning disable 0169
		static Delegate GetSetCameraListener_Lcom_sytalia_android_Publisher_CameraListener_Handler ()
		{
			if (cb_setCameraListener_Lcom_sytalia_android_Publisher_CameraListener_ == null)
				cb_setCameraListener_Lcom_sytalia_android_Publisher_CameraListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCameraListener_Lcom_sytalia_android_Publisher_CameraListener_);
			return cb_setCameraListener_Lcom_sytalia_android_Publisher_CameraListener_;
		}

		/// <summary>
		/// Java's setCameraListener on a managed subclass comes here. The listener handle is
		/// wrapped without taking ownership; a plain Java implementation is wrapped through
		/// ICameraListenerInvoker.
		/// </summary>
		static void n_SetCameraListener_Lcom_sytalia_android_Publisher_CameraListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Publisher __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Publisher.ICameraListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.ICameraListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setCameraListener_Lcom_sytalia_android_Publisher_CameraListener_;
		[Register ("setCameraListener", "(Lcom/sytalia/android/Publisher$CameraListener;)V", "GetSetCameraListener_Lcom_sytalia_android_Publisher_CameraListener_Handler")]
		public virtual unsafe void SetCameraListener (global::Com.Sytalia.Android.Publisher.ICameraListener p0)
		{
			// The events call this same method both to install their implementor and to detach it
			// with null. Direct calls and event handlers therefore go through one Java entry
			// point.
			if (id_setCameraListener_Lcom_sytalia_android_Publisher_CameraListener_ == IntPtr.Zero)
				id_setCameraListener_Lcom_sytalia_android_Publisher_CameraListener_ = JNIEnv.GetMethodID (class_ref, "setCameraListener", "(Lcom/sytalia/android/Publisher$CameraListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setCameraListener_Lcom_sytalia_android_Publisher_CameraListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCameraListener", "(Lcom/sytalia/android/Publisher$CameraListener;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_startPreview;
#pragma warning disable 0169
		static Delegate GetStartPreviewHandler ()
		{
			if (cb_startPreview == null)
				cb_startPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartPreview);
			return cb_startPreview;
		}

		/// <summary>
		/// Sends a Java startPreview call on a managed subclass instance to the managed
		/// StartPreview, which may be overridden.
		/// </summary>
		static void n_StartPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Publisher __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartPreview ();
		}
#pragma warning restore 0169

		static IntPtr id_startPreview;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/method[@name='startPreview' and count(parameter)=0]"
		[Register ("startPreview", "()V", "GetStartPreviewHandler")]
		public virtual unsafe void StartPreview ()
		{
			if (id_startPreview == IntPtr.Zero)
				id_startPreview = JNIEnv.GetMethodID (class_ref, "startPreview", "()V");
			try {

				// Uses the same dispatch rule as CycleCamera: virtual for exact Publisher,
				// nonvirtual on ThresholdClass for subclasses.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_startPreview);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startPreview", "()V"));
			} finally {
			}
		}

		static Delegate cb_swapCamera;
#pragma warning disable 0169
		static Delegate GetSwapCameraHandler ()
		{
			if (cb_swapCamera == null)
				cb_swapCamera = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SwapCamera);
			return cb_swapCamera;
		}

		/// <summary>
		/// Sends a Java swapCamera call on a managed subclass instance to the managed SwapCamera.
		/// </summary>
		static void n_SwapCamera (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Publisher __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SwapCamera ();
		}
#pragma warning restore 0169

		static IntPtr id_swapCamera;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher']/method[@name='swapCamera' and count(parameter)=0]"
		[Register ("swapCamera", "()V", "GetSwapCameraHandler")]
		[Obsolete ("deprecated")]
		public virtual unsafe void SwapCamera ()
		{
			// Marked obsolete like CameraId; the method ID is cached and the call is dispatched
			// the same way as CycleCamera.
			if (id_swapCamera == IntPtr.Zero)
				id_swapCamera = JNIEnv.GetMethodID (class_ref, "swapCamera", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_swapCamera);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "swapCamera", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Factory handed to the event helper. Passing this makes the Publisher the sender of every
		/// CameraChanged and CameraError event raised through the implementor.
		/// </summary>
		private global::Com.Sytalia.Android.Publisher.ICameraListenerImplementor __CreateICameraListenerImplementor ()
		{
			return new global::Com.Sytalia.Android.Publisher.ICameraListenerImplementor (this);
		}

		[global::Android.Runtime.Register ("com/sytalia/android/Publisher$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : global::Com.Sytalia.Android.PublisherKit.Builder {

			/// <summary>
			/// Builder's own cached class handle. The nested type's static fields are separate from
			/// Publisher's, and this class_ref hides the outer one, so Builder's method IDs come
			/// from the Builder Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/sytalia/android/Publisher$Builder", ref java_class_handle);
				}
			}

			/// <summary>
			/// Same dispatch rule as in Publisher, with Builder as the exact type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Wraps a Java builder that already exists, such as the objects FrameRate and
			/// Resolution return.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Landroid_content_Context_;
			[Register (".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe Builder (global::Android.Content.Context context)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If the runtime already bound a Java builder to this peer, nothing more is
				// created.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// The only argument is the context, which goes in as its existing handle, so the
				// finally has nothing to release.
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (context);
					// A subclass of Builder is created as its own registered Java class. The exact
					// type uses the cached constructor ID below.
					if (((object) this).GetType () != typeof (Publisher.Builder)) {
						SetHandle (JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;)V", __args), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;)V", __args);
						return;
					}

					if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
						id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
				} finally {
				}
			}

			static Delegate cb_frameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_;
#pragma warning disable 0169
			static Delegate GetFrameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_Handler ()
			{
				if (cb_frameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_ == null)
					cb_frameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FrameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_);
				return cb_frameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_;
			}

			/// <summary>
			/// Called when Java invokes frameRate on a managed Builder subclass. ToLocalJniHandle
			/// turns the managed FrameRate result into a new local reference, which Java receives
			/// as the method's return value.
			/// </summary>
			static IntPtr n_FrameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.Publisher.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FrameRate (p0));
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_frameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_;
			[Register ("frameRate", "(Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;)Lcom/sytalia/android/Publisher$Builder;", "GetFrameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_Handler")]
			public virtual unsafe global::Com.Sytalia.Android.Publisher.Builder FrameRate (global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate p0)
			{
				if (id_frameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_ == IntPtr.Zero)
					id_frameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_ = JNIEnv.GetMethodID (class_ref, "frameRate", "(Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;)Lcom/sytalia/android/Publisher$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// Wraps whatever Builder the Java method returns, and TransferLocalRef
					// releases that returned local reference. Returning a Builder lets calls
					// chain, e.g.
					// builder.FrameRate(CameraCaptureFrameRate.Fps30).Resolution(CameraCaptureResolution.High).
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.Builder> (JNIEnv.CallObjectMethod (Handle, id_frameRate_Lcom_sytalia_android_Publisher_CameraCaptureFrameRate_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "frameRate", "(Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;)Lcom/sytalia/android/Publisher$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate cb_resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_;
#pragma warning disable 0169
			static Delegate GetResolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Handler ()
			{
				if (cb_resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_ == null)
					cb_resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_);
				return cb_resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_;
			}

			/// <summary>
			/// Mirror of the frameRate callback for resolution: the argument is wrapped without
			/// ownership and the result is returned as a new local reference.
			/// </summary>
			static IntPtr n_Resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Sytalia.Android.Publisher.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.Publisher.CameraCaptureResolution p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureResolution> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Resolution (p0));
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_;
			[Register ("resolution", "(Lcom/sytalia/android/Publisher$CameraCaptureResolution;)Lcom/sytalia/android/Publisher$Builder;", "GetResolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_Handler")]
			public virtual unsafe global::Com.Sytalia.Android.Publisher.Builder Resolution (global::Com.Sytalia.Android.Publisher.CameraCaptureResolution p0)
			{
				if (id_resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_ == IntPtr.Zero)
					id_resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_ = JNIEnv.GetMethodID (class_ref, "resolution", "(Lcom/sytalia/android/Publisher$CameraCaptureResolution;)Lcom/sytalia/android/Publisher$Builder;");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// Uses the same virtual or nonvirtual choice and the same return wrapping as
					// FrameRate.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.Builder> (JNIEnv.CallObjectMethod (Handle, id_resolution_Lcom_sytalia_android_Publisher_CameraCaptureResolution_, __args), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "resolution", "(Lcom/sytalia/android/Publisher$CameraCaptureResolution;)Lcom/sytalia/android/Publisher$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Wraps a Java enum. Managed code cannot make new values; it only reads the Java constants
		/// through the static properties and Values().
		/// </summary>
		[global::Android.Runtime.Register ("com/sytalia/android/Publisher$CameraCaptureFrameRate", DoNotGenerateAcw=true)]
		public sealed class CameraCaptureFrameRate : global::Java.Lang.Enum {

			/// <summary>
			/// Cached class handle for the frame-rate enum, separate from the outer class's handle.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/sytalia/android/Publisher$CameraCaptureFrameRate", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CameraCaptureFrameRate); }
			}

			static IntPtr FPS_1_jfieldId;
			[Register ("FPS_1")]
			public static global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate Fps1 {
				get {
					// Each constant property caches its static field ID but reads the field again
					// on every access. It wraps the returned local reference, which
					// TransferLocalRef then releases.
					if (FPS_1_jfieldId == IntPtr.Zero)
						FPS_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FPS_1", "Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FPS_1_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr FPS_15_jfieldId;
			[Register ("FPS_15")]
			public static global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate Fps15 {
				get {
					if (FPS_15_jfieldId == IntPtr.Zero)
						FPS_15_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FPS_15", "Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FPS_15_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr FPS_30_jfieldId;
			[Register ("FPS_30")]
			public static global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate Fps30 {
				get {
					if (FPS_30_jfieldId == IntPtr.Zero)
						FPS_30_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FPS_30", "Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FPS_30_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr FPS_7_jfieldId;
			[Register ("FPS_7")]
			public static global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate Fps7 {
				get {
					if (FPS_7_jfieldId == IntPtr.Zero)
						FPS_7_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FPS_7", "Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FPS_7_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Internal so that only the runtime wraps existing Java constants, keeping the set of
			/// values the one Java defines.
			/// </summary>
			internal CameraCaptureFrameRate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			/// <summary>
			/// Cached ID of the static values() method, looked up against this enum's class on
			/// first use.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher.CameraCaptureFrameRate']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;", "")]
			public static unsafe global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/sytalia/android/Publisher$CameraCaptureFrameRate;");
				try {
					// CallStaticObjectMethod returns a local reference to a Java array. GetArray
					// builds a new managed array of CameraCaptureFrameRate from it, wrapping each
					// element, and TransferLocalRef releases the array reference afterwards; every
					// call yields a fresh managed array.
					return (global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sytalia.Android.Publisher.CameraCaptureFrameRate));
				} finally {
				}
			}

		}

		/// <summary>
		/// Same shape as CameraCaptureFrameRate, with the constants High, Low and Medium exposed as
		/// static properties.
		/// </summary>
		[global::Android.Runtime.Register ("com/sytalia/android/Publisher$CameraCaptureResolution", DoNotGenerateAcw=true)]
		public sealed class CameraCaptureResolution : global::Java.Lang.Enum {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/sytalia/android/Publisher$CameraCaptureResolution", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CameraCaptureResolution); }
			}

			static IntPtr HIGH_jfieldId;
			[Register ("HIGH")]
			public static global::Com.Sytalia.Android.Publisher.CameraCaptureResolution High {
				get {
					// Same pattern as the frame-rate constants: the field ID is cached once and
					// the static field is read and wrapped on each access.
					if (HIGH_jfieldId == IntPtr.Zero)
						HIGH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HIGH", "Lcom/sytalia/android/Publisher$CameraCaptureResolution;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, HIGH_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureResolution> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr LOW_jfieldId;
			[Register ("LOW")]
			public static global::Com.Sytalia.Android.Publisher.CameraCaptureResolution Low {
				get {
					if (LOW_jfieldId == IntPtr.Zero)
						LOW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOW", "Lcom/sytalia/android/Publisher$CameraCaptureResolution;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOW_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureResolution> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr MEDIUM_jfieldId;
			[Register ("MEDIUM")]
			public static global::Com.Sytalia.Android.Publisher.CameraCaptureResolution Medium {
				get {
					if (MEDIUM_jfieldId == IntPtr.Zero)
						MEDIUM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MEDIUM", "Lcom/sytalia/android/Publisher$CameraCaptureResolution;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MEDIUM_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.CameraCaptureResolution> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal CameraCaptureResolution (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher.CameraCaptureResolution']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/sytalia/android/Publisher$CameraCaptureResolution;", "")]
			public static unsafe global::Com.Sytalia.Android.Publisher.CameraCaptureResolution[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/sytalia/android/Publisher$CameraCaptureResolution;");
				try {
					// Converts the Java values() array into a new managed CameraCaptureResolution
					// array, releasing the Java array reference as in the frame-rate Values().
					return (global::Com.Sytalia.Android.Publisher.CameraCaptureResolution[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sytalia.Android.Publisher.CameraCaptureResolution));
				} finally {
				}
			}

		}

		/// <summary>
		/// Arguments for CameraChanged. P0 is the Publisher that Java passed to the listener's
		/// onCameraChanged and P1 is the int that came with it; both are stored once and can only
		/// be read.
		/// </summary>
		public class CameraChangedEventArgs : global::System.EventArgs {

			public CameraChangedEventArgs (global::Com.Sytalia.Android.Publisher p0, int p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.Publisher p0;
			public global::Com.Sytalia.Android.Publisher P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// P0 is the Publisher passed to onCameraError and P1 is the SytaliaError it reported.
		/// </summary>
		public class CameraErrorEventArgs : global::System.EventArgs {

			public CameraErrorEventArgs (global::Com.Sytalia.Android.Publisher p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Com.Sytalia.Android.Publisher p0;
			public global::Com.Sytalia.Android.Publisher P0 {
				get { return p0; }
			}

			global::Com.Sytalia.Android.SytaliaError p1;
			public global::Com.Sytalia.Android.SytaliaError P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Managed class behind a Java listener object of the registered mono class. When Java
		/// calls that object's onCameraChanged or onCameraError, the call arrives at the methods
		/// below, which raise the stored handlers.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("mono/com/sytalia/android/Publisher_CameraListenerImplementor")]
		internal sealed class ICameraListenerImplementor : global::Java.Lang.Object, IJavaObject
		, global::Com.Sytalia.Android.Publisher.ICameraListener
		{
			/// <summary>
			/// Set once in the constructor; __CreateICameraListenerImplementor passes the
			/// Publisher. It is the sender given to every handler.
			/// </summary>
			object sender;


#pragma warning disable 0649
			/// <summary>
			/// Public fields so that the event accessors' lambdas can add and remove handlers. Each
			/// is a multicast delegate that is null when it has no handlers, which __IsEmpty
			/// checks.
			/// </summary>
			public EventHandler <CameraChangedEventArgs> OnCameraChangedHandler;

			public EventHandler <CameraErrorEventArgs> OnCameraErrorHandler;
#pragma warning restore 0649

			/// <summary>
			/// The base call allocates the Java object for the no-argument constructor signature,
			/// and FinishCreateInstance runs that constructor once the wrapper owns the handle.
			/// </summary>
			public ICameraListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/Publisher_CameraListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnCameraChanged (global::Com.Sytalia.Android.Publisher p0, int p1)
			{
				// Copying the handler to a local before the null check means a handler removed on
				// another thread between the check and the call cannot lead to a null invocation.
				var __h = OnCameraChangedHandler;
				if (__h != null)
					__h (sender, new CameraChangedEventArgs (p0, p1));
			}

			public void OnCameraError (global::Com.Sytalia.Android.Publisher p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				var __h = OnCameraErrorHandler;
				if (__h != null)
					__h (sender, new CameraErrorEventArgs (p0, p1));
			}
			/// <summary>
			/// True only when both handler lists are null; the event remove accessors use it to
			/// decide when to detach the listener.
			/// </summary>
			internal static bool __IsEmpty (ICameraListenerImplementor value)
			{
				return value.OnCameraChangedHandler == null && value.OnCameraErrorHandler == null;
			}
		}

		/// <summary>
		/// Managed face of the Java CameraListener interface. The Register attribute's third
		/// argument names ICameraListenerInvoker, which GetObject uses to wrap Java objects that
		/// implement the interface but have no managed class.
		/// </summary>
		[global::Android.Runtime.Register ("com/sytalia/android/Publisher$CameraListener", "", "Com.Sytalia.Android.Publisher/ICameraListenerInvoker")]
		public interface ICameraListener : IJavaObject {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher.CameraListener']/method[@name='onCameraChanged' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.Publisher'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("onCameraChanged", "(Lcom/sytalia/android/Publisher;I)V", "GetOnCameraChanged_Lcom_sytalia_android_Publisher_IHandler:Com.Sytalia.Android.Publisher/ICameraListenerInvoker, Xamarin.SytaLia.Android")]
			void OnCameraChanged (global::Com.Sytalia.Android.Publisher p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='Publisher.CameraListener']/method[@name='onCameraError' and count(parameter)=2 and parameter[1][@type='com.sytalia.android.Publisher'] and parameter[2][@type='com.sytalia.android.SytaliaError']]"
			[global::Android.Runtime.Register ("onCameraError", "(Lcom/sytalia/android/Publisher;Lcom/sytalia/android/SytaliaError;)V", "GetOnCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_Handler:Com.Sytalia.Android.Publisher/ICameraListenerInvoker, Xamarin.SytaLia.Android")]
			void OnCameraError (global::Com.Sytalia.Android.Publisher p0, global::Com.Sytalia.Android.SytaliaError p1);
		}

		[global::Android.Runtime.Register ("com/sytalia/android/Publisher$CameraListener", DoNotGenerateAcw=true)]
		internal partial class ICameraListenerInvoker : global::Java.Lang.Object, global::Com.Sytalia.Android.Publisher.ICameraListener {

			/// <summary>
			/// Reference to the Java CameraListener interface, resolved once when the invoker type
			/// initializes. Validate uses it to test every incoming handle.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/sytalia/android/Publisher$CameraListener");

			/// <summary>
			/// Per-instance global reference to the actual class of the wrapped object. That class
			/// can differ between instances, so method IDs are looked up against it rather than
			/// against the interface.
			/// </summary>
			IntPtr class_ref;

			public static global::Com.Sytalia.Android.Publisher.ICameraListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.ICameraListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as part of the base constructor call, so a wrong handle is refused before any
			/// wrapper state exists. For example, a handle to a plain java.lang.Object causes an
			/// InvalidCastException that names its class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.sytalia.android.Publisher.CameraListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference before the base dispose. Zeroing it makes a
			/// second Dispose skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ICameraListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one so it
				// stays valid beyond this call, and the local copy is deleted at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Here ThresholdClass is the wrapped object's own class rather than a fixed one, since
			/// one invoker type can wrap objects of many implementing classes.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ICameraListenerInvoker); }
			}

			static Delegate cb_onCameraChanged_Lcom_sytalia_android_Publisher_I;
#pragma warning disable 0169
			static Delegate GetOnCameraChanged_Lcom_sytalia_android_Publisher_IHandler ()
			{
				if (cb_onCameraChanged_Lcom_sytalia_android_Publisher_I == null)
					cb_onCameraChanged_Lcom_sytalia_android_Publisher_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnCameraChanged_Lcom_sytalia_android_Publisher_I);
				return cb_onCameraChanged_Lcom_sytalia_android_Publisher_I;
			}

			/// <summary>
			/// A Java call to onCameraChanged on a listener backed by a managed ICameraListener
			/// implementation arrives here, reached through the handler name in the interface's
			/// Register attribute. The Publisher handle is wrapped without ownership, and the
			/// managed implementation receives it with the int.
			/// </summary>
			static void n_OnCameraChanged_Lcom_sytalia_android_Publisher_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Sytalia.Android.Publisher.ICameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.ICameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.Publisher p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnCameraChanged (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field rather than a static, because it is looked up against this
			/// instance's class_ref; an ID from one implementing class is never reused for another.
			/// </summary>
			IntPtr id_onCameraChanged_Lcom_sytalia_android_Publisher_I;
			public unsafe void OnCameraChanged (global::Com.Sytalia.Android.Publisher p0, int p1)
			{
				if (id_onCameraChanged_Lcom_sytalia_android_Publisher_I == IntPtr.Zero)
					id_onCameraChanged_Lcom_sytalia_android_Publisher_I = JNIEnv.GetMethodID (class_ref, "onCameraChanged", "(Lcom/sytalia/android/Publisher;I)V");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					// Always a virtual call: the invoker wraps a Java implementation, so no
					// threshold check chooses a nonvirtual path.
					JNIEnv.CallVoidMethod (Handle, id_onCameraChanged_Lcom_sytalia_android_Publisher_I, __args);
				} finally {
				}
			}

			static Delegate cb_onCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_;
#pragma warning disable 0169
			static Delegate GetOnCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_Handler ()
			{
				if (cb_onCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_ == null)
					cb_onCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_);
				return cb_onCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_;
			}

			/// <summary>
			/// Same route for onCameraError. Both object arguments are wrapped without ownership,
			/// because the references belong to the Java caller.
			/// </summary>
			static void n_OnCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Sytalia.Android.Publisher.ICameraListener __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher.ICameraListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.Publisher p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Publisher> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Sytalia.Android.SytaliaError p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnCameraError (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID cache for onCameraError, looked up against this wrapper's own
			/// class_ref like the one for onCameraChanged.
			/// </summary>
			IntPtr id_onCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_;
			public unsafe void OnCameraError (global::Com.Sytalia.Android.Publisher p0, global::Com.Sytalia.Android.SytaliaError p1)
			{
				if (id_onCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_ == IntPtr.Zero)
					id_onCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_ = JNIEnv.GetMethodID (class_ref, "onCameraError", "(Lcom/sytalia/android/Publisher;Lcom/sytalia/android/SytaliaError;)V");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					// Passes the Publisher and the error object as their JNI handles in signature
					// order and calls the Java implementation virtually.
					JNIEnv.CallVoidMethod (Handle, id_onCameraError_Lcom_sytalia_android_Publisher_Lcom_sytalia_android_SytaliaError_, __args);
				} finally {
				}
			}
		}
	}
}
