// The phone's live-video call engine (ICallStreamingAgService) on the FENLAVIA.Xamarin.Agora binding; here it runs on the Android runtime stand-in (stubs/Android).
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Views;
using Chat.Core;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using FENLAVIA.Xamarin.Agora;
using FENLAVIA.Xamarin.Agora.Live;

namespace Chat.Host
{
    /// <summary>
    /// Wraps one live engine, which is kept across calls, and a publisher and subscriber that are
    /// built for each session. The expected order is InitializePlatform or SetupVideo, then
    /// ConnectToSession, with the SetupLocalVideo and SetupRemoteVideo calls in either order, and
    /// EndSession to reset the per-session state.
    /// </summary>
    public class AgoraCallStreamingService : ICallStreamingAgService
    {
        // The live SDK's media types and render mode.
        public const int MediaAudio = 1;
        /// <summary>
        /// Bit flags combined with OR: 1 is audio only, 2 is video only, 3 is both.
        /// </summary>
        public const int MediaVideo = 2;
        private const int RenderModeHidden = 1;

        /// <summary>
        /// Views created for callers that pass no SurfaceView are built on this Context.
        /// </summary>
        private readonly Context _context = new Context();
        private readonly EngineHandler _engineHandler = new EngineHandler();
        private readonly PublisherHandler _publisherHandler = new PublisherHandler();
        private readonly SubscriberHandler _subscriberHandler = new SubscriberHandler();
        private readonly Random _random = new Random();

        /// <summary>
        /// The engine outlives sessions; EndSession nulls only the publisher, subscriber and views.
        /// </summary>
        private LiveEngine _engine;
        private LivePublisher _publisher;
        private RemoteSubscriber _subscriber;
        private SurfaceView _localView;
        private SurfaceView _remoteView;
        private string _appId;
        private string _sessionId;
        private CallType _callType;
        private int _uid;
        /// <summary>
        /// Zero means no remote user is known yet; SetupRemoteVideo, EndSession and
        /// OnRemoteUnsubscribed all test for it.
        /// </summary>
        private uint _remoteUid;
        private bool _speakerOn;
        private bool _onHold;
        private Action<bool> _onHoldChanged;

        public bool LocalVideoEnabled { get; private set; }

        public bool RemoteVideoEnabled { get; private set; }

        /// <summary>
        /// Audio starts enabled, and EndSession restores it to true.
        /// </summary>
        public bool AudioEnabled { get; private set; } = true;

        public object CallVideoStat { get; private set; }

        public object CallAudioStat { get; private set; }

        public string DebugInfo
        {
            // MediaType() is the current publish bit mask, for example 3 with audio and video on.
            get { return string.Format("channel {0}, uid {1}, remote {2}, media {3}{4}", _sessionId, _uid, _remoteUid, MediaType(), _onHold ? ", on hold" : string.Empty); }
        }

        /// <summary>
        /// The subscriber the engine made, as Java sees it (null before a session).
        /// </summary>
        public LiveSubscriber Subscriber
        {
            get { return _subscriber; }
        }

        public void InitializePlatform(string apiKey)
        {
            // The same key with an existing engine is a no-op; a different key creates a new
            // engine in place of the old one.
            if (_engine != null && _appId == apiKey)
                return;
            _appId = apiKey;
            _engine = LiveEngine.CreateLiveEngine(_context, apiKey, _engineHandler);
        }

