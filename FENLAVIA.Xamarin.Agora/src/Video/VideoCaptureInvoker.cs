/*
 * Wraps a Java object of the abstract class io/agora/rtc/video/VideoCapture so that managed code
 * can call it through JNI. Each property getter and method builds an id from the Java method name
 * and its JNI type descriptor. It packs any arguments into a stack-allocated JniArgumentValue
 * array and passes both to the shared _members table, which resolves the Java method and invokes
 * it on this instance. Results come back unchanged, so the int and boolean values mean whatever
 * the Java side returns. The only managed state is the static _members table, which every instance
 * shares; the constructor hands the Java handle to the base class.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.IO;

namespace FENLAVIA.Xamarin.Agora.Video {
	/// <summary>
	/// DoNotGenerateAcw=true stops the build from generating an Android callable wrapper for this
	/// type, so it is not given a Java class of its own.
	/// </summary>
	[Register ("io/agora/rtc/video/VideoCapture", DoNotGenerateAcw=true)]
	internal class VideoCaptureInvoker : VideoCapture {

		/// <summary>
		/// The transfer flag tells the base class how to treat the JNI reference in handle; nothing
		/// else is set up here.
		/// </summary>
		public VideoCaptureInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// The lookup tables are keyed by this Java class name, which must match the Register
		/// attribute above, or method lookups would run against a different class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("io/agora/rtc/video/VideoCapture", typeof (VideoCaptureInvoker));

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the managed peer type recorded in _members, which is VideoCaptureInvoker,
		/// instead of declaring a type of its own.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public override unsafe bool IsAutoFaceFocusSupported {
			[Register ("isAutoFaceFocusSupported", "()Z", "GetIsAutoFaceFocusSupportedHandler")]
			get {
				// The id is the Java name followed by its JNI descriptor: ()Z means no arguments
				// and a boolean result, which is why the boolean variant of InvokeAbstract is
				// called.
				const string __id = "isAutoFaceFocusSupported.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public override unsafe bool IsExposureSupported {
			[Register ("isExposureSupported", "()Z", "GetIsExposureSupportedHandler")]
			get {
				const string __id = "isExposureSupported.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public override unsafe bool IsFocusSupported {
			[Register ("isFocusSupported", "()Z", "GetIsFocusSupportedHandler")]
			get {
				const string __id = "isFocusSupported.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public override unsafe bool IsTorchSupported {
			[Register ("isTorchSupported", "()Z", "GetIsTorchSupportedHandler")]
			get {
				const string __id = "isTorchSupported.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public override unsafe bool IsZoomSupported {
			[Register ("isZoomSupported", "()Z", "GetIsZoomSupportedHandler")]
			get {
				const string __id = "isZoomSupported.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public override unsafe float MaxZoom {
			[Register ("getMaxZoom", "()F", "GetGetMaxZoomHandler")]
			get {
				const string __id = "getMaxZoom.()F";
				// The F in ()F is a Java float, so the result is read back through
				// InvokeAbstractSingleMethod as a C# float.
				var __rm = _members.InstanceMethods.InvokeAbstractSingleMethod (__id, this, null);
				return __rm;
			}
		}

		[Register ("allocate", "()I", "GetAllocateHandler")]
		public override unsafe int Allocate ()
		{
			const string __id = "allocate.()I";
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}

		[Register ("deallocate", "()V", "GetDeallocateHandler")]
		public override unsafe void Deallocate ()
		{
			const string __id = "deallocate.()V";
			// V marks a void result, so nothing is read back, and null passes no arguments.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		[Register ("setAutoFaceFocus", "(Z)I", "GetSetAutoFaceFocus_ZHandler")]
		public override unsafe int SetAutoFaceFocus (bool p0)
		{
			const string __id = "setAutoFaceFocus.(Z)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			return __rm;
		}

		[Register ("setCaptureFormat", "(I)I", "GetSetCaptureFormat_IHandler")]
		public override unsafe int SetCaptureFormat (int p0)
		{
			const string __id = "setCaptureFormat.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			return __rm;
		}

		[Register ("setExposure", "(FFZ)I", "GetSetExposure_FFZHandler")]
		public override unsafe int SetExposure (float p0, float p1, bool p2)
		{
			const string __id = "setExposure.(FFZ)I";
			// Tracing (FFZ)I: slots 0 and 1 carry the two floats in order, slot 2 carries the
			// boolean, and the Java int result comes back as __rm.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			return __rm;
		}

		[Register ("setFocus", "(FFZ)I", "GetSetFocus_FFZHandler")]
		public override unsafe int SetFocus (float p0, float p1, bool p2)
		{
			const string __id = "setFocus.(FFZ)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			return __rm;
		}

		[Register ("setTorchMode", "(Z)I", "GetSetTorchMode_ZHandler")]
		public override unsafe int SetTorchMode (bool p0)
		{
			const string __id = "setTorchMode.(Z)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			return __rm;
		}

		[Register ("setZoom", "(F)I", "GetSetZoom_FHandler")]
		public override unsafe int SetZoom (float p0)
		{
			const string __id = "setZoom.(F)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			return __rm;
		}

		[Register ("startCapture", "(III)I", "GetStartCapture_IIIHandler")]
		public override unsafe int StartCapture (int p0, int p1, int p2)
		{
			const string __id = "startCapture.(III)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			return __rm;
		}

		[Register ("stopCapture", "()I", "GetStopCaptureHandler")]
		public override unsafe int StopCapture ()
		{
			const string __id = "stopCapture.()I";
			// With no arguments, null is passed in place of the argument pointer, as in the
			// getters.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}

	}
}
