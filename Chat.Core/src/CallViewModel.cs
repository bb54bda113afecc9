/*
 * Drives one voice or video call screen from first ring to close. The call state lives in the call
 * service, and every button, layer and title flag is derived from it. Init stores the navigation
 * parameters and subscribes to messenger events. Start then runs StartAsync, which sets the first
 * state, loads the group, requests an outgoing call when needed and accepts a pre-accepted one.
 * Setting CurrentCallState runs OnCurrentCallStateChanged, which resets the commands, places the
 * video, starts the duration clock and sets ringing. Each path shown here that ends the call goes
 * through FinishCallActivityAndHide, which tears down monitors, subscriptions and timers before
 * closing.
 */
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Services;
using Chat.Core.ViewModels;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Helpers.Telemetry;

namespace Chat.Core
{
    /// <summary>
    /// Keeps its own timers and session fields, but reads and writes CurrentCallState, IsActive and
    /// ActiveCallId through ICallService rather than storing them in this instance.
    /// </summary>
    public class CallViewModel : BaseViewModel
	{
        public const int AutoCancelCallTimeout = 60;
		/// <summary>
		/// Seconds before the controls hide again; OnStartOrRestartHideControlTimer multiplies it
		/// by 1000, so 10 becomes a delay of 10000.
		/// </summary>
		public const int AutoHideControlsTimeout = 10;
		/// <summary>
		/// Returned by CallDuration until _callStartTime is set, in the same mm:ss shape as a
		/// measured duration.
		/// </summary>
		public const string DefaultDuration = "00:00";

		private readonly ISoundService _soundService;
		private readonly ICallService _callService;
		private readonly ICallStreamingService _streamingService;
		private readonly IProximitySensorService _proximityService;
		private readonly INativeCallCenterService _nativeCallCenter;
		private readonly IStoreService _storeService;

		/// <summary>
		/// Created on first use, re-armed on each control interaction, and disposed and nulled when
		/// it fires.
		/// </summary>
		private PCLTimer _autoHideControlsTimer;
		/// <summary>
		/// Non-null while the delayed close after finishing is pending; FinishCallActivityAndHide
		/// checks it so that a later no-delay request can close at once.
		/// </summary>
		private PCLTimer _autoFinalizeTimer;
		/// <summary>
		/// Refreshes the duration text while the call is in progress; only one exists at a time,
		/// and OnStopSessionTimer disposes it.
		/// </summary>
		private PCLTimer _callDurationUpdateTimer;
		private PCLTimer _updateDebugInfoTimer;

		/// <summary>
		/// A null token means not subscribed, so SubscribeForCallUpdates skips existing
		/// subscriptions and UnsubscribeFromCallUpdates can run repeatedly.
		/// </summary>
		private MvxSubscriptionToken _messageCallVideoMessage;
		private MvxSubscriptionToken _messageProximityStateChanged;
		private MvxSubscriptionToken _messageStreamingStateChanged;
		private MvxSubscriptionToken _bluetoothStateChanged;
		private MvxSubscriptionToken _messageNativeCallStateChanged;

		/// <summary>
		/// True when this side places the call; StartAsync uses it to choose OutgoingCall or
		/// IncomingCall, and IsIncomingCall is its negation.
		/// </summary>
		private bool _defaultStartCall;
		/// <summary>
		/// The call type requested at Init; it sets the first video publishing state, the ringing
		/// variant, the incoming title and the speaker default.
		/// </summary>
		private bool _defaultVideoEnabled;

		/// <summary>
		/// The start time is set once, when the call first reaches CallInProgress. The finish time
		/// is set once, when the session timer stops. Together they freeze the final duration.
		/// </summary>
		private DateTime? _callStartTime;
		private DateTime? _callFinishTime;
		/// <summary>
		/// Set at the start of FinishCallActivityAndHide and never cleared, so later finish
		/// requests take the short path and control toggling is blocked.
		/// </summary>
		private bool _callFinalizationInProgress;
		/// <summary>
		/// Becomes true when streaming reports SessionStarted; until then an in-progress call
		/// counts as connecting and only the local video is placed.
		/// </summary>
		private bool _sessionWithSubcriberStarted;

		/// <summary>
		/// Group id and the three session keys come from Init, the strings through ValueOrNull; an
		/// outgoing call replaces the keys with those in the call request response.
		/// </summary>
		private int _groupId;
		private string _apiKey;
		private string _sessionId;
		private string _userToken;

		/// <summary>
		/// Created in StartAsync; OnInformCallIsActive and an Accept response use it, so both rely
		/// on StartAsync having run first.
		/// </summary>
		private CTQContext _ctqContext;

		public bool IsIncomingCall
		{
			get { return !_defaultStartCall; }
		}

		public string DebugInformation
		{
			get { return null; }
		}

		/// <summary>
		/// True from the moment the call is in progress until the streaming SessionStarted message;
		/// OnSessionWithSubcriberStarted and the CurrentCallState setter raise it again.
		/// </summary>
		public bool ConnectionToStreamIsInProgress
		{
			get { return !_sessionWithSubcriberStarted && CurrentCallState == CallState.CallInProgress; }
		}

		/// <summary>
		/// Init sets this true and HideInternal sets it false; OnNativeCallStateChanged ignores
		/// native call changes while it is false.
		/// </summary>
		public bool CallIsActive
		{
			get { return _callService.IsActive; }
			set { _callService.IsActive = value; }
		}

		/// <summary>
		/// Starts as the Init message id and may be replaced by a ReceiveMessageId response; Accept
		/// and Decline responses for any other id are ignored.
		/// </summary>
		public string ActiveCallId
		{
			get { return _callService.ActiveCallId; }
			set { _callService.ActiveCallId = value; }
		}

		#region Action Images

		/// <summary>
		/// Flipping the camera is offered only while local video is published.
		/// </summary>
		public bool CanFlipVideo
		{
			get { return IsVideoPublishingEnabled; }
		}


		private bool _canSwitchVideo;
		/// <summary>
		/// The stored flag follows the call state, and the getter also hides the action while the
		/// call is on hold.
		/// </summary>
		public bool CanSwitchVideo
		{
			get { return _canSwitchVideo && !_callOnHold; }
			set
			{
				if (_canSwitchVideo == value) return;
				_canSwitchVideo = value;
				SwitchVideo.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => CanSwitchVideo);
			}
		}

		/// <summary>
		/// Reads and writes straight through to the streaming service; a write also raises
		/// CanFlipVideo, because flipping depends on it.
		/// </summary>
		public bool IsVideoPublishingEnabled
		{
			get { return _streamingService.IsVideoPublishingEnabled; }
			set
			{
				if (_streamingService.IsVideoPublishingEnabled == value) return;
				_streamingService.IsVideoPublishingEnabled = value;
				RaisePropertyChanged(() => CanFlipVideo);
				RaisePropertyChanged(() => IsVideoPublishingEnabled);
			}
		}

