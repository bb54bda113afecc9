/*
 * Backs the settings screen: passcode state, logout, status, and navigation to the away-message,
 * help and profile screens. Passcode display state is recomputed on Start, on every activation and
 * whenever a ViewModelMessage announces a PasscodeEnforcedUpdate. On activation, unless the
 * away-message screen has been opened from here, a background task merges the server profile into
 * the logged user and raises AwayIsOn again. LogoutCommand reports that it cannot execute while
 * LogoutIsInProgress is true.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Services;

namespace Chat.Core.ViewModels
{
    public class SettingsViewModel : BaseViewModel
    {
		private readonly IChatService _chatService;
		private readonly IPasscodeProvider _passcodeProvider;
		bool _gettingProfileFromServer;
		bool _wentToAwaySettings;
		/// <summary>
		/// Kept in a field because an MvvmCross messenger subscription lasts only while its token
		/// is referenced.
		/// </summary>
		MvxSubscriptionToken _viewModelMessage;

        readonly object _lockServer = new object();

		public SettingsViewModel (IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IPasscodeProvider passcodeProvider, IDeviceService deviceService, IChatService chatService)
			: base(messenger, dataService, settings, deviceService)
		{
			_passcodeProvider = passcodeProvider;
			_chatService = chatService;

            LogoutCommand = new MvxCommand(async () =>
                {
                    await OnLogoutCommandExecuted();
                }, 
                () =>
                {
                    // The can-execute check reads LogoutIsInProgress, so a second tap is refused
                    // while a logout is still running.
                    return !LogoutIsInProgress;
                });

            NavigateToAwayMessage = new MvxCommand(OnNavigateToAwayMessage);
            NavigateToHelp = new MvxCommand(OnNavigateToHelp);
            NavigateToProfile = new MvxCommand(OnNavigateToProfile);
            TogglePasscode = new MvxCommand(DoTogglePasscode);
            StatusCommand = new MvxCommand(DoStatusCommand);

            _viewModelMessage = _messenger.Subscribe<ViewModelMessage>(OnViewModelMessageReceivedMessage);
		}

		public override void Start()
		{
			base.Start();
			HandlePasscodeEnforcement ();
		}

        public override void OnActivated ()
        {
            base.OnActivated();
            // Raised on every activation because the away-message screen may have changed
            // Settings.LoggedUser.
            RaisePropertyChanged(() => AwayIsOn);

            // Once OnNavigateToAwayMessage has set the flag, later activations skip the background
            // refresh.
            if (!_wentToAwaySettings)
            {
                _wentToAwaySettings = false; 
                StartInitRequiredDataOnBackground();
            }

            HandlePasscodeEnforcement ();
        }

		public bool PasscodeEnforced { get; set; }
		public string PasscodeSettingText { get; set; }

		public bool IsPasscodeEnabled
		{
			get { return _passcodeProvider.IsPasscodeEnabled(); }
		}

        bool _logoutIsInProgress;
        public bool LogoutIsInProgress
        {
            get
            {
                return _logoutIsInProgress;
            }
            set
            {
                // Raises a notification only on a real change.
                if (_logoutIsInProgress == value)
                    return;

                _logoutIsInProgress = value;

                RaisePropertyChanged(() => LogoutIsInProgress);
            }
        }

        public bool AwayIsOn
        {
            get
            { 
                // False when no user is logged in.
                return Settings.LoggedUser != null && Settings.LoggedUser.AwayOn;
            }
        }

        public ICommand LogoutCommand { get; set; }
        public ICommand NavigateToAwayMessage { get; set; }
        public ICommand NavigateToHelp { get; set; }
        public ICommand NavigateToProfile { get; set; }
        public ICommand TogglePasscode { get; set; }
        public ICommand StatusCommand { get; set; }

        #region Button Command methods
		private void DoTogglePasscode ()
		{
			// An enforced passcode cannot be toggled from here.
			if (PasscodeEnforced)
				return;

            // An enabled passcode opens the disable UI; otherwise the configure UI opens.
            _passcodeProvider.ShowPasscodeUI( IsPasscodeEnabled ? PasscodeMode.Disable : PasscodeMode.Configure);
		}

		private void DoStatusCommand ()
		{
			ShowViewModel<StatusViewModel>();
		}
		
        private async Task OnLogoutCommandExecuted()
        {
            try
            {
                LogoutIsInProgress = true;

                await _chatService.LogOutAsync(LogoutReason.None);
            }
            finally
            {
                // Cleared in finally, so the command becomes available again even if LogOutAsync
                // throws.
                LogoutIsInProgress = false;
            }
        }
		
        private void OnNavigateToAwayMessage()
		{ 
            _wentToAwaySettings = true;

            ShowViewModel<AwayMessageViewModel>();
		}
		
        private void OnNavigateToHelp()
		{
			ShowViewModel<HelpViewModel>();
		}
		
        private void OnNavigateToProfile()
		{
			ShowViewModel<ProfileViewModel>();
		}
        #endregion

		private void HandlePasscodeEnforcement ()
		{
			// Enforced only when the provider requires a passcode and one is already enabled.
			PasscodeEnforced = _passcodeProvider.PasscodeEnforced && _passcodeProvider.IsPasscodeEnabled ();
			// With a timeout of 5 this reads "Require Passcode after 5 min."; without enforcement
			// it is just "Passcode".
			PasscodeSettingText = PasscodeEnforced ? String.Format ("Require Passcode after {0} min.", _passcodeProvider.PasscodeTimeout) : "Passcode";

			Mvx.TaggedTrace ("[ASVM]", "PasscodeEnforced: {0}", PasscodeEnforced);
			
			// The notifications are sent on the main thread because this method also runs from a
			// messenger callback.
			InvokeOnMainThread (() => 
			{
                RaisePropertyChanged(() => IsPasscodeEnabled);
                RaisePropertyChanged(() => PasscodeEnforced);
                RaisePropertyChanged(() => PasscodeSettingText);
            });
		}

        private void OnViewModelMessageReceivedMessage(ViewModelMessage msg)
        {
            if (msg.MessageType == ViewModelMessageType.PasscodeEnforcedUpdate)
            {
                HandlePasscodeEnforcement ();
            }
        }

        private void StartInitRequiredDataOnBackground()
        {
            // The lock only stops overlapping runs; unlike the profile screen, the refresh can run
            // again on later activations.
            lock (_lockServer)
            {
                if (_gettingProfileFromServer) 
                    return;

                _gettingProfileFromServer = true;
            }
            
            var task = Task.Run(async() =>
            { 
                try
                {
                    // Merges into Settings.LoggedUser itself, and the update callback only
                    // refreshes AwayIsOn.
                    await _chatService.UpdateAndMergeProfile(_dataService, () => Settings.LoggedUser, updatedProfile => RaisePropertyChanged(() => AwayIsOn));
                }
                catch (Exception ex)
                {
                    Mvx.TaggedTrace("[SVM]", "InitRequiredDataOnBackground failed with '{0}'", ex);
                }
                finally
                { 
                    lock (_lockServer) 
                    { 
                        // Cleared after success or failure, so the next activation can start
                        // another refresh.
                        _gettingProfileFromServer = false; 
                    }
                }
            });
        }
    }
}
