/*
 * Wraps a Java error class and its two nested Java enums so managed code can read an error's
 * domain, message and code through JNI. Every member follows one pattern: look up a class, field
 * or method ID on first use, cache it in a static IntPtr, then call through JNIEnv and hand the
 * returned local reference to a managed wrapper or string converter that takes it over. The three
 * instance getters on SytaliaError carry connector names, so Java calls to getErrorDomain,
 * getMessage and getErrorCode on a managed subclass arrive in the matching n_ callback and run the
 * managed member. Domain and ErrorCode expose Java enum constants as static properties read from
 * static Java fields, plus values() and, for Domain, valueOf(). Each class keeps its own class
 * handle and ID caches, and nothing else is shared between them.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError']"
	[global::Android.Runtime.Register ("com/sytalia/android/SytaliaError", DoNotGenerateAcw=true)]
	public partial class SytaliaError : global::Java.Lang.Object {

		/// <summary>
		/// Caches the JNI field ID of the Java instance field errorMessage. Zero means it has not
		/// been looked up yet. The ErrorMessage getter and setter both fill it on first use and
		/// then share it, and one ID serves every instance because field IDs belong to the class,
		/// not the object.
		/// </summary>
		static IntPtr errorMessage_jfieldId;

		/// <summary>
		/// Holds the class reference that class_ref's FindClass call fills in through its ref
		/// argument. The new modifier hides the base member of the same name, so code in this class
		/// uses a handle for com/sytalia/android/SytaliaError rather than an inherited one.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every field and method lookup in SytaliaError passes through this property, so it is the
		/// single place where the outer Java class name is spelled.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass resolve the class name while the
				// handle is still zero and store the result, so later reads reuse the stored
				// handle instead of searching again.
				return JNIEnv.FindClass ("com/sytalia/android/SytaliaError", ref java_class_handle);
			}
		}

		/// <summary>
		/// This is the class that the nonvirtual calls in the subclass branches bind to. Because it
		/// returns class_ref, those calls reach the Java SytaliaError implementation even when
		/// Handle points to an instance of a Java subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each virtual getter compares GetType() with this value. For an object of exactly
		/// SytaliaError the two match and the plain virtual call is used. For a managed class Foo
		/// derived from SytaliaError, GetType() returns Foo, the test fails, and the nonvirtual
		/// branch runs.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SytaliaError); }
		}

		/// <summary>
		/// Register binds this property to the Java field errorMessage by name. There is no
		/// connector argument, so Java never calls back into this property, and reads and writes go
		/// straight to the Java field. Being protected, it is reachable only from this class and
		/// its subclasses.
		/// </summary>
		[Register ("errorMessage")]
		protected string ErrorMessage {
			// The getter caches the field ID, fetches the field value as a local reference and
			// turns it into a managed string.
			get {
				// The ID stays zero until either accessor runs once, and whichever runs first
				// performs the lookup.
				if (errorMessage_jfieldId == IntPtr.Zero) {
					// The type descriptor must match the Java field's declared type exactly; with
					// any other descriptor, GetFieldID finds no field.
					errorMessage_jfieldId = JNIEnv.GetFieldID (class_ref, "errorMessage", "Ljava/lang/String;");
				}
				// GetObjectField returns a new local reference to the current Java String, or a
				// null reference when the Java field holds null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, errorMessage_jfieldId);
				// TransferLocalRef gives the local reference to GetString, which reads the text
				// into a managed string and releases the reference. Repeated reads within one
				// native frame therefore do not pile up local references.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter builds a Java string from value, stores it in the field and then drops
			// its own local reference.
			set {
				if (errorMessage_jfieldId == IntPtr.Zero) {
					errorMessage_jfieldId = JNIEnv.GetFieldID (class_ref, "errorMessage", "Ljava/lang/String;");
				}
				// NewString creates a Java String holding value's characters and returns a local
				// reference that this method owns and must delete.
				IntPtr native_value = JNIEnv.NewString (value);
				// The try block makes sure the local reference is deleted even when SetField
				// throws.
				try {
					// Once stored, the Java object holds its own reference to the string through
					// the field, so the local reference is no longer needed to keep the value
					// alive.
					JNIEnv.SetField (Handle, errorMessage_jfieldId, native_value);
				} finally {
					// Deleting here keeps the setter from leaving a local reference behind on each
					// call. Called many times in a loop on one thread, leaked references would
					// accumulate in that thread's local reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java SytaliaError. transfer says whether the
		/// wrapper takes over the given reference.
		/// </summary>
		protected SytaliaError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError']/method[@name='getErrorDomain' and count(parameter)=0]"
		public virtual unsafe global::Com.Sytalia.Android.SytaliaError.Domain ErrorDomain {
			// The three Register arguments name the Java method, its JNI signature and the
			// connector. The third string names GetGetErrorDomainHandler, which supplies the
			// delegate for Java calls on a managed subclass, so renaming that method means
			// changing this string too.
			[Register ("getErrorDomain", "()Lcom/sytalia/android/SytaliaError$Domain;", "GetGetErrorDomainHandler")]
			get {
				// The method ID is looked up once against class_ref and then reused, but only by
				// the virtual branch.
				if (id_getErrorDomain == IntPtr.Zero)
					id_getErrorDomain = JNIEnv.GetMethodID (class_ref, "getErrorDomain", "()Lcom/sytalia/android/SytaliaError$Domain;");
				try {

					// A managed subclass can override ErrorDomain, and through
					// GetGetErrorDomainHandler that override is also what Java calls for
					// getErrorDomain. A virtual JNI call from here would then come back through
					// n_GetErrorDomain into the override, and if the override calls base it would
					// loop. So the virtual call is used only when this object is exactly
					// SytaliaError.
					if (GetType () == ThresholdType) {
						// CallObjectMethod dispatches virtually in Java and returns a local
						// reference to the Domain constant. GetObject with TransferLocalRef wraps
						// it as a managed Domain and takes over that reference, so nothing here
						// needs to delete it.
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.Domain> (JNIEnv.CallObjectMethod  (Handle, id_getErrorDomain), JniHandleOwnership.TransferLocalRef);
					} else {
						// This is the subclass path. A nonvirtual call against ThresholdClass
						// always runs the Java SytaliaError implementation, whatever override the
						// subclass has. The method ID is looked up again here rather than taken
						// from id_getErrorDomain.
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.Domain> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorDomain", "()Lcom/sytalia/android/SytaliaError$Domain;")), JniHandleOwnership.TransferLocalRef);
					}
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the delegate that Java's native getErrorDomain is bound to. Keeping it in a static
		/// field keeps it reachable, so it is not collected while native code may still call it.
		/// </summary>
		static Delegate cb_getErrorDomain;
		/// <summary>
		/// This is the connector named in the Register attribute of ErrorDomain. It takes no
		/// arguments and returns the stored delegate on every call after the first.
		/// </summary>
		static Delegate GetGetErrorDomainHandler ()
		{
			// CreateDelegate wraps n_GetErrorDomain for calls that arrive from Java. The cast
			// fixes its shape to (JNIEnv pointer, this reference) returning a reference.
			if (cb_getErrorDomain == null)
				cb_getErrorDomain = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorDomain);
			return cb_getErrorDomain;
		}

		/// <summary>
		/// Java enters here when getErrorDomain is called on an object whose class is bound to this
		/// connector. jnienv is the calling thread's environment and native__this is the Java
		/// object.
		/// </summary>
		static IntPtr n_GetErrorDomain (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves native__this owned by the JNI caller. GetObject finds or
			// creates the managed wrapper for it without taking over the reference.
			global::Com.Sytalia.Android.SytaliaError __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading __this.ErrorDomain runs the managed override if the subclass has one, and
			// otherwise the getter above. ToLocalJniHandle returns a new local reference to the
			// resulting Java object, which is the form JNI expects as the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.ErrorDomain);
		}
#pragma warning disable 0169
		/// <summary>
		/// Cached ID for the virtual call only; the nonvirtual branch resolves its own ID against
		/// ThresholdClass on each call.
		/// </summary>
		static IntPtr id_getErrorDomain;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError']/method[@name='getMessage' and count(parameter)=0]"
		public virtual unsafe string Message {
			// Binds Message to Java getMessage with a String-returning signature and the connector
			// GetGetMessageHandler, mirroring ErrorDomain.
			[Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
			get {
				// Like id_getErrorDomain, this ID is filled on the first read and reused
				// afterwards by the virtual branch.
				if (id_getMessage == IntPtr.Zero)
					id_getMessage = JNIEnv.GetMethodID (class_ref, "getMessage", "()Ljava/lang/String;");
				try {

					// The same exact-type test as in ErrorDomain chooses between the virtual and
					// the nonvirtual call, for the reason given in the comment there.
					if (GetType () == ThresholdType) {
						// The returned local reference to a Java String is handed to GetString
						// with TransferLocalRef, which converts it and releases it.
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getMessage), JniHandleOwnership.TransferLocalRef);
					} else {
						// For a managed subclass, this always calls the Java
						// SytaliaError.getMessage, so it is what a managed override reaches when
						// it calls base.Message.
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMessage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
					}
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for getMessage. GetGetMessageHandler creates it, and this static field
		/// keeps it reachable.
		/// </summary>
		static Delegate cb_getMessage;
		/// <summary>
		/// This is the connector for getMessage, and its name must match the third Register
		/// argument on Message.
		/// </summary>
		static Delegate GetGetMessageHandler ()
		{
			// The delegate is created while the field is still null; after that, the stored one is
			// returned.
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessage);
			return cb_getMessage;
		}

		/// <summary>
		/// Java calls this for getMessage on a managed subclass. It finds the managed wrapper for
		/// native__this and asks it for Message.
		/// </summary>
		static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
		{
			// The caller still owns native__this, hence DoNotTransfer.
			global::Com.Sytalia.Android.SytaliaError __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed string has no Java peer, so NewString builds a new Java String, and its
			// local reference becomes the return value. ErrorDomain and GetErrorCode use
			// ToLocalJniHandle instead because they return wrapped Java objects.
			return JNIEnv.NewString (__this.Message);
		}
#pragma warning disable 0169
		/// <summary>
		/// Method ID for getMessage, used by the virtual branch of Message.
		/// </summary>
		static IntPtr id_getMessage;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError']/method[@name='getErrorCode' and count(parameter)=0]"
		[Register ("getErrorCode", "()Lcom/sytalia/android/SytaliaError$ErrorCode;", "GetGetErrorCodeHandler")]
		public virtual unsafe global::Com.Sytalia.Android.SytaliaError.ErrorCode GetErrorCode ()
		{
			// GetErrorCode is a method rather than a property, but it caches its ID the same way:
			// a zero value triggers GetMethodID once against class_ref.
			if (id_getErrorCode == IntPtr.Zero)
				id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", "()Lcom/sytalia/android/SytaliaError$ErrorCode;");
			try {

				// Exact SytaliaError objects take the virtual call and managed subclasses take the
				// nonvirtual one. A subclass override that calls base.GetErrorCode() therefore
				// does not re-enter itself through Java.
				if (GetType () == ThresholdType) {
					// The result is the ErrorCode constant object, not its number, and the wrapper
					// takes over the local reference through TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (JNIEnv.CallObjectMethod  (Handle, id_getErrorCode), JniHandleOwnership.TransferLocalRef);
				} else {
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorCode", "()Lcom/sytalia/android/SytaliaError$ErrorCode;")), JniHandleOwnership.TransferLocalRef);
				}
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java getErrorCode, held in a static field so it stays reachable after
		/// GetGetErrorCodeHandler hands it out.
		/// </summary>
		static Delegate cb_getErrorCode;
		/// <summary>
		/// Connector for GetErrorCode's Register attribute; it creates the delegate while
		/// cb_getErrorCode is null and otherwise returns the stored one.
		/// </summary>
		static Delegate GetGetErrorCodeHandler ()
		{
			if (cb_getErrorCode == null)
				cb_getErrorCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorCode);
			return cb_getErrorCode;
		}

		/// <summary>
		/// Java enters here for getErrorCode on a managed subclass. It wraps the caller-owned this
		/// reference, calls the managed GetErrorCode, and returns a new local reference to the
		/// resulting ErrorCode object.
		/// </summary>
		static IntPtr n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.SytaliaError __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetErrorCode ());
		}
#pragma warning disable 0169
		static IntPtr id_getErrorCode;
#pragma warning restore 0169

		// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.Domain']"
		[global::Android.Runtime.Register ("com/sytalia/android/SytaliaError$Domain", DoNotGenerateAcw=true)]
		public sealed partial class Domain : global::Java.Lang.Enum {

			/// <summary>
			/// Field IDs for the static Java fields behind Domain's three constant properties; each
			/// is filled on the first read of its own property.
			/// </summary>
			static IntPtr PublisherErrorDomain_jfieldId;

			static IntPtr SessionErrorDomain_jfieldId;

			static IntPtr SubscriberErrorDomain_jfieldId;

			/// <summary>
			/// Each nested enum keeps its own class handle, separate from SytaliaError's, because
			/// the JNI class names differ.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Every lookup inside Domain goes through this property, so the static field and
			/// method IDs below belong to SytaliaError$Domain. The dollar sign is how JNI names a
			/// nested Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					// This follows the same lazy FindClass pattern as the outer class, but stores
					// into Domain's own java_class_handle.
					return JNIEnv.FindClass ("com/sytalia/android/SytaliaError$Domain", ref java_class_handle);
				}
			}

			/// <summary>
			/// Domain reports its own class and type as its threshold, matching class_ref, rather
			/// than inheriting SytaliaError's.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Domain); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.Domain']/field[@name='PublisherErrorDomain']"
			[Register ("PublisherErrorDomain")]
			public static global::Com.Sytalia.Android.SytaliaError.Domain PublisherErrorDomain {
				// Each read goes to Java: only the field ID is cached, not the constant itself.
				get {
					// On the first read the ID is zero, so GetStaticFieldID runs and stores it. A
					// second read finds it non-zero and goes straight to GetStaticObjectField.
					if (PublisherErrorDomain_jfieldId == IntPtr.Zero) {
						// The descriptor names the Domain type itself, since a Java enum constant
						// is a static field of its own enum class.
						PublisherErrorDomain_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherErrorDomain", "Lcom/sytalia/android/SytaliaError$Domain;");
					}
					// Static fields are read from the class, so no instance Handle is needed, and
					// the property works without any existing Domain object.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherErrorDomain_jfieldId);
					// The local reference from the field read is passed to GetObject with
					// TransferLocalRef, which makes the returned wrapper its owner.
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.Domain> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.Domain']/field[@name='SessionErrorDomain']"
			[Register ("SessionErrorDomain")]
			public static global::Com.Sytalia.Android.SytaliaError.Domain SessionErrorDomain {
				// SessionErrorDomain follows the same steps with its own cached ID, so a failed
				// lookup for one constant leaves the other properties unaffected.
				get {
					if (SessionErrorDomain_jfieldId == IntPtr.Zero) {
						SessionErrorDomain_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionErrorDomain", "Lcom/sytalia/android/SytaliaError$Domain;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionErrorDomain_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.Domain> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.Domain']/field[@name='SubscriberErrorDomain']"
			[Register ("SubscriberErrorDomain")]
			public static global::Com.Sytalia.Android.SytaliaError.Domain SubscriberErrorDomain {
				// SubscriberErrorDomain is the last of Domain's named properties. Values() below
				// asks Java for the full list instead of relying on these properties.
				get {
					if (SubscriberErrorDomain_jfieldId == IntPtr.Zero) {
						SubscriberErrorDomain_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SubscriberErrorDomain", "Lcom/sytalia/android/SytaliaError$Domain;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SubscriberErrorDomain_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.Domain> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.Domain']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/sytalia/android/SytaliaError$Domain;", "")]
			public static unsafe global::Com.Sytalia.Android.SytaliaError.Domain[] Values ()
			{
				// values is a static method, so its ID comes from GetStaticMethodID and is kept in
				// id_values for later calls.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/sytalia/android/SytaliaError$Domain;");
				try {
					// CallStaticObjectMethod returns a local reference to a Java array, and
					// GetArray takes it over and builds a managed array of Domain wrappers. The
					// cast is needed because GetArray returns System.Array. The elements follow
					// the order of Java's values(), which is declaration order.
					return (global::Com.Sytalia.Android.SytaliaError.Domain[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sytalia.Android.SytaliaError.Domain));
				} finally {
				}
			}
			
			/// <summary>
			/// The runtime uses this to wrap an existing Java Domain constant. Being internal, it
			/// cannot be called from code outside this assembly.
			/// </summary>
			internal Domain (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.Domain']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/sytalia/android/SytaliaError$Domain;", "")]
			public static unsafe global::Com.Sytalia.Android.SytaliaError.Domain ValueOf (string p0)
			{
				// valueOf takes one String argument, which is why the cached ID's name carries the
				// parameter type.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/sytalia/android/SytaliaError$Domain;");
				// NewString creates a local Java string for the name, and this method owns it
				// until the finally block deletes it.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// The name is passed as a JValue argument. Java's enum valueOf matches it
					// exactly against the constant names and rejects a name that matches none, so
					// p0 must be a Java constant name, for example SessionErrorDomain.
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.Domain> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deleting in finally releases the argument's local reference whether valueOf
					// returns or throws. The returned Domain wrapper owns a separate reference.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			/// <summary>
			/// Static method IDs for Domain's valueOf and values. They belong to Domain's class and
			/// are separate from ErrorCode's id_values.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']"
		[global::Android.Runtime.Register ("com/sytalia/android/SytaliaError$ErrorCode", DoNotGenerateAcw=true)]
		public sealed partial class ErrorCode : global::Java.Lang.Enum {

			/// <summary>
			/// These are field IDs for every ErrorCode constant. Each is looked up only when its
			/// property is first read, and each must name a Java field of type
			/// SytaliaError$ErrorCode.
			/// </summary>
			static IntPtr AuthorizationFailure_jfieldId;

			/// <summary>
			/// Like AuthorizationFailure_jfieldId, each of these IDs stays zero until its own
			/// property is read, so code that touches few constants performs few lookups.
			/// </summary>
			static IntPtr CameraFailed_jfieldId;

			static IntPtr ConnectionDropped_jfieldId;

			static IntPtr ConnectionFailed_jfieldId;

			static IntPtr ConnectionRefused_jfieldId;

			static IntPtr ConnectionTimedOut_jfieldId;

			static IntPtr InvalidSessionId_jfieldId;

			static IntPtr NoMessagingServer_jfieldId;

			static IntPtr P2PSessionMaxParticipants_jfieldId;

			static IntPtr PublisherCameraAccessDenied_jfieldId;

			static IntPtr PublisherCannotAccessCamera_jfieldId;

			static IntPtr PublisherInternalError_jfieldId;

			static IntPtr PublisherTimeout_jfieldId;

			static IntPtr PublisherUnableToPublish_jfieldId;

			static IntPtr PublisherUnexpectedPeerConnectionDisconnection_jfieldId;

			static IntPtr PublisherWebRTCError_jfieldId;

			static IntPtr SessionBlockedCountry_jfieldId;

			static IntPtr SessionConnectionLimitExceeded_jfieldId;

			static IntPtr SessionConnectionTimeout_jfieldId;

			static IntPtr SessionDisconnected_jfieldId;

			static IntPtr SessionIllegalState_jfieldId;

			static IntPtr SessionInternalError_jfieldId;

			static IntPtr SessionInvalidSignalType_jfieldId;

			static IntPtr SessionNullOrInvalidParameter_jfieldId;

			static IntPtr SessionPublisherNotFound_jfieldId;

			static IntPtr SessionSignalDataTooLong_jfieldId;

			static IntPtr SessionSignalTypeTooLong_jfieldId;

			static IntPtr SessionStateFailed_jfieldId;

			static IntPtr SessionSubscriberNotFound_jfieldId;

			static IntPtr SessionUnexpectedGetSessionInfoResponse_jfieldId;

			static IntPtr SubscriberInternalError_jfieldId;

			static IntPtr SubscriberServerCannotFindStream_jfieldId;

			static IntPtr SubscriberSessionDisconnected_jfieldId;

			static IntPtr SubscriberStreamLimitExceeded_jfieldId;

			static IntPtr SubscriberWebRTCError_jfieldId;

			static IntPtr UnknownError_jfieldId;

			static IntPtr UnknownPublisherInstance_jfieldId;

			static IntPtr UnknownSubscriberInstance_jfieldId;

			static IntPtr VideoCaptureFailed_jfieldId;

			static IntPtr VideoRenderFailed_jfieldId;

			/// <summary>
			/// Separate from SytaliaError's handle, because this resolves the nested class
			/// SytaliaError$ErrorCode.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves SytaliaError$ErrorCode; every static field ID and method ID in ErrorCode is
			/// obtained from this class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/sytalia/android/SytaliaError$ErrorCode", ref java_class_handle);
				}
			}

			/// <summary>
			/// ErrorCode reports its own class and type as its threshold, matching class_ref.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ErrorCode); }
			}

			/// <summary>
			/// Wraps an existing Java ErrorCode object for the runtime; it is internal for the same
			/// reason as Domain's constructor.
			/// </summary>
			internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='AuthorizationFailure']"
			[Register ("AuthorizationFailure")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode AuthorizationFailure {
				// Each constant property below repeats one pattern: cache the field ID lazily,
				// read the static field, wrap the result. They differ only in the name string and
				// the ID field they use.
				get {
					if (AuthorizationFailure_jfieldId == IntPtr.Zero) {
						// The name string must match the Java field name. Because lookups are
						// deferred, a mismatch shows up only on the first read of this one
						// property, not when the class loads.
						AuthorizationFailure_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AuthorizationFailure", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					// class_ref is passed instead of Handle because the constant is a static field
					// of the ErrorCode class.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AuthorizationFailure_jfieldId);
					// TransferLocalRef makes the returned ErrorCode wrapper the owner of the
					// field's local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='CameraFailed']"
			[Register ("CameraFailed")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode CameraFailed {
				get {
					if (CameraFailed_jfieldId == IntPtr.Zero) {
						// Under JNI rules, a static field lookup on a class that is not yet
						// initialized initializes it first, so the first constant read may run the
						// Java enum's static initialization.
						CameraFailed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CameraFailed", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CameraFailed_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='ConnectionDropped']"
			[Register ("ConnectionDropped")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode ConnectionDropped {
				get {
					if (ConnectionDropped_jfieldId == IntPtr.Zero) {
						ConnectionDropped_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ConnectionDropped", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					// The value returned reflects the Java static field at the time of the call;
					// nothing on the managed side holds the constant between reads.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ConnectionDropped_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='ConnectionFailed']"
			[Register ("ConnectionFailed")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode ConnectionFailed {
				get {
					if (ConnectionFailed_jfieldId == IntPtr.Zero) {
						ConnectionFailed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ConnectionFailed", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ConnectionFailed_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='ConnectionRefused']"
			[Register ("ConnectionRefused")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode ConnectionRefused {
				get {
					if (ConnectionRefused_jfieldId == IntPtr.Zero) {
						ConnectionRefused_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ConnectionRefused", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ConnectionRefused_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='ConnectionTimedOut']"
			[Register ("ConnectionTimedOut")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode ConnectionTimedOut {
				get {
					if (ConnectionTimedOut_jfieldId == IntPtr.Zero) {
						ConnectionTimedOut_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ConnectionTimedOut", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ConnectionTimedOut_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='InvalidSessionId']"
			[Register ("InvalidSessionId")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode InvalidSessionId {
				get {
					if (InvalidSessionId_jfieldId == IntPtr.Zero) {
						InvalidSessionId_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "InvalidSessionId", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, InvalidSessionId_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='NoMessagingServer']"
			[Register ("NoMessagingServer")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode NoMessagingServer {
				get {
					if (NoMessagingServer_jfieldId == IntPtr.Zero) {
						NoMessagingServer_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NoMessagingServer", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NoMessagingServer_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='P2PSessionMaxParticipants']"
			[Register ("P2PSessionMaxParticipants")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode P2PSessionMaxParticipants {
				// This name contains digits and is passed unchanged. JNI matches field names
				// character for character, including case.
				get {
					if (P2PSessionMaxParticipants_jfieldId == IntPtr.Zero) {
						P2PSessionMaxParticipants_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "P2PSessionMaxParticipants", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, P2PSessionMaxParticipants_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='PublisherCameraAccessDenied']"
			[Register ("PublisherCameraAccessDenied")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode PublisherCameraAccessDenied {
				get {
					if (PublisherCameraAccessDenied_jfieldId == IntPtr.Zero) {
						PublisherCameraAccessDenied_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherCameraAccessDenied", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherCameraAccessDenied_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='PublisherCannotAccessCamera']"
			[Register ("PublisherCannotAccessCamera")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode PublisherCannotAccessCamera {
				get {
					if (PublisherCannotAccessCamera_jfieldId == IntPtr.Zero) {
						PublisherCannotAccessCamera_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherCannotAccessCamera", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherCannotAccessCamera_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='PublisherInternalError']"
			[Register ("PublisherInternalError")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode PublisherInternalError {
				get {
					if (PublisherInternalError_jfieldId == IntPtr.Zero) {
						PublisherInternalError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherInternalError", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherInternalError_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='PublisherTimeout']"
			[Register ("PublisherTimeout")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode PublisherTimeout {
				get {
					if (PublisherTimeout_jfieldId == IntPtr.Zero) {
						PublisherTimeout_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherTimeout", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherTimeout_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='PublisherUnableToPublish']"
			[Register ("PublisherUnableToPublish")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode PublisherUnableToPublish {
				get {
					if (PublisherUnableToPublish_jfieldId == IntPtr.Zero) {
						PublisherUnableToPublish_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherUnableToPublish", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherUnableToPublish_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='PublisherUnexpectedPeerConnectionDisconnection']"
			[Register ("PublisherUnexpectedPeerConnectionDisconnection")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode PublisherUnexpectedPeerConnectionDisconnection {
				get {
					if (PublisherUnexpectedPeerConnectionDisconnection_jfieldId == IntPtr.Zero) {
						// The C# property name and the Java field name are the same string here,
						// and that string is the only link between them; no table maps one to the
						// other.
						PublisherUnexpectedPeerConnectionDisconnection_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherUnexpectedPeerConnectionDisconnection", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherUnexpectedPeerConnectionDisconnection_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='PublisherWebRTCError']"
			[Register ("PublisherWebRTCError")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode PublisherWebRTCError {
				get {
					if (PublisherWebRTCError_jfieldId == IntPtr.Zero) {
						PublisherWebRTCError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PublisherWebRTCError", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PublisherWebRTCError_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionBlockedCountry']"
			[Register ("SessionBlockedCountry")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionBlockedCountry {
				get {
					if (SessionBlockedCountry_jfieldId == IntPtr.Zero) {
						SessionBlockedCountry_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionBlockedCountry", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionBlockedCountry_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionConnectionLimitExceeded']"
			[Register ("SessionConnectionLimitExceeded")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionConnectionLimitExceeded {
				get {
					if (SessionConnectionLimitExceeded_jfieldId == IntPtr.Zero) {
						SessionConnectionLimitExceeded_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionConnectionLimitExceeded", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionConnectionLimitExceeded_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionConnectionTimeout']"
			[Register ("SessionConnectionTimeout")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionConnectionTimeout {
				get {
					if (SessionConnectionTimeout_jfieldId == IntPtr.Zero) {
						SessionConnectionTimeout_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionConnectionTimeout", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionConnectionTimeout_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionDisconnected']"
			[Register ("SessionDisconnected")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionDisconnected {
				get {
					if (SessionDisconnected_jfieldId == IntPtr.Zero) {
						SessionDisconnected_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionDisconnected", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionDisconnected_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionIllegalState']"
			[Register ("SessionIllegalState")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionIllegalState {
				get {
					if (SessionIllegalState_jfieldId == IntPtr.Zero) {
						SessionIllegalState_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionIllegalState", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionIllegalState_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionInternalError']"
			[Register ("SessionInternalError")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionInternalError {
				get {
					if (SessionInternalError_jfieldId == IntPtr.Zero) {
						SessionInternalError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionInternalError", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionInternalError_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionInvalidSignalType']"
			[Register ("SessionInvalidSignalType")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionInvalidSignalType {
				get {
					if (SessionInvalidSignalType_jfieldId == IntPtr.Zero) {
						SessionInvalidSignalType_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionInvalidSignalType", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionInvalidSignalType_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionNullOrInvalidParameter']"
			[Register ("SessionNullOrInvalidParameter")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionNullOrInvalidParameter {
				get {
					if (SessionNullOrInvalidParameter_jfieldId == IntPtr.Zero) {
						SessionNullOrInvalidParameter_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionNullOrInvalidParameter", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionNullOrInvalidParameter_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionPublisherNotFound']"
			[Register ("SessionPublisherNotFound")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionPublisherNotFound {
				get {
					if (SessionPublisherNotFound_jfieldId == IntPtr.Zero) {
						SessionPublisherNotFound_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionPublisherNotFound", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionPublisherNotFound_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionSignalDataTooLong']"
			[Register ("SessionSignalDataTooLong")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionSignalDataTooLong {
				get {
					if (SessionSignalDataTooLong_jfieldId == IntPtr.Zero) {
						SessionSignalDataTooLong_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionSignalDataTooLong", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionSignalDataTooLong_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionSignalTypeTooLong']"
			[Register ("SessionSignalTypeTooLong")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionSignalTypeTooLong {
				get {
					if (SessionSignalTypeTooLong_jfieldId == IntPtr.Zero) {
						SessionSignalTypeTooLong_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionSignalTypeTooLong", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionSignalTypeTooLong_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionStateFailed']"
			[Register ("SessionStateFailed")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionStateFailed {
				get {
					if (SessionStateFailed_jfieldId == IntPtr.Zero) {
						SessionStateFailed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionStateFailed", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionStateFailed_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionSubscriberNotFound']"
			[Register ("SessionSubscriberNotFound")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionSubscriberNotFound {
				get {
					if (SessionSubscriberNotFound_jfieldId == IntPtr.Zero) {
						SessionSubscriberNotFound_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionSubscriberNotFound", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionSubscriberNotFound_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SessionUnexpectedGetSessionInfoResponse']"
			[Register ("SessionUnexpectedGetSessionInfoResponse")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SessionUnexpectedGetSessionInfoResponse {
				get {
					if (SessionUnexpectedGetSessionInfoResponse_jfieldId == IntPtr.Zero) {
						// Long names cost nothing extra after the first read, because only the
						// cached ID is used from then on.
						SessionUnexpectedGetSessionInfoResponse_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SessionUnexpectedGetSessionInfoResponse", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SessionUnexpectedGetSessionInfoResponse_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SubscriberInternalError']"
			[Register ("SubscriberInternalError")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SubscriberInternalError {
				get {
					if (SubscriberInternalError_jfieldId == IntPtr.Zero) {
						SubscriberInternalError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SubscriberInternalError", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SubscriberInternalError_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SubscriberServerCannotFindStream']"
			[Register ("SubscriberServerCannotFindStream")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SubscriberServerCannotFindStream {
				get {
					if (SubscriberServerCannotFindStream_jfieldId == IntPtr.Zero) {
						SubscriberServerCannotFindStream_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SubscriberServerCannotFindStream", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SubscriberServerCannotFindStream_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SubscriberSessionDisconnected']"
			[Register ("SubscriberSessionDisconnected")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SubscriberSessionDisconnected {
				get {
					if (SubscriberSessionDisconnected_jfieldId == IntPtr.Zero) {
						SubscriberSessionDisconnected_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SubscriberSessionDisconnected", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SubscriberSessionDisconnected_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SubscriberStreamLimitExceeded']"
			[Register ("SubscriberStreamLimitExceeded")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SubscriberStreamLimitExceeded {
				get {
					if (SubscriberStreamLimitExceeded_jfieldId == IntPtr.Zero) {
						SubscriberStreamLimitExceeded_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SubscriberStreamLimitExceeded", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SubscriberStreamLimitExceeded_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='SubscriberWebRTCError']"
			[Register ("SubscriberWebRTCError")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode SubscriberWebRTCError {
				get {
					if (SubscriberWebRTCError_jfieldId == IntPtr.Zero) {
						SubscriberWebRTCError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SubscriberWebRTCError", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SubscriberWebRTCError_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='UnknownError']"
			[Register ("UnknownError")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode UnknownError {
				get {
					if (UnknownError_jfieldId == IntPtr.Zero) {
						// Like every constant here, UnknownError is a Java object, not a number;
						// its numeric code comes from calling GetErrorCode() on the returned
						// wrapper.
						UnknownError_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UnknownError", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UnknownError_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='UnknownPublisherInstance']"
			[Register ("UnknownPublisherInstance")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode UnknownPublisherInstance {
				get {
					if (UnknownPublisherInstance_jfieldId == IntPtr.Zero) {
						UnknownPublisherInstance_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UnknownPublisherInstance", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UnknownPublisherInstance_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='UnknownSubscriberInstance']"
			[Register ("UnknownSubscriberInstance")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode UnknownSubscriberInstance {
				get {
					if (UnknownSubscriberInstance_jfieldId == IntPtr.Zero) {
						UnknownSubscriberInstance_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UnknownSubscriberInstance", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UnknownSubscriberInstance_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='VideoCaptureFailed']"
			[Register ("VideoCaptureFailed")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode VideoCaptureFailed {
				get {
					if (VideoCaptureFailed_jfieldId == IntPtr.Zero) {
						VideoCaptureFailed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VideoCaptureFailed", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VideoCaptureFailed_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/field[@name='VideoRenderFailed']"
			[Register ("VideoRenderFailed")]
			public static global::Com.Sytalia.Android.SytaliaError.ErrorCode VideoRenderFailed {
				get {
					if (VideoRenderFailed_jfieldId == IntPtr.Zero) {
						VideoRenderFailed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VideoRenderFailed", "Lcom/sytalia/android/SytaliaError$ErrorCode;");
					}
					// This is the last constant property. Adding a constant takes a new ID field,
					// a property with a matching name string and its Register attribute, and the
					// Java field itself.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VideoRenderFailed_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError.ErrorCode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/method[@name='getErrorCode' and count(parameter)=0]"
			[Register ("getErrorCode", "()I", "")]
			public unsafe int GetErrorCode ()
			{
				// This returns the numeric code the Java constant carries. The outer
				// SytaliaError.GetErrorCode returns the ErrorCode object itself, so the number for
				// an error is error.GetErrorCode().GetErrorCode(). ErrorCode is sealed, so there
				// is no subclass path and the call is always made virtually with the cached ID.
				if (id_getErrorCode == IntPtr.Zero)
					id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", "()I");
				// The ID cached here is the nested class's own id_getErrorCode, resolved with the
				// signature ()I.
				try {
					// CallIntMethod returns the Java int directly, so there is no local reference
					// to wrap or release. The Register attribute's empty connector string means no
					// Java-to-managed callback is set up for this method.
					return JNIEnv.CallIntMethod (Handle, id_getErrorCode);
				} finally {
				}
			}
			/// <summary>
			/// This cache belongs to the nested ErrorCode class and is separate from
			/// SytaliaError.id_getErrorCode. The two hold different methods: "()I" here, and
			/// "()Lcom/sytalia/android/SytaliaError$ErrorCode;" on the outer class. Inside this
			/// class the simple name resolves to this field, so moving code between the classes
			/// silently changes which ID is used.
			/// </summary>
			static IntPtr id_getErrorCode;


			// Metadata.xml XPath method reference: path="/api/package[@name='com.sytalia.android']/class[@name='SytaliaError.ErrorCode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/sytalia/android/SytaliaError$ErrorCode;", "")]
			public static unsafe global::Com.Sytalia.Android.SytaliaError.ErrorCode[] Values ()
			{
				// This uses the same lazy static-method lookup as Domain.Values, but against
				// ErrorCode's class and its own id_values.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/sytalia/android/SytaliaError$ErrorCode;");
				try {
					// GetArray takes over the Java array's local reference and produces ErrorCode
					// wrappers in the order Java's values() returns them. The managed array's
					// length equals the Java array's, however many constants the Java class
					// declares.
					return (global::Com.Sytalia.Android.SytaliaError.ErrorCode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Sytalia.Android.SytaliaError.ErrorCode));
				} finally {
				}
			}
			/// <summary>
			/// This is distinct from Domain's id_values: a static method ID belongs to the class it
			/// was looked up on, so the two caches cannot be shared.
			/// </summary>
			static IntPtr id_values;
		}
	}
}
