/*
 * Implements the four-callback stream properties listener in managed code as a Java-visible
 * object. The constructor creates the registered Java class, lets the base own the reference and
 * stores the sender; each callback copies its own delegate field and, when set, invokes it with
 * the sender and new EventArgs carrying the Session, the Stream and the boolean, ints or video
 * type. __IsEmpty reports when all four fields are null, which lets the event removal code
 * unregister the listener.
 */
using System;
using Android.Runtime;

namespace Com.Sytalia.Android {
	public partial class Session {
		// The IStreamPropertiesListenerImplementor type is not bound but a proxy type is generated.
		[global::Android.Runtime.Register ("mono/com/sytalia/android/Session_StreamPropertiesListenerImplementor")]
		internal sealed class IStreamPropertiesListenerImplementor : global::Java.Lang.Object, global::Com.Sytalia.Android.Session.IStreamPropertiesListener {

			object sender;

			public IStreamPropertiesListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/sytalia/android/Session_StreamPropertiesListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			public EventHandler<StreamHasAudioChangedEventArgs> OnStreamHasAudioChangedHandler;
#pragma warning restore 0649

			public void OnStreamHasAudioChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, bool p2)
			{
				// Copying the field first keeps a handler removed on another thread from causing a
				// null invocation.
				var __h = OnStreamHasAudioChangedHandler;
				if (__h != null)
					__h (sender, new StreamHasAudioChangedEventArgs (p0, p1, p2));
			}
#pragma warning disable 0649
			public EventHandler<StreamHasVideoChangedEventArgs> OnStreamHasVideoChangedHandler;
#pragma warning restore 0649

			public void OnStreamHasVideoChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, bool p2)
			{
				var __h = OnStreamHasVideoChangedHandler;
				if (__h != null)
					__h (sender, new StreamHasVideoChangedEventArgs (p0, p1, p2));
			}
#pragma warning disable 0649
			public EventHandler<StreamVideoDimensionsChangedEventArgs> OnStreamVideoDimensionsChangedHandler;
#pragma warning restore 0649

			public void OnStreamVideoDimensionsChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, int p2, int p3)
			{
				var __h = OnStreamVideoDimensionsChangedHandler;
				// The two ints are passed to the EventArgs in Java order, becoming P2 and P3.
				if (__h != null)
					__h (sender, new StreamVideoDimensionsChangedEventArgs (p0, p1, p2, p3));
			}
#pragma warning disable 0649
			public EventHandler<StreamVideoTypeChangedEventArgs> OnStreamVideoTypeChangedHandler;
#pragma warning restore 0649

			public void OnStreamVideoTypeChanged (global::Com.Sytalia.Android.Session p0, global::Com.Sytalia.Android.Stream p1, global::Com.Sytalia.Android.Stream.StreamVideoType p2)
			{
				var __h = OnStreamVideoTypeChangedHandler;
				if (__h != null)
					__h (sender, new StreamVideoTypeChangedEventArgs (p0, p1, p2));
			}

			internal static bool __IsEmpty (IStreamPropertiesListenerImplementor value)
			{
				// Requires all four fields null; a single remaining handler on any stream property
				// event keeps the listener registered.
				return value.OnStreamHasAudioChangedHandler == null && value.OnStreamHasVideoChangedHandler == null && value.OnStreamVideoDimensionsChangedHandler == null && value.OnStreamVideoTypeChangedHandler == null;
			}
		}
	}
}
