/*
 * Wraps a protected Java options class derived from SessionOptions; its only constructor takes an
 * existing Java reference, so instances arise only from Java objects handed to managed code.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.ConfigurableSessionOptions']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$ConfigurableSessionOptions", DoNotGenerateAcw=true)]
	protected internal class ConfigurableSessionOptions : global::Com.Sytalia.Android.Session.SessionOptions {

		protected ConfigurableSessionOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
	}
}
