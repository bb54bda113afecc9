/*
 * Exposes the Java class io/agora/rtc/video/VideoCompositingLayout and its nested Builder, Canvas
 * and Region to C# on Android. Each wrapper keeps one static JniPeerMembers table keyed by its
 * Java class name. Every property and method forwards through that table using a string id made of
 * the Java member name plus its JNI signature, so all state lives in the Java object rather than
 * in managed fields. Builder and Region offer chained calls that return a wrapped Builder or
 * Region, and Builder.Create produces the layout. String, array and list arguments become JNI
 * local references that are deleted in a finally block after the call, while references coming
 * back are wrapped with TransferLocalRef so they are released once converted.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System.Collections.Generic;

namespace FENLAVIA.Xamarin.Agora.Video
{
	/// <summary>
	/// Binds this type to the named Java class. DoNotGenerateAcw=true stops the build from creating
	/// a Java callable wrapper for it, so the existing Java class must be present at run time. The
	/// Obsolete attribute makes every use raise a compiler warning.
	/// </summary>
	[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCompositingLayout", DoNotGenerateAcw=true)]
	[Obsolete ("This class is obsoleted in this android platform")]
	public class VideoCompositingLayout : global::Java.Lang.Object
	{
		/// <summary>
		/// The field id "appData.[B" pairs the Java field name with its JNI descriptor, where [B
		/// means byte[]. If either part does not match the Java class, the lookup fails when the
		/// property is first used.
		/// </summary>
		[global::Android.Runtime.Register ("appData")]
		public global::System.Collections.Generic.IList<byte> AppData {
			// GetObjectValue returns a new local reference to the Java array. TransferLocalRef
			// hands that reference to FromJniHandle, so the conversion releases it and the getter
			// leaks nothing.
			get {
				const string __id = "appData.[B";
				IntPtr value = _members.InstanceFields.GetObjectValue(__id, this).Handle;
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (value, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "appData.[B";
				// The managed list is turned into a new Java byte[] held by a local reference. The
				// Java field keeps its own reference once SetValue stores it, so the finally block
				// can always delete the local one, even when SetValue throws. This keeps repeated
				// sets from filling the JNI local reference table.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// A Java String field. The setter stores the value as given; nothing here passes it
		/// through IsValidColor first.
		/// </summary>
		[global::Android.Runtime.Register ("backgroundColor")]
		public string BackgroundColor {
			get {
				const string __id = "backgroundColor.Ljava/lang/String;";
				IntPtr value = _members.InstanceFields.GetObjectValue(__id, this).Handle;
				// GetString copies the Java characters into a managed string. With
				// TransferLocalRef it also deletes the local reference that GetObjectValue
				// returned.
				return JNIEnv.GetString(value, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "backgroundColor.Ljava/lang/String;";
				// NewString creates a local reference that only lives for this call, which is why
				// the finally block deletes it after the field has been written.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// A primitive int field, descriptor I. Ints cross JNI by value, so unlike the string and
		/// array properties, no references are created and nothing needs cleanup.
		/// </summary>
		[global::Android.Runtime.Register ("canvasHeight")]
		public int CanvasHeight {
			get {
				return _members.InstanceFields.GetInt32Value ("canvasHeight.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("canvasHeight.I", this, value);
			}
		}
		/// <summary>
		/// Same pattern as CanvasHeight, using the Java field canvasWidth.
		/// </summary>
		[global::Android.Runtime.Register ("canvasWidth")]
		public int CanvasWidth {
			get {
				return _members.InstanceFields.GetInt32Value ("canvasWidth.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("canvasWidth.I", this, value);
			}
		}
		/// <summary>
		/// An array of Region objects. In the descriptor, [L...; marks an object array and $
		/// separates the nested class Region from its outer class, as in JVM binary names.
		/// </summary>
		[global::Android.Runtime.Register ("regions")]
		public global::System.Collections.Generic.IList<FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> Regions {
			get {
				const string __id = "regions.[Lio/agora/rtc/video/VideoCompositingLayout$Region;";
				IntPtr value = _members.InstanceFields.GetObjectValue(__id, this).Handle;
				// Each element of the returned list is a Region peer for the matching Java object,
				// so reading a Region's properties reads the Java object the array holds.
				return global::Android.Runtime.JavaArray<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region>.FromJniHandle (value, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "regions.[Lio/agora/rtc/video/VideoCompositingLayout$Region;";
				// The whole managed list is copied into a new Java Region array, which then
				// replaces the field. Assigning the property is therefore the way to change which
				// regions the Java object holds.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The JNI class handle is owned by the static _members table and shared by all instances.
		/// Callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared static table, so the base Java.Lang.Object machinery resolves members
		/// against this Java class rather than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
		/// binds. The base class uses them to tell this bound type apart from managed subclasses of
		/// it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer states whether
		/// this wrapper takes ownership of javaReference.
		/// </summary>
		protected VideoCompositingLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once, when the type is initialized. Every string id in this class is resolved
		/// against the Java class named here, so that name must match the Java class exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCompositingLayout", typeof (VideoCompositingLayout));

		/// <summary>
		/// Register ties this constructor to the Java no-argument constructor, whose signature is
		/// "()V".
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe VideoCompositingLayout ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set only when the runtime has bound this instance to an existing
			// Java object before the constructor body runs. Returning early then avoids creating a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;
			try {
				// StartCreateInstance receives the runtime type, so a managed subclass is matched
				// to its own Java class. SetHandle takes over the returned local reference, and
				// only then can FinishCreateInstance complete construction against this bound
				// instance, so the two calls must stay in this order.
				SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// A static Java method, so it needs no instance and can be called before any layout
		/// exists. The result is the Java boolean the method returns for the given string.
		/// </summary>
		[global::Android.Runtime.Register ("isValidColor", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool IsValidColor (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A one-slot argument buffer on the stack. It exists only for this call and
				// allocates nothing on the managed heap, and its slot count must match the single
				// parameter in the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				return _members.StaticMethods.InvokeBooleanMethod ("isValidColor.(Ljava/lang/String;)Z", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		/// <summary>
		/// Wraps the nested Java class VideoCompositingLayout$Builder. Every chained method below
		/// calls into Java and wraps whatever Builder the Java method returns.
		/// </summary>
		[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCompositingLayout$Builder", DoNotGenerateAcw = true)]
		public class Builder : global::Java.Lang.Object
		{
			/// <summary>
			/// This appData is a Java String field. It differs from the outer class's byte[]
			/// appData: the ids "appData.Ljava/lang/String;" and "appData.[B" are different, so
			/// neither property can reach the other's field.
			/// </summary>
			[Register ("appData")]
			public string AppData {
				get {
					const string __id = "appData.Ljava/lang/String;";

					IntPtr value = _members.InstanceFields.GetObjectValue (__id, this).Handle;
					return JNIEnv.GetString(value, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "appData.Ljava/lang/String;";
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Reads the Java canvas field and wraps its object as a Canvas peer, taking ownership
			/// of the local reference returned by the field read.
			/// </summary>
			[Register ("canvas")]
			public global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Canvas Canvas {
				get {
					const string __id = "canvas.Lio/agora/rtc/video/VideoCompositingLayout$Canvas;";

					IntPtr value = _members.InstanceFields.GetObjectValue (__id, this).Handle;
					return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Canvas> (value, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "canvas.Lio/agora/rtc/video/VideoCompositingLayout$Canvas;";
					// A new local reference to the Canvas's existing Java object is stored and
					// then deleted. The field points at the same Java object, so later changes
					// through that Canvas's properties are visible to this builder.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// A java.util.List field exposed as a non-generic IList. Its elements come back as
			/// Java objects, not typed Region wrappers.
			/// </summary>
			[Register ("regionsList")]
			public global::System.Collections.IList RegionsList {
				get {
					const string __id = "regionsList.Ljava/util/List;";

					IntPtr value = _members.InstanceFields.GetObjectValue (__id, this).Handle;
					return JavaList.FromJniHandle (value, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "regionsList.Ljava/util/List;";
					// JavaList.ToLocalJniHandle turns the managed list into a Java list held by a
					// local reference, which is deleted once the field holds it.
					IntPtr native_value = JavaList.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java Builder. The runtime uses this constructor when a Java call
			/// returns a builder that has no managed peer yet.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			/// <summary>
			/// The $ in the class name is required for the nested Java class. A dot in its place
			/// would not resolve.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCompositingLayout$Builder", typeof (VideoCompositingLayout.Builder));

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same early return as the outer constructor, for builders the runtime has already
				// bound to a Java object.
				if (Handle != IntPtr.Zero)
					return;
				try {
					SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

		/// <summary>
		/// Caches the delegate that Java uses to call AddWindow on managed subclasses. It is
		/// created on first request and reused after that.
		/// </summary>
		static Delegate cb_addWindow_Lio_agora_rtc_video_VideoCompositingLayout_Region_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on AddWindow names this method. The runtime calls it by that name
		/// when binding the Java addWindow method of a managed subclass to
		/// n_AddWindow_Lio_agora_rtc_video_VideoCompositingLayout_Region_.
		/// </summary>
		static Delegate GetAddWindow_Lio_agora_rtc_video_VideoCompositingLayout_Region_Handler ()
		{
			if (cb_addWindow_Lio_agora_rtc_video_VideoCompositingLayout_Region_ == null)
				cb_addWindow_Lio_agora_rtc_video_VideoCompositingLayout_Region_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddWindow_Lio_agora_rtc_video_VideoCompositingLayout_Region_);
			return cb_addWindow_Lio_agora_rtc_video_VideoCompositingLayout_Region_;
		}

		/// <summary>
		/// Entry point for Java calls. Both incoming handles are wrapped with DoNotTransfer because
		/// the JNI caller still owns them. The virtual AddWindow runs, so a managed override takes
		/// effect, and the result is returned as a new local reference for Java to own.
		/// </summary>
		static IntPtr n_AddWindow_Lio_agora_rtc_video_VideoCompositingLayout_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region p0 = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __ret = __this.AddWindow (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// The third Register argument links this virtual method to its handler. Renaming the
		/// handler method without updating this string breaks that link.
		/// </summary>
		[global::Android.Runtime.Register ("addWindow", "(Lio/agora/rtc/video/VideoCompositingLayout$Region;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", "GetAddWindow_Lio_agora_rtc_video_VideoCompositingLayout_Region_Handler")]
		public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder AddWindow (global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null region becomes IntPtr.Zero, which Java receives as null. Otherwise the
			// region's existing handle is passed directly, so no local reference is created or
			// deleted here, unlike string arguments.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// InvokeVirtualObjectMethod uses Java virtual dispatch. The returned local reference
			// is wrapped with TransferLocalRef, and GetObject reuses the managed peer if one
			// already exists for that Java object, so chaining calls on the same builder yields
			// the same wrapper.
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod ("addWindow.(Lio/agora/rtc/video/VideoCompositingLayout$Region;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Caches the delegate for Java calls to create on managed subclasses.
		/// </summary>
		static Delegate cb_create;
#pragma warning disable 0169
		static Delegate GetCreateHandler ()
		{
			if (cb_create == null)
				cb_create = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Create);
			return cb_create;
		}

		/// <summary>
		/// Wraps the caller's builder without taking its reference and calls the virtual Create.
		/// The new layout is returned to Java as a fresh local reference.
		/// </summary>
		static IntPtr n_Create (IntPtr jnienv, IntPtr native__this)
		{
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Create ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes no arguments, so the argument pointer is null. The Java method's result is wrapped
		/// as a VideoCompositingLayout peer.
		/// </summary>
		[global::Android.Runtime.Register ("create", "()Lio/agora/rtc/video/VideoCompositingLayout;", "GetCreateHandler")]
		public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout Create ()
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout> (_members.InstanceMethods.InvokeVirtualObjectMethod ("create.()Lio/agora/rtc/video/VideoCompositingLayout;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The connector is an empty string and the call is nonvirtual. The Java method declared on
		/// Builder runs directly, without Java overrides, and because this method is not virtual,
		/// managed subclasses cannot override it.
		/// </summary>
		[global::Android.Runtime.Register ("regionCount", "()I", "")]
		public unsafe int RegionCount ()
		{
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("regionCount.()I", this, null);
		}

		/// <summary>
		/// Caches the delegate for Java calls to removeWindowForUid on managed subclasses.
		/// </summary>
		static Delegate cb_removeWindowForUid_I;
#pragma warning disable 0169
		static Delegate GetRemoveWindowForUid_IHandler ()
		{
			if (cb_removeWindowForUid_I == null)
				cb_removeWindowForUid_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_RemoveWindowForUid_I);
			return cb_removeWindowForUid_I;
		}

		/// <summary>
		/// The int argument arrives by value, so only the builder handle needs wrapping before the
		/// virtual RemoveWindowForUid runs.
		/// </summary>
		static IntPtr n_RemoveWindowForUid_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RemoveWindowForUid (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// A single int argument, signature "(I)". Ints need no reference cleanup, so there is no
		/// try/finally.
		/// </summary>
		[global::Android.Runtime.Register ("removeWindowForUid", "(I)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", "GetRemoveWindowForUid_IHandler")]
		public virtual unsafe FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder RemoveWindowForUid (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			return global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod ("removeWindowForUid.(I)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Caches the delegate for Java calls to resetWindows on managed subclasses.
		/// </summary>
		static Delegate cb_resetWindows_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetResetWindows_Ljava_util_List_Handler ()
		{
			if (cb_resetWindows_Ljava_util_List_ == null)
				cb_resetWindows_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ResetWindows_Ljava_util_List_);
			return cb_resetWindows_Ljava_util_List_;
		}

		/// <summary>
		/// The incoming java.util.List is wrapped as a typed JavaList of Region without taking over
		/// the caller's reference, then passed to the virtual ResetWindows.
		/// </summary>
		static IntPtr n_ResetWindows_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> p0 = global::Android.Runtime.JavaList<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __ret = __this.ResetWindows (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("resetWindows", "(Ljava/util/List;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", "GetResetWindows_Ljava_util_List_Handler")]
		public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder ResetWindows (global::System.Collections.Generic.IList<FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> p0)
		{
			// The managed list is converted to a Java list held by a local reference. The finally
			// block deletes that reference after the call, whether or not the call throws.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				return global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod ("resetWindows.(Ljava/util/List;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the delegate for the two-int overload of setCanvas.
		/// </summary>
		static Delegate cb_setCanvas_II;
#pragma warning disable 0169
		static Delegate GetSetCanvas_IIHandler ()
		{
			if (cb_setCanvas_II == null)
				cb_setCanvas_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_SetCanvas_II);
			return cb_setCanvas_II;
		}

		/// <summary>
		/// Both ints arrive by value and go straight to the matching managed overload.
		/// </summary>
		static IntPtr n_SetCanvas_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __ret = __this.SetCanvas (p0, p1);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Overloads are told apart by JNI signature. SetCanvas(640, 360) fills two slots and calls
		/// "(II)", while the three-argument overload with a string calls "(IILjava/lang/String;)".
		/// </summary>
		[global::Android.Runtime.Register ("setCanvas", "(II)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", "GetSetCanvas_IIHandler")]
		public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder SetCanvas (int p0, int p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod ("setCanvas.(II)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Caches the delegate for the overload that also takes a string.
		/// </summary>
		static Delegate cb_setCanvas_IILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCanvas_IILjava_lang_String_Handler ()
		{
			if (cb_setCanvas_IILjava_lang_String_ == null)
				cb_setCanvas_IILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr, IntPtr>) n_SetCanvas_IILjava_lang_String_);
			return cb_setCanvas_IILjava_lang_String_;
		}

		static IntPtr n_SetCanvas_IILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
		{
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer copies the text but leaves the caller's reference
			// alone, because Java still owns it.
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __ret = __this.SetCanvas (p0, p1, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setCanvas", "(IILjava/lang/String;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", "GetSetCanvas_IILjava_lang_String_Handler")]
		public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder SetCanvas (int p0, int p1, string p2)
		{
			// Only the string needs a local reference. The two ints go into their slots by value,
			// and the finally block releases native_p2 after the call.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				return global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod ("setCanvas.(IILjava/lang/String;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Caches the delegate for Java calls to updateAppData on managed subclasses.
		/// </summary>
		static Delegate cb_updateAppData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetUpdateAppData_Ljava_lang_String_Handler ()
		{
			if (cb_updateAppData_Ljava_lang_String_ == null)
				cb_updateAppData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateAppData_Ljava_lang_String_);
			return cb_updateAppData_Ljava_lang_String_;
		}

		static IntPtr n_UpdateAppData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string without deleting the caller's
			// reference, then runs the virtual UpdateAppData.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder __ret = __this.UpdateAppData (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("updateAppData", "(Ljava/lang/String;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", "GetUpdateAppData_Ljava_lang_String_Handler")]
		public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder UpdateAppData (string p0)
		{
			// The string becomes a local reference for the single argument slot, and the finally
			// block deletes it after the Java call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				return global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod ("updateAppData.(Ljava/lang/String;)Lio/agora/rtc/video/VideoCompositingLayout$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		}

		/// <summary>
		/// Wraps the nested Java class Canvas, a holder of three fields with a no-argument
		/// constructor. Its values live only in the Java object.
		/// </summary>
		[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCompositingLayout$Canvas", DoNotGenerateAcw=true)]
		public class Canvas : global::Java.Lang.Object
		{
			/// <summary>
			/// A Java String field, read and written with the same local-reference handling as the
			/// outer BackgroundColor property.
			/// </summary>
			[global::Android.Runtime.Register ("bgColor")]
			public string BgColor {
				get {
					const string __id = "bgColor.Ljava/lang/String;";
					IntPtr value = _members.InstanceFields.GetObjectValue(__id, this).Handle;
					return JNIEnv.GetString(value, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "bgColor.Ljava/lang/String;";
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// An int field, descriptor I, read and written by value.
			/// </summary>
			[global::Android.Runtime.Register ("height")]
			public int Height {
				get {
					return _members.InstanceFields.GetInt32Value ("height.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("height.I", this, value);
				}
			}

			/// <summary>
			/// An int field, descriptor I, read and written like Height.
			/// </summary>
			[global::Android.Runtime.Register ("width")]
			public int Width {
				get {
					return _members.InstanceFields.GetInt32Value ("width.I", this);
				}
				set {
					_members.InstanceFields.SetValue ("width.I", this, value);
				}
			}

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected Canvas (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			/// <summary>
			/// Resolves Canvas members against the nested Java class VideoCompositingLayout$Canvas.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCompositingLayout$Canvas", typeof (VideoCompositingLayout.Canvas));
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Canvas()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creating a Java object when the runtime has already bound this Canvas to
				// one.
				if (Handle != IntPtr.Zero)
					return;
				try {
					SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}
		}


		/// <summary>
		/// Wraps the nested Java class Region, marked Obsolete like the outer class. Its fields are
		/// doubles, and its chained methods return the Region wrapper that Java hands back.
		/// </summary>
		[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCompositingLayout$Region", DoNotGenerateAcw = true)]
		[Obsolete ("This class is obsoleted in this android platform")]
		public class Region : global::Java.Lang.Object
		{
			/// <summary>
			/// A double field, descriptor D. The get and set operate directly on the Java field,
			/// separately from the chained Size method.
			/// </summary>
			[global::Android.Runtime.Register ("height")]
			public double Height {
				get {
					return _members.InstanceFields.GetDoubleValue ("height.D", this);
				}
				set {
					_members.InstanceFields.SetValue ("height.D", this, value);
				}
			}

			/// <summary>
			/// A double field, descriptor D, accessed like Height.
			/// </summary>
			[global::Android.Runtime.Register ("width")]
			public double Width {
				get {
					return _members.InstanceFields.GetDoubleValue ("width.D", this);
				}
				set {
					_members.InstanceFields.SetValue ("width.D", this, value);
				}
			}

			/// <summary>
			/// A double field, descriptor D, accessed like Height.
			/// </summary>
			[global::Android.Runtime.Register ("x")]
			public double X {
				get {
					return _members.InstanceFields.GetDoubleValue ("x.D", this);
				}
				set {
					_members.InstanceFields.SetValue ("x.D", this, value);
				}
			}

			/// <summary>
			/// A double field, descriptor D, accessed like Height.
			/// </summary>
			[global::Android.Runtime.Register ("y")]
			public double Y {
				get {
					return _members.InstanceFields.GetDoubleValue ("y.D", this);
				}
				set {
					_members.InstanceFields.SetValue ("y.D", this, value);
				}
			}

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected Region (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			/// <summary>
			/// Resolves Region members against the nested Java class VideoCompositingLayout$Region.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCompositingLayout$Region", typeof (VideoCompositingLayout.Region));

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Region ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when the runtime has already bound this Region to a Java object.
				if (Handle != IntPtr.Zero)
					return;
				try {
					// The same two-step creation as the other constructors: bind the new handle
					// first, then finish the Java constructor.
					SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}

			/// <summary>
			/// Caches the delegate that lets Java reach a managed override of Alpha.
			/// </summary>
			static Delegate cb_alpha_D;
#pragma warning disable 0169
			static Delegate GetAlpha_DHandler () {
				if (cb_alpha_D == null)
					cb_alpha_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_Alpha_D);
				return cb_alpha_D;
			}

			/// <summary>
			/// Wraps the Java caller's region without taking its reference, calls the virtual
			/// Alpha, and returns the result as a new local reference.
			/// </summary>
			static IntPtr n_Alpha_D (IntPtr jnienv, IntPtr native__this, double p0)
			{
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __ret = __this.Alpha (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Passes one double in a single slot and wraps the returned Region. For example, new
			/// Region().Uid(7).Alpha(0.5) chains two Java calls on the same wrapper.
			/// </summary>
			[global::Android.Runtime.Register ("alpha", "(D)Lio/agora/rtc/video/VideoCompositingLayout$Region;", "GetAlpha_DHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region Alpha (double p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (_members.InstanceMethods.InvokeVirtualObjectMethod ("alpha.(D)Lio/agora/rtc/video/VideoCompositingLayout$Region;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the delegate for Java calls to position on managed subclasses.
			/// </summary>
			static Delegate cb_position_DD;
#pragma warning disable 0169
			static Delegate GetPosition_DDHandler () {
				if (cb_position_DD == null)
					cb_position_DD = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, double, IntPtr>) n_Position_DD);
				return cb_position_DD;
			}

			static IntPtr n_Position_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
			{
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __ret = __this.Position (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// For Position(0.5, 0.25), __args[0] receives 0.5 and __args[1] receives 0.25,
			/// matching the "(DD)" signature in that order. Swapping the arguments swaps what Java
			/// receives.
			/// </summary>
			[global::Android.Runtime.Register ("position", "(DD)Lio/agora/rtc/video/VideoCompositingLayout$Region;", "GetPosition_DDHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region Position (double p0, double p1)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (_members.InstanceMethods.InvokeVirtualObjectMethod ("position.(DD)Lio/agora/rtc/video/VideoCompositingLayout$Region;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the delegate for Java calls to renderMode on managed subclasses.
			/// </summary>
			static Delegate cb_renderMode_I;
#pragma warning disable 0169
			static Delegate GetRenderMode_IHandler () {
				if (cb_renderMode_I == null)
					cb_renderMode_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_RenderMode_I);
				return cb_renderMode_I;
			}

			static IntPtr n_RenderMode_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __ret = __this.RenderMode (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Passes the int by value under signature "(I)" and wraps the returned Region, so the
			/// call can be chained.
			/// </summary>
			[global::Android.Runtime.Register ("renderMode", "(I)Lio/agora/rtc/video/VideoCompositingLayout$Region;", "GetRenderMode_IHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region RenderMode (int p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (_members.InstanceMethods.InvokeVirtualObjectMethod ("renderMode.(I)Lio/agora/rtc/video/VideoCompositingLayout$Region;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the delegate for Java calls to size on managed subclasses.
			/// </summary>
			static Delegate cb_size_DD;
#pragma warning disable 0169
			static Delegate GetSize_DDHandler () {
				if (cb_size_DD == null)
					cb_size_DD = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, double, IntPtr>) n_Size_DD);
				return cb_size_DD;
			}

			static IntPtr n_Size_DD (IntPtr jnienv, IntPtr native__this, double p0, double p1)
			{
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __ret = __this.Size (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Two doubles under signature "(DD)", filled in argument order like Position. The
			/// result is the wrapped Region for chaining.
			/// </summary>
			[global::Android.Runtime.Register ("size", "(DD)Lio/agora/rtc/video/VideoCompositingLayout$Region;", "GetSize_DDHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region Size (double p0, double p1)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (_members.InstanceMethods.InvokeVirtualObjectMethod ("size.(DD)Lio/agora/rtc/video/VideoCompositingLayout$Region;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the delegate for Java calls to uid on managed subclasses.
			/// </summary>
			static Delegate cb_uid_I;
#pragma warning disable 0169
			static Delegate GetUid_IHandler () {
				if (cb_uid_I == null)
					cb_uid_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Uid_I);
				return cb_uid_I;
			}

			static IntPtr n_Uid_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __ret = __this.Uid (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Passes one int under signature "(I)". Builder.RemoveWindowForUid also takes a single
			/// int, but the two are separate Java calls.
			/// </summary>
			[global::Android.Runtime.Register ("uid", "(I)Lio/agora/rtc/video/VideoCompositingLayout$Region;", "GetUid_IHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region Uid (int p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (_members.InstanceMethods.InvokeVirtualObjectMethod ("uid.(I)Lio/agora/rtc/video/VideoCompositingLayout$Region;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the delegate for Java calls to zOrder on managed subclasses.
			/// </summary>
			static Delegate cb_zOrder_I;
#pragma warning disable 0169
			static Delegate GetZOrder_IHandler () {
				if (cb_zOrder_I == null)
					cb_zOrder_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ZOrder_I);
				return cb_zOrder_I;
			}

			static IntPtr n_ZOrder_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region __ret = __this.ZOrder (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			/// <summary>
			/// Passes one int under signature "(I)" and returns the Region wrapper, so it can end
			/// or continue a chain of Region calls.
			/// </summary>
			[global::Android.Runtime.Register ("zOrder", "(I)Lio/agora/rtc/video/VideoCompositingLayout$Region;", "GetZOrder_IHandler")]
			public virtual unsafe global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region ZOrder (int p0)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCompositingLayout.Region> (_members.InstanceMethods.InvokeVirtualObjectMethod ("zOrder.(I)Lio/agora/rtc/video/VideoCompositingLayout$Region;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
