/*
 * Exposes a Java camera-capture class and four nested Java types to managed code as peer wrappers.
 * Calls run in two directions. A managed call on a wrapper packs its arguments into JNI values and
 * invokes the Java method through the type's static _members table. When Java calls a method that
 * a managed subclass overrides, the call arrives at a static n_ callback, which finds the managed
 * peer and calls the virtual member. The Get…Handler connectors named in each Register attribute
 * build those callbacks once and cache them in the cb_ fields, and a second partial declaration
 * adds a property over one Java instance field.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace FENLAVIA.Xamarin.Agora.Video {
	// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']"
	[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCaptureCamera2", DoNotGenerateAcw=true)]
	public partial class VideoCaptureCamera2 : global::FENLAVIA.Xamarin.Agora.Video.VideoCapture {

		/// <summary>
		/// Cached native callbacks, one per overridable Java method of this class. Each stays null
		/// until its Get…Handler connector first runs, then holds the same wrapped delegate for
		/// every later request.
		/// </summary>
		static Delegate cb_isAutoFaceFocusSupported;

		static Delegate cb_isExposureSupported;

		static Delegate cb_isFocusSupported;

		static Delegate cb_isTorchSupported;

		static Delegate cb_isZoomSupported;

		static Delegate cb_getMaxZoom;

		static Delegate cb_allocate;

		static Delegate cb_deallocate;

		static Delegate cb_setAutoFaceFocus_Z;

		static Delegate cb_setCaptureFormat_I;

		static Delegate cb_setExposure_FFZ;

		static Delegate cb_setFocus_FFZ;

		static Delegate cb_setTorchMode_Z;

		static Delegate cb_setZoom_F;

		static Delegate cb_startCapture_III;

		static Delegate cb_stopCapture;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on IsAutoFaceFocusSupported. The runtime finds
		/// it by that name when it needs Java's isAutoFaceFocusSupported routed to managed code, so
		/// nothing in this file calls it directly.
		/// </summary>
		static Delegate GetIsAutoFaceFocusSupportedHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the callback so that a managed exception
			// thrown inside it is dealt with at the JNI boundary instead of unwinding through Java
			// frames.
			if (cb_isAutoFaceFocusSupported == null)
				cb_isAutoFaceFocusSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAutoFaceFocusSupported);
			return cb_isAutoFaceFocusSupported;
		}

		/// <summary>
		/// Entry point from Java: jnienv is the JNI environment pointer and native__this is the
		/// receiver's handle. GetObject with DoNotTransfer finds or creates the managed peer
		/// without taking ownership of a reference the caller still owns.
		/// </summary>
		static bool n_IsAutoFaceFocusSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsAutoFaceFocusSupported;
		}
#pragma warning restore 0169

		/// <summary>
		/// Overrides the base capture type's property so that a read on this wrapper reaches the
		/// Java implementation of this class.
		/// </summary>
		public override unsafe bool IsAutoFaceFocusSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='isAutoFaceFocusSupported' and count(parameter)=0]"
			[Register ("isAutoFaceFocusSupported", "()Z", "GetIsAutoFaceFocusSupportedHandler")]
			get {
				// _members resolves the method by its name-and-signature key and caches the ID.
				// InvokeVirtual uses normal Java dispatch when the object is exactly this type,
				// and otherwise calls this class's Java method non-virtually. That way a managed
				// override that calls base does not loop back into itself.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isAutoFaceFocusSupported.()Z", this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The Func type arguments mirror the JNI signature ()Z: environment pointer, receiver
		/// handle, boolean result. They must stay in step with n_IsExposureSupported and with the
		/// signature string in the Register attribute.
		/// </summary>
		static Delegate GetIsExposureSupportedHandler ()
		{
			if (cb_isExposureSupported == null)
				cb_isExposureSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsExposureSupported);
			return cb_isExposureSupported;
		}

		/// <summary>
		/// Reads the managed property, so a subclass override of IsExposureSupported decides the
		/// answer Java sees.
		/// </summary>
		static bool n_IsExposureSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsExposureSupported;
		}
#pragma warning restore 0169

		public override unsafe bool IsExposureSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='isExposureSupported' and count(parameter)=0]"
			[Register ("isExposureSupported", "()Z", "GetIsExposureSupportedHandler")]
			get {
				// The null argument pointer passes no arguments, which matches the empty parameter
				// list in the "()Z" signature.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isExposureSupported.()Z", this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the callback for isFocusSupported; later calls return the
		/// stored delegate.
		/// </summary>
		static Delegate GetIsFocusSupportedHandler ()
		{
			if (cb_isFocusSupported == null)
				cb_isFocusSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFocusSupported);
			return cb_isFocusSupported;
		}

		/// <summary>
		/// Java-to-managed bridge for isFocusSupported; the boolean returned by the managed
		/// property goes back to Java unchanged.
		/// </summary>
		static bool n_IsFocusSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsFocusSupported;
		}
#pragma warning restore 0169

		public override unsafe bool IsFocusSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='isFocusSupported' and count(parameter)=0]"
			[Register ("isFocusSupported", "()Z", "GetIsFocusSupportedHandler")]
			get {
				// The key before the dot names the Java method and the part after it is its JNI
				// signature; a wrong signature makes the method lookup fail at call time.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isFocusSupported.()Z", this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isTorchSupported, with the same caching rule as the other Get…Handler
		/// methods in this class.
		/// </summary>
		static Delegate GetIsTorchSupportedHandler ()
		{
			if (cb_isTorchSupported == null)
				cb_isTorchSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTorchSupported);
			return cb_isTorchSupported;
		}

		/// <summary>
		/// Forwards Java's isTorchSupported to the managed IsTorchSupported, which may be a
		/// subclass override.
		/// </summary>
		static bool n_IsTorchSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsTorchSupported;
		}
#pragma warning restore 0169

		public override unsafe bool IsTorchSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='isTorchSupported' and count(parameter)=0]"
			[Register ("isTorchSupported", "()Z", "GetIsTorchSupportedHandler")]
			get {
				// Managed read of the Java torch capability flag, dispatched as described for
				// IsAutoFaceFocusSupported.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isTorchSupported.()Z", this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for isZoomSupported; the delegate it returns is what the runtime registers as
		/// the native body of that Java method.
		/// </summary>
		static Delegate GetIsZoomSupportedHandler ()
		{
			if (cb_isZoomSupported == null)
				cb_isZoomSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsZoomSupported);
			return cb_isZoomSupported;
		}

		/// <summary>
		/// Bridges Java's isZoomSupported call to the managed IsZoomSupported property.
		/// </summary>
		static bool n_IsZoomSupported (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsZoomSupported;
		}
#pragma warning restore 0169

		public override unsafe bool IsZoomSupported {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='isZoomSupported' and count(parameter)=0]"
			[Register ("isZoomSupported", "()Z", "GetIsZoomSupportedHandler")]
			get {
				// Returns the Java boolean directly, with no caching on the managed side, so each
				// read makes a fresh JNI call.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isZoomSupported.()Z", this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, float&gt; matches the JNI signature ()F, whose result is a
		/// 32-bit float.
		/// </summary>
		static Delegate GetGetMaxZoomHandler ()
		{
			if (cb_getMaxZoom == null)
				cb_getMaxZoom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetMaxZoom);
			return cb_getMaxZoom;
		}

		/// <summary>
		/// Hands the managed MaxZoom value back to Java as the result of getMaxZoom.
		/// </summary>
		static float n_GetMaxZoom (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).MaxZoom;
		}
#pragma warning restore 0169

		public override unsafe float MaxZoom {
			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='getMaxZoom' and count(parameter)=0]"
			[Register ("getMaxZoom", "()F", "GetGetMaxZoomHandler")]
			get {
				// InvokeVirtualSingleMethod is the float variant, because "F" in the signature is
				// Java's 32-bit float, which is a Single in .NET.
				return _members.InstanceMethods.InvokeVirtualSingleMethod ("getMaxZoom.()F", this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for allocate, whose int result the Func's last type argument carries.
		/// </summary>
		static Delegate GetAllocateHandler ()
		{
			if (cb_allocate == null)
				cb_allocate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Allocate);
			return cb_allocate;
		}

		/// <summary>
		/// Forwards Java's allocate to the managed Allocate, so a subclass can replace the Java
		/// allocation step.
		/// </summary>
		static int n_Allocate (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Allocate ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='allocate' and count(parameter)=0]"
		[Register ("allocate", "()I", "GetAllocateHandler")]
		public unsafe override int Allocate ()
		{
			// Returns the Java int as is; this wrapper gives no meaning to particular values.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("allocate.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='createCapabilities' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.content.Context']]"
		[Register ("createCapabilities", "(ILandroid/content/Context;)I", "")]
		public unsafe static int CreateCapabilities (int p0, global::Android.Content.Context p1)
		{
			// Key into _members.StaticMethods; the signature takes an int and a Context and
			// returns an int.
			const string __id = "createCapabilities.(ILandroid/content/Context;)I";
			// The two argument slots live on the stack and are freed when the method returns,
			// after the synchronous JNI call has used them.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// p0 is passed by value as a Java int.
			__args [0] = new JniArgumentValue (p0);
			// A null Context becomes IntPtr.Zero, which Java receives as null; otherwise the
			// existing handle of the wrapper is passed without creating a new reference.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
			// Static methods cannot be overridden, which is why the Register attribute names no
			// connector and no n_ callback exists for this method.
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Uses Action rather than Func because deallocate's signature ()V returns nothing.
		/// </summary>
		static Delegate GetDeallocateHandler ()
		{
			if (cb_deallocate == null)
				cb_deallocate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Deallocate);
			return cb_deallocate;
		}

		/// <summary>
		/// Routes Java's deallocate to the managed Deallocate, so an override runs when Java calls
		/// it.
		/// </summary>
		static void n_Deallocate (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Deallocate ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='deallocate' and count(parameter)=0]"
		[Register ("deallocate", "()V", "GetDeallocateHandler")]
		public unsafe override void Deallocate ()
		{
			// Void call on the Java object, with the same virtual or non-virtual dispatch choice
			// as the other instance calls.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("deallocate.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setAutoFaceFocus; the Func carries one boolean argument and an int result,
		/// matching (Z)I.
		/// </summary>
		static Delegate GetSetAutoFaceFocus_ZHandler ()
		{
			if (cb_setAutoFaceFocus_Z == null)
				cb_setAutoFaceFocus_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int>) n_SetAutoFaceFocus_Z);
			return cb_setAutoFaceFocus_Z;
		}

		/// <summary>
		/// p0 arrives already converted to a managed bool and is passed on to SetAutoFaceFocus.
		/// </summary>
		static int n_SetAutoFaceFocus_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetAutoFaceFocus (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='setAutoFaceFocus' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setAutoFaceFocus", "(Z)I", "GetSetAutoFaceFocus_ZHandler")]
		public unsafe override int SetAutoFaceFocus (bool p0)
		{
			const string __id = "setAutoFaceFocus.(Z)I";
			// One argument slot, matching the single Z in the signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is stored as a JNI boolean value.
			__args [0] = new JniArgumentValue (p0);
			// The int status returned by Java is passed back unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setCaptureFormat, with signature (I)I.
		/// </summary>
		static Delegate GetSetCaptureFormat_IHandler ()
		{
			if (cb_setCaptureFormat_I == null)
				cb_setCaptureFormat_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_SetCaptureFormat_I);
			return cb_setCaptureFormat_I;
		}

		/// <summary>
		/// Forwards the Java int format argument to the managed SetCaptureFormat.
		/// </summary>
		static int n_SetCaptureFormat_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetCaptureFormat (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='setCaptureFormat' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCaptureFormat", "(I)I", "GetSetCaptureFormat_IHandler")]
		public unsafe override int SetCaptureFormat (int p0)
		{
			const string __id = "setCaptureFormat.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// p0 is sent as a plain Java int, with no range check on this side.
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Func&lt;IntPtr, IntPtr, float, float, bool, int&gt; matches (FFZ)I: two floats, one
		/// boolean, int result.
		/// </summary>
		static Delegate GetSetExposure_FFZHandler ()
		{
			if (cb_setExposure_FFZ == null)
				cb_setExposure_FFZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float, bool, int>) n_SetExposure_FFZ);
			return cb_setExposure_FFZ;
		}

		/// <summary>
		/// Passes the three Java arguments to SetExposure in the same order they arrive.
		/// </summary>
		static int n_SetExposure_FFZ (IntPtr jnienv, IntPtr native__this, float p0, float p1, bool p2)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetExposure (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='setExposure' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='boolean']]"
		[Register ("setExposure", "(FFZ)I", "GetSetExposure_FFZHandler")]
		public unsafe override int SetExposure (float p0, float p1, bool p2)
		{
			const string __id = "setExposure.(FFZ)I";
			// Three slots, filled in the order the Java signature declares them; swapping p0 and
			// p1 would silently exchange the two float arguments.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// The third slot is the boolean; only this slot's type differs from the first two.
			__args [2] = new JniArgumentValue (p2);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		static Delegate GetSetFocus_FFZHandler ()
		{
			if (cb_setFocus_FFZ == null)
				cb_setFocus_FFZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float, bool, int>) n_SetFocus_FFZ);
			return cb_setFocus_FFZ;
		}

		/// <summary>
		/// Java-to-managed bridge for setFocus, keeping argument order p0, p1, p2.
		/// </summary>
		static int n_SetFocus_FFZ (IntPtr jnienv, IntPtr native__this, float p0, float p1, bool p2)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetFocus (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='setFocus' and count(parameter)=3 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='boolean']]"
		[Register ("setFocus", "(FFZ)I", "GetSetFocus_FFZHandler")]
		public unsafe override int SetFocus (float p0, float p1, bool p2)
		{
			// The method name in this key must be setFocus; it differs from setExposure's key only
			// in that name.
			const string __id = "setFocus.(FFZ)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			// The Java int result comes back to the caller unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setTorchMode, with signature (Z)I.
		/// </summary>
		static Delegate GetSetTorchMode_ZHandler ()
		{
			if (cb_setTorchMode_Z == null)
				cb_setTorchMode_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int>) n_SetTorchMode_Z);
			return cb_setTorchMode_Z;
		}

		/// <summary>
		/// Forwards Java's setTorchMode boolean to the managed SetTorchMode.
		/// </summary>
		static int n_SetTorchMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetTorchMode (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='setTorchMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setTorchMode", "(Z)I", "GetSetTorchMode_ZHandler")]
		public unsafe override int SetTorchMode (bool p0)
		{
			const string __id = "setTorchMode.(Z)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A single boolean argument, stored as a JNI boolean.
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for setZoom; the delegate takes one float and returns an int.
		/// </summary>
		static Delegate GetSetZoom_FHandler ()
		{
			if (cb_setZoom_F == null)
				cb_setZoom_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, int>) n_SetZoom_F);
			return cb_setZoom_F;
		}

		/// <summary>
		/// Routes Java's setZoom to the managed SetZoom with the float unchanged.
		/// </summary>
		static int n_SetZoom_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetZoom (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='setZoom' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setZoom", "(F)I", "GetSetZoom_FHandler")]
		public unsafe override int SetZoom (float p0)
		{
			const string __id = "setZoom.(F)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The float goes to Java as is; this wrapper does not compare it with MaxZoom.
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		static Delegate GetStartCapture_IIIHandler ()
		{
			if (cb_startCapture_III == null)
				cb_startCapture_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int>) n_StartCapture_III);
			return cb_startCapture_III;
		}

		/// <summary>
		/// Passes the three Java ints to StartCapture in order.
		/// </summary>
		static int n_StartCapture_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StartCapture (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='startCapture' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("startCapture", "(III)I", "GetStartCapture_IIIHandler")]
		public unsafe override int StartCapture (int p0, int p1, int p2)
		{
			const string __id = "startCapture.(III)I";
			// Three int slots on the stack, freed on return.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			// The three ints are handed over positionally, so the order p0, p1, p2 must match the
			// Java parameter order; the int result is returned unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for stopCapture, which takes no arguments and returns an int.
		/// </summary>
		static Delegate GetStopCaptureHandler ()
		{
			if (cb_stopCapture == null)
				cb_stopCapture = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_StopCapture);
			return cb_stopCapture;
		}

		/// <summary>
		/// Routes Java's stopCapture to the managed StopCapture.
		/// </summary>
		static int n_StopCapture (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopCapture ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/method[@name='stopCapture' and count(parameter)=0]"
		[Register ("stopCapture", "()I", "GetStopCaptureHandler")]
		public unsafe override int StopCapture ()
		{
			// No arguments, so a null argument pointer is passed.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("stopCapture.()I", this, null);
		}

		/// <summary>
		/// Per-type table keyed by the Java class name; it looks up and caches the class reference
		/// and the method and field IDs on first use. Each nested class declares its own _members,
		/// which hides this one inside that class, so its calls resolve against its own Java class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCaptureCamera2", typeof (global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2));
		
		/// <summary>
		/// Returns this class's table so that base-class code resolves members against this Java
		/// class rather than the parent's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Hides the inherited class_ref with this class's own Java class handle, read from the
		/// shared _members table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Together with ThresholdType, this marks this class's place in the Java and managed
		/// hierarchies, which the base peer code uses when it decides how to dispatch calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered for this binding, as recorded in _members.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap an existing Java object. transfer tells the base class whether to take over
		/// javaReference or only refer to it. No public constructor is declared here, so this
		/// wrapper alone cannot create a new Java instance.
		/// </summary>
		protected VideoCaptureCamera2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Nested Type Wrappers.
		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CameraState']"
		[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCaptureCamera2$CameraState", DoNotGenerateAcw=true)]
		public sealed partial class CameraState : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CameraState']/field[@name='EVICTED']"
			[Register ("EVICTED")]
			public static FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CameraState Evicted {
				// Every read performs a JNI static field lookup; nothing is cached on the managed
				// side.
				get {
					const string __id = "EVICTED.Lio/agora/rtc/video/VideoCaptureCamera2$CameraState;";
					// GetObjectValue returns a local reference, and TransferLocalRef hands that
					// reference to GetObject, which takes ownership of it while wrapping the enum
					// constant.
					return global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CameraState> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CameraState']/field[@name='OPENING']"
			[Register ("OPENING")]
			public static FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CameraState Opening {
				// Reads the OPENING constant in the same way as Evicted.
				get {
					const string __id = "OPENING.Lio/agora/rtc/video/VideoCaptureCamera2$CameraState;";
					return global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CameraState> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CameraState']/field[@name='STARTED']"
			[Register ("STARTED")]
			public static FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CameraState Started {
				// Reads the STARTED constant from the Java enum class.
				get {
					const string __id = "STARTED.Lio/agora/rtc/video/VideoCaptureCamera2$CameraState;";
					return global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CameraState> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CameraState']/field[@name='STOPPED']"
			[Register ("STOPPED")]
			public static FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CameraState Stopped {
				// Reads the STOPPED constant; the field key holds the nested class name with a $
				// separator, as JNI spells inner classes.
				get {
					const string __id = "STOPPED.Lio/agora/rtc/video/VideoCaptureCamera2$CameraState;";
					return global::Java.Lang.Object.GetObject<FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CameraState> (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Table for the nested enum class; inside CameraState it hides the outer class's
			/// _members, so the static field reads above resolve here.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCaptureCamera2$CameraState", typeof (FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CameraState));
			
			/// <summary>
			/// Returns the enum's own member table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class handle for the enum, hiding the inherited class_ref.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Dispatch threshold for the enum class, read from its own table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with the enum's Java class.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so only this assembly can wrap enum references; the constant properties
			/// above reach it through GetObject.
			/// </summary>
			internal CameraState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CaptureSessionListener']"
		[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCaptureCamera2$CaptureSessionListener", DoNotGenerateAcw=true)]
		public partial class CaptureSessionListener : global::Android.Hardware.Camera2.CameraCaptureSession.StateCallback {
			/// <summary>
			/// Callback caches for the two session state methods; each is filled on first connector
			/// call.
			/// </summary>
			static Delegate cb_onConfigureFailed_Landroid_hardware_camera2_CameraCaptureSession_;

			static Delegate cb_onConfigured_Landroid_hardware_camera2_CameraCaptureSession_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for onConfigureFailed; Action&lt;IntPtr, IntPtr, IntPtr&gt; carries the
			/// environment, the receiver and the session handle, and returns nothing.
			/// </summary>
			static Delegate GetOnConfigureFailed_Landroid_hardware_camera2_CameraCaptureSession_Handler ()
			{
				if (cb_onConfigureFailed_Landroid_hardware_camera2_CameraCaptureSession_ == null)
					cb_onConfigureFailed_Landroid_hardware_camera2_CameraCaptureSession_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConfigureFailed_Landroid_hardware_camera2_CameraCaptureSession_);
				return cb_onConfigureFailed_Landroid_hardware_camera2_CameraCaptureSession_;
			}

			/// <summary>
			/// Called from Java when session configuration fails.
			/// </summary>
			static void n_OnConfigureFailed_Landroid_hardware_camera2_CameraCaptureSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Finds the managed listener peer for the Java receiver without taking over its
				// reference.
				global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CaptureSessionListener __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CaptureSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the session handle as a managed CameraCaptureSession, again without taking
				// ownership of the caller's reference.
				global::Android.Hardware.Camera2.CameraCaptureSession p0 = global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera2.CameraCaptureSession> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Virtual call, so a managed subclass's OnConfigureFailed receives the event.
				__this.OnConfigureFailed (p0);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Connector for onConfigured, with the same delegate shape as onConfigureFailed.
			/// </summary>
			static Delegate GetOnConfigured_Landroid_hardware_camera2_CameraCaptureSession_Handler ()
			{
				if (cb_onConfigured_Landroid_hardware_camera2_CameraCaptureSession_ == null)
					cb_onConfigured_Landroid_hardware_camera2_CameraCaptureSession_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConfigured_Landroid_hardware_camera2_CameraCaptureSession_);
				return cb_onConfigured_Landroid_hardware_camera2_CameraCaptureSession_;
			}

			/// <summary>
			/// Called from Java when a capture session finishes configuring.
			/// </summary>
			static void n_OnConfigured_Landroid_hardware_camera2_CameraCaptureSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Resolves the listener peer that owns this callback.
				global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CaptureSessionListener __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CaptureSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the configured session for managed code.
				global::Android.Hardware.Camera2.CameraCaptureSession p0 = global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera2.CameraCaptureSession> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Dispatches to the managed OnConfigured, which may be a subclass override.
				__this.OnConfigured (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CaptureSessionListener']/method[@name='onConfigureFailed' and count(parameter)=1 and parameter[1][@type='android.hardware.camera2.CameraCaptureSession']]"
			[Register ("onConfigureFailed", "(Landroid/hardware/camera2/CameraCaptureSession;)V", "GetOnConfigureFailed_Landroid_hardware_camera2_CameraCaptureSession_Handler")]
			public override unsafe void OnConfigureFailed (global::Android.Hardware.Camera2.CameraCaptureSession p0)
			{
				// Key for the Java onConfigureFailed taking a CameraCaptureSession.
				const string __id = "onConfigureFailed.(Landroid/hardware/camera2/CameraCaptureSession;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null session is sent to Java as IntPtr.Zero, that is, as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Invokes the Java listener's own onConfigureFailed.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CaptureSessionListener']/method[@name='onConfigured' and count(parameter)=1 and parameter[1][@type='android.hardware.camera2.CameraCaptureSession']]"
			[Register ("onConfigured", "(Landroid/hardware/camera2/CameraCaptureSession;)V", "GetOnConfigured_Landroid_hardware_camera2_CameraCaptureSession_Handler")]
			public override unsafe void OnConfigured (global::Android.Hardware.Camera2.CameraCaptureSession p0)
			{
				// Key for the Java onConfigured method.
				const string __id = "onConfigured.(Landroid/hardware/camera2/CameraCaptureSession;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the session handle, or zero when p0 is null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Member table for the session listener's Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCaptureCamera2$CaptureSessionListener", typeof (global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CaptureSessionListener));
			
			/// <summary>
			/// Returns the session listener's member table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle for the session listener, hiding the inherited class_ref.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Dispatch threshold for the session listener, read from its own table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with the session listener's Java class.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java session listener; transfer decides reference ownership.
			/// </summary>
			protected CaptureSessionListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CrStateListener']"
		[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCaptureCamera2$CrStateListener", DoNotGenerateAcw=true)]
		public partial class CrStateListener : global::Android.Hardware.Camera2.CameraDevice.StateCallback {
			/// <summary>
			/// Cached callbacks for the three device state events; each starts null.
			/// </summary>
			static Delegate cb_onDisconnected_Landroid_hardware_camera2_CameraDevice_;

			static Delegate cb_onError_Landroid_hardware_camera2_CameraDevice_I;

			static Delegate cb_onOpened_Landroid_hardware_camera2_CameraDevice_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for onDisconnected, taking a CameraDevice handle.
			/// </summary>
			static Delegate GetOnDisconnected_Landroid_hardware_camera2_CameraDevice_Handler ()
			{
				if (cb_onDisconnected_Landroid_hardware_camera2_CameraDevice_ == null)
					cb_onDisconnected_Landroid_hardware_camera2_CameraDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDisconnected_Landroid_hardware_camera2_CameraDevice_);
				return cb_onDisconnected_Landroid_hardware_camera2_CameraDevice_;
			}

			/// <summary>
			/// Called from Java when the camera device disconnects.
			/// </summary>
			static void n_OnDisconnected_Landroid_hardware_camera2_CameraDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Resolves the managed device listener peer.
				global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CrStateListener __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CrStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the device handle without taking ownership.
				global::Android.Hardware.Camera2.CameraDevice p0 = global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera2.CameraDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnDisconnected (p0);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Connector for onError; the extra int in the Action carries the error code.
			/// </summary>
			static Delegate GetOnError_Landroid_hardware_camera2_CameraDevice_IHandler ()
			{
				if (cb_onError_Landroid_hardware_camera2_CameraDevice_I == null)
					cb_onError_Landroid_hardware_camera2_CameraDevice_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnError_Landroid_hardware_camera2_CameraDevice_I);
				return cb_onError_Landroid_hardware_camera2_CameraDevice_I;
			}

			/// <summary>
			/// Called from Java with a device and an int error code.
			/// </summary>
			static void n_OnError_Landroid_hardware_camera2_CameraDevice_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
			{
				global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CrStateListener __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CrStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Hardware.Camera2.CameraDevice p0 = global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera2.CameraDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Plain cast with no range check, so a code outside the named CameraError values
				// still arrives as an unnamed enum value.
				global::Android.Hardware.Camera2.CameraError p1 = (global::Android.Hardware.Camera2.CameraError) native_p1;
				// Dispatches the device and the error code to the managed OnError.
				__this.OnError (p0, p1);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Connector for onOpened.
			/// </summary>
			static Delegate GetOnOpened_Landroid_hardware_camera2_CameraDevice_Handler ()
			{
				if (cb_onOpened_Landroid_hardware_camera2_CameraDevice_ == null)
					cb_onOpened_Landroid_hardware_camera2_CameraDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnOpened_Landroid_hardware_camera2_CameraDevice_);
				return cb_onOpened_Landroid_hardware_camera2_CameraDevice_;
			}

			/// <summary>
			/// Called from Java once the camera device has opened.
			/// </summary>
			static void n_OnOpened_Landroid_hardware_camera2_CameraDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CrStateListener __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CrStateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the opened device handle for managed code.
				global::Android.Hardware.Camera2.CameraDevice p0 = global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera2.CameraDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Calls the managed OnOpened, which a subclass may override.
				__this.OnOpened (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CrStateListener']/method[@name='onDisconnected' and count(parameter)=1 and parameter[1][@type='android.hardware.camera2.CameraDevice']]"
			[Register ("onDisconnected", "(Landroid/hardware/camera2/CameraDevice;)V", "GetOnDisconnected_Landroid_hardware_camera2_CameraDevice_Handler")]
			public override unsafe void OnDisconnected (global::Android.Hardware.Camera2.CameraDevice p0)
			{
				// Key for the Java onDisconnected method.
				const string __id = "onDisconnected.(Landroid/hardware/camera2/CameraDevice;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null device is sent as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CrStateListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='android.hardware.camera2.CameraDevice'] and parameter[2][@type='android.hardware.camera2.CameraError']]"
			[Register ("onError", "(Landroid/hardware/camera2/CameraDevice;I)V", "GetOnError_Landroid_hardware_camera2_CameraDevice_IHandler")]
			public override unsafe void OnError (global::Android.Hardware.Camera2.CameraDevice p0, [global::Android.Runtime.GeneratedEnum] global::Android.Hardware.Camera2.CameraError p1)
			{
				const string __id = "onError.(Landroid/hardware/camera2/CameraDevice;I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Casts the enum back to its int code, the reverse of the cast in n_OnError.
				__args [1] = new JniArgumentValue ((int) p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.CrStateListener']/method[@name='onOpened' and count(parameter)=1 and parameter[1][@type='android.hardware.camera2.CameraDevice']]"
			[Register ("onOpened", "(Landroid/hardware/camera2/CameraDevice;)V", "GetOnOpened_Landroid_hardware_camera2_CameraDevice_Handler")]
			public override unsafe void OnOpened (global::Android.Hardware.Camera2.CameraDevice p0)
			{
				// Key for the Java onOpened method.
				const string __id = "onOpened.(Landroid/hardware/camera2/CameraDevice;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null device becomes IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Member table for the device listener's Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCaptureCamera2$CrStateListener", typeof (global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.CrStateListener));
			
			/// <summary>
			/// Returns the device listener's member table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle for the device listener, hiding the inherited class_ref.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Dispatch threshold for the device listener, read from its own table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with the device listener's Java class.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java device listener.
			/// </summary>
			protected CrStateListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

		[global::Android.Runtime.Register ("io/agora/rtc/video/VideoCaptureCamera2$ImageReaderListener", DoNotGenerateAcw=true)]
		public partial class ImageReaderListener : global::Java.Lang.Object, global::Android.Media.ImageReader.IOnImageAvailableListener {
			/// <summary>
			/// Derives from Java.Lang.Object and implements the image-available interface, so
			/// OnImageAvailable below is declared virtual rather than override.
			/// </summary>
			static Delegate cb_onImageAvailable_Landroid_media_ImageReader_;
#pragma warning disable 0169
			/// <summary>
			/// Connector for onImageAvailable, with an Action over the environment, the receiver
			/// and the ImageReader handle.
			/// </summary>
			static Delegate GetOnImageAvailable_Landroid_media_ImageReader_Handler ()
			{
				if (cb_onImageAvailable_Landroid_media_ImageReader_ == null)
					cb_onImageAvailable_Landroid_media_ImageReader_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnImageAvailable_Landroid_media_ImageReader_);
				return cb_onImageAvailable_Landroid_media_ImageReader_;
			}

			/// <summary>
			/// Called from Java when the reader has an image ready.
			/// </summary>
			static void n_OnImageAvailable_Landroid_media_ImageReader_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Resolves the managed listener peer.
				global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.ImageReaderListener __this = global::Java.Lang.Object.GetObject<global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.ImageReaderListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the ImageReader handle without taking ownership.
				global::Android.Media.ImageReader p0 = global::Java.Lang.Object.GetObject<global::Android.Media.ImageReader> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Virtual call, so a subclass's OnImageAvailable receives each notification.
				__this.OnImageAvailable (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2.ImageReaderListener']/method[@name='onImageAvailable' and count(parameter)=1 and parameter[1][@type='android.media.ImageReader']]"
			[Register ("onImageAvailable", "(Landroid/media/ImageReader;)V", "GetOnImageAvailable_Landroid_media_ImageReader_Handler")]
			public virtual unsafe void OnImageAvailable (global::Android.Media.ImageReader p0)
			{
				// Key for the Java onImageAvailable method.
				const string __id = "onImageAvailable.(Landroid/media/ImageReader;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null reader is sent as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Runs the Java listener's onImageAvailable.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Member table for the image listener's Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/agora/rtc/video/VideoCaptureCamera2$ImageReaderListener", typeof (global::FENLAVIA.Xamarin.Agora.Video.VideoCaptureCamera2.ImageReaderListener));
			
			/// <summary>
			/// Returns the image listener's member table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle for the image listener, hiding the inherited class_ref.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Dispatch threshold for the image listener, read from its own table.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with the image listener's Java class.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java image listener.
			/// </summary>
			protected ImageReaderListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='io.agora.rtc.video']/class[@name='VideoCaptureCamera2']/field[@name='mAvailabilityCallback']"
	public partial class VideoCaptureCamera2
	{

		/// <summary>
		/// Exposes a Java instance field directly, so reads and writes bypass any Java accessor
		/// method.
		/// </summary>
		[Register ("mAvailabilityCallback")]
		public global::Android.Hardware.Camera2.CameraManager.AvailabilityCallback MAvailabilityCallback {
			// Each read fetches the field through JNI and wraps the local reference it returns,
			// and TransferLocalRef hands that reference to GetObject.
			get {
				const string __id = "mAvailabilityCallback.Landroid/hardware/camera2/CameraManager$AvailabilityCallback;";
				return global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera2.CameraManager.AvailabilityCallback> (_members.InstanceFields.GetObjectValue (__id, this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// ToLocalJniHandle makes a temporary local reference to the value's Java object; a
			// null value gives IntPtr.Zero, which stores Java null in the field.
			set {
				const string __id = "mAvailabilityCallback.Landroid/hardware/camera2/CameraManager$AvailabilityCallback;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The field keeps the object through its own reference once set, so the
					// temporary local one is no longer needed.
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Runs in finally so the temporary local reference is released even when
					// SetValue throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

	}
}
