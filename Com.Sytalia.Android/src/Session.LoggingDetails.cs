/*
 * Wraps a Java object of the nested logging-details class; with only a handle-taking constructor,
 * instances come solely from existing Java references.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.sytalia.android']/class[@name='Session.LoggingDetails']"
	[global::Android.Runtime.Register ("com/sytalia/android/Session$LoggingDetails", DoNotGenerateAcw=true)]
	public class LoggingDetails : global::Java.Lang.Object {

		protected LoggingDetails (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
	}
}
