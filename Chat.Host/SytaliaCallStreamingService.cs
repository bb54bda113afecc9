// The phone's video-session call engine (ICallStreamingService) on the Com.Sytalia.Android binding; here it runs on the Android runtime stand-in (stubs/Android).
using System;
using Android.Content;
using Chat.Core;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Model;
using Session = Com.Sytalia.Android.Session;
using Cirrious.CrossCore;
using Com.Sytalia.Android;

namespace Chat.Host
{
    public class SytaliaCallStreamingService : BaseCallStreamingService
    {
        /// <summary>
        /// One context serves the session, publisher and subscriber this service creates.
        /// </summary>
        private readonly Context _context = new Context();
        /// <summary>
        /// Set by InitNewSession and cleared by EndSession; the publisher appears on connect and
        /// the subscriber on the first received stream.
        /// </summary>
        private Session _session;
        private Publisher _publisher;
        private Subscriber _subscriber;

        public Session Session
        {
            get { return _session; }
        }

        public Subscriber Subscriber
        {
            get { return _subscriber; }
        }

        public override void InitNewSession(string apiKey, string sessionId, string userToken, Action<bool> onHold, CTQContext ctqContext)
        {
            // Base setup runs first, so the hold callback, messenger and flags the handlers read
            // are in place.
            base.InitNewSession(apiKey, sessionId, userToken, onHold, ctqContext);
            _session = new Session.Builder(_context, apiKey, sessionId).Build();
            // Handlers are attached before Connect so no event of this connection is missed.
            _session.Connected += OnConnected;
            _session.Disconnected += (s, e) => Publish(StreamingState.DidDisconnect);
            _session.Error += (s, e) => Publish(StreamingState.SessionFailed);
            _session.StreamReceived += OnStreamReceived;
            _session.StreamDropped += OnStreamDropped;
            _session.Signal += OnSignal;
            _session.Connect(userToken);
        }

        public override void StartTerminatingCallSession()
        {
            base.StartTerminatingCallSession();
            // Only the own stream stops here; the session stays connected until EndSession.
            if (_session != null && _publisher != null)
                _session.Unpublish(_publisher);
        }

        public override void EndSession()
        {
            // Under the lock, so a late connect or stream event finds the session gone and can't
            // create a publisher or subscriber on it.
            lock (_syncRoot)
            {
                if (_session != null)
                {
                    if (_subscriber != null)
                        _session.Unsubscribe(_subscriber);
                    _session.Disconnect();
                }
                _session = null;
                _publisher = null;
                _subscriber = null;
                // Cleared so that OnConnected of a later session isn't turned away by this one's
                // termination.
                _sessionTerminationIsInProgress = false;
            }
            // The base's own teardown runs after the lock is released.
            base.EndSession();
        }

        protected override void OnVideoPublishingChanged()
        {
            // Before a publisher exists the flag is only stored; OnConnected applies it when it
            // creates one.
            if (_publisher != null)
                _publisher.PublishVideo = IsVideoPublishingEnabled;
        }

        protected override void OnAudioPublishingChanged()
        {
            if (_publisher != null)
                _publisher.PublishAudio = IsAudioPublishingEnabled;
        }

        protected override void OnVideoSubscriptionChanged()
        {
            // Likewise OnStreamReceived reads the subscription flags when it creates the
            // subscriber.
            if (_subscriber != null)
                _subscriber.SubscribeToVideo = IsVideoSubscriptionEnabled;
        }

        protected override void OnAudioSubscriptionChanged()
        {
            if (_subscriber != null)
                _subscriber.SubscribeToAudio = IsAudioSubscriptionEnabled;
        }

        public override void SwapCamera()
        {
            if (_publisher != null)
                _publisher.CycleCamera();
        }

        // The views are the platform's; here the container only tells which stream it shows.
        public override void SetStreamContainer(object container, bool myStream)
        {
            Mvx.TaggedTrace("[Sytalia]", "{0} stream shown in {1}", myStream ? "own" : "other", container ?? "no view");
        }

