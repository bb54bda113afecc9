/*
 * Drives the call screen for a group voice or video call. It reads call state, caller role and
 * media flags from the call service and exposes them as bindable properties and guarded commands.
 * Init stores the call type, group id and session id, then subscribes to call, proximity and
 * native-call messages. The first activation loads the group, configures the session when this
 * side is the caller, prepares video and accepts a pre-accepted call. Each call message refreshes
 * every state-dependent property and command, then may toggle video or end the screen through
 * FinishCallActivityAndHide, which runs once and closes immediately or after a two-second pause.
 */
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Chat.Core.ViewModels
{
    public class CallAgViewModel : BaseViewModel
    {
        public const int AutoCancelCallTimeout = 60;
        /// <summary>
        /// Seconds before visible controls hide; multiplied by 1000 for the timer, so 10 gives a
        /// 10000 ms due time.
        /// </summary>
        public const int AutoHideControlsTimeout = 10;
        /// <summary>
        /// Shown before the call has started, in the same mm:ss shape that CallDuration produces
        /// later.
        /// </summary>
        public const string DefaultDuration = "00:00";

        #region Services

        private readonly ISoundService _soundService;

        private readonly ICallAgService _callService;

        private readonly ICallStreamingAgService _streamingService;

        private readonly IProximitySensorService _proximityService;

        private readonly IStoreService _storeService;

        #endregion

        #region Timers

        /// <summary>
        /// One-shot timer that hides controls; created when null, otherwise rearmed with Change,
        /// and disposed and nulled when it fires so the next interaction creates a new one.
        /// </summary>
        private System.Threading.PCLTimer _autoHideControlsTimer;

        /// <summary>
        /// One-shot timer that closes the view 2000 ms after finalization; while it is non-null, a
        /// repeated finalization without duration can close at once.
        /// </summary>
        private System.Threading.PCLTimer _autoFinalizeTimer;

        /// <summary>
        /// Periodic 450 ms timer that refreshes CallDuration and the title while the call is in
        /// progress; disposed by OnStopSessionTimer.
        /// </summary>
        private System.Threading.PCLTimer _callDurationUpdateTimer;

        private System.Threading.PCLTimer _updateDebugInfoTimer;

        #endregion

        #region Subscription tokens

        /// <summary>
        /// A null token means not subscribed, which lets subscribe and unsubscribe run repeatedly
        /// without subscribing twice or unsubscribing a stale token.
        /// </summary>
        private MvxSubscriptionToken _messageAgCallVideoMessage;
        private MvxSubscriptionToken _messageProximityStateChanged;
        private MvxSubscriptionToken _messageNativeCallStateChanged;

        #endregion

        #region Private fields

        private CallType _callType;
        /// <summary>
        /// Set on the first activation so StartAsync runs only once even if OnActivated is called
        /// again.
        /// </summary>
        private bool _viewInitialized;
        /// <summary>
        /// Guards SetupVideoCallIfNeeded so video setup and container wiring happen once per view
        /// model.
        /// </summary>
        private bool _videoIsSetup;

        private bool _allControlsAreHidden = false;

        /// <summary>
        /// Start is stamped when the state first equals InProgress, finish when the session timer
        /// stops; with finish set, CallDuration stops growing.
        /// </summary>
        private DateTime? _callStartTime;
        private DateTime? _callFinishTime;

        /// <summary>
        /// Set once FinishCallActivityAndHide starts; from then on finalization does not repeat and
        /// controls can no longer be switched.
        /// </summary>
        private bool _callFinalizationInProgress = false;
        
        private int _groupId;
        private string _sessionId;

        /// <summary>
        /// Platform view objects handed in by the view; they are read only at the single video
        /// setup, so containers set after that are not passed on.
        /// </summary>
        private object _fullScreenVideoContainer;
        private object _smallVideoContainer;

        private bool _canSwitchSoundOutput;

        private bool _callOnHold;

        private string _callEndedReason;

        private Group _group;

        #endregion

        #region Properties

        public bool IsIncomingCall
        {
            get { return !IsCaller; }
        }

        public bool IsCaller
        {
            get { return _callService.IsCaller; }
        }

        public bool IsVideoCall
        {
            get
            {
                return _callType == CallType.Video;
            }
        }

        public string DebugInformation
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// HasFlag tests the bits of the state, so any state carrying the InProgress bits qualifies
        /// here, whereas CanSwitchSoundOutput requires the state to equal InProgress exactly.
        /// </summary>
        public bool CanToggleVideo
        {
            get
            {
                return CurrentCallState.HasFlag(CallAgState.InProgress) && !_callOnHold;
            }
        }

        public bool LocalVideoEnabled
        {
            get
            {
                return _callService.LocalVideoEnabled;
            }
        }

        public bool RemoteVideoEnabled
        {
            get
            {
                return _callService.RemoteVideoEnabled;
            }
        }

        public bool AudioEnabled
        {
            get
            {
                return _callService.AudioEnabled;
            }
        }

        public bool CanToggleAudio
        {
            get
            {
                return CurrentCallState.HasFlag(CallAgState.Started) && !_callOnHold;
            }
        }

        public bool CanSwitchSoundOutput
        {
            get
            {
                return CurrentCallState == CallAgState.InProgress;
            }
        }

        /// <summary>
        /// Backed by the call service, not a field; the setter also re-evaluates SwitchSoundOutput,
        /// whose availability is bound alongside it.
        /// </summary>
        public bool SpeakerEnabled
        {
            get
            {
                return _callService.IsAgoraSpeakerPhoneOn();
            }
            set
            {
                _callService.SetAgoraSpeakerPhone(value);

                RaisePropertyChanged(() => SpeakerEnabled);

                SwitchSoundOutput.RaiseCanExecuteChanged();
            }
        }

        public bool CanEndCall
        {
            get
            {
                return CurrentCallState.HasFlag(CallAgState.Started);
            }
        }

        /// <summary>
        /// Exact equality, so a state that merely includes the Started bits together with others
        /// cannot be accepted.
        /// </summary>
        public bool CanAcceptCall
        {
            get
            {
                return CurrentCallState == CallAgState.Started;
            }
        }

        /// <summary>
        /// True while the Started bits are present or the state is exactly InProgress, so declining
        /// stays available after the call has been accepted.
        /// </summary>
        public bool CanDeclineCall
        {
            get
            {
                return CurrentCallState.HasFlag(CallAgState.Started) || CurrentCallState == CallAgState.InProgress;
            }
        }

        /// <summary>
        /// Changed from native call messages; while true, CanToggleVideo and CanToggleAudio are
        /// false.
        /// </summary>
        public bool CallOnHold
        {
            get
            {
                return _callOnHold;
            }
            set
            {
                if (_callOnHold == value)
                {
                    return;
                }

                _callOnHold = value;

                RaisePropertyChanged(() => CallOnHold);
            }
        }

        #region ControlsLayers

        /// <summary>
        /// Only raises when the value actually changes, so repeated hide or show requests do not
        /// spam bindings.
        /// </summary>
        public bool AllControlsAreHidden
        {
            get
            {
                return _allControlsAreHidden;
            }
            set
            {
                if (_allControlsAreHidden == value)
                {
                    return;
                }

                _allControlsAreHidden = value;

                RaisePropertyChanged(() => AllControlsAreHidden);
            }
        }

        public bool CanSwitchControlsAvailability
        {
            get
            {
                // Can't hide controls for outgoing or non-started calls
                return (CurrentCallState == CallAgState.InProgress) || (IsCaller);
            }
        }

        public bool HeaderLayerAvailable
        {
            get
            {
                return true;
            }
        }

        public bool CallControlsLayerAvailable
        {
            get
            {
                // Show call controls when incoming call not accepted by user or for a call in progress
                return (CurrentCallState.HasFlag(CallAgState.Started) && IsCaller) || (CurrentCallState == CallAgState.InProgress);
            }
        }

        /// <summary>
        /// Only for the callee before accepting; for the callee it is never true together with
        /// CallControlsLayerAvailable, which needs the state to be exactly InProgress.
        /// </summary>
        public bool IncomingCallLayerAvailable
        {
            get
            {
                return (!IsCaller) && (CurrentCallState == CallAgState.Started);
            }
        }

        #endregion

        public bool CallDurationLayerAvailable
        {
            get
            {
                return CurrentCallState == CallAgState.None;
            }
        }

        public CallAgState CurrentCallState
        {
            get
            {
                return _callService.CallState;
            }
        }

        /// <summary>
        /// Example: an incoming video call in Started gives "Incoming video call..."; once
        /// InProgress the title is the running duration such as "01:05"; Declined and Ended prefer
        /// CallEndedReason when it is non-empty.
        /// </summary>
        public string CurrentCallStateTitle
        {
            get
            {
                switch(CurrentCallState)
                {
                    case CallAgState.InProgress:
                        return CallDuration;
                    case CallAgState.Started:
                        if(!IsCaller)
                        {
                            return string.Format("Incoming {0} call...", IsVideoCall ? "video" : "voice");
                        }

                        return "Calling...";
                    case CallAgState.Declined:
                        if (!CallEndedReason.IsNullOrEmpty())
                        {
                            return CallEndedReason;
                        }

                        return "Call declined";
                    case CallAgState.Ended:
                        if(!CallEndedReason.IsNullOrEmpty())
                        {
                            return CallEndedReason;
                        }

                        return "Call ended";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// The setter also raises CurrentCallStateTitle because the title shows this reason for
        /// Declined and Ended states.
        /// </summary>
        public string CallEndedReason
        {
            get
            {
                return _callEndedReason;
            }
            set
            {
                if (_callEndedReason == value)
                {
                    return;
                }

                _callEndedReason = value;
                RaisePropertyChanged(() => CurrentCallStateTitle);
                RaisePropertyChanged(() => CallEndedReason);
            }
        }

        /// <summary>
        /// Example: start 10:00:00 UTC and now 10:01:05 gives "01:05". After the finish time is
        /// recorded it replaces the current time, freezing the value. The mm specifier holds only
        /// the minutes component, so 1 h 2 min 3 s shows as "02:03".
        /// </summary>
        public string CallDuration
        {
            get
            {
                if (!_callStartTime.HasValue)
                {
                    // No call was initiated
                    return DefaultDuration;
                }

                var elapsedTime = (_callFinishTime ?? DateTime.UtcNow) - _callStartTime.Value;

                return elapsedTime.ToString(@"mm\:ss");
            }
        }

        /// <summary>
        /// Raises the group together with every property derived from it in one main-thread batch.
        /// </summary>
        public Group Group
        {
            get
            {
                return _group;
            }
            set
            {
                _group = value;

                RaiseChanges("GroupImage;GroupImageAvailable;GroupName;Group");
            }
        }

        /// <summary>
        /// Returns an empty string both when no group is loaded and when its name has no value, so
        /// bindings never receive null.
        /// </summary>
        public string GroupName
        {
            get
            {
                if(Group == null || !StringHelper.HasValue(Group.Name))
                {
                    return string.Empty;
                }

                return Group.Name;
            }
        }

        public string GroupImage
        {
            get
            {
                return Group?.CachedImageUrl;
            }
        }

        public bool GroupImageAvailable
        {
            get
            {
                return StringHelper.HasValue(GroupImage);
            }
        }

        public bool ProximityDetected
        {
            get
            {
                return _proximityService.ProximityState;
            }
        }

        public object VideoStat
        {
            get
            {
                return _streamingService.CallVideoStat;
            }
        }

        public object AudioStat
        {
            get
            {
                return _streamingService.CallAudioStat;
            }
        }

        /// <summary>
        /// Read from settings on each access; it is not raised with the call-state batch.
        /// </summary>
        public bool StatVisible
        {
            get
            {
                return Settings.ShowCallNetStat;
            }
        }

        #endregion

        #region Commands

        #region Call management

        public MvxCommand SwitchCamera
        {
            get;
            set;
        }

        public MvxCommand ToggleVideo
        {
            get;
            set;
        }

        public MvxCommand ToggleAudio
        {
            get;
            set;
        }

        public MvxCommand SwitchSoundOutput
        {
            get;
            set;
        }

        public MvxCommand EndCall
        {
            get;
            set;
        }

        #endregion

        #region Pre-call related

        public MvxCommand AcceptCall
        {
            get;
            set;
        }

        public MvxCommand DeclineCall
        {
            get;
            set;
        }

        #endregion

        #region Services commands

        public MvxCommand SwitchControlsAvailability
        {
            get;
            set;
        }

        #endregion

        #endregion

        /// <summary>
        /// The store service is injected, while the call, streaming, sound and proximity services
        /// are resolved from the Mvx container during construction. Each command pairs an action
        /// with a Can* predicate that reads live call state, so RaiseCanExecuteChanged must be
        /// called after state changes for bindings to notice.
        /// </summary>
        public CallAgViewModel(
            IMvxMessenger messenger,
            IDataService dataService,
            ISettingsService settings,
            IDeviceService deviceService,
            IStoreService storeService)
        : base(messenger, dataService, settings, deviceService)
        {
            _storeService = storeService;
            _callService = Mvx.Resolve<ICallAgService>();
            _streamingService = Mvx.Resolve<ICallStreamingAgService>();
            _soundService = Mvx.Resolve<ISoundService>();
            _proximityService = Mvx.Resolve<IProximitySensorService>();

            SwitchCamera = new MvxCommand(DoSwitchCamera, () => LocalVideoEnabled);
            ToggleVideo = new MvxCommand(DoToggleVideo, () => CanToggleVideo);
            ToggleAudio = new MvxCommand(DoToggleAudio, () => CanToggleAudio);
            SwitchSoundOutput = new MvxCommand(DoSwitchSoundOutput, () => CanSwitchSoundOutput);

            EndCall = new MvxCommand(() => DoEndCall(), () => CanEndCall);
            AcceptCall = new MvxCommand(DoAcceptCall, () => CanAcceptCall);
            DeclineCall = new MvxCommand(() => DoDeclineCall(), () => CanDeclineCall);
            SwitchControlsAvailability = new MvxCommand(() => OnSwitchControlsAvailability(), () => CanSwitchControlsAvailability);
        }

        /// <summary>
        /// Subscribing here means call messages that arrive before the first activation are already
        /// handled.
        /// </summary>
        public void Init(CallType callType, int groupId, string sessionId)
        {
            _callType = callType;
            _groupId = groupId;
            _sessionId = sessionId;

            SubscribeForCallUpdates();
        }

        #region Lifecycle

        public override void Start()
        {
            base.Start();

            Mvx.Resolve<IActivationService>().PushInProgress = false;
        }

        /// <summary>
        /// StartAsync is awaited before the refresh, so on the first activation the properties are
        /// raised after the group is loaded and any pre-accept has been issued; later activations
        /// only refresh.
        /// </summary>
        public override async void OnActivated()
        {
            base.OnActivated();

            if (!_viewInitialized)
            {
                _viewInitialized = true;
                await StartAsync();
            }

            RaiseCallStateProperties();

            SwitchCamera.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Proximity monitoring and idle-timer suppression are switched on here and switched off
        /// again in FinishCallActivityAndHide. A missing group ends the screen at once without the
        /// duration pause. Only the caller runs ConfigureSession.
        /// </summary>
        private async Task StartAsync()
        {
            _proximityService.ProximityMonitorEnabled = true;
            _deviceService.IdleTimerDisabled = true;

            Group = await _storeService.GetGroupAsync(_groupId);
            if (Group == null)
            {
                Mvx.TaggedTrace("[CAVM]", $"Error receiving group [{_groupId}] information");
                FinishCallActivityAndHide(true, "Other party information couldn't be loaded.");
                return;
            }

            if (IsCaller)
            {
                Mvx.TaggedTrace("[CAVM]", $"ConfigureSession {_sessionId} for {_callType}");
                await _callService.ConfigureSession(_sessionId, Group, _callType);
            }

            if (IsVideoCall)
            {
                // Try to setup video earlier
                SetupVideoCallIfNeeded();
            }

            #region Call pre-accepted

            // Goes through the command, so the CanAcceptCall rule (state exactly Started) still
            // decides whether the reply is sent.
            if (_callService.CallPreAccepted)
            {
                Mvx.TaggedTrace("[CAVM]", $"Initiating pre-accepted call for session {_sessionId}.");
                if (AcceptCall.CanExecute())
                {
                    AcceptCall.Execute();
                }
            }

            #endregion
        }

        /// <summary>
        /// Order: video subsystem, local preview into the small container, local video switched
        /// off, then remote view into the full-screen container. Local video stays off until a
        /// toggle or an InProgress message turns it on.
        /// </summary>
        private void SetupVideoCallIfNeeded()
        {
            // Setup Video
            if (!_videoIsSetup)
            {
                _videoIsSetup = true;
                Mvx.TaggedTrace("[CAVM]", $"OnActivated - setting up video - channel:{_sessionId}");
                _callService.SetupVideo();
                _callService.SetupLocalVideo(_smallVideoContainer);
                _callService.ChangeVideoState(false);
                _callService.SetupRemoteVideo(_fullScreenVideoContainer);
            }
        }

        public void SetFullScreenVideoContainer(object fullScreenVideoContainer)
        {
            _fullScreenVideoContainer = fullScreenVideoContainer;
        }

        public void SetSmallVideoContainer(object smallVideoContainer)
        {
            _smallVideoContainer = smallVideoContainer;
        }

        #endregion

        #region Timers handling

        /// <summary>
        /// Called on every state refresh, but it starts the clock only the first time the state
        /// equals InProgress. Once _callStartTime is set it returns early, so re-entering
        /// InProgress keeps the original start. The timer fires at once (due time 0) and then every
        /// 450 ms, a period under one second, so no seconds value is skipped.
        /// </summary>
        private void OnStartNewSessionTimerIfRequired()
        {
            Mvx.TaggedTrace("[CAVM]", "OnStartNewSessionTimerIfRequired");
            if (CurrentCallState != CallAgState.InProgress || _callStartTime.HasValue)
            {
                return;
            }

            if (_callDurationUpdateTimer != null)
            {
                _callDurationUpdateTimer.Dispose();
                _callDurationUpdateTimer = null;
            }

            _callStartTime = DateTime.UtcNow;

            _callDurationUpdateTimer = new System.Threading.PCLTimer(
                _ =>
                {
                    RaisePropertyChanged(() => CallDuration);
                    RaisePropertyChanged(() => CurrentCallStateTitle);
                },
                null,
                0,
                450);
        }

        /// <summary>
        /// The finish time is recorded only once, so later calls do not move the end of the call.
        /// If the call never started, CallDuration still returns the default because the start time
        /// stays null.
        /// </summary>
        private void OnStopSessionTimer()
        {
            if (_callDurationUpdateTimer != null)
            {
                _callDurationUpdateTimer.Dispose();
                _callDurationUpdateTimer = null;
            }

            if (_callFinishTime.HasValue)
            {
                return;
            }

            _callFinishTime = DateTime.UtcNow;
            RaisePropertyChanged(() => CallDuration);
        }

        #endregion

        #region Commands implementation

        #region Call handling

        private void DoSwitchCamera()
        {
            if (!LocalVideoEnabled)
            {
                return;
            }

            // Each user action on the controls restarts the hide countdown so controls stay
            // visible while in use.
            OnStartOrRestartHideControlTimer();

            _streamingService.SwapCamera();
        }

        private void DoToggleVideo()
        {
            if (!CanToggleVideo)
            {
                return;
            }

            // Flips local video, then re-evaluates the speaker. Example: no headset connected
            // gives speaker on.
            InternalToggleVideo(true, !LocalVideoEnabled);
            EnableSpeakerForCurrentCall();
        }

        /// <summary>
        /// isLocal false means only the remote side changed. Nothing is sent in that case and the
        /// bindings just re-read the flags from the call service. Video setup runs first so a call
        /// that skipped setup at start is wired before its state changes.
        /// </summary>
        private void InternalToggleVideo(bool isLocal, bool enabled)
        {
            SetupVideoCallIfNeeded();
            if (isLocal)
            {
                _callService.ChangeVideoState(enabled);
            }
            RaiseChanges("LocalVideoEnabled;RemoteVideoEnabled");
            SwitchCamera.RaiseCanExecuteChanged();
            OnStartOrRestartHideControlTimer();
        }

        private void DoToggleAudio()
        {
            if (!CanToggleAudio)
            {
                return;
            }

            // The new value comes from the service's current AudioEnabled, so this flips whatever
            // state the service reports.
            _callService.ChangeAudioState(!AudioEnabled);
            RaiseChanges("AudioEnabled");
            OnStartOrRestartHideControlTimer();
        }

        private void DoSwitchSoundOutput()
        {
            if (!CanSwitchSoundOutput)
            {
                return;
            }

            OnStartOrRestartHideControlTimer();

            // Toggle speaker phone mode, so audio is rendered through external speakers
            SpeakerEnabled = !SpeakerEnabled;
        }

        /// <summary>
        /// Passes false as the second EndCall argument, where DoDeclineCall passes true. With
        /// showDuration true the screen stays up for 2000 ms showing the frozen duration.
        /// </summary>
        private void DoEndCall(bool showDuration = true)
        {
            if (!CanEndCall)
            {
                return;
            }

            _callService.EndCall(_sessionId, false, 0);
            FinishCallActivityAndHide(showDuration, "Finishing...");
        }

        #endregion

        #region Pre-call controls

        /// <summary>
        /// Only sends the reply. The move to InProgress arrives later as a call message, which
        /// starts the duration clock and, for video calls, turns local video on.
        /// </summary>
        private void DoAcceptCall()
        {
            if (!CanAcceptCall)
            {
                return;
            }

            _callService.SendCallReply("accept");
        }

        /// <summary>
        /// withWait is passed as showDuration, so by default the "Cancelled" reason stays visible
        /// for the delayed close.
        /// </summary>
        private void DoDeclineCall(bool withWait = true)
        {
            if (!CanDeclineCall)
            {
                return;
            }

            _callService.EndCall(_sessionId, true, 0);
            FinishCallActivityAndHide(withWait, "Cancelled");
        }

        #endregion

        #region Ui related

        private void EnableSpeakerForCurrentCall()
        {
            // Example: the caller in Started, or either side in InProgress, with no headset gives
            // speaker on; with a headset connected it gives speaker off.
            var canEnableSpeaker = (IsCaller && CurrentCallState.HasFlag(CallAgState.Started)) || CurrentCallState.HasFlag(CallAgState.InProgress);
            // When call is ongoing, restore SpeakerOn if headset
            // is not connected; also only restore SpeakerOn if
            // audio current not coming via speaker
            if (canEnableSpeaker)
            {
                SpeakerEnabled = !_soundService.IsHeadsetConnected();
            }
        }
        
        /// <summary>
        /// A null off toggles, true hides and false shows. Voice calls force false, so their
        /// controls are never hidden. Whenever controls end up visible the hide countdown is
        /// rearmed; RaiseCallStateProperties passes the current value, which keeps it and only
        /// rearms the timer.
        /// </summary>
        private void OnSwitchControlsAvailability(bool? off = null)
        {
            if (!CanSwitchControlsAvailability || _callFinalizationInProgress)
            {
                return;
            }

            if (!IsVideoCall)
            {
                off = false;
            }

            AllControlsAreHidden = off ?? !AllControlsAreHidden;
            
            if (!AllControlsAreHidden)
            {
                OnStartOrRestartHideControlTimer();
            }
        }

        /// <summary>
        /// Period 0 makes the timer one-shot; Change reuses the existing timer, so repeated
        /// interactions push the hide back by a full 10000 ms each time.
        /// </summary>
        private void OnStartOrRestartHideControlTimer()
        {
            if (_autoHideControlsTimer == null)
            {
                _autoHideControlsTimer = new System.Threading.PCLTimer(OnHideControlsTimer, null, AutoHideControlsTimeout * 1000, 0);
            }
            else
            {
                // Restart previously created timer
                _autoHideControlsTimer.Change(AutoHideControlsTimeout * 1000, 0);
            }
        }

        /// <summary>
        /// Runs on a timer thread. The timer is dropped first so the next interaction creates a
        /// fresh one, and hiding is marshalled to the main thread because it changes bound
        /// properties.
        /// </summary>
        private void OnHideControlsTimer(object state)
        {
            _autoHideControlsTimer?.Dispose();
            _autoHideControlsTimer = null;

            InvokeOnMainThread(() => OnSwitchControlsAvailability(true));
        }

        #endregion

        #endregion

        #region Private members

        /// <summary>
        /// Runs its full sequence only once per view model. A repeat with showDuration false while
        /// the delayed close is pending closes immediately; any other repeat is ignored. The full
        /// sequence releases the proximity and idle overrides, shows the reason, reveals controls,
        /// freezes the duration, drops message subscriptions, refreshes bindings, then closes now
        /// or after 2000 ms.
        /// </summary>
        private void FinishCallActivityAndHide(bool showDuration, string reason)
        {
            Mvx.TaggedTrace("[CAVM]", $"Initiate call termination with delay [{showDuration}] and reason [{reason}]");
            // We Need to prevent repeat this call, because in this case "DoEndCall" will be called from ViewWillDisappear
            if (_callFinalizationInProgress)
            {
                if (!showDuration && _autoFinalizeTimer != null)
                {
                    HideInternal();
                }
                return;
            }
            _callFinalizationInProgress = true;

            _proximityService.ProximityMonitorEnabled = false;
            _deviceService.IdleTimerDisabled = false;

            CallEndedReason = reason;

            // Assigned directly because OnSwitchControlsAvailability returns early once
            // finalization is in progress.
            AllControlsAreHidden = false;

            OnStopSessionTimer();

            // Dropped before the refresh so later call messages cannot re-enter finalization or
            // toggle video on a closing screen.
            UnsubscribeFromCallUpdates();

            RaiseCallStateProperties();

            if (_updateDebugInfoTimer != null)
            {
                _updateDebugInfoTimer.Dispose();
                _updateDebugInfoTimer = null;
            }

            CallEndedReason = reason;

            if (showDuration)
            {
                // Wait some additional time to display call duration
                if (_autoFinalizeTimer == null)
                {
                    // Due time 2000 ms and period -1, so it fires only once; the close is
                    // marshalled to the main thread.
                    _autoFinalizeTimer = new System.Threading.PCLTimer(
                        state =>
                        {
                            InvokeOnMainThread(HideInternal);
                        },
                        null,
                        2000,
                        -1);
                }
            }
            else
            {
                HideInternal();
            }
        }
        /// <summary>
        /// Single refresh point after any state change. It may start the duration clock and rearms
        /// the hide timer if controls are visible. It then re-evaluates every command's CanExecute
        /// and raises all state-derived properties in one main-thread batch.
        /// </summary>
        private void RaiseCallStateProperties()
        {
            OnStartNewSessionTimerIfRequired();
            OnSwitchControlsAvailability(AllControlsAreHidden);

            AcceptCall.RaiseCanExecuteChanged();
            EndCall.RaiseCanExecuteChanged();
            DeclineCall.RaiseCanExecuteChanged();
            ToggleVideo.RaiseCanExecuteChanged();
            ToggleAudio.RaiseCanExecuteChanged();
            SwitchCamera.RaiseCanExecuteChanged();
            SwitchSoundOutput.RaiseCanExecuteChanged();
            SwitchControlsAvailability.RaiseCanExecuteChanged();

            RaiseChanges("GroupImageAvailable;CanSwitchControlsAvailability;IncomingCallLayerAvailable;CallDurationLayerAvailable;CallControlsLayerAvailable;HeaderLayerAvailable;CallDuration;CurrentCallStateTitle;CurrentCallState;LocalVideoEnabled;RemoteVideoEnabled;AudioEnabled;SpeakerEnabled;CanSwitchSoundOutput");
        }

        /// <summary>
        /// Disposes the pending delayed-close timer before closing so that timer cannot trigger a
        /// second Close.
        /// </summary>
        private void HideInternal()
        {
            if (_autoFinalizeTimer != null)
            {
                _autoFinalizeTimer.Dispose();
                _autoFinalizeTimer = null;
            }

            Close(this);
        }

        /// <summary>
        /// SubscribeOnMainThread delivers every handler on the UI thread, so the handlers can
        /// change bound properties directly.
        /// </summary>
        private void SubscribeForCallUpdates()
        {
            if (_messageAgCallVideoMessage == null)
            {
                _messageAgCallVideoMessage = _messenger.SubscribeOnMainThread<CallAgoraMessage>(OnCallAgoraMessage);
            }

            if (_messageProximityStateChanged == null)
            {
                _messageProximityStateChanged = _messenger.SubscribeOnMainThread<ProximityStateChangedMessage>(OnProximityStateChangedMessage);
            }

            if (_messageNativeCallStateChanged == null)
            {
                _messageNativeCallStateChanged = _messenger.SubscribeOnMainThread<NativeCallStateChangedMessage>(OnNativeCallStateChanged);
            }
        }

        /// <summary>
        /// Acts only while this view model is not active: a native call becoming active puts this
        /// call on hold and signals hold to the other side, and the opposite message clears hold.
        /// </summary>
        private void OnNativeCallStateChanged(NativeCallStateChangedMessage msg)
        {
            Mvx.TaggedTrace("[CAVM]", $"Native call state changed and became {msg.BecameActive}");
            if (!IsActive)
            {
                CallOnHold = msg.BecameActive;
                _streamingService.SendHoldingSignal(msg.BecameActive);
            }
        }

        /// <summary>
        /// ProximityDetected reads the service's current state, not the message value, so the
        /// binding shows whatever the sensor reports now.
        /// </summary>
        private void OnProximityStateChangedMessage(ProximityStateChangedMessage proximityMessage)
        {
            Mvx.TaggedTrace("[CAVM]", $"OnProximityStateChanged to {proximityMessage.ProximityDetected}");
            RaisePropertyChanged(() => ProximityDetected);
        }

        /// <summary>
        /// Refreshes everything first, then handles the message. A video-state message mirrors the
        /// remote mute; a state with InProgress bits on a video call turns local video on; None,
        /// Declined or Ended finalize, keeping the duration visible only for Ended. Example: the
        /// remote side mutes video, giving InternalToggleVideo(false, false), which refreshes only
        /// the flags.
        /// </summary>
        private void OnCallAgoraMessage(CallAgoraMessage msg)
        {
            RaiseCallStateProperties();

            if (msg.IsVideoState)
            {
                InternalToggleVideo(false, !msg.VideoMuted);
            }
            else if (msg.State.HasFlag(CallAgState.InProgress) && IsVideoCall)
            {
                InternalToggleVideo(true, true);
            }
            else if (msg.State == CallAgState.None || msg.State == CallAgState.Declined || msg.State == CallAgState.Ended)
            {
                FinishCallActivityAndHide(msg.State == CallAgState.Ended, "Finishing ...");
            }
        }

        /// <summary>
        /// Nulling each token makes a repeated call a no-op.
        /// </summary>
        private void UnsubscribeFromCallUpdates()
        {
            if (_messageAgCallVideoMessage != null)
            {
                _messenger.Unsubscribe<CallAgoraMessage>(_messageAgCallVideoMessage);
                _messageAgCallVideoMessage = null;
            }

            if (_messageProximityStateChanged != null)
            {
                _messenger.Unsubscribe<ProximityStateChangedMessage>(_messageProximityStateChanged);
                _messageProximityStateChanged = null;
            }

            if (_messageNativeCallStateChanged != null)
            {
                _messenger.Unsubscribe<NativeCallStateChangedMessage>(_messageNativeCallStateChanged);
                _messageNativeCallStateChanged = null;
            }
        }

        #endregion
    }
}