		private bool _canSwitchAudio;
		public bool CanSwitchAudio
		{
			get { return _canSwitchAudio && !_callOnHold; }
			set
			{
				if (_canSwitchAudio == value) return;
				_canSwitchAudio = value;
				SwitchAudio.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => CanSwitchAudio);
			}
		}

		public bool IsAudioPublishingEnabled
		{
			get { return _streamingService.IsAudioPublishingEnabled; }
			set
			{
				if (_streamingService.IsAudioPublishingEnabled == value) return;
				_streamingService.IsAudioPublishingEnabled = value;
				RaisePropertyChanged(() => IsAudioPublishingEnabled);
			}
		}

		/// <summary>
		/// Both the state-driven flag and the sound service must allow switching the output.
		/// </summary>
		private bool _canSwitchOutput;
		public bool CanSwitchOutput
		{
			get { return _canSwitchOutput && _soundService.CanSwitchSoundOutput; }
			set
			{
				if (_canSwitchOutput == value) return;
				_canSwitchOutput = value;
				SwitchOutput.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => CanSwitchOutput);
			}
		}

		/// <summary>
		/// Null until first assigned; until then the getter falls back to IsSpeakerDefault().
		/// </summary>
		private bool? _isSpeakerEnabled;
		public bool IsSpeakerEnabled
		{
			get { return _isSpeakerEnabled ?? IsSpeakerDefault(); }
			// Has no equality check, so every assignment, even of the same value, calls
			// OnSpeakerEnabledChanged and pushes the output to the sound service again.
			set
			{
				_isSpeakerEnabled = value;
				OnSpeakerEnabledChanged();
				RaisePropertyChanged(() => IsSpeakerEnabled);
			}
		}

		/// <summary>
		/// CanEndCall, CanAcceptCall, CanDeclineCall and CanClose share one pattern: each flag is
		/// its command's CanExecute source, so the setter raises RaiseCanExecuteChanged as well as
		/// the property change.
		/// </summary>
		private bool _canEndCall;
		public bool CanEndCall
		{
			get { return _canEndCall; }
			set
			{
				if (_canEndCall == value) return;
				_canEndCall = value;
				EndCall.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => CanEndCall);
			}
		}

		private bool _canAcceptCall;
		public bool CanAcceptCall
		{
			get { return _canAcceptCall; }
			set
			{
				if (_canAcceptCall == value) return;
				_canAcceptCall = value;
				AcceptCall.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => CanAcceptCall);
			}
		}

		private bool _canDeclineCall;
		public bool CanDeclineCall
		{
			get { return _canDeclineCall; }
			set
			{
				if (_canDeclineCall == value) return;
				_canDeclineCall = value;
				DeclineCall.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => CanDeclineCall);
			}
		}

		private bool _canClose;
		public bool CanClose
		{
			get { return _canClose; }
			set
			{
				if (_canClose == value) return;
				_canClose = value;
				CloseCmd.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => CanClose);
			}
		}

		/// <summary>
		/// Set by the hold callback handed to the streaming session and by native call changes; the
		/// CanSwitchVideo and CanSwitchAudio getters read it.
		/// </summary>
		private bool _callOnHold;
		public bool CallOnHold
		{
			get { return _callOnHold; }
			set
			{
				if (_callOnHold == value) return;
				_callOnHold = value;
				RaisePropertyChanged("CallOnHold");
			}
		}

		/// <summary>
		/// Toggled by OnSwitchControlsAvailability, set true by the hide timer, and forced false
		/// when finishing starts.
		/// </summary>
		private bool _allControlsAreHidden;
		public bool AllControlsAreHidden
		{
			get { return _allControlsAreHidden; }
			set
			{
				if (_allControlsAreHidden == value) return;
				_allControlsAreHidden = value;
				RaisePropertyChanged(() => AllControlsAreHidden);
			}
		}

		/// <summary>
		/// Controls can be toggled only while calling out or while the call is in progress.
		/// </summary>
		public bool CanSwitchControlsAvailability
		{
			get
			{
				return
					CurrentCallState == CallState.CallInProgress ||
					CurrentCallState == CallState.OutgoingCall;
			}
		}

		#endregion

		#region Visible Controls

		public bool HeaderLayerAvailable
		{
			get { return true; }
		}

		public bool CallControlsLayerAvailable
		{
			get
			{
				return
					CurrentCallState == CallState.CallInProgress ||
					CurrentCallState == CallState.OutgoingCall;
			}
		}

		public bool IncomingCallLayerAvailable
		{
			get
			{
				return
					CurrentCallState == CallState.IncomingCall;
			}
		}

		/// <summary>
		/// Shown only once the call has ended, when CallDuration is frozen at the finish time.
		/// </summary>
		public bool CallDurationLayerAvailable
		{
			get
			{
				return
					CurrentCallState == CallState.CallEnded;
			}
		}

		#endregion

		#region Current Call State Controls

		/// <summary>
		/// Only a real change runs OnCurrentCallStateChanged and refreshes the derived layer, title
		/// and duration properties, so assigning the current value again does nothing.
		/// </summary>
		public CallState CurrentCallState
		{
			get { return _callService.CurrentCallState; }
			set
			{
				if (_callService.CurrentCallState != value)
				{
					// Stored before OnCurrentCallStateChanged runs, because its helpers all read
					// CurrentCallState and must see the new state.
					_callService.CurrentCallState = value;
					OnCurrentCallStateChanged();
					RaisePropertyChanged(() => GroupImageAvailable);
					RaisePropertyChanged(() => CanSwitchControlsAvailability);
					RaisePropertyChanged(() => IncomingCallLayerAvailable);
					RaisePropertyChanged(() => CallDurationLayerAvailable);
					RaisePropertyChanged(() => CallControlsLayerAvailable);
					RaisePropertyChanged(() => HeaderLayerAvailable);
					RaisePropertyChanged(() => CallDuration);
					RaisePropertyChanged(() => ConnectionToStreamIsInProgress);
					RaisePropertyChanged(() => CurrentCallStateTitle);
					RaisePropertyChanged(() => CurrentCallState);
				}
			}
		}

		/// <summary>
		/// Example: in progress for 75 seconds gives "01:15", and an incoming video call gives
		/// "Incoming video call...". Once ended, a null or blank reason falls back to "Call ended".
		/// </summary>
		public string CurrentCallStateTitle
		{
			get
			{
				if (CurrentCallState == CallState.CallInProgress)
					return CallDuration;

				if (CurrentCallState == CallState.IncomingCall)
					return string.Format("Incoming {0} call...", _defaultVideoEnabled ? "video" : "voice");

				if (CurrentCallState == CallState.OutgoingCall)
					return "Calling...";

				return string.IsNullOrWhiteSpace(CallEndedSpecificReason) ? "Call ended" : CallEndedSpecificReason;
			}
		}

		private string _callEndedSpecificReason;
		/// <summary>
		/// FinishCallActivityAndHide sets "Finishing..." first and the final reason after the
		/// session ends; a null final reason then gives the "Call ended" title.
		/// </summary>
		public string CallEndedSpecificReason
		{
			get { return _callEndedSpecificReason; }
			set
			{
				if (_callEndedSpecificReason == value) return;
				_callEndedSpecificReason = value;
				RaisePropertyChanged(() => CurrentCallStateTitle);
				RaisePropertyChanged(() => CallEndedSpecificReason);
			}
		}

		/// <summary>
		/// Elapsed time runs to _callFinishTime once it is set, otherwise to now. Example: start
		/// 10:00:00, finish 10:02:05 gives "02:05". The mm format keeps only the minutes component,
		/// so 1 h 2 min 5 s also shows "02:05".
		/// </summary>
		public string CallDuration
		{
			get
			{
				if (!_callStartTime.HasValue)
					return DefaultDuration;

				TimeSpan elapsedTime = (_callFinishTime ?? DateTime.UtcNow) - _callStartTime.Value;
				return elapsedTime.ToString(@"mm\:ss");
			}
		}

		#endregion

		#region Group Information

		private Group _group;
		public Group Group
		{
			get { return _group; }
			// Has no equality check; each assignment re-raises the image, name and
			// image-availability properties.
			set
			{
				_group = value;
				RaisePropertyChanged(() => GroupImage);
				RaisePropertyChanged(() => GroupImageAvailable);
				RaisePropertyChanged(() => GroupName);
				RaisePropertyChanged(() => Group);
			}
		}

		public string GroupName
		{
			// Empty rather than null when no group or group name is loaded.
			get { return (Group == null || Group.Name == null) ? string.Empty : Group.Name; }
		}

		public string GroupImage
		{
			get { return Group == null ? null : Group.CachedImageUrl; }
		}

		/// <summary>
		/// The avatar shows only while ringing in either direction, and only if the group has a
		/// non-blank cached image URL.
		/// </summary>
		public bool GroupImageAvailable
		{
			get
			{
				return
					!string.IsNullOrWhiteSpace(GroupImage) &&
					(CurrentCallState == CallState.IncomingCall || CurrentCallState == CallState.OutgoingCall);
			}
		}
		#endregion

		public bool IsSubscriberVideoEnabled
		{
			get { return _streamingService.IsSubscriberVideoEnabled; }
		}

		/// <summary>
		/// Set only by OnSetStreamingContainersForCurrentState, which decides which of the two
		/// views shows video.
		/// </summary>
		private bool _primaryStreamContainerAvailable;
		public bool PrimaryStreamContainerAvailable
		{
			get { return _primaryStreamContainerAvailable; }
			set
			{
				if (_primaryStreamContainerAvailable == value) return;
				_primaryStreamContainerAvailable = value;
				RaisePropertyChanged(() => PrimaryStreamContainerAvailable);
			}
		}

		private bool _secondaryStreamContainerAvailable;
		public bool SecondaryStreamContainerAvailable
		{
			get { return _secondaryStreamContainerAvailable; }
			set
			{
				if (_secondaryStreamContainerAvailable == value) return;
				_secondaryStreamContainerAvailable = value;
				RaisePropertyChanged(() => SecondaryStreamContainerAvailable);
			}
		}

		/// <summary>
		/// View objects set from outside this class; they are passed unchanged to the streaming
		/// service's SetStreamContainer.
		/// </summary>
		public object PrimaryStreamContainer { get; set; }

		public object SecondaryStreamContainer { get; set; }

		public bool ProximityDetected
		{
			get { return _proximityService.ProximityState; }
		}

		/// <summary>
		/// A call counts as video if either side sends video, so toggling local video can switch
		/// the voice-call rules for controls, speaker and containers on or off.
		/// </summary>
		public bool IsVideoCall
		{
			get { return IsVideoPublishingEnabled || IsSubscriberVideoEnabled; }
		}

		/// <summary>
		/// The setter raises the change on every assignment; the first value comes from
		/// Settings.ShowCallNetStat in the constructor.
		/// </summary>
		public bool IsCallActiveButtonVisible
		{
			get { return _isCallActiveButtonVisible; }
			set
			{
				_isCallActiveButtonVisible = value;
				RaisePropertyChanged("IsCallActiveButtonVisible");
			}
		}

		private bool _isCallActiveButtonVisible;

		public SytaliaNetStat VideoStat
		{
			get { return _streamingService.SubscriberVideoStat; }
		}


		public SytaliaNetStat AudioStat
		{
			get { return _streamingService.SubscriberAudioStat; }
		}


		public bool IsStatVisible
		{
			get { return Settings.ShowCallNetStat; }
		}

		#region Commands

		public MvxCommand FlipVideo { get; set; }
		public MvxCommand SwitchVideo { get; set; }
		public MvxCommand SwitchAudio { get; set; }
		public MvxCommand SwitchOutput { get; set; }

		public MvxCommand EndCall { get; set; }
		public MvxCommand AcceptCall { get; set; }
		public MvxCommand DeclineCall { get; set; }
		public MvxCommand CloseCmd { get; set; }
		public MvxCommand SwitchControlsAvailability { get; set; }

		/// <summary>
		/// Has no CanExecute; it picks an action from the current state, and its bool is the delay
		/// flag.
		/// </summary>
		public MvxCommand<bool> CancelCall { get; set; }
		public MvxCommand InformCallIsActive { get; set; }

		#endregion

		/// <summary>
		/// Messenger, data, settings and device services go to the base class; the remaining
		/// services are resolved from the Mvx container. Each command's CanExecute reads its
		/// matching Can* property.
		/// </summary>
		public CallViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService, IStoreService storeService)
			: base(messenger, dataService, settings, deviceService)
		{
			_storeService = storeService;
			_callService = Mvx.Resolve<ICallService>();
			_streamingService = Mvx.Resolve<ICallStreamingService>();
			_soundService = Mvx.Resolve<ISoundService>();
			_proximityService = Mvx.Resolve<IProximitySensorService>();
			_nativeCallCenter = Mvx.Resolve<INativeCallCenterService>();
			_isCallActiveButtonVisible = Settings.ShowCallNetStat;

			FlipVideo = new MvxCommand(OnFlipVideo, () => CanFlipVideo);
			SwitchVideo = new MvxCommand(OnSwitchVideo, () => CanSwitchVideo);
			SwitchAudio = new MvxCommand(OnSwitchAudio, () => CanSwitchAudio);
			SwitchOutput = new MvxCommand(OnSwitchOutput, () => CanSwitchOutput);

			// EndCall, DeclineCall and CloseCmd wrap lambdas so the optional withWait parameter
			// takes its default: true, true and false.
			EndCall = new MvxCommand(() => OnEndCall(), () => CanEndCall);
			AcceptCall = new MvxCommand(OnAcceptCall, () => CanAcceptCall);
			DeclineCall = new MvxCommand(() => OnDeclineCall(), () => CanDeclineCall);
			CloseCmd = new MvxCommand(() => OnCloseCmd(), () => CanClose);
			SwitchControlsAvailability = new MvxCommand(() => OnSwitchControlsAvailability(), () => CanSwitchControlsAvailability);

			CancelCall = new MvxCommand<bool>(OnCancelCall);
			InformCallIsActive = new MvxCommand(OnInformCallIsActive);
		}

		/// <summary>
		/// Stores the navigation parameters. CallIsActive becomes true at once, and the message
		/// subscriptions start here, ahead of StartAsync.
		/// </summary>
		public void Init(bool startCall, bool videoEnabled, int groupId, string messageId, string apiKey, string sessionId, string userToken)
		{
			Mvx.TaggedTrace("[CVM]", "Call View Model Init.");
			CallIsActive = true;
			ActiveCallId = messageId.ValueOrNull();
			_defaultStartCall = startCall;
			_defaultVideoEnabled = videoEnabled;
			_groupId = groupId;
			_apiKey = apiKey.ValueOrNull();
			_sessionId = sessionId.ValueOrNull();
			_userToken = userToken.ValueOrNull();

			SubscribeForCallUpdates();
		}

		public override void Start()
		{
			Mvx.TaggedTrace("[CVM]", "Call View Model Starting.");
			base.Start();

			// Clears the activation service's PushInProgress flag once the call screen starts.
			Mvx.Resolve<IActivationService>().PushInProgress = false;

			// Start returns without awaiting StartAsync.
			StartAsync().NoWarning();
		}

		/// <summary>
		/// The state is set before the group loads, with both remote subscriptions off, so the
		/// ringing UI appears at once. The group has to load before a call request, because
		/// RequestCall takes it.
		/// </summary>
		public async Task StartAsync()
		{
			_ctqContext = CTQ.Start(CTQ.Scenarios.Call, true);

			_streamingService.IsVideoSubscriptionEnabled = false;
			_streamingService.IsAudioSubscriptionEnabled = false;
			IsVideoPublishingEnabled = _defaultVideoEnabled;
			IsAudioPublishingEnabled = true;
			// This assignment runs OnCurrentCallStateChanged, which starts ringing and enables
			// either accept and decline or end.
			CurrentCallState = _defaultStartCall ? CallState.OutgoingCall : CallState.IncomingCall;

			// These three monitors are turned off again in FinishCallActivityAndHide.
			_proximityService.ProximityMonitorEnabled = true;
			_deviceService.IdleTimerDisabled = true;
			_nativeCallCenter.IsNativeCallMonitorEnabled = true;

			Group = await _storeService.GetGroupAsync(_groupId);
			// Without group data the call cannot go on, so it finishes with the delayed close and
			// shows the reason in the title.
			if (Group == null)
			{
				Mvx.TaggedTrace("[CVM]", string.Format("Error receiving group [{0}] information", _groupId));
				FinishCallActivityAndHide(reason: "Other party information couldn't be loaded.").NoWarning();
				return;
			}

			// Outgoing calls only: this obtains the session keys, and the streaming session itself
			// starts when the other side accepts.
			if (_defaultStartCall)
				await StartNewCallRequest();

			Mvx.TaggedTrace("[CVM]", "Checking for pre-accepted call.");
			// A pre-accepted call is accepted at once, but only if AcceptCall can execute, which
			// holds only in the IncomingCall state.
			if (_callService.CallPreAccepted)
			{
				Mvx.TaggedTrace("[CVM]", "Initiating pre-accepted call.");
				if (AcceptCall.CanExecute())
					AcceptCall.Execute();
			}
		}

		/// <summary>
		/// Requests a call of the Init type and adopts the returned key, session and token. If the
		/// response is null or IsValid rejects it, the failure is logged and reported with the
		/// token shown only as "empty" or "hidden", and the call finishes with "Network Error".
		/// </summary>
		private async Task StartNewCallRequest()
		{
			CallType callType = _defaultVideoEnabled ? CallType.Video : CallType.Audio;
			Mvx.TaggedTrace("[CVM]", string.Format("Starting new call request of type {0}.", callType.ToString()));
			var response = await _callService.RequestCall(Group, callType, _ctqContext);

			if (response != null && response.IsValid())
			{
				_apiKey = response.key;
				_sessionId = response.session;
				_userToken = response.token;
			}
			else
			{
				var technicalNote = string.Format("Error sending request for call for group [{0}], {1}", _groupId, response == null ? "invalid session object returned from service" : string.Format("invalid session keys returned from service apiKey [{0}], sessionId [{1}], userToken [{2}]", response.key, response.session, string.IsNullOrEmpty(response.token) ? "empty" : "hidden"));
				Mvx.TaggedTrace("[CVM]", technicalNote);
				Mvx.TaggedError("[CVM]", "Stack of session keys Error is: \n {0} ", _deviceService.GetStackTrace());
				_deviceService.ReportError(new Exception("Invalid session keys for call"), UploadLogReason.Sytalia, new[] { "sytalia" });
				await FinishCallActivityAndHide(reason: "Network Error");
			}
		}

		/// <summary>
		/// Runs after either side accepts. All three keys must be non-empty, otherwise the call
		/// finishes with "Network Error". The hold callback given to InitNewSession sets
		/// CallOnHold.
		/// </summary>
		private async Task StartNewSytaliaSession()
		{
			if (StringHelper.IsNullOrEmpty(_apiKey) || StringHelper.IsNullOrEmpty(_sessionId) || StringHelper.IsNullOrEmpty(_userToken))
			{
				var technicalNote = string.Format("Error starting session for call for group [{0}], {1}", _groupId, string.Format("invalid session keys used apiKey [{0}], sessionId [{1}], userToken [{2}]", _apiKey, _sessionId, string.IsNullOrEmpty(_userToken) ? "empty" : "hidden"));
				Mvx.TaggedTrace("[CVM]", technicalNote);
				Mvx.TaggedError("[CVM]", "Stack of session keys Error is: \n {0} ", _deviceService.GetStackTrace());
				_deviceService.ReportError(new Exception("Invalid keys for sytalia session"), UploadLogReason.Sytalia, new[] { "sytalia" });
				Mvx.TaggedError("[CVM]", "Stack of session keys Error is: \n {0} ", _deviceService.GetStackTrace());
				await FinishCallActivityAndHide(reason: "Network Error");
				return;
			}

			// InitNewSession runs inside Task.Run, off the calling thread; the containers are
			// placed again after it completes.
			await Task.Run(() => _streamingService.InitNewSession(_apiKey, _sessionId, _userToken, hold => CallOnHold = hold, _ctqContext));
			OnSetStreamingContainersForCurrentState();
		}

		/// <summary>
		/// Reports the streaming error and closes at once, without the delay, then asks whether to
		/// email support. Only a confirmed dialog opens an email, and the error text is placed in
		/// the body.
		/// </summary>
		private async Task OnSessionError(string error)
		{
			_deviceService.ReportError(new Exception(error), UploadLogReason.Sytalia, new[] { "sytalia" });
			// Closing is requested before the dialog is shown.
			await FinishCallActivityAndHide(withDelay: false, reason: "Error");

			const string emailSubject = "HipaaBridge -- Voice/Video calling help!";
			const string emailBody = "Hi, I wasn't able to connect a call chat. Error description: {0}";
			const string supportEmail = "support@helpdesk.example";

			var connectError = await Mvx.Resolve<IDialogService>().Confirm("We couldn’t connect this call, possibly due to firewall or security settings on your network. We can help sort this out, just send us an email.", "Couldn't connect");
			if (connectError)
			{
				string subject = string.Format(emailSubject, error);
				string message = string.Format(emailBody, error);
				var recipients = new[] { supportEmail };
				Mvx.Resolve<IComposeEmailService>().ComposeEmail(subject, message, recipients);
			}
		}

		/// <summary>
		/// Runs when streaming reports SessionStarted. The connecting indicator clears, both videos
		/// can be placed and sound is prepared, then the state's speaker and ringing choice is
		/// applied.
		/// </summary>
		private void OnSessionWithSubcriberStarted()
		{
			_sessionWithSubcriberStarted = true;
			RaisePropertyChanged(() => ConnectionToStreamIsInProgress);
			OnSetStreamingContainersForCurrentState();
			_soundService.PrepareToCall();
			OnStartOrStopSoundIfRequired();
		}

		/// <summary>
		/// Starts the duration clock once: only in CallInProgress and only while no start time
		/// exists, so later state changes do not reset it. It then turns on both remote
		/// subscriptions, which StartAsync left off.
		/// </summary>
		private void OnStartNewSessionTimerIfRequired()
		{
			Mvx.TaggedTrace("[CVM]", "OnStartNewSessionTimerIfRequired");
			if (CurrentCallState != CallState.CallInProgress || _callStartTime.HasValue)
				return;

			// A leftover timer is disposed first so that only one refresh timer exists.
			if (_callDurationUpdateTimer != null)
			{
				_callDurationUpdateTimer.Dispose();
				_callDurationUpdateTimer = null;
			}

			_callStartTime = DateTime.UtcNow;
			// Each tick re-raises CallDuration and the title, which shows the duration while the
			// call is in progress.
			_callDurationUpdateTimer = new PCLTimer((unused) =>
			{
				RaisePropertyChanged(() => CallDuration);
				RaisePropertyChanged(() => CurrentCallStateTitle);
			}, null, 0, 450);

			RefreshStreamingStateOnNewSessionStart();
		}

		/// <summary>
		/// Stops the refresh timer and sets the finish time only once, so a second call keeps the
		/// first end time. A call that never reached CallInProgress still shows 00:00.
		/// </summary>
		private void OnStopSessionTimer()
		{
			if (_callDurationUpdateTimer != null)
			{
				_callDurationUpdateTimer.Dispose();
				_callDurationUpdateTimer = null;
			}

			if (_callFinishTime.HasValue)
				return;

			_callFinishTime = DateTime.UtcNow;
			RaisePropertyChanged(() => CallDuration);
		}

		private void RefreshStreamingStateOnNewSessionStart()
		{
			_streamingService.IsAudioSubscriptionEnabled = true;
			_streamingService.IsVideoSubscriptionEnabled = true;
		}

		private void OnVideoStatusChanged()
		{
			OnSetStreamingContainersForCurrentState();
			RaisePropertyChanged(() => IsVideoCall);
		}

		/// <summary>
		/// Changes the speaker only during an outgoing or in-progress video call. Example: no
		/// proximity and no headset turns the speaker on, and holding the phone to the ear turns it
		/// off.
		/// </summary>
		private void OnSetAudioOutputForCurrentState()
		{
			bool isCallActive = CurrentCallState == CallState.OutgoingCall || CurrentCallState == CallState.CallInProgress;
			bool isVideoCall = IsVideoCall;

			if (!isCallActive || !isVideoCall)
				return;

			IsSpeakerEnabled = !ProximityDetected && !_soundService.IsHeadsetConnected();
		}

		/// <summary>
		/// Lets outside code place the video containers again on demand.
		/// </summary>
		public void UpdateStreamingControls()
		{
			OnSetStreamingContainersForCurrentState();
		}

		/// <summary>
		/// No video shows while ringing in, after the end, with proximity detected, or on a voice
		/// call. Before the remote stream starts, the primary container gets true. With both videos
		/// the roles swap: primary gets false, secondary gets true, and both show. With only the
		/// other side's video, primary gets false and secondary stays hidden.
		/// </summary>
		private void OnSetStreamingContainersForCurrentState()
		{
			bool myVideoEnabled = IsVideoPublishingEnabled;
			bool otherVideoEnabled = IsSubscriberVideoEnabled;
			Mvx.TaggedTrace("[CVM]", string.Format("Thread = {0}: SetStreamingContainersForCurrentState. MyVideo = {1} | OtherVideo = {2}", "[not-available]", myVideoEnabled, otherVideoEnabled));

			if (CurrentCallState == CallState.IncomingCall || CurrentCallState == CallState.CallEnded || ProximityDetected || !IsVideoCall)
			{
				PrimaryStreamContainerAvailable = false;
				SecondaryStreamContainerAvailable = false;
			}
			else if (myVideoEnabled && (!_sessionWithSubcriberStarted || CurrentCallState != CallState.CallInProgress))
			{
				_streamingService.SetStreamContainer(PrimaryStreamContainer, true);
				_streamingService.SetStreamContainer(SecondaryStreamContainer, false);
				PrimaryStreamContainerAvailable = true;
				SecondaryStreamContainerAvailable = false;
			}
			else if (myVideoEnabled && otherVideoEnabled)
			{
				_streamingService.SetStreamContainer(SecondaryStreamContainer, true);
				_streamingService.SetStreamContainer(PrimaryStreamContainer, false);
				PrimaryStreamContainerAvailable = true;
				SecondaryStreamContainerAvailable = true;
			}
			else if (myVideoEnabled)
			{
				_streamingService.SetStreamContainer(PrimaryStreamContainer, true);
				_streamingService.SetStreamContainer(SecondaryStreamContainer, false);

				PrimaryStreamContainerAvailable = true;
				SecondaryStreamContainerAvailable = false;
			}
			else if (otherVideoEnabled)
			{
				_streamingService.SetStreamContainer(PrimaryStreamContainer, false);
				_streamingService.SetStreamContainer(SecondaryStreamContainer, true);
				PrimaryStreamContainerAvailable = true;
				SecondaryStreamContainerAvailable = false;
			}

			// Passing the current value re-applies it without toggling; for a voice call the
			// controls are forced visible.
			OnSwitchControlsAvailability(AllControlsAreHidden);
		}

		/// <summary>
		/// Each toggle handler checks its Can* flag again, and every interaction restarts the
		/// auto-hide countdown.
		/// </summary>
		private void OnFlipVideo()
		{
			if (!CanFlipVideo)
				return;

			OnStartOrRestartHideControlTimer();
			_streamingService.SwapCamera();
		}

		/// <summary>
		/// Toggling local video can change IsVideoCall, so the speaker output and the container
		/// layout are worked out again after the toggle.
		/// </summary>
		private void OnSwitchVideo()
		{
			if (!CanSwitchVideo)
				return;

			OnStartOrRestartHideControlTimer();
			IsVideoPublishingEnabled = !IsVideoPublishingEnabled;
			OnSetAudioOutputForCurrentState();
			OnSetStreamingContainersForCurrentState();
		}

		private void OnSwitchAudio()
		{
			if (!CanSwitchAudio)
				return;

			OnStartOrRestartHideControlTimer();
			IsAudioPublishingEnabled = !IsAudioPublishingEnabled;
		}

		private void OnSwitchOutput()
		{
			if (!CanSwitchOutput)
				return;

			OnStartOrRestartHideControlTimer();
			IsSpeakerEnabled = !IsSpeakerEnabled;
		}

		/// <summary>
		/// Asks the service to end the call, then finishes. withWait becomes the withDelay
		/// argument, so true keeps the ended screen until the delayed close.
		/// </summary>
		private async void OnEndCall(bool withWait = true)
		{
			if (!CanEndCall)
				return;

			await _callService.RequestEndCall(_sessionId, ActiveCallId);
			await FinishCallActivityAndHide(withWait);
			CTQ.End(_ctqContext, "OnEndCall");
		}

		/// <summary>
		/// The state moves to CallInProgress before the accept request, which disables accept and
		/// decline at once and starts the clock. The streaming session starts only if the service
		/// returns a response; otherwise the call ends as "Call Dropped".
		/// </summary>
		private async void OnAcceptCall()
		{
			if (!CanAcceptCall)
				return;

			CurrentCallState = CallState.CallInProgress;

			OnSetStreamingContainersForCurrentState();
			var response = await _callService.RequestAcceptCall(_sessionId, ActiveCallId);

			if (response == null)
			{
				Mvx.TaggedTrace("[CVM]", string.Format("Error sending accept request for call for group [{0}]", _groupId));
				await FinishCallActivityAndHide(reason: "Call Dropped");
			}
			else
				await StartNewSytaliaSession();
		}

		/// <summary>
		/// Stream termination starts here and again inside FinishCallActivityAndHide.
		/// </summary>
		private async void OnDeclineCall(bool withWait = true)
		{
			if (!CanDeclineCall)
				return;

			_streamingService.StartTerminatingCallSession();
			await _callService.RequestEndCall(_sessionId, ActiveCallId);
			await FinishCallActivityAndHide(withWait, "Cancelled");
		}

		/// <summary>
		/// With the default of false, an ended call closes at once, or a pending delayed close is
		/// cut short.
		/// </summary>
		private async void OnCloseCmd(bool withWait = false)
		{
			if (!CanClose)
				return;

			await FinishCallActivityAndHide(withWait);
		}

		/// <summary>
		/// Maps a generic cancel to the action valid in the current state. Example:
		/// CancelCall(false) while IncomingCall declines and closes without the delay. In CallEnded
		/// the flag is ignored and CloseCmd closes without delay.
		/// </summary>
		private void OnCancelCall(bool withWait = true)
		{
			switch (CurrentCallState)
			{
				case CallState.IncomingCall:
					OnDeclineCall(withWait);
					break;

				case CallState.OutgoingCall:
				case CallState.CallInProgress:
					OnEndCall(withWait);
					break;

				case CallState.CallEnded:
					OnCloseCmd();
					break;
			}
		}

		/// <summary>
		/// Hides the button and records a stage; this needs the context created in StartAsync.
		/// </summary>
		private void OnInformCallIsActive()
		{
			IsCallActiveButtonVisible = false;
			_ctqContext.AddCTQStage("User - We are live!");
		}

		/// <summary>
		/// A null argument toggles the hidden state, and a value sets it. The request is ignored
		/// outside OutgoingCall and CallInProgress and once finishing has started. Whenever the
		/// controls end up visible, the hide countdown restarts.
		/// </summary>
		private void OnSwitchControlsAvailability(bool? off = null)
		{
			if (!CanSwitchControlsAvailability || _callFinalizationInProgress)
				return;

			// If voice call - always show controls to actions with calls
			if (!IsVideoCall)
				off = false;

			AllControlsAreHidden = off ?? !AllControlsAreHidden;
			if (!AllControlsAreHidden)
				OnStartOrRestartHideControlTimer();
		}

		/// <summary>
		/// One timer is reused: the first use creates it with a 10000 delay, later uses re-arm it
		/// with Change, so each interaction pushes the hide back by the full timeout.
		/// </summary>
		private void OnStartOrRestartHideControlTimer()
		{
			if (_autoHideControlsTimer == null)
				_autoHideControlsTimer = new PCLTimer(OnHideControlsTimer, null, AutoHideControlsTimeout * 1000, 0);
			else
				_autoHideControlsTimer.Change(AutoHideControlsTimeout * 1000, 0);
		}

		/// <summary>
		/// The timer is dropped so the next interaction creates a new one, and the hide itself runs
		/// on the main thread through InvokeOnMainThread.
		/// </summary>
		private void OnHideControlsTimer(object state)
		{
			if (_autoHideControlsTimer != null)
				_autoHideControlsTimer.Dispose();

			_autoHideControlsTimer = null;
			InvokeOnMainThread(() => OnSwitchControlsAvailability(true));
		}

		/// <summary>
		/// Every state change first disables all actions, then enables only those valid in the new
		/// state, so no stale button stays enabled. Containers, clock and sound are updated before
		/// the flags are set.
		/// </summary>
		private void OnCurrentCallStateChanged()
		{
			DisableAllAction();
			OnSetStreamingContainersForCurrentState();
			OnStartNewSessionTimerIfRequired();
			OnStartOrStopSoundIfRequired();

			switch (CurrentCallState)
			{
				case CallState.OutgoingCall:
					// Open UI with call in progress (call initiated) - no accept - no decline - enable end
					CanSwitchVideo = true;
					// Audio toggling stays off until the call is answered.
					CanSwitchAudio = false;
					CanSwitchOutput = true;
					CanEndCall = true;
					break;

				case CallState.IncomingCall:
					// Call opened as incoming - enable accept and decline, no need in End
					CanAcceptCall = true;
					CanDeclineCall = true;
					break;

				case CallState.CallInProgress:
					// Call answered just now
					CanSwitchVideo = true;
					CanSwitchAudio = true;
					CanSwitchOutput = true;
					CanEndCall = true;
					break;

				case CallState.CallEnded:
					CanClose = true;
					break;
			}
		}

		/// <summary>
		/// Sets the speaker and the ringing for each state. Voice call, no headset: IncomingCall
		/// gives IsSpeakerDefault(true), which is true, so the ring plays on the speaker.
		/// OutgoingCall and CallInProgress give false. CallEnded always turns the speaker off.
		/// </summary>
		private void OnStartOrStopSoundIfRequired()
		{
			switch (CurrentCallState)
			{
				case CallState.IncomingCall:
					IsSpeakerEnabled = IsSpeakerDefault(ignoreDefaultForVideo: true);
					_soundService.SetRinging(RingingAction.PlayIncomingRing, _defaultVideoEnabled);
					break;

				case CallState.OutgoingCall:
					IsSpeakerEnabled = IsSpeakerDefault(ignoreDefaultForVideo: false);
					_soundService.SetRinging(RingingAction.PlayOutgoingRing, _defaultVideoEnabled);
					break;

				case CallState.CallInProgress:
					// Audio publishing is switched back on when the call goes live.
					IsAudioPublishingEnabled = true;
					IsSpeakerEnabled = IsSpeakerDefault();
					_soundService.SetRinging(RingingAction.StopRinging, _defaultVideoEnabled);
					break;

				case CallState.CallEnded:
					IsSpeakerEnabled = false;
					_soundService.SetRinging(RingingAction.StopRinging, _defaultVideoEnabled);
					break;
			}
		}

		private void DisableAllAction()
		{
			CanAcceptCall = false;
			CanDeclineCall = false;
			CanSwitchVideo = false;
			CanSwitchAudio = false;
			CanSwitchOutput = false;
			CanEndCall = false;
			CanClose = false;
		}


		/// <summary>
		/// The first request stops streaming, the monitors, publishing, the clock, the
		/// subscriptions and the debug timer. It then sets CallEnded, waits for EndSession, shows
		/// the reason, and closes after the delay or at once. A later request acts only if it asks
		/// for no delay while the delayed-close timer exists, and then closes at once.
		/// </summary>
		private async Task FinishCallActivityAndHide(bool withDelay = true, string reason = null)
		{
			Mvx.TaggedTrace("[CVM]",
				string.Format("Initiate call termination with delay [{0}] and reason [{1}]", withDelay,
					reason));
			if (_callFinalizationInProgress)
			{
				if (!withDelay && _autoFinalizeTimer != null)
					HideInternal();

				return;
			}

			// Set before any await, so overlapping requests from message handlers take the early
			// return.
			_callFinalizationInProgress = true;
			_streamingService.StartTerminatingCallSession();
			_proximityService.ProximityMonitorEnabled = false;
			_deviceService.IdleTimerDisabled = false;
			_nativeCallCenter.IsNativeCallMonitorEnabled = false;

			IsAudioPublishingEnabled = false;
			IsVideoPublishingEnabled = false;
			// Shown as the title while EndSession runs, and replaced by the final reason
			// afterwards.
			CallEndedSpecificReason = "Finishing...";
			AllControlsAreHidden = false;

			OnStopSessionTimer();
			// Unsubscribing before CallEnded is set stops later call and streaming messages from
			// reaching this view model.
			UnsubscribeFromCallUpdates();
			// Runs OnCurrentCallStateChanged: only Close stays enabled, ringing stops, the speaker
			// turns off and the containers hide.
			CurrentCallState = CallState.CallEnded;

			if (_updateDebugInfoTimer != null)
			{
				_updateDebugInfoTimer.Dispose();
				_updateDebugInfoTimer = null;
			}

			await Task.Run(() => _streamingService.EndSession());
			CallEndedSpecificReason = reason;

			if (withDelay)
			{
				// Created only once; its callback runs HideInternal on the main thread after the
				// 2000 delay.
				if (_autoFinalizeTimer == null)
					_autoFinalizeTimer = new PCLTimer(state => InvokeOnMainThread(HideInternal), null, 2000, -1);

				return;
			}

			HideInternal();
		}

		/// <summary>
		/// Disposes a pending delayed-close timer so that it cannot close a second time, marks the
		/// call inactive in the call service, then closes this view model.
		/// </summary>
		private void HideInternal()
		{
			if (_autoFinalizeTimer != null)
			{
				_autoFinalizeTimer.Dispose();
				_autoFinalizeTimer = null;
			}

			CallIsActive = false;

			Close(this);
		}

		#region Handling messages

		/// <summary>
		/// Each subscription is created only while its token is null, so calling this again does
		/// not subscribe twice; all handlers are delivered on the main thread.
		/// </summary>
		private void SubscribeForCallUpdates()
		{
			if (_messageCallVideoMessage == null)
				_messageCallVideoMessage = _messenger.SubscribeOnMainThread<VideoCallMessage>(OnMessageCallVideoMessage);

			if (_messageProximityStateChanged == null)
				_messageProximityStateChanged = _messenger.SubscribeOnMainThread<ProximityStateChangedMessage>(OnProximityStateChangedMessage);

			if (_messageStreamingStateChanged == null)
				_messageStreamingStateChanged = _messenger.SubscribeOnMainThread<CallStreamingStateChangedMessage>(OnStreamingStateChanged);

			if (_messageNativeCallStateChanged == null)
				_messageNativeCallStateChanged = _messenger.SubscribeOnMainThread<NativeCallStateChangedMessage>(OnNativeCallStateChanged);

			if (_bluetoothStateChanged == null)
				_bluetoothStateChanged = _messenger.SubscribeOnMainThread<BluetoothStateChangedMessage>(OnBluetoothStateChanged);
		}

		/// <summary>
		/// Bluetooth turning on forces the speaker off. Turning it off restores the default, with
		/// the incoming-ring rule used only while ringing in.
		/// </summary>
		private void OnBluetoothStateChanged(BluetoothStateChangedMessage msg)
		{
			if (msg.IsTurnedOn)
			{
				IsSpeakerEnabled = false;
				return;
			}

			IsSpeakerEnabled = IsSpeakerDefault(ignoreDefaultForVideo: CurrentCallState == CallState.IncomingCall);
		}

		/// <summary>
		/// SessionStarted also refreshes the network stat bindings, and DidDisconnect finishes with
		/// the default delayed close.
		/// </summary>
		private void OnStreamingStateChanged(CallStreamingStateChangedMessage msg)
		{
			Mvx.TaggedTrace("[CVM]", string.Format("CallStreamingStateChangedMessage State: {0}", msg.StateChanged.ToString()));

			switch (msg.StateChanged)
			{
				case StreamingState.SessionStarted:
					InvokeOnMainThread(OnSessionWithSubcriberStarted);
					RaiseChanges("VideoStat;AudioStat;IsStatVisible");
					break;
				case StreamingState.SessionFailed:
					InvokeOnMainThread(async () => await OnSessionError(msg.StateDetails));
					break;
				case StreamingState.VideoChanged:
					InvokeOnMainThread(OnVideoStatusChanged);
					break;
				case StreamingState.DidDisconnect:
					InvokeOnMainThread(async () => await FinishCallActivityAndHide());
					break;
				case StreamingState.DebugInfoUpdated:
					InvokeOnMainThread(() => RaisePropertyChanged(() => DebugInformation));
					break;
			}
		}

		/// <summary>
		/// Ignored once the call is inactive. Otherwise BecameActive puts this call on hold and
		/// sends the hold signal; a false value releases the hold the same way.
		/// </summary>
		private void OnNativeCallStateChanged(NativeCallStateChangedMessage msg)
		{
			Mvx.TaggedTrace("[CVM]", string.Format("Native call state changed and became {0}", msg.BecameActive));
			if (!CallIsActive)
				return;

			CallOnHold = msg.BecameActive;
			_streamingService.SendHoldingSignal(msg.BecameActive);
		}

		/// <summary>
		/// Every speaker assignment ends here and pushes the value to the sound service.
		/// </summary>
		private void OnSpeakerEnabledChanged()
		{
			_soundService.SwitchSoundOutput(IsSpeakerEnabled);
			Mvx.TaggedTrace("[CVM]", "Speaker switched {0}", IsSpeakerEnabled ? "ON" : "OFF");
		}

		/// <summary>
		/// Proximity affects both the speaker choice and whether video shows, so both are worked
		/// out again before the property is raised.
		/// </summary>
		private void OnProximityStateChangedMessage(ProximityStateChangedMessage proximityMessage)
		{
			Mvx.TaggedTrace("[CVM]", string.Format("OnProximityStateChanged to {0}", proximityMessage.ProximityDetected));
			OnSetAudioOutputForCurrentState();
			OnSetStreamingContainersForCurrentState();
			RaisePropertyChanged(() => ProximityDetected);
		}

		/// <summary>
		/// ReceiveMessageId is accepted for any id and adopts that id; Accept and Decline must
		/// match ActiveCallId. Accept moves an outgoing call to CallInProgress and starts streaming
		/// with the keys from StartNewCallRequest.
		/// </summary>
		private async void OnMessageCallVideoMessage(VideoCallMessage videoCallMessage)
		{
			Mvx.TaggedTrace("[CVM]", string.Format("OnMessageCallVideoMessage: Message = {0} | CallResponseType = {1}", videoCallMessage.MessageId, videoCallMessage.CallResponseType));
			if (videoCallMessage.CallResponseType != CallResponseType.ReceiveMessageId && ActiveCallId != videoCallMessage.MessageId)
				return;

			switch (videoCallMessage.CallResponseType)
			{
				case CallResponseType.ReceiveMessageId:
					ActiveCallId = videoCallMessage.MessageId;
					break;
				case CallResponseType.Accept:
					if (CurrentCallState == CallState.OutgoingCall)
						CurrentCallState = CallState.CallInProgress;

					_ctqContext.AddCTQStage("Receiver has accepted the call");

					await StartNewSytaliaSession();
					_ctqContext.EndCTQPartial(CTQ.Partials.ConnectToCallSession);
					break;
				case CallResponseType.Decline:
					await FinishCallActivityAndHide();
					break;
			}
		}

		/// <summary>
		/// Each token is released and nulled, so repeated calls do nothing and
		/// SubscribeForCallUpdates can subscribe again.
		/// </summary>
		private void UnsubscribeFromCallUpdates()
		{
			if (_messageCallVideoMessage != null)
			{
				_messenger.Unsubscribe<VideoCallMessage>(_messageCallVideoMessage);
				_messageCallVideoMessage = null;
			}

			if (_messageProximityStateChanged != null)
			{
				_messenger.Unsubscribe<ProximityStateChangedMessage>(_messageProximityStateChanged);
				_messageProximityStateChanged = null;
			}

			if (_messageStreamingStateChanged != null)
			{
				_messenger.Unsubscribe<CallStreamingStateChangedMessage>(_messageStreamingStateChanged);
				_messageStreamingStateChanged = null;
			}

			if (_messageNativeCallStateChanged != null)
			{
				_messenger.Unsubscribe<NativeCallStateChangedMessage>(_messageNativeCallStateChanged);
				_messageNativeCallStateChanged = null;
			}

			if (_bluetoothStateChanged != null)
			{
				_messenger.Unsubscribe<BluetoothStateChangedMessage>(_bluetoothStateChanged);
				_bluetoothStateChanged = null;
			}
		}

		#endregion

		private bool IsSpeakerDefault(bool ignoreDefaultForVideo = false)
		{
			// Operator precedence makes this (_defaultVideoEnabled | ignoreDefaultForVideo) && no
			// headset. Example: voice call with the flag false gives false, and the flag true
			// gives true. Any connected headset gives false.
			return _defaultVideoEnabled | ignoreDefaultForVideo && !_soundService.IsHeadsetConnected();
		}
	}
}
