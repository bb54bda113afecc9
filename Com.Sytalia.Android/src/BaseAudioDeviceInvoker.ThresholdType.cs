/*
 * Makes the binding base class treat BaseAudioDeviceInvoker as its threshold type.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	partial class BaseAudioDeviceInvoker {
		protected override Type ThresholdType { get { return typeof (BaseAudioDeviceInvoker); } }
	}
}
