/*
 * Exposes the Java class com/sytalia/android/OtLog and its nested LogToken class to managed code.
 * A managed call to LogToken's d, e, i, v or w turns the string and the argument array into JNI
 * local references, invokes the Java method through a cached method ID, copies the array back and
 * releases the references. Calls from Java into a managed subclass arrive through the static n_
 * entry points, which are reached through delegates that the handler getters create and hold.
 * Class references and method IDs are looked up on first use and cached in static fields that all
 * instances share.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Lang;

namespace Com.Sytalia.Android
{
	[Register("com/sytalia/android/OtLog", DoNotGenerateAcw = true)]
	public partial class OtLog : Java.Lang.Object
	{
		/// <summary>
		/// This is the binding for com/sytalia/android/OtLog. DoNotGenerateAcw is set because that
		/// Java class already exists, so no Java wrapper is generated for this type. The handle is
		/// cached here once class_ref has been read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Method ID of OtLog's Java no-argument constructor. Zero means it has not been looked up
		/// yet, and the public constructor fills it on first use.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_d_Ljava_lang_String_arrayLjava_lang_Object_;
		static IntPtr id_d_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
		static IntPtr id_e_Ljava_lang_String_arrayLjava_lang_Object_;
		static IntPtr id_e_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
		static IntPtr id_i_Ljava_lang_String_arrayLjava_lang_Object_;
		static IntPtr id_i_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
		static IntPtr id_v_Ljava_lang_String_arrayLjava_lang_Object_;
		static IntPtr id_v_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
		static IntPtr id_w_Ljava_lang_String_arrayLjava_lang_Object_;
		static IntPtr id_w_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object. transfer decides
		/// whether this peer takes ownership of javaReference.
		/// </summary>
		protected OtLog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Registers this constructor under the JNI signature "()V", meaning no arguments and a
		/// void return. This matches the Java constructor that id_ctor is looked up for below.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public OtLog () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when this peer is being bound to a Java instance that
			// exists. Creating another Java object here would leave two objects for one peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (OtLog)) {
					// A subclass maps to its own generated Java class, so the instance is created
					// from the managed type and the "()V" signature. Using id_ctor here would
					// build a plain OtLog, and the subclass's overrides would never be reached.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
					// Both calls get the same "()V" signature and the same empty argument list,
					// because Finish runs the constructor selected by that signature on the object
					// that Start allocated.
					JNIEnv.FinishCreateInstance (Handle, "()V", Array.Empty<JValue> ());
					// Returning here keeps the plain-OtLog path below from allocating a second
					// Java object and replacing the handle that was just set.
					return;
				}

				// A method ID stays valid while its class is loaded, so it is looked up once and
				// cached. Two threads racing here store the same value.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Creation is split into Start and Finish so the handle is attached to this peer
				// before the Java constructor body runs. A callback made from inside that
				// constructor can then find this object. TransferLocalRef hands the returned local
				// reference to SetHandle, which owns it from then on.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
				// The argument array is empty because the "()V" constructor takes no parameters,
				// so a non-empty list would not match the signature.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, Array.Empty<JValue> ());
			} finally {
			}
		}

		/// <summary>
		/// FindClass stores the class reference in java_class_handle and reuses it on later reads,
		/// so the lookup by name happens once.
		/// </summary>
		internal static IntPtr class_ref {
			// The name uses '/' separators, the JNI form of a class name. The dotted Java form
			// would not be found by FindClass.
			get { return JNIEnv.FindClass ("com/sytalia/android/OtLog", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary of this binding. The runtime compares
		/// them with an instance's real type to tell calls on OtLog apart from calls on a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			// This returns the fixed typeof (OtLog) rather than GetType (), so for an instance of
			// a subclass the two values differ, and that difference is what the runtime tests.
			get { return typeof (OtLog); }
		}

		[Register("com/sytalia/android/OtLog$LogToken", DoNotGenerateAcw = true)]
		public partial class LogToken : Java.Lang.Object
		{
			/// <summary>
			/// This is the binding for the nested Java class OtLog$LogToken. Native calls arrive
			/// through the static n_ methods below and are forwarded to virtual members, so a
			/// subclass receives them in its overrides.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_ctor_Ljava_lang_String_Z;
			static IntPtr id_ctor_Z;
			/// <summary>
			/// Caches the method ID of LogToken's "()V" constructor. Zero means the first plain
			/// LogToken has not been built yet.
			/// </summary>
			static IntPtr id_ctor;
			/// <summary>
			/// Each cb_ field holds the delegate for one native entry point. It is null until its
			/// handler getter first runs and is not reset anywhere in this class.
			/// </summary>
			static Delegate cb_d_Ljava_lang_String_arrayLjava_lang_Object_;
			/// <summary>
			/// Each id_ field caches the Java method ID for one overload and is filled on the first
			/// managed call to that overload. Zero means it has not been looked up yet.
			/// </summary>
			static IntPtr id_d_Ljava_lang_String_arrayLjava_lang_Object_;
			static Delegate cb_d_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			static IntPtr id_d_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			static Delegate cb_e_Ljava_lang_String_arrayLjava_lang_Object_;
			static IntPtr id_e_Ljava_lang_String_arrayLjava_lang_Object_;
			static Delegate cb_e_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			static IntPtr id_e_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			static Delegate cb_i_Ljava_lang_String_arrayLjava_lang_Object_;
			static IntPtr id_i_Ljava_lang_String_arrayLjava_lang_Object_;
			static Delegate cb_i_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			static IntPtr id_i_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			static Delegate cb_v_Ljava_lang_String_arrayLjava_lang_Object_;
			static IntPtr id_v_Ljava_lang_String_arrayLjava_lang_Object_;
			static Delegate cb_v_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			static IntPtr id_v_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			static Delegate cb_w_Ljava_lang_String_arrayLjava_lang_Object_;
			static IntPtr id_w_Ljava_lang_String_arrayLjava_lang_Object_;
			static Delegate cb_w_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			static IntPtr id_w_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;

			/// <summary>
			/// Wraps an existing Java LogToken handle without creating a new Java object. GetObject
			/// in the n_ entry points can create a peer through this constructor when the Java
			/// object has none yet.
			/// </summary>
			protected LogToken (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Registered under "()V" so it matches the LogToken Java constructor that id_ctor is
			/// looked up for.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public LogToken () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// This follows the same rule as the OtLog constructor: an existing handle means
				// the Java object is already bound.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A subclass is created through its own Java class so native calls reach its
					// overrides rather than LogToken's.
					if (GetType () != typeof (OtLog.LogToken)) {
						// StartCreateInstance is given the managed subclass type, so the Java
						// class comes from that type and not from class_ref.
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V", Array.Empty<JValue> ());
						// Returning here keeps the LogToken path below from allocating a second
						// Java object for the same peer.
						return;
					}

					// The ID is cached after the first plain LogToken is built, so later instances
					// skip the lookup by name.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// TransferLocalRef gives the new local reference to this peer, so this
					// constructor does not delete it.
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, Array.Empty<JValue> ()), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, Array.Empty<JValue> ());
				} finally {
				}
			}

			/// <summary>
			/// The nested class is named with '$', the JNI form for an inner class. A '.' here
			/// would not be found.
			/// </summary>
			internal static IntPtr class_ref {
				get { return JNIEnv.FindClass ("com/sytalia/android/OtLog$LogToken", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return typeof (OtLog.LogToken); }
			}

			/// <summary>
			/// The delegate is built once and kept in a static field. Native code holds a pointer
			/// to it, so it must stay reachable for as long as the method is registered.
			/// CreateDelegate wraps the method so a managed exception goes to the runtime instead
			/// of unwinding through native frames.
			/// </summary>
			static Delegate GetD_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				// The cast fixes the delegate's shape: four IntPtr parameters for the JNI
				// environment, the Java object and the two method arguments, matching n_D's
				// parameter list.
				if (cb_d_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_d_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_D_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_d_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// Native code calls this entry point for the two-argument overload. Every reference
			/// arrives with DoNotTransfer because it belongs to the caller's JNI frame and must not
			/// be released here. The call goes to the override on the managed peer found for
			/// native__this.
			/// </summary>
			static void n_D_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// __this is the managed peer of the Java object, or a new wrapper when none
				// exists. DoNotTransfer leaves native__this owned by the calling frame.
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString builds a managed string from the Java string. A null reference gives a
				// null string, which reaches the override unchanged.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// GetArray builds a managed Object[] whose elements wrap the Java elements. A null
				// reference gives null, which is why the write-back below is guarded.
				Java.Lang.Object[] p1 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				// The call is virtual, so a managed subclass's override runs. If that override
				// calls base.D, the call goes to Java through D's nonvirtual branch and does not
				// come back here.
				__this.D (p0, p1);
				// Writes the managed array's elements back into the Java array, so changes the
				// override makes are seen by the caller. This is skipped when no array was passed.
				if (p1 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p1, native_p1);
			}

			/// <summary>
			/// Each handler getter below follows the same rule: one delegate per signature, created
			/// on first use and kept alive in its static field.
			/// </summary>
			static Delegate GetD_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				// This delegate has five IntPtr parameters: the Throwable adds one to the shape
				// used for the two-argument overload.
				if (cb_d_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_d_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_D_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_d_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// This works like the two-argument entry point, with a Throwable in front. p0 is null
			/// when native_p0 is a null reference.
			/// </summary>
			static void n_D_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetObject wraps the Java throwable as a managed peer, so the override receives
				// the throwable object itself and not only its message.
				Java.Lang.Throwable p0 = Java.Lang.Object.GetObject<Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object[] p2 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				// The arguments are passed in the Java signature's order: throwable, string, then
				// the argument array.
				__this.D (p0, p1, p2);
				if (p2 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p2, native_p2);
			}

			/// <summary>
			/// This getter's name must equal the third argument of the Register attribute on E
			/// (string, ...), because the runtime finds the getter by that name.
			/// </summary>
			static Delegate GetE_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				if (cb_e_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_e_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_E_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_e_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// Every entry point below converts its arguments the same way as the first, then
			/// writes back the array only when it is not null.
			/// </summary>
			static void n_E_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// The conversion steps match n_D's. Only the target method differs: the override
				// of E is called instead of D.
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object[] p1 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				__this.E (p0, p1);
				if (p1 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p1, native_p1);
			}

			/// <summary>
			/// Paired with the Register attribute on the Throwable overload of E. The cast has five
			/// parameters to match n_E's five.
			/// </summary>
			static Delegate GetE_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				if (cb_e_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_e_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_E_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_e_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// Entry point for e(Throwable, String, Object[]). A null native_p0 gives a null p0,
			/// which is passed through to the override unchanged.
			/// </summary>
			static void n_E_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Throwable p0 = Java.Lang.Object.GetObject<Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object[] p2 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				__this.E (p0, p1, p2);
				// The write-back runs after the override returns, so the Java caller sees any
				// elements the override replaced in p2.
				if (p2 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p2, native_p2);
			}

			/// <summary>
			/// Holds the delegate for i(String, Object[]). The delegate must outlive every call
			/// that native code makes through it, which the static field ensures.
			/// </summary>
			static Delegate GetI_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				if (cb_i_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_i_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_I_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_i_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// Entry point for i(String, Object[]). It converts the arguments as n_D does and
			/// forwards to the virtual I.
			/// </summary>
			static void n_I_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object[] p1 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				__this.I (p0, p1);
				if (p1 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p1, native_p1);
			}

			/// <summary>
			/// Handler for the Throwable overload of i, referenced by name from the Register
			/// attribute on I (Throwable, string, ...).
			/// </summary>
			static Delegate GetI_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				if (cb_i_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_i_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_I_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_i_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// Entry point for i(Throwable, String, Object[]). The argument order and the guarded
			/// write-back are the same as in n_D's Throwable form.
			/// </summary>
			static void n_I_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Throwable p0 = Java.Lang.Object.GetObject<Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object[] p2 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				__this.I (p0, p1, p2);
				if (p2 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p2, native_p2);
			}

			/// <summary>
			/// Handler for v(String, Object[]), named in the Register attribute on V (string, ...).
			/// </summary>
			static Delegate GetV_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				if (cb_v_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_v_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_V_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_v_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// Entry point for v(String, Object[]). It forwards to the virtual V, so an override in
			/// a subclass receives the call.
			/// </summary>
			static void n_V_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object[] p1 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				__this.V (p0, p1);
				if (p1 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p1, native_p1);
			}

			/// <summary>
			/// Handler for the Throwable overload of v. The cast has five parameters because the
			/// Throwable precedes the string and the array.
			/// </summary>
			static Delegate GetV_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				if (cb_v_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_v_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_V_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_v_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// Entry point for v(Throwable, String, Object[]), with the same conversions as the
			/// other Throwable forms.
			/// </summary>
			static void n_V_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Throwable p0 = Java.Lang.Object.GetObject<Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object[] p2 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				__this.V (p0, p1, p2);
				if (p2 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p2, native_p2);
			}

			/// <summary>
			/// Handler for w(String, Object[]), named in the Register attribute on W (string, ...).
			/// </summary>
			static Delegate GetW_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				if (cb_w_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_w_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_W_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_w_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// Entry point for w(String, Object[]). It forwards to the virtual W and copies a
			/// non-null array back into the Java array.
			/// </summary>
			static void n_W_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object[] p1 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				__this.W (p0, p1);
				if (p1 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p1, native_p1);
			}

			/// <summary>
			/// Handler for the Throwable overload of w, created once and held in its cb_ field.
			/// </summary>
			static Delegate GetW_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler ()
			{
				if (cb_w_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == null)
					cb_w_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_W_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_);
				return cb_w_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_;
			}

			/// <summary>
			/// Entry point for w(Throwable, String, Object[]), converted and forwarded like the
			/// other Throwable forms.
			/// </summary>
			static void n_W_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				OtLog.LogToken __this = Java.Lang.Object.GetObject<OtLog.LogToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Throwable p0 = Java.Lang.Object.GetObject<Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object[] p2 = (Java.Lang.Object[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Object));
				__this.W (p0, p1, p2);
				if (p2 != null)
					JNIEnv.CopyArray<Java.Lang.Object> (p2, native_p2);
			}

			/// <summary>
			/// The third argument names the handler getter above. The runtime uses it to bind
			/// Java's d(String, Object[]) to n_D_Ljava_lang_String_arrayLjava_lang_Object_ when a
			/// managed subclass overrides D.
			/// </summary>
			[Register ("d", "(Ljava/lang/String;[Ljava/lang/Object;)V", "GetD_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void D (string p0, params Java.Lang.Object[] p1)
			{
				// The ID is taken from class_ref, LogToken's own class, so one cached value serves
				// every instance.
				if (id_d_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_d_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "d", "(Ljava/lang/String;[Ljava/lang/Object;)V");
				// NewString creates a JNI local reference. The finally block deletes it whether or
				// not the Java call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// NewArray creates a Java Object[] holding the elements' handles. For example, D
				// ("x") passes no extra arguments, so p1 is an empty managed array and a Java
				// array of length zero is sent.
				IntPtr native_p1 = JNIEnv.NewArray (p1);
				try {
					// stackalloc places the two JValue slots on this method's stack, so they need
					// no freeing. The slot order must follow the Java parameter order: string
					// first, then the array.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);

					// For a plain LogToken, GetType () equals ThresholdType and the call is
					// virtual. For a managed subclass, CallNonvirtualVoidMethod runs LogToken's
					// Java d directly. A virtual call would reach the subclass's Java method,
					// which forwards to the managed override, and a base.D from that override
					// would then loop.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_d_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "d", "(Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					// Copies the Java array's elements back into p1, so changes made on the Java
					// side are seen by the caller. This has to happen before native_p1 is deleted
					// two lines below.
					if (p1 != null) {
						JNIEnv.CopyArray (native_p1, p1);
					}
					// Both local references are released here even when the call throws. Without
					// this they would stay alive in the current JNI frame.
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			[Register ("d", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V", "GetD_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void D (global::Java.Lang.Throwable p0, string p1, params Java.Lang.Object[] p2)
			{
				// The Throwable overload has its own cached ID because JNI method IDs differ per
				// signature, even when the method name is the same.
				if (id_d_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_d_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "d", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V");
				// Only the string and the array get new local references. The Throwable already
				// has a handle, so no reference is created for it and nothing is deleted for it in
				// finally.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewArray (p2);
				try {
					JValue* __args = stackalloc JValue [3];
					// JValue (p0) takes the handle of the Throwable's peer, putting the throwable
					// in slot 0 as the signature requires.
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (native_p2);

					// The same dispatch rule as in D (string, ...): a virtual call for LogToken
					// itself and a nonvirtual call for subclasses.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_d_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "d", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					// The array is copied back before native_p2 is deleted, because the copy reads
					// from that reference.
					if (p2 != null) {
						JNIEnv.CopyArray (native_p2, p2);
					}
					JNIEnv.DeleteLocalRef (native_p1);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}

			/// <summary>
			/// Ties E (string, ...) to Java's e(String, Object[]) and names the handler getter used
			/// when a subclass overrides E.
			/// </summary>
			[Register ("e", "(Ljava/lang/String;[Ljava/lang/Object;)V", "GetE_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void E (string p0, params Java.Lang.Object[] p1)
			{
				if (id_e_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_e_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "e", "(Ljava/lang/String;[Ljava/lang/Object;)V");
				// Each local reference created here is matched by a DeleteLocalRef in the finally
				// block below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewArray (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);

					// On the subclass branch, the method ID is looked up against ThresholdClass on
					// every call instead of being read from the cached field.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_e_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "e", "(Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					if (p1 != null) {
						// Runs only when p1 was not null, mirroring the guard in the native entry
						// points.
						JNIEnv.CopyArray (native_p1, p1);
					}
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Ties the Throwable overload of E to Java's e(Throwable, String, Object[]).
			/// </summary>
			[Register ("e", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V", "GetE_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void E (global::Java.Lang.Throwable p0, string p1, params Java.Lang.Object[] p2)
			{
				if (id_e_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_e_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "e", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V");
				// No reference is created for the Throwable, so only two are deleted in finally.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewArray (p2);
				try {
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (native_p2);

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_e_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "e", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					if (p2 != null) {
						JNIEnv.CopyArray (native_p2, p2);
					}
					JNIEnv.DeleteLocalRef (native_p1);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}

			[Register ("i", "(Ljava/lang/String;[Ljava/lang/Object;)V", "GetI_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void I (string p0, params Java.Lang.Object[] p1)
			{
				// The ID is cached under its own field, so lookups for d, e, v and w do not affect
				// it.
				if (id_i_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_i_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "i", "(Ljava/lang/String;[Ljava/lang/Object;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// For I ("x", a, b), the Java array has length two and holds the handles of a and
				// b.
				IntPtr native_p1 = JNIEnv.NewArray (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);

					// A plain LogToken dispatches virtually. A subclass calls LogToken's Java i
					// directly, so its own override is not entered again.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_i_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "i", "(Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					if (p1 != null) {
						JNIEnv.CopyArray (native_p1, p1);
					}
					JNIEnv.DeleteLocalRef (native_p0);
					// The array reference is deleted only after the copy-back in the lines above
					// has read it.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			[Register ("i", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V", "GetI_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void I (global::Java.Lang.Throwable p0, string p1, params Java.Lang.Object[] p2)
			{
				if (id_i_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_i_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "i", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V");
				// The string and the array become local references. The Throwable is passed by its
				// existing handle.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewArray (p2);
				try {
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (native_p2);

					// Same dispatch choice as in the other overloads, keyed on whether GetType ()
					// equals ThresholdType.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_i_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "i", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					// The array is written back only when one was passed, then released below.
					if (p2 != null) {
						JNIEnv.CopyArray (native_p2, p2);
					}
					JNIEnv.DeleteLocalRef (native_p1);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}

			/// <summary>
			/// Ties V (string, ...) to Java's v(String, Object[]) and to its handler getter.
			/// </summary>
			[Register ("v", "(Ljava/lang/String;[Ljava/lang/Object;)V", "GetV_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void V (string p0, params Java.Lang.Object[] p1)
			{
				// The "v" lookup runs once per process unless the field is reset, which nothing in
				// this class does.
				if (id_v_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_v_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "v", "(Ljava/lang/String;[Ljava/lang/Object;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The array built here is the one read back into p1 after the call.
				IntPtr native_p1 = JNIEnv.NewArray (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);

					// A managed subclass takes the nonvirtual branch to LogToken's Java v.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_v_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "v", "(Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					if (p1 != null) {
						JNIEnv.CopyArray (native_p1, p1);
					}
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Ties the Throwable overload of V to Java's v(Throwable, String, Object[]).
			/// </summary>
			[Register ("v", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V", "GetV_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void V (global::Java.Lang.Throwable p0, string p1, params Java.Lang.Object[] p2)
			{
				if (id_v_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_v_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "v", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V");
				// As in the other Throwable overloads, only two local references are created and
				// later deleted.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewArray (p2);
				try {
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (native_p2);

					// The branch runs the Java v either virtually or nonvirtually on
					// ThresholdClass, by the same rule as D.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_v_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "v", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					if (p2 != null) {
						// Java-side changes to the array's elements reach p2 here.
						JNIEnv.CopyArray (native_p2, p2);
					}
					JNIEnv.DeleteLocalRef (native_p1);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}

			/// <summary>
			/// Ties W (string, ...) to Java's w(String, Object[]) and to its handler getter.
			/// </summary>
			[Register ("w", "(Ljava/lang/String;[Ljava/lang/Object;)V", "GetW_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void W (string p0, params Java.Lang.Object[] p1)
			{
				// Cached like the other IDs. Two threads racing here both store the same value.
				if (id_w_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_w_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "w", "(Ljava/lang/String;[Ljava/lang/Object;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// For W ("x") with no extra arguments, a zero-length Java array is passed.
				IntPtr native_p1 = JNIEnv.NewArray (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);

					// Plain instances dispatch virtually. Subclasses call LogToken's Java w
					// through ThresholdClass.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_w_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "w", "(Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					// The copy-back comes before the deletes, as in every overload.
					if (p1 != null) {
						JNIEnv.CopyArray (native_p1, p1);
					}
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Ties the Throwable overload of W to Java's w(Throwable, String, Object[]).
			/// </summary>
			[Register ("w", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V", "GetW_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_Handler")]
			public virtual unsafe void W (global::Java.Lang.Throwable p0, string p1, params Java.Lang.Object[] p2)
			{
				if (id_w_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ == IntPtr.Zero)
					id_w_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "w", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V");
				// The Throwable is passed by its existing handle, so only these two references are
				// created.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewArray (p2);
				try {
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (native_p2);

					// The last overload uses the same dispatch rule, keeping subclass overrides
					// from being re-entered.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_w_Ljava_lang_Throwable_Ljava_lang_String_arrayLjava_lang_Object_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "w", "(Ljava/lang/Throwable;Ljava/lang/String;[Ljava/lang/Object;)V"), __args);
				} finally {
					// After the write-back, both local references are released, leaving the JNI
					// frame as it was before the call.
					if (p2 != null) {
						JNIEnv.CopyArray (native_p2, p2);
					}
					JNIEnv.DeleteLocalRef (native_p1);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}
		}
	}
}
