// What the phone and the video SDKs would raise by themselves, as console commands: a phone call, and the SDKs' Java callbacks into the bindings.
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Runtime;
using Chat.Core;
using Chat.Core.Interfaces;
using Chat.Core.ViewModels;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Com.Sytalia.Android;
using BindingFlags = System.Reflection.BindingFlags;
using FENLAVIA.Xamarin.Agora.Live;

namespace Chat.Host
{
    /// <summary>
    /// Each command is parsed on the console thread and carried out on the main-thread dispatcher,
    /// as the platform callbacks it imitates would be.
    /// </summary>
    public static class CallConsole
    {
        /// <summary>
        /// Also appended to each failure message, so a mistyped command shows the valid forms.
        /// </summary>
        public const string Help = "phone call|hangup; agora joined <uid> [audio] | agora left <uid>; sytalia connected|stream|dropped|hold on|off; sytalia video on|off";

        /// <summary>
        /// Runs the line if it is one of these commands.
        /// </summary>
        public static bool TryRun(string line, ConsolePresenter presenter, Terminal terminal)
        {
            var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Returning false lets the caller try other command handlers for this line.
            if (words.Length < 2 || (words[0] != "phone" && words[0] != "agora" && words[0] != "sytalia"))
                return false;
            // True is returned before the command runs; its outcome is reported on the terminal
            // only when it fails.
            Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
            {
                try
                {
                    // "phone call" starts a call; any other second word ends one.
                    if (words[0] == "phone")
                        Phone(words[1] == "call", presenter.Current as BaseViewModel);
                    else if (words[0] == "agora")
                        Agora(words);
                    else
                        Sytalia(words);
                }
                catch (Exception ex)
                {
                    terminal.WriteLine("(" + line.Trim() + ": " + ex.Message + "; " + Help + ")");
                }
            });
            return true;
        }

