/*
 * Runs the one call at a time on the live engine as a flag state machine. It moves from None to
 * Started, then to Started and Accepted, then to InProgress, and ends as Declined or Ended before
 * falling back to None. Each call step is sent to the group as an encrypted call chat message.
 * Incoming call messages arrive on a thread-pool subscription and go through CheckActiveCall,
 * where an invitation opens the call screen and a reply moves the state. Begin and Finish change
 * the shared fields under _syncRoot and mark the shared call service busy or free. Every state
 * change is published as CallAgoraMessage.
 */
using System;
using System.Threading.Tasks;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.ViewModels;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace Chat.Core.Services
{
    /// <summary>
    /// The call session on the live engine: signals calling, accept, decline and end as call chat
    /// messages of the group, keeps one call at a time and publishes its state as CallAgoraMessage.
    /// </summary>
    public class CallAgService : MvxNavigatingObject, ICallAgService
    {
        private readonly IMvxMessenger _messenger;
        private readonly ISenderService _senderService;
        private readonly IStoreService _storeService;
        private readonly ICallService _callService;
        /// <summary>
        /// Kept in a field because MvvmCross drops a subscription once its token is collected.
        /// </summary>
        private readonly MvxSubscriptionToken _receivedMessageToken;
        /// <summary>
        /// Guards starting and finishing a call, which can race between the UI thread and the
        /// thread-pool subscription.
        /// </summary>
        private readonly object _syncRoot = new object();

        private CallAgState _callState;
        private string _sessionId;
        /// <summary>
        /// The session most recently finished. A second end for it is ignored while the new session
        /// field is still set.
        /// </summary>
        private string _finishedSessionId;
        private int _groupId;
        /// <summary>
        /// Set by ConfigureSession and cleared by Begin. While it is null, replies look the group
        /// up by _groupId.
        /// </summary>
        private Group _group;
        private CallType _callType;
        /// <summary>
        /// Unix seconds when the call started, sent in every call message. The caller uses its own
        /// clock in ConfigureSession, and the callee copies the invitation's time_start.
        /// </summary>
        private double _timeStart;

        public CallAgService(IMvxMessenger messenger, ISenderService senderService, IStoreService storeService, ICallService callService)
        {
            _messenger = messenger;
            _senderService = senderService;
            _storeService = storeService;
            _callService = callService;
            // CheckActiveCall therefore runs off the main thread for every received chat message.
            _receivedMessageToken = _messenger.SubscribeOnThreadPoolThread<MessageReceivedMessage>(m => CheckActiveCall(m.Message));
        }

        /// <summary>
        /// Resolved on each access rather than stored.
        /// </summary>
        private ICallStreamingAgService Streaming
        {
            get { return Mvx.Resolve<ICallStreamingAgService>(); }
        }

        private ISoundService Sound
        {
            get { return Mvx.Resolve<ISoundService>(); }
        }

        public CallAgState CallState
        {
            get { return _callState; }
        }

        public bool IsCaller { get; private set; }

        public bool CallPreAccepted { get; set; }

        public bool CallInProgress
        {
            // Only DidJoinChannel sets InProgress.
            get { return _callState.HasFlag(CallAgState.InProgress); }
        }

        public bool LocalVideoEnabled
        {
            get { return Streaming.LocalVideoEnabled; }
        }

        public bool RemoteVideoEnabled
        {
            get { return Streaming.RemoteVideoEnabled; }
        }

        public bool AudioEnabled
        {
            get { return Streaming.AudioEnabled; }
        }

        /// <summary>
        /// Handles a call message of the live engine: a new invitation opens the incoming call (or is
        /// declined as busy), a reply to the current session moves its state. True when the message
        /// belongs to the current call.
        /// </summary>
        public bool CheckActiveCall(Message msg)
        {
            // Only the live engine's two call content types are handled. Messages sent by this
            // user are skipped, so their own invitation's echo never rings.
            if (msg == null || (msg.ContentType != ContentType.CallAudioEx && msg.ContentType != ContentType.CallVideoEx) || msg.Sender == Settings.Me)
            {
                return false;
            }
            var call = msg.CallBody;
            if (!call.IsValid)
            {
                return false;
            }

            if (call.verb == ChatConstants.CallVerbsCalling)
            {
                // For example, an invitation with sent_at 90 s ago gives 1.5 minutes. If that
                // exceeds ChatConstants.CallMessageExpirationInMin, it is dropped without ringing.
                if ((DateTime.UtcNow - msg.SentAt.FromUnixTime()).TotalMinutes > ChatConstants.CallMessageExpirationInMin)
                {
                    return false;
                }
                lock (_syncRoot)
                {
                    // A repeated invitation for the current session is acknowledged without
                    // ringing or opening the screen again.
                    if (call.session == _sessionId)
                    {
                        return true;
                    }
                    if (!CanStartCall())
                    {
                        Mvx.TaggedTrace("[CallAg]", "Call {0} refused: another call {1} is in progress", call.session, _callService.ActiveCallId);
                        // The busy reply uses the invitation's group, session and call type and is
                        // not awaited. The local state stays as it is.
                        SendCallMessage(_storeService.GetGroup(msg.GroupId), msg.ContentType == ContentType.CallVideoEx ? CallType.Video : CallType.Audio, call.session, ChatConstants.CallVerbsDecline).NoWarning();
                        return false;
                    }
                    // Starts as the callee, with the caller's session id, and stays inside the
                    // lock so a second invitation sees the call already started.
                    Begin(false, call.session, msg.GroupId, msg.ContentType == ContentType.CallVideoEx ? CallType.Video : CallType.Audio);
                    _timeStart = call.time_start;
                }
                // Ringing and navigation happen after the lock is released.
                Sound.SetRinging(RingingAction.PlayIncomingRing, _callType == CallType.Video);
                ShowViewModel<CallAgViewModel>(new { callType = _callType, groupId = _groupId, sessionId = _sessionId });
                return true;
            }

            // Replies that belong to another session or arrive after the call was cleared are
            // ignored.
            if (call.session != _sessionId)
            {
                return false;
            }
            // Only the caller reacts to accept, and only while just Started. A repeated accept
            // changes nothing but still returns true.
            if (call.verb == ChatConstants.CallVerbsAccept && IsCaller && _callState == CallAgState.Started)
            {
                SetState(CallAgState.Started | CallAgState.Accepted);
                JoinSession(_sessionId, true, null);
            }
            else if (call.verb == ChatConstants.CallVerbsDecline || call.verb == ChatConstants.CallVerbsEnd)
            {
                Finish(call.verb == ChatConstants.CallVerbsDecline ? CallAgState.Declined : CallAgState.Ended);
            }
            // True for any verb of the current session, even one that changed no state.
            return true;
        }

        public bool StartCall(int groupId, CallType callType)
        {
            lock (_syncRoot)
            {
                if (!CanStartCall())
                {
                    Mvx.Resolve<IDialogService>().Show(string.Format("Couldn't start a call because another call {0} is in progress", _callService.ActiveCallId), "Information");
                    return false;
                }
                // The new session id is a GUID written as 32 hex digits without hyphens. It also
                // serves as the engine channel name in JoinSession.
                Begin(true, Guid.NewGuid().ToString("N"), groupId, callType);
            }
            ShowViewModel<CallAgViewModel>(new { callType = callType, groupId = groupId, sessionId = _sessionId });
            return true;
        }

        public void SendCallReply(string sendingVerb)
        {
            // The reply is sent without being awaited. Its group is the configured one, or failing
            // that the stored one for _groupId.
            SendCallMessage(_group ?? _storeService.GetGroup(_groupId), _callType, _sessionId, sendingVerb).NoWarning();
            // For any verb other than accept, the state is left as it is.
            if (sendingVerb != ChatConstants.CallVerbsAccept)
            {
                return;
            }
            Sound.SetRinging(RingingAction.StopRinging, _callType == CallType.Video);
            SetState(CallAgState.Started | CallAgState.Accepted);
            // The callee joins as the non-caller and gets no hold callback.
            JoinSession(_sessionId, false, null);
        }

        public async Task ConfigureSession(string sessionId, Group group, CallType callType)
        {
            _group = group;
            // The caller's start time, carried by the calling message and by every later reply.
            _timeStart = DateTime.UtcNow.ToUnixTime();
            Streaming.InitializePlatform(Settings.AgoraAppId);
            Sound.SetRinging(RingingAction.PlayOutgoingRing, callType == CallType.Video);
            // After the invitation has been sent, the current state, normally Started, is
            // published again.
            await SendCallMessage(group, callType, sessionId, ChatConstants.CallVerbsCalling);
            SetState(_callState);
        }

        public void JoinSession(string sessionId, bool isCaller, Action<bool> onHold)
        {
            Streaming.InitializePlatform(Settings.AgoraAppId);
            Streaming.ConnectToSession(sessionId, _callType, isCaller, onHold);
        }

        public void EndCall(string sessionId, bool isDecline, int groupId = 0, CallType callType = CallType.None)
        {
            // Ignored when the session is missing, belongs to a different session or the call has
            // already finished. This makes repeated hang-ups harmless.
            if (sessionId == null || sessionId != _sessionId || _callState == CallAgState.None)
            {
                return;
            }
            // A groupId of 0 or a CallType of None means the values stored for the current call
            // are used.
            SendCallMessage(_group ?? _storeService.GetGroup(groupId == 0 ? _groupId : groupId), callType == CallType.None ? _callType : callType, sessionId,
                isDecline ? ChatConstants.CallVerbsDecline : ChatConstants.CallVerbsEnd).NoWarning();
            Finish(isDecline ? CallAgState.Declined : CallAgState.Ended);
        }

        public void ChangeVideoState(bool enable)
        {
            Streaming.ChangeVideoState(enable);
        }

        public void ChangeAudioState(bool enable)
        {
            Streaming.ChangeAudioState(enable);
        }

        public void SetupVideo()
        {
            Streaming.SetupVideo();
        }

        public void SetupLocalVideo(object smallVideoContainer)
        {
            Streaming.SetupLocalVideo(smallVideoContainer);
        }

        public void SetupRemoteVideo(object fullScreenVideoContainer)
        {
            Streaming.SetupRemoteVideo(fullScreenVideoContainer);
        }

        public bool IsAgoraSpeakerPhoneOn()
        {
            return Streaming.SpeakerPhoneOn();
        }

        public void SetAgoraSpeakerPhone(bool speakerOn)
        {
            Streaming.SetSpeakerPhone(speakerOn);
        }

        /// <summary>
        /// The engine reports the channel joined: once the call is accepted this puts it in progress.
        /// </summary>
        public void DidJoinChannel(string channel)
        {
            // A channel-joined event for another channel, or one that comes before the accept, is
            // ignored.
            if (channel != _sessionId || !_callState.HasFlag(CallAgState.Accepted))
            {
                return;
            }
            Sound.SetRinging(RingingAction.StopRinging, _callType == CallType.Video);
            // InProgress replaces the Started and Accepted flags rather than being added to them.
            SetState(CallAgState.InProgress);
        }

        /// <summary>
        /// Back in front, a call still ringing rings again and the screen gets the current state.
        /// </summary>
        public void AppActivated()
        {
            // The test is for exactly Started, meaning not yet accepted. An accepted call doesn't
            // ring again.
            if (_callState == CallAgState.Started)
            {
                Sound.SetRinging(IsCaller ? RingingAction.PlayOutgoingRing : RingingAction.PlayIncomingRing, _callType == CallType.Video);
            }
            if (_callState != CallAgState.None)
            {
                SetState(_callState);
            }
        }

        public void AppDeactivated()
        {
            if (_callState == CallAgState.Started)
            {
                Sound.SetRinging(RingingAction.StopRinging, _callType == CallType.Video);
            }
        }

        private bool CanStartCall()
        {
            // A call can start only when this service is idle, the shared call service is free and
            // no native phone call is active.
            return _callState == CallAgState.None && !_callService.IsActive && !Mvx.Resolve<INativeCallCenterService>().IsNativeCallActive;
        }

        private void Begin(bool isCaller, string sessionId, int groupId, CallType callType)
        {
            IsCaller = isCaller;
            _sessionId = sessionId;
            _groupId = groupId;
            _callType = callType;
            _group = null;
            _callState = CallAgState.Started;
            // Marks the shared call service busy and records this session as the active call.
            // StartCall and CheckActiveCall show that id when refusing another call.
            _callService.IsActive = true;
            _callService.ActiveCallId = sessionId;
        }

        private void Finish(CallAgState state)
        {
            string sessionId;
            lock (_syncRoot)
            {
                // An end can arrive twice at once (the socket's frame and the same message in a fetched page); the first finishes the call.
                if (_sessionId == null || _sessionId == _finishedSessionId)
                {
                    return;
                }
                // The session is claimed as finished inside the lock. The sound, engine and
                // publishing work then runs outside it.
                sessionId = _finishedSessionId = _sessionId;
            }
            Sound.SetRinging(RingingAction.StopRinging, _callType == CallType.Video);
            Streaming.EndSession();
            // Published while _sessionId still holds the ending session, so subscribers receive
            // its id with Declined or Ended.
            SetState(state);
            lock (_syncRoot)
            {
                // Returns to idle and frees the shared call service. _finishedSessionId is kept,
                // so a late duplicate end is still recognised.
                _callState = CallAgState.None;
                _sessionId = null;
                CallPreAccepted = false;
                _callService.IsActive = false;
            }
            Mvx.TaggedTrace("[CallAg]", "Call {0} finished as {1}", sessionId, state);
        }

        private void SetState(CallAgState state)
        {
            // Not taken under _syncRoot. Subscribers get the session id as it is at the moment of
            // publishing.
            _callState = state;
            _messenger.Publish(new CallAgoraMessage(this, _sessionId, state));
        }

        private async Task SendCallMessage(Group group, CallType callType, string sessionId, string verb)
        {
            if (group == null)
            {
                // With no group, nothing is sent and no error is raised.
                return;
            }
            var now = DateTime.UtcNow.ToUnixTime();
            var call = new CallAgoraObject
            {
                session = sessionId,
                verb = verb,
                user_id = Settings.Me,
                time_start = _timeStart,
                time_accept_decline = verb == ChatConstants.CallVerbsAccept || verb == ChatConstants.CallVerbsDecline ? now : 0,
                time_end = verb == ChatConstants.CallVerbsEnd ? now : 0
            };
            // The call object is serialised, then encrypted with the group's shared key into the
            // message content. The message gets its own new GUID id, separate from the session id.
            var messageToSend = JsonConvert.SerializeObject(new SendMessageRootObject
            {
                message = new SendMessage
                {
                    id = Guid.NewGuid().ToString("D"),
                    group_id = group.Id,
                    content_type = callType == CallType.Video ? ChatConstants.CallVideoExContentType : ChatConstants.CallAudioExContentType,
                    content = Settings.AesEncryptAsString(JsonConvert.SerializeObject(call), group.SharedKey)
                }
            }, JsonSettings.DefaultSerializationSettings);
            await _senderService.SendSimpleMessageAsync(messageToSend);
        }
    }
}