        public override void SendHoldingSignal(bool status)
        {
            // The payload is "1" for hold and "0" for release, the values OnSignal reads.
            if (_session != null)
                _session.SendSignal(HoldSignalType, status ? "1" : "0");
            // The local hold state changes even when no session exists to carry the signal.
            OnHoldingChanged(status);
        }

        private void OnConnected(object sender, Session.ConnectedEventArgs e)
        {
            lock (_syncRoot)
            {
                // A connect that arrives after EndSession, or while termination is in progress,
                // publishes nothing and reports no start.
                if (_session == null || _sessionTerminationIsInProgress)
                    return;
                // The publisher starts with the current publishing flags, so toggles made before
                // connecting take effect.
                _publisher = new Publisher(_context);
                _publisher.PublishAudio = IsAudioPublishingEnabled;
                _publisher.PublishVideo = IsVideoPublishingEnabled;
                _session.Publish(_publisher);
            }
            // Reported only after the lock is released.
            Publish(StreamingState.SessionStarted);
        }

        private void OnStreamReceived(object sender, Session.StreamReceivedEventArgs e)
        {
            lock (_syncRoot)
            {
                // Only one remote stream is subscribed; further streams are ignored while a
                // subscriber is connected.
                if (_session == null || _subscriberConnected)
                    return;
                _subscriber = new Subscriber(_context, e.P1);
                _subscriber.SubscribeToAudio = IsAudioSubscriptionEnabled;
                _subscriber.SubscribeToVideo = IsVideoSubscriptionEnabled;
                _subscriber.VideoEnabled += (s, a) => IsSubscriberVideoEnabled = true;
                _subscriber.VideoDisabled += (s, a) => IsSubscriberVideoEnabled = false;
                // Each stats object is created on its first report and then updated in place.
                _subscriber.VideoStats += (s, a) => (SubscriberVideoStat ?? (SubscriberVideoStat = new SytaliaNetStat())).UpdateBitrate(a.P1.VideoPacketsLost, a.P1.VideoPacketsReceived, a.P1.VideoBytesReceived, a.P1.TimeStamp);
                _subscriber.AudioStats += (s, a) => (SubscriberAudioStat ?? (SubscriberAudioStat = new SytaliaNetStat())).UpdateBitrate(a.P1.AudioPacketsLost, a.P1.AudioPacketsReceived, a.P1.AudioBytesReceived, a.P1.TimeStamp);
                _session.Subscribe(_subscriber);
                _subscriberConnected = true;
            }
            // The initial video flag comes from the stream; the subscriber's VideoEnabled and
            // VideoDisabled events keep it current afterwards.
            IsSubscriberVideoEnabled = e.P1.HasVideo;
        }

        private void OnStreamDropped(object sender, Session.StreamDroppedEventArgs e)
        {
            lock (_syncRoot)
            {
                // With no subscriber there is nothing to undo, and no state is published.
                if (_subscriber == null)
                    return;
                _session.Unsubscribe(_subscriber);
                _subscriber = null;
                // Clearing the flag lets the next received stream be subscribed.
                _subscriberConnected = false;
            }
            IsSubscriberVideoEnabled = false;
            // A dropped stream is reported as a disconnect, the same state a session disconnect
            // gives.
            Publish(StreamingState.DidDisconnect);
        }

        // The other side signals its hold; the call screen shows it.
        private void OnSignal(object sender, Session.SignalEventArgs e)
        {
            // Signals of other types, and any signal when no hold callback was given, are ignored;
            // payload "1" means hold.
            if (e.P1 == HoldSignalType && _doOnHold != null)
                _doOnHold(e.P2 == "1");
        }

        private void Publish(StreamingState state)
        {
            _messenger.Publish(new CallStreamingStateChangedMessage(this, state));
        }
    }
}