        public void ConnectToSession(string sessionId, CallType callType, bool isCaller, Action<bool> onHold)
        {
            _sessionId = sessionId;
            _callType = callType;
            _onHoldChanged = onHold;
            // The same uid goes into both the channel key and JoinChannel.
            _uid = Settings.Me;
            _publisher = new LivePublisher(_engine, _publisherHandler);
            // The subscriber gets this service as its owner, so remote subscribe and unsubscribe
            // calls come back as OnRemoteSubscribed and OnRemoteUnsubscribed.
            _subscriber = new RemoteSubscriber(this, _engine, _subscriberHandler);
            _engine.SetPublisher(_publisher);
            _engine.SetSubscriber(_subscriber);
            if (callType == CallType.Video)
                _publisher.SetVideoProfile(640, 360, 15, 800);
            // LocalVideoEnabled is false after construction or EndSession, so a video call
            // publishes audio only (1) unless ChangeVideoState(true) ran first.
            _publisher.SetMediaType(MediaType());
            var key = AgoraDynamicKey.ChannelKey(Settings.AgoraAppId, Settings.AgoraAppCert, sessionId, (long)DateTime.UtcNow.ToUnixTime(), _random.Next(), _uid);
            var result = _engine.JoinChannel(key, sessionId, _engine.LiveChannelConfig, _uid);
            Mvx.TaggedTrace("[Agora]", "joinChannel {0} as {1}: {2}", sessionId, _uid, result);
            // If the join fails, nothing is published and no join is reported; the trace above is
            // the only record.
            if (result != Constants.ErrOk)
                return;
            _publisher.Publish();
            // The join is reported straight away with elapsed 0, not from an engine callback.
            DidJoinChannel(sessionId, _uid, 0);
        }

        public void DidJoinChannel(string sessionId, int uid, int elapsed)
        {
            Mvx.Resolve<ICallAgService>().DidJoinChannel(sessionId);
        }

        public void DidAudioMuted(bool muted, uint uid)
        {
            Mvx.TaggedTrace("[Agora]", "remote {0} audio {1}", uid, muted ? "muted" : "on");
        }

        public void IdentifyRemoteUser(uint uid)
        {
            // Whichever comes first, this or SetupRemoteVideo, the second one to run shows the
            // remote stream.
            _remoteUid = uid;
            if (_remoteView != null)
                _subscriber.Show((int)uid, MediaAudio | MediaVideo, _remoteView, RenderModeHidden);
        }

        public void EndSession()
        {
            // Each teardown step is guarded, so EndSession works after a partial setup or when
            // called twice.
            if (_publisher != null)
                _publisher.Unpublish();
            if (_subscriber != null && _remoteUid != 0)
                _subscriber.Hide((int)_remoteUid);
            if (_engine != null)
            {
                // A preview was started only if SetupLocalVideo ran, which is shown by _localView
                // being set.
                if (_localView != null)
                    _engine.StopPreview();
                _engine.LeaveChannel();
            }
            _publisher = null;
            _subscriber = null;
            _localView = _remoteView = null;
            _sessionId = null;
            _remoteUid = 0;
            _speakerOn = _onHold = false;
            LocalVideoEnabled = RemoteVideoEnabled = false;
            AudioEnabled = true;
        }

        public void SwapCamera()
        {
            if (_publisher != null)
                _publisher.SwitchCamera();
        }

        public void SetupVideo()
        {
            // Uses the app id from Settings; it does nothing when the engine already exists with
            // that id.
            InitializePlatform(Settings.AgoraAppId);
        }

        public void SetupLocalVideo(object smallVideoContainer)
        {
            // Null or any other type of container gets a fresh SurfaceView on the service's
            // Context.
            _localView = smallVideoContainer as SurfaceView ?? new SurfaceView(_context);
            // Needs _engine, so InitializePlatform or SetupVideo must have run.
            _engine.StartPreview(_localView, RenderModeHidden);
        }

        public void SetupRemoteVideo(object fullScreenVideoContainer)
        {
            _remoteView = fullScreenVideoContainer as SurfaceView ?? new SurfaceView(_context);
            if (_remoteUid != 0)
                _subscriber.Show((int)_remoteUid, MediaAudio | MediaVideo, _remoteView, RenderModeHidden);
        }

        public void DumpDebugInfo([CallerMemberName] string callerName = null)
        {
            // CallerMemberName fills callerName with the calling member's name when no name is
            // passed.
            Mvx.TaggedTrace("[Agora]", "{0}: {1}", callerName, DebugInfo);
        }

        /// <summary>
        /// On hold nothing is published; back from hold the stream goes out again.
        /// </summary>
        public void SendHoldingSignal(bool status)
        {
            // The flag is kept even with no publisher; it shows in DebugInfo until EndSession
            // clears it.
            _onHold = status;
            if (_publisher == null)
                return;
            if (status)
                _publisher.Unpublish();
            else
                _publisher.Publish();
        }