        // As the phone's call view did: a call screen still ringing its AutoCancelCallTimeout seconds after it showed ends the call through its own command.
        public static void AutoCancel(IMvxViewModel shown, ConsolePresenter presenter)
        {
            var call = shown as CallAgViewModel;
            var legacy = shown as CallViewModel;
            if (call == null && legacy == null)
                return;
            // The delay comes from the matching view model's AutoCancelCallTimeout.
            Task.Delay(TimeSpan.FromSeconds(call != null ? CallAgViewModel.AutoCancelCallTimeout : CallViewModel.AutoCancelCallTimeout)).ContinueWith(_ => Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
            {
                // Nothing happens if another screen has been shown in the meantime.
                if (presenter.Current != shown)
                    return;
                // A call still in Started is ended by the caller side and declined by the callee
                // side; the legacy screen is cancelled only while it is still outgoing or
                // incoming.
                if (call != null && call.CurrentCallState == Chat.Core.Model.CallAgState.Started)
                    (call.IsCaller ? call.EndCall : call.DeclineCall).Execute();
                else if (legacy != null && (legacy.CurrentCallState == Chat.Core.Model.CallState.OutgoingCall || legacy.CurrentCallState == Chat.Core.Model.CallState.IncomingCall))
                    legacy.CancelCall.Execute(true);
            }));
        }

        // A phone call covers the app's screen while it lasts.
        private static void Phone(bool call, BaseViewModel screen)
        {
            // The screen is deactivated before the call starts and reactivated only after the call
            // is cleared, so it never sees an active call while it is active.
            var center = (NativeCallCenterService)Mvx.Resolve<INativeCallCenterService>();
            if (call && screen != null)
                screen.OnDeactivated();
            center.SetNativeCall(call);
            if (!call && screen != null)
                screen.OnActivated();
        }

        private static void Agora(string[] words)
        {
            var engine = (AgoraCallStreamingService)Mvx.Resolve<ICallStreamingAgService>();
            // Needs a connected session; otherwise the terminal reports "no live session".
            var subscriber = engine.Subscriber ?? throw new InvalidOperationException("no live session");
            // A missing or non-numeric uid throws here and is reported together with Help.
            var uid = int.Parse(words[2]);
            // Example: "agora joined 7 audio" raises a subscribe for uid 7 with mediaType 1, and
            // without "audio" with 3; it reaches RemoteSubscriber.Subscribe and then
            // OnRemoteSubscribed.
            if (words[1] == "joined")
                Raise(typeof(LiveSubscriber), "GetSubscribe_IILandroid_view_SurfaceView_IIHandler", subscriber.Handle, uid,
                    AgoraCallStreamingService.MediaAudio | (words.Length > 3 && words[3] == "audio" ? 0 : AgoraCallStreamingService.MediaVideo), IntPtr.Zero, 1, 0);
            else if (words[1] == "left")
                Raise(typeof(LiveSubscriber), "GetUnsubscribe_IHandler", subscriber.Handle, uid);
            else
                throw new ArgumentException("unknown event");
        }

        private static void Sytalia(string[] words)
        {
            var engine = (SytaliaCallStreamingService)Mvx.Resolve<ICallStreamingService>();
            var session = engine.Session ?? throw new InvalidOperationException("no video session");
            // The session listener is the one the binding last passed to setSessionListener for
            // this session.
            var listener = Listener(session, "setSessionListener");
            var invoker = typeof(Session).Assembly.GetType("Com.Sytalia.Android.Session+ISessionListenerInvoker", true);
            switch (words[1])
            {
                case "connected":
                    Raise(invoker, "GetOnConnected_Lcom_sytalia_android_Session_Handler", listener, session.Handle);
                    break;
                case "stream":
                    // Each command creates a new Java Stream, so "stream" and "dropped" never
                    // refer to the same stream object.
                    Raise(invoker, "GetOnStreamReceived_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Handler", listener, session.Handle, JNIEnv.StartCreateInstance("com/sytalia/android/Stream", "()V"));
                    break;
                case "dropped":
                    Raise(invoker, "GetOnStreamDropped_Lcom_sytalia_android_Session_Lcom_sytalia_android_Stream_Handler", listener, session.Handle, JNIEnv.StartCreateInstance("com/sytalia/android/Stream", "()V"));
                    break;
                case "hold":
                    // "hold off" sends "0" and anything else sends "1", under the binding's
                    // HoldSignalType.
                    Raise(typeof(Session).Assembly.GetType("Com.Sytalia.Android.Session+ISignalListenerInvoker", true),
                        "GetOnSignalReceived_Lcom_sytalia_android_Session_Ljava_lang_String_Ljava_lang_String_Lcom_sytalia_android_Connection_Handler",
                        Listener(session, "setSignalListener"), session.Handle, JNIEnv.NewString(BaseCallStreamingService.HoldSignalType), JNIEnv.NewString(words.Length > 2 && words[2] == "off" ? "0" : "1"), IntPtr.Zero);
                    break;
                case "video":
                    // "off" raises the video-disabled handler; any other word raises
                    // video-enabled.
                    Raise(typeof(SubscriberKit).Assembly.GetType("Com.Sytalia.Android.SubscriberKit+IVideoListenerInvoker", true),
                        words.Length > 2 && words[2] == "off" ? "GetOnVideoDisabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_Handler" : "GetOnVideoEnabled_Lcom_sytalia_android_SubscriberKit_Ljava_lang_String_Handler",
                        Listener(engine.Subscriber ?? throw new InvalidOperationException("no subscriber"), "setVideoListener"), engine.Subscriber.Handle, JNIEnv.NewString("publishVideo"));
                    break;
                default:
                    throw new ArgumentException("unknown event");
            }
        }

        // The Java listener the binding gave the session or the subscriber.
        private static IntPtr Listener(Java.Lang.Object target, string setter)
        {
            // Reads the newest journal entry for that setter and target; Last throws when none
            // exists, which the terminal then reports.
            return ((IJavaObject)JniJournal.Entries.Last(c => c.Member == setter && c.Target == target).Arguments[0]).Handle;
        }

        // Calls the binding as Java does: through the n_ callback its Get*Handler delegate wraps.
        private static void Raise(Type type, string handler, params object[] args)
        {
            // The Get*Handler method is static and non-public and returns a delegate; IntPtr.Zero
            // is prepended as the JNI environment, so (handle, uid) is invoked as (IntPtr.Zero,
            // handle, uid).
            var callback = (Delegate)type.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            callback.DynamicInvoke(new object[] { IntPtr.Zero }.Concat(args).ToArray());
        }
    }
}
