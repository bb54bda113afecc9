/*
 * A base view model that tracks connection, busy and passcode state for the screens derived from
 * it. The constructor subscribes to chat-service events and messenger messages. Most handlers do
 * nothing unless the instance has been marked active by OnActivated and not yet cleared by
 * OnDeactivated. Network and WebSocket flags are static, so every instance reads and writes the
 * same two values. Busy, Connecting, ServiceMessage and LoggedUser live in Settings or the
 * settings service rather than in instance fields, so each instance re-raises them when it starts.
 * Derived classes hook in through the virtual OnConnectionMessageReceived,
 * OnViewModelMessageReceived, OnOrganizationSettings and CheckPasscodeDuringActivation.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Services;
using Cirrious.CrossCore;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.ViewModels
{
    public abstract class BaseViewModel : MvxViewModel
    {
        private readonly ISettingsService _settingsService;
        /// <summary>
        /// The messenger keeps a subscription only while its token is referenced, so these fields
        /// keep the handlers registered for the lifetime of the view model.
        /// </summary>
        private MvxSubscriptionToken _connectionMessageToken;
        private MvxSubscriptionToken _viewModelMessageToken;
        private MvxSubscriptionToken _requestPasscodeMessageToken;
        private MvxSubscriptionToken _organizationSettingsUpdateToken;
        private MvxSubscriptionToken _closedNetworkPolicyFinishedToken;
        private IChatService _chatService;
        protected readonly IActivationService _activationService;
        public bool IsActive { get; protected set; }
        protected readonly IMvxMessenger _messenger;
        protected readonly IDataService _dataService;
        protected readonly IDeviceService _deviceService;
        /// <summary>
        /// Starts as true so that privacy content stays hidden until OnActivated decides that no
        /// passcode is needed.
        /// </summary>
        private bool _passcodePrivacyEnforced = true;
        protected CTQContext _ctqContext;
        protected bool _wasJustStarted;

        protected BaseViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService)
        {
            _messenger = messenger;
            _dataService = dataService;
            _deviceService = deviceService;
            _settingsService = settings;
            _activationService = Mvx.Resolve<IActivationService>();
            NavigateBack = new MvxCommand(OnNavigateBackExecuted);
            // The event is looked up by name on the concrete ChatService type. If an event is
            // renamed, GetEvent finds nothing and the subscription fails at construction. The weak
            // subscription does not keep this view model alive from the service side. Reading
            // ChatService here also fills the lazily resolved _chatService field.
            typeof(ChatService).GetEvent("ConnectionChanged").WeakSubscribe<IChatService, ConnectionChangedEventArgs>(ChatService, ConnectionStateChanged);
            typeof(ChatService).GetEvent("WebSocketStateChanged").WeakSubscribe<IChatService, WebSocketStateChangedArgs>(ChatService, WebSocketStateChanged);
            _connectionMessageToken = _messenger.SubscribeOnMainThread<ConnectionMessage>(OnConnectionMessage);
            _viewModelMessageToken = _messenger.SubscribeOnMainThread<ViewModelMessage>(OnViewModelMessageReceivedMessage);
            _requestPasscodeMessageToken = _messenger.SubscribeOnMainThread<RequestPasscodeMessage>(OnRequestPasscodeMessage);
            // Unlike the other subscriptions, this one is delivered on a thread-pool thread, so
            // OnOrganizationSettingsUpdate and any override of OnOrganizationSettings run off the
            // main thread.
            _organizationSettingsUpdateToken = _messenger.SubscribeOnThreadPoolThread<OrganizationSettingsMessage>(OnOrganizationSettingsUpdate);
        }

        public override void Start()
        {
            _wasJustStarted = true;
            base.Start();
            // Busy and ServiceMessage are read from Settings, which may have changed before this
            // instance existed, so bindings are refreshed explicitly here.
            RaisePropertyChanged(() => Busy);
            RaisePropertyChanged(() => ServiceMessage);
            HasNetworkConnection = ChatService.HasNetwork;
            if (LoggedUser != null)
            {
                VideoCallEnabled = !LoggedUser.VideoCallDisabled;
                ClosedNetworkEnabled = LoggedUser.ClosedNetworkEnabled;
            }
        }

        /// <summary>
        /// Ignored while the view model is inactive. Each listed type forwards to
        /// OnConnectionMessageReceived after updating its own state. For example, Busy sets Busy to
        /// true and copies FreeText into ServiceMessage, while BusyDone clears the text before
        /// resetting Busy.
        /// </summary>
        private void OnConnectionMessage(ConnectionMessage connectionMessage)
        {
            if (!IsActive)
                return;

            switch (connectionMessage.ConnectionMessageType)
            {
                case ConnectionMessageType.Connecting:
                    RaisePropertyChanged(() => Connecting);
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.ConnectionFinished:
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.ConnectedToServer:
                    RaisePropertyChanged(() => Connected);
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.ConnectedToChat:
                    RaisePropertyChanged(() => ChatConnected);
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.Busy:
                    Busy = true;
                    ServiceMessage = connectionMessage.FreeText;
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.BusyDone:
                    ServiceMessage = string.Empty;
                    Busy = false;
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.Error:
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.TryingReconnect:
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.LeavingGroup:
                    ServiceMessage = "leaving conversation...";
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.FreeFormText:
                    ServiceMessage = connectionMessage.FreeText;
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                case ConnectionMessageType.ConnectingToChat:
                    OnConnectionMessageReceived(connectionMessage);
                    break;
                default:
                    // Any message type not listed above throws, so a new ConnectionMessageType
                    // value needs its own case here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        void ConnectionStateChanged(object sender, ConnectionChangedEventArgs e)
        {
            if (!IsActive)
                return;

            // Only the basic network flag is set here. HasNetworkConnection still stays false
            // until the WebSocket flag is also true.
            HasNetworkConnection = e.HasNetwork;
        }

        /// <summary>
        /// Unlike the other handlers, this one does not check IsActive, so the shared WebSocket
        /// flag is updated even while the view model is inactive.
        /// </summary>
        void WebSocketStateChanged(object sender, WebSocketStateChangedArgs e)
        {
            HasWebSocketConnection = e.State == WebSocketState.Open;
        }


        protected virtual void OnConnectionMessageReceived(ConnectionMessage connectionMessage)
        {
        }

        private void OnViewModelMessageReceivedMessage(ViewModelMessage msg)
        {
            if (!IsActive)
                return;

            OnViewModelMessageReceived(msg);
        }

        /// <summary>
        /// Takes a semicolon-separated list of names. For example,
        /// "HasNetworkConnection;HasBasicNetworking" raises two PropertyChanged events.
        /// </summary>
        protected void RaiseChanges(string properties)
        {
            RaiseChanges(properties.Split(';'));
        }
        
        private void RaiseChanges(System.Collections.Generic.IEnumerable<string> properties)
        {
            // All events are raised on the main thread. An exception from one handler is traced
            // and does not stop the remaining names from being raised.
            InvokeOnMainThread(() =>
                {
                    foreach (var str in properties)
                    {
                        try
                        {
                            RaisePropertyChanged(new PropertyChangedEventArgs(str));
                        }
                        catch (Exception ex)
                        {
                            Mvx.TaggedTrace("[BVM]", "{0}.RaiseChanges({1}) failed with {2}", GetType().Name, str, ex);
                        }
                    }
                });
        }

        protected virtual void OnViewModelMessageReceived(ViewModelMessage msg)
        {
            if (msg.MessageType == ViewModelMessageType.ActivateCallWindow)
            {
                // The activation service receives this instance so it can act on a call that is
                // pending from a push notification. A true result only adds a trace here.
                if (_activationService.CheckPendingCallToActivateFromPush(this))
                {
                    Mvx.TaggedTrace("[BVM]", "{0}.OnViewModelMessageReceived got activate push for group id {1}", GetType().Name, msg.GroupId);
                }
            }
        }

        protected virtual void OnNavigateBackExecuted()
        {
            Close(this);
        }

        public ICommand NavigateBack { get; set; }

        public virtual void NeedsRefresh()
        {
        }

        public bool PasscodePrivacyEnforced
        {
            get { return _passcodePrivacyEnforced; }
            set
            {
                if (value != _passcodePrivacyEnforced)
                {
                    _passcodePrivacyEnforced = value;
                    RaisePropertyChanged(() => PasscodePrivacyEnforced);
                }
            }
        }

        /// <summary>
        /// A second call while already active does nothing. If a pending call from a push is
        /// handled, activation stops early and skips the passcode check, the network refresh and
        /// the quick-registration check. IsActive still stays true in that case.
        /// </summary>
        public virtual void OnActivated()
        {
            if (IsActive)
                return;

            Mvx.TaggedTrace("[BVM]", "{0}.OnActivated()", GetType().Name);
            IsActive = true;
            
            if (_activationService.CheckPendingCallToActivateFromPush(this))
            {
                Mvx.TaggedTrace("[BVM]", "{0}.CheckPendingCallToActivateFromPush returning", GetType().Name);
                return;
            }
            
            if (CheckPasscodeDuringActivation())
            {
                Mvx.TaggedTrace("[BVM]", "{0}.OnActivated() will request passcode", GetType().Name);
                // The request is published from a thread-pool task. It comes back on the main
                // thread through OnRequestPasscodeMessage, where only the instance named as Sender
                // shows the passcode UI.
                Task.Run(() => _messenger.Publish(new RequestPasscodeMessage(this)))
                    .NoWarning();
            }
            else
            {
                // No passcode is needed, which includes the case where a push is in progress, so
                // privacy content is shown.
                PasscodePrivacyEnforced = false;
            }

            HasNetworkConnection = ChatService.HasNetwork;
            if (LoggedUser != null)
            {
                VideoCallEnabled = !LoggedUser.VideoCallDisabled;
                ClosedNetworkEnabled = LoggedUser.ClosedNetworkEnabled;
            }

            // _chatService was already filled by earlier reads of ChatService, including the one
            // in the constructor, so using the field directly is not a null access here. Derived
            // classes can turn this logout off by overriding NeedToCheckQuickRegisterData to
            // return false.
            if (Settings.QuickRegistration != null && NeedToCheckQuickRegisterData)
            {
                _chatService.LogOutAsync(LogoutReason.None, "").NoWarning();
            }
        }

        protected virtual bool NeedToCheckQuickRegisterData
        {
            get { return true; }
        }

        public virtual void OnDeactivated()
        {
            if (!IsActive)
                return;

            // will be false on next activation
            PasscodePrivacyEnforced = true;
            IsActive = false;
        }

        private void OnRequestPasscodeMessage(RequestPasscodeMessage passcodeMessage)
        {
            // Each active instance receives every passcode request, so comparing Sender keeps the
            // UI from being shown more than once.
            if (passcodeMessage.Sender == this)
            {
                Mvx.Resolve<IPasscodeProvider>().ShowPasscodeUI(PasscodeMode.Verify);
            }
        }

        protected virtual void OnOrganizationSettings(OrganizationSettingsMessage msg)
        {
            return;
        }

        /// <summary>
        /// Skipped while inactive. For an active instance, the message's values replace the
        /// LoggedUser-derived flags before derived classes react.
        /// </summary>
        private void OnOrganizationSettingsUpdate(OrganizationSettingsMessage msg)
        {
            if (!IsActive)
                return;

            VideoCallEnabled = !msg.NewVideoCallDisabled;
            ClosedNetworkEnabled = msg.NewClosedNetworkEnabled;
            OnOrganizationSettings(msg);
        }

        protected virtual bool CheckPasscodeDuringActivation()
        {
            // While a push is being handled, the check returns false without asking the passcode
            // provider.
            if (Mvx.Resolve<IActivationService>().PushInProgress)
            {
                Mvx.TaggedTrace("[BVM]", "{0}.CheckPasscodeDuringActivation: skipped, push in progress", GetType().Name);
                return false;
            }

            var needToShowPasscode = Mvx.Resolve<IPasscodeProvider>().ShouldLockScreen(GetType());
            if (needToShowPasscode)
                PasscodePrivacyEnforced = true;
            return needToShowPasscode;
        }

        /// <summary>
        /// Reports only the network flag. HasNetworkConnection also requires the WebSocket to be
        /// open.
        /// </summary>
        public bool HasBasicNetworking
        {
            get { return _hasNetworkConnection; }
        }

        /// <summary>
        /// These flags are static and shared by every BaseViewModel instance, so an update made
        /// through one instance is seen by all.
        /// </summary>
        private static bool _hasNetworkConnection;
        private static bool _hasWebSocketConnection;

        /// <summary>
        /// The getter requires both flags. For example, with network true and WebSocket false,
        /// HasNetworkConnection is false while HasBasicNetworking is true. The setter writes only
        /// the network flag.
        /// </summary>
        public bool HasNetworkConnection
        {
            get { return _hasNetworkConnection && _hasWebSocketConnection; }
            set
            {
                _hasNetworkConnection = value;
                RaiseChanges("HasNetworkConnection;HasBasicNetworking");
            }
        }

        /// <summary>
        /// Changing the WebSocket state also changes the combined HasNetworkConnection value, so
        /// all three names are raised together.
        /// </summary>
        public bool HasWebSocketConnection
        {
            get { return _hasWebSocketConnection; }
            set
            {
                _hasWebSocketConnection = value;
                RaiseChanges("HasNetworkConnection;HasWebSocketConnection;HasBasicNetworking");
            }
        }

        /// <summary>
        /// Backed by Settings rather than by a field of this view model. Every instance that reads
        /// Busy sees the same value.
        /// </summary>
        public virtual bool Busy
        {
            get { return Settings.Busy; }
            set
            {
                Settings.Busy = value;
                RaisePropertyChanged(() => Busy);
            }
        }

        public bool Connecting
        {
            get { return Settings.Connecting; }
            set
            {
                Settings.Connecting = value;
                RaisePropertyChanged(() => Connecting);
            }
        }

        public bool Connected
        {
            get { return Settings.Connected; }
        }

        public bool ChatConnected
        {
            get { return Settings.ChatConnected; }
        }

        public string ServiceMessage
        {
            get { return Settings.ServiceMessage; }
            set
            {
                Settings.ServiceMessage = value;
                RaisePropertyChanged(() => ServiceMessage);
            }
        }

        public Profile LoggedUser
        {
            get { return _settingsService.LoggedUser; }
            set
            {
                _settingsService.LoggedUser = value;
                RaisePropertyChanged(() => LoggedUser);
            }
        }

        protected IChatService ChatService
        {
            // Resolved from the IoC container on first access and cached in _chatService after
            // that.
            get { return _chatService ?? (_chatService = Mvx.Resolve<IChatService>()); }
        }

        public async Task SaveSettings()
        {
            await _dataService.SaveSettingsAsync(Settings.UserSettings);
        }

        private bool _videoCallEnabled;
        public virtual bool VideoCallEnabled
        {
            get { return _videoCallEnabled; }
            set
            {
                _videoCallEnabled = value;
                RaisePropertyChanged(() => VideoCallEnabled);
            }
        }

        private bool _closedNetworkEnabled;
        public virtual bool ClosedNetworkEnabled
        {
            get { return _closedNetworkEnabled; }
            set
            {
                _closedNetworkEnabled = value;
                RaisePropertyChanged(() => ClosedNetworkEnabled);
            }
        }

        public virtual bool InFreeOrg
        {
            get
            {
                // A missing logged user is treated the same as a free user.
                return Settings.LoggedUser == null
                       || Settings.LoggedUser.IsFreeUser;
            }
        }
    }
}