        public void ChangeVideoState(bool enable)
        {
            // The flag is stored before a session too; ConnectToSession applies it through
            // MediaType.
            LocalVideoEnabled = enable;
            if (_publisher != null)
                _publisher.SetMediaType(MediaType());
        }

        public void ChangeAudioState(bool enable)
        {
            AudioEnabled = enable;
            if (_publisher != null)
                _publisher.SetMediaType(MediaType());
        }

        public bool SpeakerPhoneOn()
        {
            return _speakerOn;
        }

        public void SetSpeakerPhone(bool speakerOn)
        {
            _speakerOn = speakerOn;
            // SpeakerPhoneOn returns this stored flag, not a value read back from the sound
            // service.
            Mvx.Resolve<ISoundService>().SwitchSoundOutput(speakerOn);
        }

        public void OnUserMuteVideo(uint uid, bool muted)
        {
            RemoteVideoEnabled = !muted;
            // The message carries the muted flag, so subscribers learn the new remote video state.
            Mvx.Resolve<IMvxMessenger>().Publish(new CallAgoraMessage(this, muted));
        }

        private int MediaType()
        {
            // Example: audio on and video off gives 1|0 = 1; both on gives 3; both off gives 0.
            return (AudioEnabled ? MediaAudio : 0) | (LocalVideoEnabled ? MediaVideo : 0);
        }

        // Java subscribed the remote user's stream with its media: the remote side joined, or changed what it sends.
        private void OnRemoteSubscribed(int uid, int mediaType)
        {
            var remote = (uint)uid;
            // A different uid replaces the known remote user and shows it if a remote view exists.
            if (remote != _remoteUid)
                IdentifyRemoteUser(remote);
            // A missing bit means muted: mediaType 1 leaves audio on and video muted.
            DidAudioMuted((mediaType & MediaAudio) == 0, remote);
            // Remote video state is tracked only on video calls.
            if (_callType == CallType.Video)
                OnUserMuteVideo(remote, (mediaType & MediaVideo) == 0);
        }

        // Java dropped the remote user's stream: the remote side left the channel.
        private void OnRemoteUnsubscribed(int uid)
        {
            // Unsubscribes for any uid other than the known remote user are ignored.
            if ((uint)uid != _remoteUid)
                return;
            _remoteUid = 0;
            // The muted message goes out only when the remote video was on, so a repeat leave
            // publishes nothing.
            if (RemoteVideoEnabled)
                OnUserMuteVideo((uint)uid, true);
        }

        private class EngineHandler : LiveEngineHandler
        {
        }

        private class PublisherHandler : LivePublisherHandler
        {
        }

        private class SubscriberHandler : LiveSubscriberHandler
        {
        }

        // Java's subscribe/unsubscribe calls come in as the remote side's stream arriving or leaving; the engine's own go out to Java.
        private class RemoteSubscriber : LiveSubscriber
        {
            private readonly AgoraCallStreamingService _owner;

            public RemoteSubscriber(AgoraCallStreamingService owner, LiveEngine engine, LiveSubscriberHandler handler) : base(engine, handler)
            {
                _owner = owner;
            }

            /// <summary>
            /// This override does not subscribe; it reports that Java subscribed the remote stream.
            /// Real subscribing goes through Show.
            /// </summary>
            public override void Subscribe(int uid, int mediaType, SurfaceView view, int renderMode, int streamType)
            {
                _owner.OnRemoteSubscribed(uid, mediaType);
            }

            public override void Unsubscribe(int uid)
            {
                _owner.OnRemoteUnsubscribed(uid);
            }

            public void Show(int uid, int mediaType, SurfaceView view, int renderMode)
            {
                // Show and Hide reach the real base Subscribe and Unsubscribe, bypassing the
                // overrides above; Show passes stream type 0.
                base.Subscribe(uid, mediaType, view, renderMode, 0);
            }

            public void Hide(int uid)
            {
                base.Unsubscribe(uid);
            }
        }
    }
}
