/*
 * Exposes two boolean fields of a Java object as read-write properties, reading and writing the
 * Java fields directly over JNI rather than through Java methods. Field IDs and the constructor's
 * method ID are looked up once and kept in static fields. Every lookup goes through class_ref,
 * which resolves the Java class on first use. The public constructor creates a new Java instance,
 * or an instance of a managed subclass's own Java class, while the protected constructor wraps a
 * reference that already exists.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.Capabilities']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$Capabilities", DoNotGenerateAcw=true)]
	public class Capabilities : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.Capabilities']/field[@name='canPublish']"
		[Register ("canPublish")]
		public bool CanPublish {
			get {
				// The field ID is looked up by name and the JNI type code Z, meaning boolean, on
				// first use and reused afterwards; two threads racing here both store the same ID.
				if (canPublish_jfieldId == IntPtr.Zero)
					canPublish_jfieldId = JNIEnv.GetFieldID (class_ref, "canPublish", "Z");
				return JNIEnv.GetBooleanField (Handle, canPublish_jfieldId);
			} 
			set {
				// Getter and setter share one cached ID, so whichever runs first fills it for the
				// other.
				if (canPublish_jfieldId == IntPtr.Zero)
					canPublish_jfieldId = JNIEnv.GetFieldID (class_ref, "canPublish", "Z");
				try {
				
					JNIEnv.SetField (Handle, canPublish_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.Capabilities']/field[@name='canSubscribe']"
		[Register ("canSubscribe")]
		public bool CanSubscribe {
			get {
				if (canSubscribe_jfieldId == IntPtr.Zero)
					canSubscribe_jfieldId = JNIEnv.GetFieldID (class_ref, "canSubscribe", "Z");
				return JNIEnv.GetBooleanField (Handle, canSubscribe_jfieldId);
			} 
			set {
				if (canSubscribe_jfieldId == IntPtr.Zero)
					canSubscribe_jfieldId = JNIEnv.GetFieldID (class_ref, "canSubscribe", "Z");
				try {
				
					JNIEnv.SetField (Handle, canSubscribe_jfieldId, value);
				} finally {
				}
			}
		}
		/// <summary>
		/// Holds the class reference that JNIEnv.FindClass fills on the first read of class_ref and
		/// returns on later reads; new hides the inherited member of the same name.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/Session$Capabilities", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this binding
		/// stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Session.Capabilities); }
		}

		protected Capabilities (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.Capabilities']/constructor[@name='Session.Capabilities' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public Capabilities ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the instance is created from that subclass's registered
				// Java class through its no-argument constructor, signature ()V, and the method
				// returns early.
				if (GetType () != typeof (Session.Capabilities)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"), 
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Otherwise the Java constructor of this class is looked up once into id_ctor, and
				// SetHandle takes ownership of the new local reference before the Java constructor
				// is finished.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}
		/// <summary>
		/// Field IDs shared by all instances; zero means not yet looked up.
		/// </summary>
		static IntPtr canPublish_jfieldId;
		static IntPtr canSubscribe_jfieldId;

		static IntPtr id_ctor;
	}
	}
}
