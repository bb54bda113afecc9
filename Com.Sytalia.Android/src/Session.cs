/*
 * Wraps the Java class com.sytalia.android.Session for .NET. Protected properties read and write
 * its Java fields through cached field IDs, and the public and protected methods call its Java
 * methods through cached method IDs. Each method call is virtual when the object is an exact
 * Session. When it is a .NET subclass, the call is nonvirtual on the Java Session class, chosen by
 * comparing GetType() with ThresholdType. For each Java method, a static Get...Handler builds once
 * a delegate to an n_ method. That method turns JNI handles into .NET objects and calls the .NET
 * member, so Java calls on a subclass's Java peer reach .NET overrides.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Sytalia.Android {

	/// <summary>
	/// <para>Represents an SytaLia session that clients can connect to.</para>
	/// </summary>
	/// <remarks>
	///   <para>Represents an SytaLia session that clients can connect to.</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/sytalia/android/Session", DoNotGenerateAcw=true)]
	public partial class Session : global::Java.Lang.Object {

		/// <summary>
		/// Field ID for the Java field activePublishers. Zero means it is not resolved yet. It is
		/// looked up on first use and kept for the rest of the process, since a JNI field ID stays
		/// valid while its class is loaded.
		/// </summary>
		static IntPtr activePublishers_jfieldId;

		/// <summary>
		/// Reads and writes the Java field on every access; only the field ID is cached on the .NET
		/// side. The Java type is java.util.Set, while the .NET type is the looser ICollection.
		/// </summary>
		[global::Android.Runtime.Register ("activePublishers")]
		protected global::System.Collections.ICollection ActivePublishers {
			// The getter returns a JavaSet over the Java set object itself. It is a view backed by
			// Java, not a .NET copy of the elements, so changes made through it act on the set the
			// field refers to.
			get {
				// Resolved against class_ref, the Java Session class itself, so the lookup also
				// works when this object is a .NET subclass.
				if (activePublishers_jfieldId == IntPtr.Zero)
					activePublishers_jfieldId = JNIEnv.GetFieldID (class_ref, "activePublishers", "Ljava/util/Set;");
				// GetObjectField yields a new local reference, or zero when the Java field holds
				// null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, activePublishers_jfieldId);
				// TransferLocalRef hands the local reference to the returned wrapper, which
				// releases it. Deleting it here as well would free it twice.
				return global::Android.Runtime.JavaSet.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter converts value to a Java set and points the field at it. The field no
			// longer refers to whatever set it held before.
			set {
				// Each accessor checks the ID on its own, so a set that happens before any get
				// still resolves the field first.
				if (activePublishers_jfieldId == IntPtr.Zero)
					activePublishers_jfieldId = JNIEnv.GetFieldID (class_ref, "activePublishers", "Ljava/util/Set;");
				// A fresh local reference, owned by this setter until the finally block.
				IntPtr native_value = global::Android.Runtime.JavaSet.ToLocalJniHandle (value);
			// The try begins only after the local reference exists, so a failure while converting
			// leaves nothing to delete.
			try {
				// The Java field keeps its own reference to the set, so the local one can go once
				// this call returns.
				JNIEnv.SetField (Handle, activePublishers_jfieldId, native_value);
			} finally {
				// Freed in finally so a failing SetField still releases it. Many sets within one
				// native call would otherwise fill the local reference table.
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached apart from the other field IDs; each property resolves only its own field, on its
		/// first get or set.
		/// </summary>
		static IntPtr activeStreams_jfieldId;

		/// <summary>
		/// Same shape as ActivePublishers, for the activeStreams field, which is also declared as
		/// java.util.Set.
		/// </summary>
		[global::Android.Runtime.Register ("activeStreams")]
		protected global::System.Collections.ICollection ActiveStreams {
			// Every read goes to Java. If the Java side has put another set into the field since
			// the last read, that set is what comes back.
			get {
				// Shared by getter and setter: whichever runs first resolves
				// activeStreams_jfieldId for both.
				if (activeStreams_jfieldId == IntPtr.Zero)
					activeStreams_jfieldId = JNIEnv.GetFieldID (class_ref, "activeStreams", "Ljava/util/Set;");
				// Same ownership rule as ActivePublishers: the wrapper takes over the local
				// reference.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, activeStreams_jfieldId);
				return global::Android.Runtime.JavaSet.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (activeStreams_jfieldId == IntPtr.Zero)
					activeStreams_jfieldId = JNIEnv.GetFieldID (class_ref, "activeStreams", "Ljava/util/Set;");
				// Converts the ICollection to a Java set, matching the field's declared type
				// java.util.Set.
				IntPtr native_value = global::Android.Runtime.JavaSet.ToLocalJniHandle (value);
			try {
				// SetField writes into the Java object behind Handle. Any other .NET wrapper of
				// the same Java Session sees the new set on its next read, since reads are never
				// cached.
				JNIEnv.SetField (Handle, activeStreams_jfieldId, native_value);
			} finally {
				// Released even when SetField throws.
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached ID for activeSubscribers, declared in Java as
		/// java.util.concurrent.ConcurrentHashMap.
		/// </summary>
		static IntPtr activeSubscribers_jfieldId;

		/// <summary>
		/// Exposed as the bound ConcurrentHashMap type, so no collection conversion happens in
		/// either direction.
		/// </summary>
		[global::Android.Runtime.Register ("activeSubscribers")]
		protected global::Java.Util.Concurrent.ConcurrentHashMap ActiveSubscribers {
			// Returns the bound ConcurrentHashMap wrapper, so map operations on it run against the
			// Java map the field holds.
			get {
				// The signature string must match the Java field's declared type exactly, or
				// GetFieldID cannot find the field.
				if (activeSubscribers_jfieldId == IntPtr.Zero)
					activeSubscribers_jfieldId = JNIEnv.GetFieldID (class_ref, "activeSubscribers", "Ljava/util/concurrent/ConcurrentHashMap;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, activeSubscribers_jfieldId);
				// GetObject returns the .NET peer for the Java map and takes over the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.ConcurrentHashMap> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The field is pointed at value's own Java object. No copy of the map is made on this
			// path, unlike the set properties, which go through JavaSet conversion.
			set {
				if (activeSubscribers_jfieldId == IntPtr.Zero)
					activeSubscribers_jfieldId = JNIEnv.GetFieldID (class_ref, "activeSubscribers", "Ljava/util/concurrent/ConcurrentHashMap;");
				// Plain ToLocalJniHandle rather than the JavaSet helper, because the value is
				// already a Java object wrapper.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, activeSubscribers_jfieldId, native_value);
			} finally {
				// Only this setter's local reference is deleted. The map stays reachable through
				// the Java field.
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached ID for apiKey, a java.lang.String field.
		/// </summary>
		static IntPtr apiKey_jfieldId;

		/// <summary>
		/// Exposes the Java String field as a .NET string. Each direction converts between a Java
		/// string and a .NET string, so the two sides never share one object.
		/// </summary>
		[global::Android.Runtime.Register ("apiKey")]
		protected string ApiKey {
			// Each read converts the current Java value, so a change made in Java is seen on the
			// next get.
			get {
				// Resolved against class_ref with the String signature, then kept for both
				// accessors.
				if (apiKey_jfieldId == IntPtr.Zero)
					apiKey_jfieldId = JNIEnv.GetFieldID (class_ref, "apiKey", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, apiKey_jfieldId);
				// GetString converts the Java string to a .NET string and releases the local
				// reference it was given.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Each write builds a new Java string from value and stores it. The Java object keeps
			// no link to the .NET string that was passed in.
			set {
				if (apiKey_jfieldId == IntPtr.Zero)
					apiKey_jfieldId = JNIEnv.GetFieldID (class_ref, "apiKey", "Ljava/lang/String;");
				// NewString builds a Java string from the .NET value. Its local reference is
				// deleted once the field holds the string.
				IntPtr native_value = JNIEnv.NewString (value);
			try {
				JNIEnv.SetField (Handle, apiKey_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached ID for archiveListener, typed as the Java interface Session$ArchiveListener.
		/// </summary>
		static IntPtr archiveListener_jfieldId;

		/// <summary>
		/// Reads and writes the archiveListener field itself. Unlike SetArchiveListener, it runs no
		/// Java method.
		/// </summary>
		[global::Android.Runtime.Register ("archiveListener")]
		protected global::Com.Sytalia.Android.Session.IArchiveListener ArchiveListener {
			// GetObject first looks for an existing .NET peer. A .NET listener stored earlier
			// therefore comes back as that same .NET object, not as a new wrapper.
			get {
				if (archiveListener_jfieldId == IntPtr.Zero)
					archiveListener_jfieldId = JNIEnv.GetFieldID (class_ref, "archiveListener", "Lcom/sytalia/android/Session$ArchiveListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, archiveListener_jfieldId);
				// A Java listener with no .NET peer is wrapped in IArchiveListenerInvoker, the
				// type named in the Register attribute of IArchiveListener.
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IArchiveListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writing here replaces the listener in the field without calling setArchiveListener,
			// so nothing in that Java method runs.
			set {
				if (archiveListener_jfieldId == IntPtr.Zero)
					archiveListener_jfieldId = JNIEnv.GetFieldID (class_ref, "archiveListener", "Lcom/sytalia/android/Session$ArchiveListener;");
				// For a .NET implementation this is the handle of its Java peer, so Java callbacks
				// reach the .NET object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				// SetField stores the handle of the listener's Java object. That reference keeps
				// the object reachable from the Java Session.
				JNIEnv.SetField (Handle, archiveListener_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached ID for the boolean field connectionEventsSuppressed, signature "Z".
		/// </summary>
		static IntPtr connectionEventsSuppressed_jfieldId;

		/// <summary>
		/// Shares its name with Builder.ConnectionEventsSuppressed. This one is the boolean field
		/// of Session itself, not a builder method.
		/// </summary>
		[global::Android.Runtime.Register ("connectionEventsSuppressed")]
		protected bool ConnectionEventsSuppressed {
			get {
				if (connectionEventsSuppressed_jfieldId == IntPtr.Zero)
					connectionEventsSuppressed_jfieldId = JNIEnv.GetFieldID (class_ref, "connectionEventsSuppressed", "Z");
				// A primitive field: no reference is created, so neither accessor has anything to
				// free.
				return JNIEnv.GetBooleanField (Handle, connectionEventsSuppressed_jfieldId);
			}
			// The value is written straight into the Java field. No Java method runs, so nothing
			// on the Java side is told of the change.
			set {
				if (connectionEventsSuppressed_jfieldId == IntPtr.Zero)
					connectionEventsSuppressed_jfieldId = JNIEnv.GetFieldID (class_ref, "connectionEventsSuppressed", "Z");
				JNIEnv.SetField (Handle, connectionEventsSuppressed_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached ID for the connectionListener field, resolved by whichever accessor runs first.
		/// </summary>
		static IntPtr connectionListener_jfieldId;

		/// <summary>
		/// Writes the Java field directly. SetConnectionListener is a separate call path and is not
		/// used here.
		/// </summary>
		[global::Android.Runtime.Register ("connectionListener")]
		protected global::Com.Sytalia.Android.Session.IConnectionListener ConnectionListener {
			// Reads whatever listener the Java field holds now, whether it was set from Java or
			// through this property.
			get {
				if (connectionListener_jfieldId == IntPtr.Zero)
					connectionListener_jfieldId = JNIEnv.GetFieldID (class_ref, "connectionListener", "Lcom/sytalia/android/Session$ConnectionListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, connectionListener_jfieldId);
				// Wrapped in IConnectionListenerInvoker when the Java object has no .NET peer.
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IConnectionListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// value's handle goes straight into connectionListener, and its local reference is
			// released in finally.
			set {
				if (connectionListener_jfieldId == IntPtr.Zero)
					connectionListener_jfieldId = JNIEnv.GetFieldID (class_ref, "connectionListener", "Lcom/sytalia/android/Session$ConnectionListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, connectionListener_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached ID for reconnectionListener, typed as Session$ReconnectionListener.
		/// </summary>
		static IntPtr reconnectionListener_jfieldId;

		/// <summary>
		/// Same shape as ConnectionListener, for the Session$ReconnectionListener field.
		/// </summary>
		[global::Android.Runtime.Register ("reconnectionListener")]
		protected global::Com.Sytalia.Android.Session.IReconnectionListener ReconnectionListener {
			// Wraps the stored listener in IReconnectionListenerInvoker when the Java object has
			// no .NET peer, and otherwise returns the peer.
			get {
				if (reconnectionListener_jfieldId == IntPtr.Zero)
					reconnectionListener_jfieldId = JNIEnv.GetFieldID (class_ref, "reconnectionListener", "Lcom/sytalia/android/Session$ReconnectionListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, reconnectionListener_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IReconnectionListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes the handle of value into the field, then releases the local reference, even
			// if SetField throws.
			set {
				if (reconnectionListener_jfieldId == IntPtr.Zero)
					reconnectionListener_jfieldId = JNIEnv.GetFieldID (class_ref, "reconnectionListener", "Lcom/sytalia/android/Session$ReconnectionListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, reconnectionListener_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached ID for sessionListener, typed as Session$SessionListener.
		/// </summary>
		static IntPtr sessionListener_jfieldId;

		/// <summary>
		/// Protected like the fields above, so only Session and its subclasses can replace the
		/// listener this way.
		/// </summary>
		[global::Android.Runtime.Register ("sessionListener")]
		protected global::Com.Sytalia.Android.Session.ISessionListener SessionListener {
			// Returns the current sessionListener, wrapped in ISessionListenerInvoker when it has
			// no .NET peer.
			get {
				if (sessionListener_jfieldId == IntPtr.Zero)
					sessionListener_jfieldId = JNIEnv.GetFieldID (class_ref, "sessionListener", "Lcom/sytalia/android/Session$SessionListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, sessionListener_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes only the Java field. SetSessionListener, and the events built on it, are a
			// separate path that this setter does not touch.
			set {
				if (sessionListener_jfieldId == IntPtr.Zero)
					sessionListener_jfieldId = JNIEnv.GetFieldID (class_ref, "sessionListener", "Lcom/sytalia/android/Session$SessionListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, sessionListener_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached ID for signalListener, typed as Session$SignalListener.
		/// </summary>
		static IntPtr signalListener_jfieldId;

		/// <summary>
		/// Field for the Java Session$SignalListener; the value must implement that interface.
		/// </summary>
		[global::Android.Runtime.Register ("signalListener")]
		protected global::Com.Sytalia.Android.Session.ISignalListener SignalListener {
			// A Java listener without a .NET peer is wrapped in ISignalListenerInvoker.
			get {
				if (signalListener_jfieldId == IntPtr.Zero)
					signalListener_jfieldId = JNIEnv.GetFieldID (class_ref, "signalListener", "Lcom/sytalia/android/Session$SignalListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, signalListener_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISignalListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Same write pattern as the other listener fields: the handle goes into the field and
			// the local reference is freed in finally.
			set {
				if (signalListener_jfieldId == IntPtr.Zero)
					signalListener_jfieldId = JNIEnv.GetFieldID (class_ref, "signalListener", "Lcom/sytalia/android/Session$SignalListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, signalListener_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		/// <summary>
		/// Cached ID for streamPropertiesListener.
		/// </summary>
		static IntPtr streamPropertiesListener_jfieldId;

		/// <summary>
		/// Field for the Java Session$StreamPropertiesListener; the object set here has to
		/// implement that Java interface.
		/// </summary>
		[global::Android.Runtime.Register ("streamPropertiesListener")]
		protected global::Com.Sytalia.Android.Session.IStreamPropertiesListener StreamPropertiesListener {
			// A Java listener without a .NET peer is wrapped in IStreamPropertiesListenerInvoker.
			get {
				if (streamPropertiesListener_jfieldId == IntPtr.Zero)
					streamPropertiesListener_jfieldId = JNIEnv.GetFieldID (class_ref, "streamPropertiesListener", "Lcom/sytalia/android/Session$StreamPropertiesListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, streamPropertiesListener_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IStreamPropertiesListener> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The local reference made for value is released in finally, once the field holds the
			// listener.
			set {
				if (streamPropertiesListener_jfieldId == IntPtr.Zero)
					streamPropertiesListener_jfieldId = JNIEnv.GetFieldID (class_ref, "streamPropertiesListener", "Lcom/sytalia/android/Session$StreamPropertiesListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, streamPropertiesListener_jfieldId, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}
		/// <summary>
		/// Global class reference, filled on first access by FindClass through the ref argument and
		/// reused afterwards. new hides the base Java.Lang.Object members of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// All field and method IDs in this class are resolved against this class, never against
		/// the runtime class of a subclass instance.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/sytalia/android/Session", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class used for the nonvirtual calls below when this object is a .NET subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			// Only the nonvirtual branches use this, when GetType() is a .NET subclass of Session.
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every wrapper, to tell an exact Session from a .NET subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Session); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java Session that already exists, for example one returned
		/// by Builder.Build or passed to a listener callback. transfer states whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected Session (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor IDs, one per Java constructor signature. Each starts at zero until resolved.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ZLcom_sytalia_android_Session_SessionOptions_;
		/// <summary>
		/// Constructor ID for the signature with Context, two strings and SessionOptions, which
		/// lacks the boolean of the signature above.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Session_SessionOptions_;
		/// <summary>
		/// Constructor ID for the signature with Context, two strings and a SessionOptionsProvider.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Session_SessionOptionsProvider_;
		/// <summary>
		/// Constructor ID for the signature with only the Context and two strings.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Kept in a static field so the delegate is built once and stays reachable while Java
		/// holds a pointer to it. A collected delegate would leave Java calling into freed code.
		/// </summary>
		static Delegate cb_getConnection;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on Connection. No .NET code calls it, which
		/// is why warning 0169 is disabled around it.
		/// </summary>
		static Delegate GetGetConnectionHandler ()
		{
			// The first request builds the delegate around n_GetConnection. Later requests return
			// the stored one.
			if (cb_getConnection == null)
				cb_getConnection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnection);
			return cb_getConnection;
		}

		/// <summary>
		/// Reached when Java calls getConnection on an object whose class is a .NET subclass of
		/// Session, so that a .NET override of Connection runs.
		/// </summary>
		static IntPtr n_GetConnection (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: Java owns native__this for the duration of the call, so the wrapper
			// must not release it.
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The new local reference is returned to Java, which takes it over.
			return JNIEnv.ToLocalJniHandle (__this.Connection);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getConnection, used only on the exact-type path.
		/// </summary>
		static IntPtr id_getConnection;
		/// <summary>
		/// Read-only. Only the method ID is cached, so each read calls Java getConnection and wraps
		/// what it returns.
		/// </summary>
		public virtual global::Com.Sytalia.Android.Connection Connection {
			// Register sits on the getter because the Java member is the method getConnection. It
			// names GetGetConnectionHandler as the handler to use for .NET subclasses.
			[Register ("getConnection", "()Lcom/sytalia/android/Connection;", "GetGetConnectionHandler")]
			get {
				if (id_getConnection == IntPtr.Zero)
					id_getConnection = JNIEnv.GetMethodID (class_ref, "getConnection", "()Lcom/sytalia/android/Connection;");
				try {

					// For an exact Session this is an ordinary virtual call, so Java-side
					// overrides apply. For a .NET subclass the call is nonvirtual on the Java
					// Session class. A virtual call would reach the subclass's Java peer, come
					// back into the .NET override, and recurse when that override calls base. This
					// branch looks up the method ID on every call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (JNIEnv.CallObjectMethod  (Handle, id_getConnection), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnection", "()Lcom/sytalia/android/Connection;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for getSessionId, kept alive for the same reason as cb_getConnection.
		/// </summary>
		static Delegate cb_getSessionId;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_GetSessionId on first request, as GetGetConnectionHandler does
		/// for getConnection.
		/// </summary>
		static Delegate GetGetSessionIdHandler ()
		{
			if (cb_getSessionId == null)
				cb_getSessionId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSessionId);
			return cb_getSessionId;
		}

		/// <summary>
		/// Entered when Java calls getSessionId on a .NET subclass, so an override of SessionId
		/// supplies the string.
		/// </summary>
		static IntPtr n_GetSessionId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed result into a Java string; Java takes over its local
			// reference.
			return JNIEnv.NewString (__this.SessionId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getSessionId, resolved on first read.
		/// </summary>
		static IntPtr id_getSessionId;
		/// <summary>
		/// Read-only. Each read calls Java getSessionId and converts the Java string it returns
		/// into a .NET string.
		/// </summary>
		public virtual string SessionId {
			// Registered on the getter with the Java name getSessionId and a signature that
			// returns String.
			[Register ("getSessionId", "()Ljava/lang/String;", "GetGetSessionIdHandler")]
			get {
				if (id_getSessionId == IntPtr.Zero)
					id_getSessionId = JNIEnv.GetMethodID (class_ref, "getSessionId", "()Ljava/lang/String;");
				try {

					// The local reference from the call is released by GetString after conversion.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSessionId), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSessionId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate for connect(String), used when Java calls connect on a .NET subclass.
		/// </summary>
		static Delegate cb_connect_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the connect(String) delegate once. Action&lt;IntPtr, IntPtr, IntPtr&gt; carries
		/// the environment, the receiver and the one string handle.
		/// </summary>
		static Delegate GetConnect_Ljava_lang_String_Handler ()
		{
			if (cb_connect_Ljava_lang_String_ == null)
				cb_connect_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Connect_Ljava_lang_String_);
			return cb_connect_Ljava_lang_String_;
		}

		/// <summary>
		/// Reached when Java calls connect on a .NET subclass. The string is converted before the
		/// override runs.
		/// </summary>
		static void n_Connect_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is only read here; Java keeps ownership of native_p0.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Connect (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for connect(String), resolved on the first call.
		/// </summary>
		static IntPtr id_connect_Ljava_lang_String_;
		/// <summary>
		/// The one string argument is sent as a new Java string, and its local reference is freed
		/// after the call.
		/// </summary>
		[Register ("connect", "(Ljava/lang/String;)V", "GetConnect_Ljava_lang_String_Handler")]
		public virtual unsafe void Connect (string p0)
		{
			if (id_connect_Ljava_lang_String_ == IntPtr.Zero)
				id_connect_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "connect", "(Ljava/lang/String;)V");
			// Created before the try, so the finally block deletes exactly the reference made
			// here.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One slot, holding the Java string reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				// Same dispatch rule as Connection. The subclass branch repeats its method ID
				// lookup on every call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_connect_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "connect", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Runs on both branches, and also when the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for disconnect(), kept in a static field once built.
		/// </summary>
		static Delegate cb_disconnect;
#pragma warning disable 0169
		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Disconnect);
			return cb_disconnect;
		}

		/// <summary>
		/// Java-to-.NET entry for disconnect on a .NET subclass.
		/// </summary>
		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls Disconnect through .NET virtual dispatch, so a subclass override runs.
			__this.Disconnect ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for disconnect(), signature ()V.
		/// </summary>
		static IntPtr id_disconnect;
		/// <summary>
		/// With no arguments there is no JValue array and no string to convert or free.
		/// </summary>
		[Register ("disconnect", "()V", "GetDisconnectHandler")]
		public virtual void Disconnect ()
		{
			if (id_disconnect == IntPtr.Zero)
				id_disconnect = JNIEnv.GetMethodID (class_ref, "disconnect", "()V");
			try {

				// Void call: no reference comes back, so nothing needs wrapping or freeing.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_disconnect);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disconnect", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for getCapabilities, built on first request.
		/// </summary>
		static Delegate cb_getCapabilities;
#pragma warning disable 0169
		static Delegate GetGetCapabilitiesHandler ()
		{
			if (cb_getCapabilities == null)
				cb_getCapabilities = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCapabilities);
			return cb_getCapabilities;
		}

		/// <summary>
		/// Returns the managed result to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetCapabilities (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetCapabilities ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getCapabilities, whose Java return type is Session$Capabilities.
		/// </summary>
		static IntPtr id_getCapabilities;
		/// <summary>
		/// Each call asks Java again. No Capabilities object is kept on the .NET side.
		/// </summary>
		[Register ("getCapabilities", "()Lcom/sytalia/android/Session$Capabilities;", "GetGetCapabilitiesHandler")]
		public virtual global::Com.Sytalia.Android.Session.Capabilities GetCapabilities ()
		{
			if (id_getCapabilities == IntPtr.Zero)
				id_getCapabilities = JNIEnv.GetMethodID (class_ref, "getCapabilities", "()Lcom/sytalia/android/Session$Capabilities;");
			try {

				// The returned Capabilities wrapper takes over the local reference from the call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.Capabilities> (JNIEnv.CallObjectMethod  (Handle, id_getCapabilities), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.Capabilities> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCapabilities", "()Lcom/sytalia/android/Session$Capabilities;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the two-string onArchiveStarted on Session itself. This is not the
		/// three-argument form in the archive listener interface, which also takes the Session.
		/// </summary>
		static Delegate cb_onArchiveStarted_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnArchiveStarted_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onArchiveStarted_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onArchiveStarted_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnArchiveStarted_Ljava_lang_String_Ljava_lang_String_);
			return cb_onArchiveStarted_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Two Java strings arrive. Both are read without taking ownership and passed on in the
		/// order received.
		/// </summary>
		static void n_OnArchiveStarted_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the protected virtual OnArchiveStarted, so a .NET override receives both
			// strings.
			__this.OnArchiveStarted (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onArchiveStarted(String, String).
		/// </summary>
		static IntPtr id_onArchiveStarted_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Protected, so only Session and its subclasses can call it. An override that calls base
		/// reaches the Java method.
		/// </summary>
		[Register ("onArchiveStarted", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnArchiveStarted_Ljava_lang_String_Ljava_lang_String_Handler")]
		protected virtual unsafe void OnArchiveStarted (string p0, string p1)
		{
			if (id_onArchiveStarted_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_onArchiveStarted_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onArchiveStarted", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Both strings are converted before the try, so the finally block always has both
			// references to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Two slots: the Java strings in signature order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onArchiveStarted_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onArchiveStarted", "(Ljava/lang/String;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate for onArchiveStopped(String), built on first request.
		/// </summary>
		static Delegate cb_onArchiveStopped_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnArchiveStopped_Ljava_lang_String_Handler ()
		{
			if (cb_onArchiveStopped_Ljava_lang_String_ == null)
				cb_onArchiveStopped_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnArchiveStopped_Ljava_lang_String_);
			return cb_onArchiveStopped_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-.NET entry for onArchiveStopped. The one string is read without taking
		/// ownership.
		/// </summary>
		static void n_OnArchiveStopped_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnArchiveStopped (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onArchiveStopped(String).
		/// </summary>
		static IntPtr id_onArchiveStopped_Ljava_lang_String_;
		/// <summary>
		/// One string argument, converted and freed like the two in OnArchiveStarted.
		/// </summary>
		[Register ("onArchiveStopped", "(Ljava/lang/String;)V", "GetOnArchiveStopped_Ljava_lang_String_Handler")]
		protected virtual unsafe void OnArchiveStopped (string p0)
		{
			if (id_onArchiveStopped_Ljava_lang_String_ == IntPtr.Zero)
				id_onArchiveStopped_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onArchiveStopped", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onArchiveStopped_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onArchiveStopped", "(Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for onConnected(). Action&lt;IntPtr, IntPtr&gt; carries just the environment
		/// and the receiver.
		/// </summary>
		static Delegate cb_onConnected;
#pragma warning disable 0169
		static Delegate GetOnConnectedHandler ()
		{
			if (cb_onConnected == null)
				cb_onConnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnConnected);
			return cb_onConnected;
		}

		/// <summary>
		/// Java calls this when onConnected runs on a .NET subclass, letting a .NET override react.
		/// </summary>
		static void n_OnConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnConnected ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onConnected(), resolved on the first call.
		/// </summary>
		static IntPtr id_onConnected;
		/// <summary>
		/// Protected, overridable callback. An override that calls base reaches the Java
		/// implementation through the nonvirtual branch, instead of looping back into itself.
		/// </summary>
		[Register ("onConnected", "()V", "GetOnConnectedHandler")]
		protected virtual void OnConnected ()
		{
			if (id_onConnected == IntPtr.Zero)
				id_onConnected = JNIEnv.GetMethodID (class_ref, "onConnected", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onConnected);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onConnected", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onConnectionCreated(Connection).
		/// </summary>
		static Delegate cb_onConnectionCreated_Lcom_sytalia_android_Connection_;
#pragma warning disable 0169
		static Delegate GetOnConnectionCreated_Lcom_sytalia_android_Connection_Handler ()
		{
			if (cb_onConnectionCreated_Lcom_sytalia_android_Connection_ == null)
				cb_onConnectionCreated_Lcom_sytalia_android_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnectionCreated_Lcom_sytalia_android_Connection_);
			return cb_onConnectionCreated_Lcom_sytalia_android_Connection_;
		}

		/// <summary>
		/// Entered when Java calls onConnectionCreated on a .NET subclass. The Connection is
		/// wrapped before the override runs.
		/// </summary>
		static void n_OnConnectionCreated_Lcom_sytalia_android_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Connection argument stays owned by Java for the duration of the callback, hence
			// DoNotTransfer.
			global::Com.Sytalia.Android.Connection p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConnectionCreated (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onConnectionCreated(Connection).
		/// </summary>
		static IntPtr id_onConnectionCreated_Lcom_sytalia_android_Connection_;
		/// <summary>
		/// The Connection goes to Java by its existing handle. No local reference is made, so the
		/// finally block is empty.
		/// </summary>
		[Register ("onConnectionCreated", "(Lcom/sytalia/android/Connection;)V", "GetOnConnectionCreated_Lcom_sytalia_android_Connection_Handler")]
		protected virtual unsafe void OnConnectionCreated (global::Com.Sytalia.Android.Connection p0)
		{
			if (id_onConnectionCreated_Lcom_sytalia_android_Connection_ == IntPtr.Zero)
				id_onConnectionCreated_Lcom_sytalia_android_Connection_ = JNIEnv.GetMethodID (class_ref, "onConnectionCreated", "(Lcom/sytalia/android/Connection;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onConnectionCreated_Lcom_sytalia_android_Connection_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onConnectionCreated", "(Lcom/sytalia/android/Connection;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onConnectionDestroyed(Connection).
		/// </summary>
		static Delegate cb_onConnectionDestroyed_Lcom_sytalia_android_Connection_;
#pragma warning disable 0169
		static Delegate GetOnConnectionDestroyed_Lcom_sytalia_android_Connection_Handler ()
		{
			if (cb_onConnectionDestroyed_Lcom_sytalia_android_Connection_ == null)
				cb_onConnectionDestroyed_Lcom_sytalia_android_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnectionDestroyed_Lcom_sytalia_android_Connection_);
			return cb_onConnectionDestroyed_Lcom_sytalia_android_Connection_;
		}

		/// <summary>
		/// Entry for onConnectionDestroyed on a .NET subclass.
		/// </summary>
		static void n_OnConnectionDestroyed_Lcom_sytalia_android_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same ownership rule as onConnectionCreated.
			global::Com.Sytalia.Android.Connection p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConnectionDestroyed (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onConnectionDestroyed_Lcom_sytalia_android_Connection_;
		/// <summary>
		/// Same argument handling as OnConnectionCreated: one Connection passed by handle and
		/// nothing to free.
		/// </summary>
		[Register ("onConnectionDestroyed", "(Lcom/sytalia/android/Connection;)V", "GetOnConnectionDestroyed_Lcom_sytalia_android_Connection_Handler")]
		protected virtual unsafe void OnConnectionDestroyed (global::Com.Sytalia.Android.Connection p0)
		{
			if (id_onConnectionDestroyed_Lcom_sytalia_android_Connection_ == IntPtr.Zero)
				id_onConnectionDestroyed_Lcom_sytalia_android_Connection_ = JNIEnv.GetMethodID (class_ref, "onConnectionDestroyed", "(Lcom/sytalia/android/Connection;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onConnectionDestroyed_Lcom_sytalia_android_Connection_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onConnectionDestroyed", "(Lcom/sytalia/android/Connection;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onDisconnected().
		/// </summary>
		static Delegate cb_onDisconnected;
#pragma warning disable 0169
		static Delegate GetOnDisconnectedHandler ()
		{
			if (cb_onDisconnected == null)
				cb_onDisconnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDisconnected);
			return cb_onDisconnected;
		}

		/// <summary>
		/// Forwards Java's onDisconnected to the .NET OnDisconnected, so a subclass override runs.
		/// </summary>
		static void n_OnDisconnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDisconnected ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onDisconnected().
		/// </summary>
		static IntPtr id_onDisconnected;
		/// <summary>
		/// Protected callback wrapper, dispatched like OnConnected.
		/// </summary>
		[Register ("onDisconnected", "()V", "GetOnDisconnectedHandler")]
		protected virtual void OnDisconnected ()
		{
			if (id_onDisconnected == IntPtr.Zero)
				id_onDisconnected = JNIEnv.GetMethodID (class_ref, "onDisconnected", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onDisconnected);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDisconnected", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onError(SytaliaError).
		/// </summary>
		static Delegate cb_onError_Lcom_sytalia_android_SytaliaError_;
#pragma warning disable 0169
		static Delegate GetOnError_Lcom_sytalia_android_SytaliaError_Handler ()
		{
			if (cb_onError_Lcom_sytalia_android_SytaliaError_ == null)
				cb_onError_Lcom_sytalia_android_SytaliaError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_sytalia_android_SytaliaError_);
			return cb_onError_Lcom_sytalia_android_SytaliaError_;
		}

		/// <summary>
		/// Entry for onError on a .NET subclass. The error is wrapped as a SytaliaError before the
		/// override runs.
		/// </summary>
		static void n_OnError_Lcom_sytalia_android_SytaliaError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The SytaliaError argument is wrapped without taking ownership of the Java reference.
			global::Com.Sytalia.Android.SytaliaError p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SytaliaError> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onError(SytaliaError).
		/// </summary>
		static IntPtr id_onError_Lcom_sytalia_android_SytaliaError_;
		/// <summary>
		/// The error object is passed by its handle. Nothing is allocated, so nothing is freed.
		/// </summary>
		[Register ("onError", "(Lcom/sytalia/android/SytaliaError;)V", "GetOnError_Lcom_sytalia_android_SytaliaError_Handler")]
		protected virtual unsafe void OnError (global::Com.Sytalia.Android.SytaliaError p0)
		{
			if (id_onError_Lcom_sytalia_android_SytaliaError_ == IntPtr.Zero)
				id_onError_Lcom_sytalia_android_SytaliaError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/sytalia/android/SytaliaError;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_sytalia_android_SytaliaError_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onError", "(Lcom/sytalia/android/SytaliaError;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onPause().
		/// </summary>
		static Delegate cb_onPause;
#pragma warning disable 0169
		static Delegate GetOnPauseHandler ()
		{
			if (cb_onPause == null)
				cb_onPause = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnPause);
			return cb_onPause;
		}

		/// <summary>
		/// Java calls this when onPause runs on the Java peer of a .NET subclass.
		/// </summary>
		static void n_OnPause (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnPause ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onPause().
		/// </summary>
		static IntPtr id_onPause;
		/// <summary>
		/// Public, unlike the On* callbacks around it, but dispatched the same way.
		/// </summary>
		[Register ("onPause", "()V", "GetOnPauseHandler")]
		public virtual void OnPause ()
		{
			if (id_onPause == IntPtr.Zero)
				id_onPause = JNIEnv.GetMethodID (class_ref, "onPause", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onPause);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPause", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onReconnected().
		/// </summary>
		static Delegate cb_onReconnected;
#pragma warning disable 0169
		static Delegate GetOnReconnectedHandler ()
		{
			if (cb_onReconnected == null)
				cb_onReconnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnReconnected);
			return cb_onReconnected;
		}

		/// <summary>
		/// Forwards onReconnected from Java to the .NET method, which a subclass may override.
		/// </summary>
		static void n_OnReconnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnReconnected ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onReconnected().
		/// </summary>
		static IntPtr id_onReconnected;
		/// <summary>
		/// Overridable in a .NET subclass; calls to base go to the Java method nonvirtually.
		/// </summary>
		[Register ("onReconnected", "()V", "GetOnReconnectedHandler")]
		protected virtual void OnReconnected ()
		{
			if (id_onReconnected == IntPtr.Zero)
				id_onReconnected = JNIEnv.GetMethodID (class_ref, "onReconnected", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onReconnected);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onReconnected", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onReconnecting().
		/// </summary>
		static Delegate cb_onReconnecting;
#pragma warning disable 0169
		static Delegate GetOnReconnectingHandler ()
		{
			if (cb_onReconnecting == null)
				cb_onReconnecting = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnReconnecting);
			return cb_onReconnecting;
		}

		/// <summary>
		/// Forwards onReconnecting from Java to the .NET method.
		/// </summary>
		static void n_OnReconnecting (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnReconnecting ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onReconnecting().
		/// </summary>
		static IntPtr id_onReconnecting;
		/// <summary>
		/// Same dispatch as OnReconnected.
		/// </summary>
		[Register ("onReconnecting", "()V", "GetOnReconnectingHandler")]
		protected virtual void OnReconnecting ()
		{
			if (id_onReconnecting == IntPtr.Zero)
				id_onReconnecting = JNIEnv.GetMethodID (class_ref, "onReconnecting", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onReconnecting);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onReconnecting", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onResume().
		/// </summary>
		static Delegate cb_onResume;
#pragma warning disable 0169
		static Delegate GetOnResumeHandler ()
		{
			if (cb_onResume == null)
				cb_onResume = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnResume);
			return cb_onResume;
		}

		/// <summary>
		/// Forwards onResume from Java to the .NET OnResume.
		/// </summary>
		static void n_OnResume (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnResume ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onResume().
		/// </summary>
		static IntPtr id_onResume;
		/// <summary>
		/// Public counterpart of OnPause, with the same dispatch.
		/// </summary>
		[Register ("onResume", "()V", "GetOnResumeHandler")]
		public virtual void OnResume ()
		{
			if (id_onResume == IntPtr.Zero)
				id_onResume = JNIEnv.GetMethodID (class_ref, "onResume", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onResume);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onResume", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onSignalReceived on Session itself. Its Action has five IntPtr inputs:
		/// environment, receiver, two strings and the Connection.
		/// </summary>
		static Delegate cb_onSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_;
#pragma warning disable 0169
		static Delegate GetOnSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Handler ()
		{
			if (cb_onSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ == null)
				cb_onSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_);
			return cb_onSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_;
		}

		/// <summary>
		/// Arguments arrive as two strings followed by the sending Connection, and are forwarded in
		/// that order.
		/// </summary>
		static void n_OnSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Connection p2 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnSignalReceived (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onSignalReceived(String, String, Connection).
		/// </summary>
		static IntPtr id_onSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_;
		/// <summary>
		/// The two strings become Java strings that are freed in finally. The Connection is passed
		/// by handle and is not freed.
		/// </summary>
		[Register ("onSignalReceived", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;)V", "GetOnSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Handler")]
		protected virtual unsafe void OnSignalReceived (string p0, string p1, global::Com.Sytalia.Android.Connection p2)
		{
			if (id_onSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ == IntPtr.Zero)
				id_onSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ = JNIEnv.GetMethodID (class_ref, "onSignalReceived", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;)V");
			// native_p0 is made first and then native_p1, and the finally block deletes them in
			// that same order.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Three slots: the two strings, then the Connection.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onSignalReceived_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onSignalReceived", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate for onStreamDropped(Stream).
		/// </summary>
		static Delegate cb_onStreamDropped_Lcom_sytalia_android_Stream_;
#pragma warning disable 0169
		static Delegate GetOnStreamDropped_Lcom_sytalia_android_Stream_Handler ()
		{
			if (cb_onStreamDropped_Lcom_sytalia_android_Stream_ == null)
				cb_onStreamDropped_Lcom_sytalia_android_Stream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnStreamDropped_Lcom_sytalia_android_Stream_);
			return cb_onStreamDropped_Lcom_sytalia_android_Stream_;
		}

		/// <summary>
		/// Entry for onStreamDropped on a .NET subclass. The Stream is wrapped without taking
		/// ownership.
		/// </summary>
		static void n_OnStreamDropped_Lcom_sytalia_android_Stream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamDropped (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onStreamDropped(Stream).
		/// </summary>
		static IntPtr id_onStreamDropped_Lcom_sytalia_android_Stream_;
		/// <summary>
		/// The Stream is passed by handle, so nothing is allocated and the finally block has
		/// nothing to release.
		/// </summary>
		[Register ("onStreamDropped", "(Lcom/sytalia/android/Stream;)V", "GetOnStreamDropped_Lcom_sytalia_android_Stream_Handler")]
		protected virtual unsafe void OnStreamDropped (global::Com.Sytalia.Android.Stream p0)
		{
			if (id_onStreamDropped_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
				id_onStreamDropped_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "onStreamDropped", "(Lcom/sytalia/android/Stream;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onStreamDropped_Lcom_sytalia_android_Stream_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamDropped", "(Lcom/sytalia/android/Stream;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onStreamHasAudioChanged. On Session it takes a Java int (I), while the
		/// listener method of the same name takes a boolean (Z). That is why the Action ends in int
		/// here.
		/// </summary>
		static Delegate cb_onStreamHasAudioChanged_Lcom_sytalia_android_Stream_I;
#pragma warning disable 0169
		static Delegate GetOnStreamHasAudioChanged_Lcom_sytalia_android_Stream_IHandler ()
		{
			if (cb_onStreamHasAudioChanged_Lcom_sytalia_android_Stream_I == null)
				cb_onStreamHasAudioChanged_Lcom_sytalia_android_Stream_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnStreamHasAudioChanged_Lcom_sytalia_android_Stream_I);
			return cb_onStreamHasAudioChanged_Lcom_sytalia_android_Stream_I;
		}

		/// <summary>
		/// The int arrives by value as p1 and is passed on unchanged. Only the Stream needs
		/// wrapping.
		/// </summary>
		static void n_OnStreamHasAudioChanged_Lcom_sytalia_android_Stream_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamHasAudioChanged (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onStreamHasAudioChanged(Stream, int).
		/// </summary>
		static IntPtr id_onStreamHasAudioChanged_Lcom_sytalia_android_Stream_I;
		/// <summary>
		/// The int is stored by value in the second slot. Only the Stream is a reference, and it is
		/// not freed.
		/// </summary>
		[Register ("onStreamHasAudioChanged", "(Lcom/sytalia/android/Stream;I)V", "GetOnStreamHasAudioChanged_Lcom_sytalia_android_Stream_IHandler")]
		protected virtual unsafe void OnStreamHasAudioChanged (global::Com.Sytalia.Android.Stream p0, int p1)
		{
			if (id_onStreamHasAudioChanged_Lcom_sytalia_android_Stream_I == IntPtr.Zero)
				id_onStreamHasAudioChanged_Lcom_sytalia_android_Stream_I = JNIEnv.GetMethodID (class_ref, "onStreamHasAudioChanged", "(Lcom/sytalia/android/Stream;I)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onStreamHasAudioChanged_Lcom_sytalia_android_Stream_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamHasAudioChanged", "(Lcom/sytalia/android/Stream;I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onStreamHasVideoChanged(Stream, int), with the same int form as the audio
		/// variant.
		/// </summary>
		static Delegate cb_onStreamHasVideoChanged_Lcom_sytalia_android_Stream_I;
#pragma warning disable 0169
		static Delegate GetOnStreamHasVideoChanged_Lcom_sytalia_android_Stream_IHandler ()
		{
			if (cb_onStreamHasVideoChanged_Lcom_sytalia_android_Stream_I == null)
				cb_onStreamHasVideoChanged_Lcom_sytalia_android_Stream_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnStreamHasVideoChanged_Lcom_sytalia_android_Stream_I);
			return cb_onStreamHasVideoChanged_Lcom_sytalia_android_Stream_I;
		}

		/// <summary>
		/// Same int argument handling as the audio variant.
		/// </summary>
		static void n_OnStreamHasVideoChanged_Lcom_sytalia_android_Stream_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamHasVideoChanged (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onStreamHasVideoChanged(Stream, int).
		/// </summary>
		static IntPtr id_onStreamHasVideoChanged_Lcom_sytalia_android_Stream_I;
		/// <summary>
		/// Two slots, the Stream and then the int, as in OnStreamHasAudioChanged.
		/// </summary>
		[Register ("onStreamHasVideoChanged", "(Lcom/sytalia/android/Stream;I)V", "GetOnStreamHasVideoChanged_Lcom_sytalia_android_Stream_IHandler")]
		protected virtual unsafe void OnStreamHasVideoChanged (global::Com.Sytalia.Android.Stream p0, int p1)
		{
			if (id_onStreamHasVideoChanged_Lcom_sytalia_android_Stream_I == IntPtr.Zero)
				id_onStreamHasVideoChanged_Lcom_sytalia_android_Stream_I = JNIEnv.GetMethodID (class_ref, "onStreamHasVideoChanged", "(Lcom/sytalia/android/Stream;I)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onStreamHasVideoChanged_Lcom_sytalia_android_Stream_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamHasVideoChanged", "(Lcom/sytalia/android/Stream;I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onStreamReceived(Stream).
		/// </summary>
		static Delegate cb_onStreamReceived_Lcom_sytalia_android_Stream_;
#pragma warning disable 0169
		static Delegate GetOnStreamReceived_Lcom_sytalia_android_Stream_Handler ()
		{
			if (cb_onStreamReceived_Lcom_sytalia_android_Stream_ == null)
				cb_onStreamReceived_Lcom_sytalia_android_Stream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnStreamReceived_Lcom_sytalia_android_Stream_);
			return cb_onStreamReceived_Lcom_sytalia_android_Stream_;
		}

		/// <summary>
		/// Entry for onStreamReceived on a .NET subclass.
		/// </summary>
		static void n_OnStreamReceived_Lcom_sytalia_android_Stream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamReceived (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onStreamReceived(Stream).
		/// </summary>
		static IntPtr id_onStreamReceived_Lcom_sytalia_android_Stream_;
		/// <summary>
		/// The Stream is passed by handle. No reference is created or freed.
		/// </summary>
		[Register ("onStreamReceived", "(Lcom/sytalia/android/Stream;)V", "GetOnStreamReceived_Lcom_sytalia_android_Stream_Handler")]
		protected virtual unsafe void OnStreamReceived (global::Com.Sytalia.Android.Stream p0)
		{
			if (id_onStreamReceived_Lcom_sytalia_android_Stream_ == IntPtr.Zero)
				id_onStreamReceived_Lcom_sytalia_android_Stream_ = JNIEnv.GetMethodID (class_ref, "onStreamReceived", "(Lcom/sytalia/android/Stream;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onStreamReceived_Lcom_sytalia_android_Stream_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamReceived", "(Lcom/sytalia/android/Stream;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onStreamVideoDimensionsChanged. The Action's inputs are environment,
		/// receiver and Stream handle, then two ints.
		/// </summary>
		static Delegate cb_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II;
#pragma warning disable 0169
		static Delegate GetOnStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_IIHandler ()
		{
			if (cb_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II == null)
				cb_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_OnStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II);
			return cb_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II;
		}

		/// <summary>
		/// Two Java ints (II) follow the stream and are passed on unchanged, in order.
		/// </summary>
		static void n_OnStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamVideoDimensionsChanged (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onStreamVideoDimensionsChanged(Stream, int, int).
		/// </summary>
		static IntPtr id_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II;
		/// <summary>
		/// No strings are involved, so the finally block has nothing to delete.
		/// </summary>
		[Register ("onStreamVideoDimensionsChanged", "(Lcom/sytalia/android/Stream;II)V", "GetOnStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_IIHandler")]
		protected virtual unsafe void OnStreamVideoDimensionsChanged (global::Com.Sytalia.Android.Stream p0, int p1, int p2)
		{
			if (id_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II == IntPtr.Zero)
				id_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II = JNIEnv.GetMethodID (class_ref, "onStreamVideoDimensionsChanged", "(Lcom/sytalia/android/Stream;II)V");
			try {
				// Three slots: the Stream, then the two ints in the order given.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onStreamVideoDimensionsChanged_Lcom_sytalia_android_Stream_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamVideoDimensionsChanged", "(Lcom/sytalia/android/Stream;II)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for onStreamVideoTypeChanged(Stream, StreamVideoType).
		/// </summary>
		static Delegate cb_onStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_;
#pragma warning disable 0169
		static Delegate GetOnStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_Handler ()
		{
			if (cb_onStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ == null)
				cb_onStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_);
			return cb_onStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_;
		}

		/// <summary>
		/// Entry for onStreamVideoTypeChanged on a .NET subclass.
		/// </summary>
		static void n_OnStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Stream p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The video type is a Java object reference, so it is mapped through GetObject like
			// the stream.
			global::Com.Sytalia.Android.Stream.StreamVideoType p1 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Stream.StreamVideoType> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnStreamVideoTypeChanged (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onStreamVideoTypeChanged.
		/// </summary>
		static IntPtr id_onStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_;
		/// <summary>
		/// Both arguments are Java objects passed by handle, so nothing is freed afterwards.
		/// </summary>
		[Register ("onStreamVideoTypeChanged", "(Lcom/sytalia/android/Stream;Lcom/sytalia/android/Stream$StreamVideoType;)V", "GetOnStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_Handler")]
		protected virtual unsafe void OnStreamVideoTypeChanged (global::Com.Sytalia.Android.Stream p0, global::Com.Sytalia.Android.Stream.StreamVideoType p1)
		{
			if (id_onStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ == IntPtr.Zero)
				id_onStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_ = JNIEnv.GetMethodID (class_ref, "onStreamVideoTypeChanged", "(Lcom/sytalia/android/Stream;Lcom/sytalia/android/Stream$StreamVideoType;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onStreamVideoTypeChanged_Lcom_sytalia_android_Stream_Lcom_sytalia_android_Stream_StreamVideoType_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStreamVideoTypeChanged", "(Lcom/sytalia/android/Stream;Lcom/sytalia/android/Stream$StreamVideoType;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for publish(PublisherKit).
		/// </summary>
		static Delegate cb_publish_Lcom_sytalia_android_PublisherKit_;
#pragma warning disable 0169
		static Delegate GetPublish_Lcom_sytalia_android_PublisherKit_Handler ()
		{
			if (cb_publish_Lcom_sytalia_android_PublisherKit_ == null)
				cb_publish_Lcom_sytalia_android_PublisherKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Publish_Lcom_sytalia_android_PublisherKit_);
			return cb_publish_Lcom_sytalia_android_PublisherKit_;
		}

		/// <summary>
		/// The PublisherKit argument is wrapped without taking ownership.
		/// </summary>
		static void n_Publish_Lcom_sytalia_android_PublisherKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.PublisherKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls Publish through .NET virtual dispatch, so a subclass override sees the
			// PublisherKit.
			__this.Publish (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for publish(PublisherKit).
		/// </summary>
		static IntPtr id_publish_Lcom_sytalia_android_PublisherKit_;
		/// <summary>
		/// The PublisherKit is passed by its handle, so Java receives the same Java object the
		/// wrapper refers to.
		/// </summary>
		[Register ("publish", "(Lcom/sytalia/android/PublisherKit;)V", "GetPublish_Lcom_sytalia_android_PublisherKit_Handler")]
		public virtual unsafe void Publish (global::Com.Sytalia.Android.PublisherKit p0)
		{
			if (id_publish_Lcom_sytalia_android_PublisherKit_ == IntPtr.Zero)
				id_publish_Lcom_sytalia_android_PublisherKit_ = JNIEnv.GetMethodID (class_ref, "publish", "(Lcom/sytalia/android/PublisherKit;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_publish_Lcom_sytalia_android_PublisherKit_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "publish", "(Lcom/sytalia/android/PublisherKit;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for reportIssue(). Its Func returns an IntPtr, the Java string handed back to
		/// Java.
		/// </summary>
		static Delegate cb_reportIssue;
#pragma warning disable 0169
		static Delegate GetReportIssueHandler ()
		{
			if (cb_reportIssue == null)
				cb_reportIssue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ReportIssue);
			return cb_reportIssue;
		}

		/// <summary>
		/// Entered when Java calls reportIssue on a .NET subclass.
		/// </summary>
		static IntPtr n_ReportIssue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned string becomes a new Java string local reference, handed back to Java.
			return JNIEnv.NewString (__this.ReportIssue ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for reportIssue().
		/// </summary>
		static IntPtr id_reportIssue;
		/// <summary>
		/// Returns the Java result as a .NET string. GetString releases the local reference after
		/// converting it.
		/// </summary>
		[Register ("reportIssue", "()Ljava/lang/String;", "GetReportIssueHandler")]
		public virtual string ReportIssue ()
		{
			if (id_reportIssue == IntPtr.Zero)
				id_reportIssue = JNIEnv.GetMethodID (class_ref, "reportIssue", "()Ljava/lang/String;");
			try {

				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_reportIssue), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reportIssue", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Four sendSignal overloads follow, distinguished by signature suffix: two strings; with a
		/// trailing boolean Z; with a target Connection; with both.
		/// </summary>
		static Delegate cb_sendSignal_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for the two-string sendSignal overload.
		/// </summary>
		static Delegate GetSendSignal_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_sendSignal_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_sendSignal_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendSignal_Ljava_lang_String_Ljava_lang_String_);
			return cb_sendSignal_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry for sendSignal(String, String) on a .NET subclass. Both strings stay owned by
		/// Java.
		/// </summary>
		static void n_SendSignal_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SendSignal (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for sendSignal(String, String). Each overload needs its own ID because JNI
		/// tells them apart by signature.
		/// </summary>
		static IntPtr id_sendSignal_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// The two strings are converted to Java strings and freed in finally.
		/// </summary>
		[Register ("sendSignal", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSendSignal_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SendSignal (string p0, string p1)
		{
			if (id_sendSignal_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_sendSignal_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendSignal", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each overload makes and frees its own Java strings, so no reference is shared
			// between calls.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_sendSignal_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendSignal", "(Ljava/lang/String;Ljava/lang/String;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate for sendSignal(String, String, boolean). The Action ends in bool because Z
		/// arrives by value.
		/// </summary>
		static Delegate cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetSendSignal_Ljava_lang_String_Ljava_lang_String_ZHandler ()
		{
			if (cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Z == null)
				cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SendSignal_Ljava_lang_String_Ljava_lang_String_Z);
			return cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Z;
		}

		/// <summary>
		/// bool p2 is a JNI boolean passed by value; no reference is involved.
		/// </summary>
		static void n_SendSignal_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SendSignal (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the boolean overload, whose signature ends in Z.
		/// </summary>
		static IntPtr id_sendSignal_Ljava_lang_String_Ljava_lang_String_Z;
		/// <summary>
		/// The bool is stored by value in the third slot. Only the two strings need freeing.
		/// </summary>
		[Register ("sendSignal", "(Ljava/lang/String;Ljava/lang/String;Z)V", "GetSendSignal_Ljava_lang_String_Ljava_lang_String_ZHandler")]
		public virtual unsafe void SendSignal (string p0, string p1, bool p2)
		{
			if (id_sendSignal_Ljava_lang_String_Ljava_lang_String_Z == IntPtr.Zero)
				id_sendSignal_Ljava_lang_String_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "sendSignal", "(Ljava/lang/String;Ljava/lang/String;Z)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_sendSignal_Ljava_lang_String_Ljava_lang_String_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendSignal", "(Ljava/lang/String;Ljava/lang/String;Z)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate for sendSignal with a Connection as the third argument.
		/// </summary>
		static Delegate cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_;
#pragma warning disable 0169
		static Delegate GetSendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Handler ()
		{
			if (cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ == null)
				cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_);
			return cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_;
		}

		/// <summary>
		/// The Connection is the third parameter here and is wrapped without taking ownership.
		/// </summary>
		static void n_SendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Connection p2 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.SendSignal (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for sendSignal(String, String, Connection).
		/// </summary>
		static IntPtr id_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_;
		/// <summary>
		/// The Connection goes in the third slot by handle and is not freed.
		/// </summary>
		[Register ("sendSignal", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;)V", "GetSendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Handler")]
		public virtual unsafe void SendSignal (string p0, string p1, global::Com.Sytalia.Android.Connection p2)
		{
			if (id_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ == IntPtr.Zero)
				id_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ = JNIEnv.GetMethodID (class_ref, "sendSignal", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendSignal", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate for the four-argument sendSignal. Its Action has five IntPtr inputs and a
		/// trailing bool.
		/// </summary>
		static Delegate cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z;
#pragma warning disable 0169
		static Delegate GetSendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ZHandler ()
		{
			if (cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z == null)
				cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z);
			return cb_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z;
		}

		/// <summary>
		/// The fullest overload: two strings, a Connection and a trailing boolean.
		/// </summary>
		static void n_SendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Connection p2 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Connection> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.SendSignal (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for sendSignal(String, String, Connection, boolean).
		/// </summary>
		static IntPtr id_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z;
		/// <summary>
		/// Four slots: the two strings, the Connection, then the bool.
		/// </summary>
		[Register ("sendSignal", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;Z)V", "GetSendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_ZHandler")]
		public virtual unsafe void SendSignal (string p0, string p1, global::Com.Sytalia.Android.Connection p2, bool p3)
		{
			if (id_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z == IntPtr.Zero)
				id_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z = JNIEnv.GetMethodID (class_ref, "sendSignal", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;Z)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_sendSignal_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendSignal", "(Ljava/lang/String;Ljava/lang/String;Lcom/sytalia/android/Connection;Z)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Handlers for the six setXListener methods follow. They let a .NET subclass override see
		/// a listener that was set from Java.
		/// </summary>
		static Delegate cb_setArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for setArchiveListener, built on first request.
		/// </summary>
		static Delegate GetSetArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_Handler ()
		{
			if (cb_setArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_ == null)
				cb_setArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_);
			return cb_setArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_;
		}

		static void n_SetArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java listener with no .NET peer arrives here wrapped in IArchiveListenerInvoker.
			global::Com.Sytalia.Android.Session.IArchiveListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IArchiveListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls SetArchiveListener through .NET virtual dispatch, so a subclass override sees
			// a listener that was set from Java.
			__this.SetArchiveListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setArchiveListener.
		/// </summary>
		static IntPtr id_setArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_;
		/// <summary>
		/// The ArchiveStarted and ArchiveStopped events attach their shared implementor through
		/// this method and pass null to detach it, so an override also sees those calls.
		/// </summary>
		[Register ("setArchiveListener", "(Lcom/sytalia/android/Session$ArchiveListener;)V", "GetSetArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_Handler")]
		public virtual unsafe void SetArchiveListener (global::Com.Sytalia.Android.Session.IArchiveListener p0)
		{
			if (id_setArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_ == IntPtr.Zero)
				id_setArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_ = JNIEnv.GetMethodID (class_ref, "setArchiveListener", "(Lcom/sytalia/android/Session$ArchiveListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// A .NET listener is passed as the handle of its Java peer, so Java's calls on it
				// reach the .NET object.
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setArchiveListener_Lcom_sytalia_android_Session_ArchiveListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setArchiveListener", "(Lcom/sytalia/android/Session$ArchiveListener;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for setConnectionListener.
		/// </summary>
		static Delegate GetSetConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_Handler ()
		{
			if (cb_setConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_ == null)
				cb_setConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_);
			return cb_setConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_;
		}

		static void n_SetConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wrapped in IConnectionListenerInvoker when no .NET peer exists.
			global::Com.Sytalia.Android.Session.IConnectionListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IConnectionListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetConnectionListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setConnectionListener.
		/// </summary>
		static IntPtr id_setConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_;
		/// <summary>
		/// ConnectionCreated and ConnectionDestroyed attach and detach their shared implementor
		/// through this method.
		/// </summary>
		[Register ("setConnectionListener", "(Lcom/sytalia/android/Session$ConnectionListener;)V", "GetSetConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_Handler")]
		public virtual unsafe void SetConnectionListener (global::Com.Sytalia.Android.Session.IConnectionListener p0)
		{
			if (id_setConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_ == IntPtr.Zero)
				id_setConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_ = JNIEnv.GetMethodID (class_ref, "setConnectionListener", "(Lcom/sytalia/android/Session$ConnectionListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setConnectionListener_Lcom_sytalia_android_Session_ConnectionListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConnectionListener", "(Lcom/sytalia/android/Session$ConnectionListener;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for setReconnectionListener.
		/// </summary>
		static Delegate GetSetReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_Handler ()
		{
			if (cb_setReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_ == null)
				cb_setReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_);
			return cb_setReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_;
		}

		static void n_SetReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session.IReconnectionListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IReconnectionListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetReconnectionListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setReconnectionListener.
		/// </summary>
		static IntPtr id_setReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_;
		/// <summary>
		/// Reconnected and Reconnecting attach and detach their shared implementor through this
		/// method.
		/// </summary>
		[Register ("setReconnectionListener", "(Lcom/sytalia/android/Session$ReconnectionListener;)V", "GetSetReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_Handler")]
		public virtual unsafe void SetReconnectionListener (global::Com.Sytalia.Android.Session.IReconnectionListener p0)
		{
			if (id_setReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_ == IntPtr.Zero)
				id_setReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_ = JNIEnv.GetMethodID (class_ref, "setReconnectionListener", "(Lcom/sytalia/android/Session$ReconnectionListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setReconnectionListener_Lcom_sytalia_android_Session_ReconnectionListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setReconnectionListener", "(Lcom/sytalia/android/Session$ReconnectionListener;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setSessionListener_Lcom_sytalia_android_Session_SessionListener_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for setSessionListener.
		/// </summary>
		static Delegate GetSetSessionListener_Lcom_sytalia_android_Session_SessionListener_Handler ()
		{
			if (cb_setSessionListener_Lcom_sytalia_android_Session_SessionListener_ == null)
				cb_setSessionListener_Lcom_sytalia_android_Session_SessionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSessionListener_Lcom_sytalia_android_Session_SessionListener_);
			return cb_setSessionListener_Lcom_sytalia_android_Session_SessionListener_;
		}

		static void n_SetSessionListener_Lcom_sytalia_android_Session_SessionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session.ISessionListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISessionListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSessionListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setSessionListener.
		/// </summary>
		static IntPtr id_setSessionListener_Lcom_sytalia_android_Session_SessionListener_;
		/// <summary>
		/// Connected, Disconnected, Error, StreamDropped and StreamReceived attach and detach their
		/// shared implementor through this method.
		/// </summary>
		[Register ("setSessionListener", "(Lcom/sytalia/android/Session$SessionListener;)V", "GetSetSessionListener_Lcom_sytalia_android_Session_SessionListener_Handler")]
		public virtual unsafe void SetSessionListener (global::Com.Sytalia.Android.Session.ISessionListener p0)
		{
			if (id_setSessionListener_Lcom_sytalia_android_Session_SessionListener_ == IntPtr.Zero)
				id_setSessionListener_Lcom_sytalia_android_Session_SessionListener_ = JNIEnv.GetMethodID (class_ref, "setSessionListener", "(Lcom/sytalia/android/Session$SessionListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSessionListener_Lcom_sytalia_android_Session_SessionListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSessionListener", "(Lcom/sytalia/android/Session$SessionListener;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setSignalListener_Lcom_sytalia_android_Session_SignalListener_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for setSignalListener.
		/// </summary>
		static Delegate GetSetSignalListener_Lcom_sytalia_android_Session_SignalListener_Handler ()
		{
			if (cb_setSignalListener_Lcom_sytalia_android_Session_SignalListener_ == null)
				cb_setSignalListener_Lcom_sytalia_android_Session_SignalListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSignalListener_Lcom_sytalia_android_Session_SignalListener_);
			return cb_setSignalListener_Lcom_sytalia_android_Session_SignalListener_;
		}

		static void n_SetSignalListener_Lcom_sytalia_android_Session_SignalListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session.ISignalListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.ISignalListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSignalListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setSignalListener.
		/// </summary>
		static IntPtr id_setSignalListener_Lcom_sytalia_android_Session_SignalListener_;
		/// <summary>
		/// The Signal event calls this with its implementor on first subscription and with null
		/// when its last handler is removed.
		/// </summary>
		[Register ("setSignalListener", "(Lcom/sytalia/android/Session$SignalListener;)V", "GetSetSignalListener_Lcom_sytalia_android_Session_SignalListener_Handler")]
		public virtual unsafe void SetSignalListener (global::Com.Sytalia.Android.Session.ISignalListener p0)
		{
			if (id_setSignalListener_Lcom_sytalia_android_Session_SignalListener_ == IntPtr.Zero)
				id_setSignalListener_Lcom_sytalia_android_Session_SignalListener_ = JNIEnv.GetMethodID (class_ref, "setSignalListener", "(Lcom/sytalia/android/Session$SignalListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSignalListener_Lcom_sytalia_android_Session_SignalListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSignalListener", "(Lcom/sytalia/android/Session$SignalListener;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_setStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for setStreamPropertiesListener.
		/// </summary>
		static Delegate GetSetStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_Handler ()
		{
			if (cb_setStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_ == null)
				cb_setStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_);
			return cb_setStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_;
		}

		static void n_SetStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.Session.IStreamPropertiesListener p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session.IStreamPropertiesListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetStreamPropertiesListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setStreamPropertiesListener.
		/// </summary>
		static IntPtr id_setStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_;
		/// <summary>
		/// The four stream property events attach and detach their shared implementor through this
		/// method.
		/// </summary>
		[Register ("setStreamPropertiesListener", "(Lcom/sytalia/android/Session$StreamPropertiesListener;)V", "GetSetStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_Handler")]
		public virtual unsafe void SetStreamPropertiesListener (global::Com.Sytalia.Android.Session.IStreamPropertiesListener p0)
		{
			if (id_setStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_ == IntPtr.Zero)
				id_setStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_ = JNIEnv.GetMethodID (class_ref, "setStreamPropertiesListener", "(Lcom/sytalia/android/Session$StreamPropertiesListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setStreamPropertiesListener_Lcom_sytalia_android_Session_StreamPropertiesListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStreamPropertiesListener", "(Lcom/sytalia/android/Session$StreamPropertiesListener;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for subscribe(SubscriberKit).
		/// </summary>
		static Delegate cb_subscribe_Lcom_sytalia_android_SubscriberKit_;
#pragma warning disable 0169
		static Delegate GetSubscribe_Lcom_sytalia_android_SubscriberKit_Handler ()
		{
			if (cb_subscribe_Lcom_sytalia_android_SubscriberKit_ == null)
				cb_subscribe_Lcom_sytalia_android_SubscriberKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Subscribe_Lcom_sytalia_android_SubscriberKit_);
			return cb_subscribe_Lcom_sytalia_android_SubscriberKit_;
		}

		/// <summary>
		/// The SubscriberKit argument stays owned by Java for the call.
		/// </summary>
		static void n_Subscribe_Lcom_sytalia_android_SubscriberKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls Subscribe through .NET virtual dispatch, so a subclass override runs.
			__this.Subscribe (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for subscribe(SubscriberKit).
		/// </summary>
		static IntPtr id_subscribe_Lcom_sytalia_android_SubscriberKit_;
		/// <summary>
		/// The SubscriberKit is passed by handle. No reference is created, so the finally block is
		/// empty.
		/// </summary>
		[Register ("subscribe", "(Lcom/sytalia/android/SubscriberKit;)V", "GetSubscribe_Lcom_sytalia_android_SubscriberKit_Handler")]
		public virtual unsafe void Subscribe (global::Com.Sytalia.Android.SubscriberKit p0)
		{
			if (id_subscribe_Lcom_sytalia_android_SubscriberKit_ == IntPtr.Zero)
				id_subscribe_Lcom_sytalia_android_SubscriberKit_ = JNIEnv.GetMethodID (class_ref, "subscribe", "(Lcom/sytalia/android/SubscriberKit;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_subscribe_Lcom_sytalia_android_SubscriberKit_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "subscribe", "(Lcom/sytalia/android/SubscriberKit;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for unpublish(PublisherKit).
		/// </summary>
		static Delegate cb_unpublish_Lcom_sytalia_android_PublisherKit_;
#pragma warning disable 0169
		static Delegate GetUnpublish_Lcom_sytalia_android_PublisherKit_Handler ()
		{
			if (cb_unpublish_Lcom_sytalia_android_PublisherKit_ == null)
				cb_unpublish_Lcom_sytalia_android_PublisherKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unpublish_Lcom_sytalia_android_PublisherKit_);
			return cb_unpublish_Lcom_sytalia_android_PublisherKit_;
		}

		static void n_Unpublish_Lcom_sytalia_android_PublisherKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.PublisherKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.PublisherKit> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards to the .NET Unpublish, which a subclass may override.
			__this.Unpublish (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for unpublish(PublisherKit).
		/// </summary>
		static IntPtr id_unpublish_Lcom_sytalia_android_PublisherKit_;
		/// <summary>
		/// Counterpart of Publish, with the same argument handling.
		/// </summary>
		[Register ("unpublish", "(Lcom/sytalia/android/PublisherKit;)V", "GetUnpublish_Lcom_sytalia_android_PublisherKit_Handler")]
		public virtual unsafe void Unpublish (global::Com.Sytalia.Android.PublisherKit p0)
		{
			if (id_unpublish_Lcom_sytalia_android_PublisherKit_ == IntPtr.Zero)
				id_unpublish_Lcom_sytalia_android_PublisherKit_ = JNIEnv.GetMethodID (class_ref, "unpublish", "(Lcom/sytalia/android/PublisherKit;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_unpublish_Lcom_sytalia_android_PublisherKit_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unpublish", "(Lcom/sytalia/android/PublisherKit;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for unsubscribe(SubscriberKit).
		/// </summary>
		static Delegate cb_unsubscribe_Lcom_sytalia_android_SubscriberKit_;
#pragma warning disable 0169
		static Delegate GetUnsubscribe_Lcom_sytalia_android_SubscriberKit_Handler ()
		{
			if (cb_unsubscribe_Lcom_sytalia_android_SubscriberKit_ == null)
				cb_unsubscribe_Lcom_sytalia_android_SubscriberKit_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Unsubscribe_Lcom_sytalia_android_SubscriberKit_);
			return cb_unsubscribe_Lcom_sytalia_android_SubscriberKit_;
		}

		static void n_Unsubscribe_Lcom_sytalia_android_SubscriberKit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Sytalia.Android.Session __this = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.Session> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Sytalia.Android.SubscriberKit p0 = global::Java.Lang.Object.GetObject<global::Com.Sytalia.Android.SubscriberKit> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards to the .NET Unsubscribe.
			__this.Unsubscribe (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for unsubscribe(SubscriberKit).
		/// </summary>
		static IntPtr id_unsubscribe_Lcom_sytalia_android_SubscriberKit_;
		/// <summary>
		/// Counterpart of Subscribe, with the same argument handling.
		/// </summary>
		[Register ("unsubscribe", "(Lcom/sytalia/android/SubscriberKit;)V", "GetUnsubscribe_Lcom_sytalia_android_SubscriberKit_Handler")]
		public virtual unsafe void Unsubscribe (global::Com.Sytalia.Android.SubscriberKit p0)
		{
			if (id_unsubscribe_Lcom_sytalia_android_SubscriberKit_ == IntPtr.Zero)
				id_unsubscribe_Lcom_sytalia_android_SubscriberKit_ = JNIEnv.GetMethodID (class_ref, "unsubscribe", "(Lcom/sytalia/android/SubscriberKit;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Follows the same virtual or nonvirtual rule as every method above.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_unsubscribe_Lcom_sytalia_android_SubscriberKit_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unsubscribe", "(Lcom/sytalia/android/SubscriberKit;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the one implementor shared by ArchiveStarted and ArchiveStopped. It is weak, so if
		/// the implementor has been collected, the next subscription creates and installs a new
		/// one.
		/// </summary>
		WeakReference weak_implementor_SetArchiveListener;
		/// <summary>
		/// Shared by ConnectionCreated and ConnectionDestroyed.
		/// </summary>
		WeakReference weak_implementor_SetConnectionListener;
		/// <summary>
		/// Shared by Reconnected and Reconnecting.
		/// </summary>
		WeakReference weak_implementor_SetReconnectionListener;
		/// <summary>
		/// Shared by Connected, Disconnected, Error, StreamDropped and StreamReceived.
		/// </summary>
		WeakReference weak_implementor_SetSessionListener;
		/// <summary>
		/// Used only by the Signal event.
		/// </summary>
		WeakReference weak_implementor_SetSignalListener;
		/// <summary>
		/// Shared by the four stream property events.
		/// </summary>
		WeakReference weak_implementor_SetStreamPropertiesListener;
	}
}
