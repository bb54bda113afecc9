/*
 * Decides when the app must show the passcode lock screen, and keeps passcode settings and the
 * last deactivation time in storage through IDataService. Settings are loaded lazily and cached in
 * _passcodeSettings; DeletePasscode and Reset drop the cache so the next access reloads it. When
 * the app deactivates, the current time is saved only if a passcode is enabled and was entered.
 * ShouldLockScreen later compares the time elapsed since then with PasscodeTimeout minutes.
 * Organization settings messages set the enforced flag and the timeout, with a valid AirWatch
 * value taking precedence, and the flags _requestingPasscode and _skipActivationChecks keep the
 * passcode screen from being requested or re-checked again and again.
 */
using System;
using System.Collections.Generic;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Chat.Core.ViewModels;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.Services
{
    public class MobilePasscodeProvider : MvxNavigatingObject, IPasscodeProvider
    {
        private readonly IDataService _dataService;
        private readonly IMvxMessenger _messenger;
        private readonly IAirWatchService _airwatchService;

        private PasscodeSettings _passcodeSettings;

        /// <summary>
        /// In minutes: IsPasscodeExpired multiplies it by 60 after clamping it to the range 1 to
        /// MaxPasscodeTimeout.
        /// </summary>
        public int PasscodeTimeout { get; set; }

        /// <summary>
        /// If true, then we have a flag that enforce passcode is on
        /// And no passcode has been set on this device, 
        /// so now we reencter the configure mode
        /// </summary>
        private bool RequestEnforcePasscodeUI { get { return PasscodeEnforced && !IsPasscodeEnabled(); } }
        
        /// <summary>
        /// Set when the passcode is entered or still valid, and cleared when it expires;
        /// deactivation time is saved only while it is true.
        /// </summary>
        private bool _isPasscodeEntered;
        /// <summary>
        /// Set after a successful entry so ShouldLockScreen stops checking until the next
        /// deactivation clears it.
        /// </summary>
        private bool _skipActivationChecks;
        /// <summary>
        /// True from the moment the passcode screen is requested until entry, abort, deletion or
        /// Reset clears it; it blocks duplicate requests.
        /// </summary>
        private bool _requestingPasscode;
        private bool _passcodeEnforced;
        /// <summary>
        /// 43200 minutes is 30 days.
        /// </summary>
        private const int MaxPasscodeTimeout = 43200;

        private readonly MvxSubscriptionToken _organizationSettingsMessage;

        public MobilePasscodeProvider(IDataService dataService, IMvxMessenger messenger, IAirWatchService airwatchService)
        {
            _dataService = dataService;
            _messenger = messenger;
            _airwatchService = airwatchService;
            _organizationSettingsMessage = _messenger.SubscribeOnThreadPoolThread<OrganizationSettingsMessage>(OnOrganizationSettingsMessage);
        }
       
        public void SaveDeactivationState()
        {
            HandleDeactivation();
        }

         /// <summary>
         /// Saving only after an entry means an expired passcode that was not re-entered keeps its
         /// older deactivation time, so it stays expired on the next activation.
         /// </summary>
         private void HandleDeactivation()
        {
            _skipActivationChecks = false;
            bool passcodeEnabled = IsPasscodeEnabled();
            if (passcodeEnabled && _isPasscodeEntered)
            {
                Mvx.TaggedTrace("[MPS]", "HandleDeactivation: saving deactivation time");
                SavePasscodeDeactivationTime();
            }
            else
            {
                Mvx.TaggedTrace("[MPS]", "HandleDeactivation: deactivation time not saved, enabled {0}, entered {1}", passcodeEnabled, _isPasscodeEntered);
            }
        }

        private void SavePasscodeDeactivationTime()
        {
            // Local time is stored and compared against DateTime.Now in IsPasscodeExpired; the
            // save is not awaited.
            PasscodeSettings.DeactivatedTime = DateTime.Now;
            _dataService.SavePasscodeSettingsAsync(PasscodeSettings);
        }

        public void ShowPasscodeUI(PasscodeMode mode)
        {
            // Disable mode opens directly: it ignores the in-progress guard and the enforce
            // override, and it does not set _requestingPasscode.
            if (mode == PasscodeMode.Disable)
            {
                ShowViewModel<PasscodeViewModel>(new { mode = mode });
                return;
            }
            if (_requestingPasscode)
            {
                Mvx.TaggedTrace("[MPS]", "ShowEnablePasscodeUI: return, request in progress"); 
                return;
            }

            var PasscodeModeIsEnforceConfigure = false;
            // When a passcode is enforced but none is set, any requested mode is replaced by
            // Configure.
            if (RequestEnforcePasscodeUI)
            {
                mode = PasscodeMode.Configure;
                PasscodeModeIsEnforceConfigure = true;
            }

            _requestingPasscode = true;
            Mvx.TaggedTrace("[MPS]", "ShowEnablePasscodeUI: started request"); 

            ShowViewModel<PasscodeViewModel>(new {mode = mode, enforced = PasscodeModeIsEnforceConfigure});
        }

        public void PasscodeEnteringAborted()
        {
            _requestingPasscode = false;
        }

        public bool IsPasscodeEnabled()
        {
            return PasscodeSettings.IsEnabled;
        }

        /// <summary>
        /// Runs as async void; HandleDeactivation then saves no deactivation time because the
        /// passcode is now disabled, and dropping the cache makes the next read reload from
        /// storage.
        /// </summary>
        public async void DeletePasscode()
        {
            _requestingPasscode = false;
            PasscodeSettings.IsEnabled = false;
            PasscodeSettings.Passcode = string.Empty;
            await _dataService.SavePasscodeSettingsAsync(PasscodeSettings);
            HandleDeactivation();
            _passcodeSettings = null;
        }

        public bool PasscodeEnforced
        {
            get { return _passcodeEnforced; }
            set
            {
                // The dialog appears only when enforcement changes from true to false.
                if(_passcodeEnforced && _passcodeEnforced != value)
                    Mvx.Resolve<IDialogService>().Show(LocalizedResources.Passcode_Requirement_Disable, LocalizedResources.Passcode_Label);
                _passcodeEnforced = value;
            }
        }

        private readonly List<Type> _passcodeCheckExcludedViewModels = new List<Type>
        {
            typeof (SplashViewModel),
            typeof (PasscodeViewModel),
            typeof (SignupViewModel),
            typeof (CallViewModel),
            typeof (LoginViewModel),
            typeof (QuickRegisterViewModel),
            typeof (RegistrationViewModel),
            typeof (AuthSSOViewModel),
            typeof (ForgotPasswordViewModel),
        };

        /// <summary>
        /// Checks run in order: excluded screens never lock; a missing enforced passcode always
        /// locks, even during the skip period; the skip flag then returns false; an enabled,
        /// expired passcode locks; an enabled, unexpired one is marked entered, which also restarts
        /// its timer.
        /// </summary>
        public bool ShouldLockScreen(Type fromType)
        {
            if (_passcodeCheckExcludedViewModels.Contains(fromType))
            {
                return false;
            }
             
            if (RequestEnforcePasscodeUI)
            {
                return true;
            }

            if (_skipActivationChecks)
            {
                Mvx.TaggedTrace("[MPS]", "ShouldLockScreen(), _skipActivationChecks is true");
                return false;
            }
            if (IsPasscodeEnabled())
            {
                if (IsPasscodeExpired())
                {
                    _isPasscodeEntered = false;
                    return true;
                }
                SetPasscodeEntered();                
            }
            return false;
        }

        private bool IsPasscodeExpired()
        {
            // E.g. a timeout of 5 gives 300 seconds, so a deactivation 6 minutes (360 seconds) ago
            // is expired; a timeout of 0 is clamped to 1 minute, or 60 seconds.
            var spanSinceDeactivated = DateTime.Now - PasscodeSettings.DeactivatedTime;
            var secondsTimeoutGoal = PasscodeTimeout;
            if (secondsTimeoutGoal < 1)
                secondsTimeoutGoal = 1;
            if (secondsTimeoutGoal > MaxPasscodeTimeout)
                secondsTimeoutGoal = MaxPasscodeTimeout;
            secondsTimeoutGoal = secondsTimeoutGoal * 60;
            Mvx.TaggedTrace("[MPS]", "IsPasscodeExpired() current:{0}, goal:{1}", spanSinceDeactivated.TotalSeconds, secondsTimeoutGoal);
            return spanSinceDeactivated.TotalSeconds > secondsTimeoutGoal;
        }

        public void SetPasscodeEntered()
        {
            Mvx.TaggedTrace("[MPS]", "SetPasscodeEntered()");
            _requestingPasscode = false;
            _isPasscodeEntered = true;
            _skipActivationChecks = true;
            // Saving the time here makes the timeout count from the last successful entry or
            // check.
            SavePasscodeDeactivationTime();
        }

        public async void SetPasscode(string passcode)
        {
            Mvx.TaggedTrace("[MPS]", "SetPasscode()");
            // Only exactly four characters are accepted; anything else is ignored without a
            // message.
            if (string.IsNullOrWhiteSpace(passcode) || passcode.Length != 4)
            {
                return;
            }
            PasscodeSettings.IsEnabled = true;
            PasscodeSettings.Passcode = passcode;
            await _dataService.SavePasscodeSettingsAsync(PasscodeSettings);
        }

        private PasscodeSettings PasscodeSettings {
            get { return _passcodeSettings ?? (_passcodeSettings = _dataService.GetPasscodeSettings()); }
        }
        
        /// <summary>
        /// Sets the enforced flag and the timeout before publishing, so listeners see both values
        /// updated.
        /// </summary>
        private void OnOrganizationSettingsMessage (OrganizationSettingsMessage enforcePasscodeMassage)
        {
            PasscodeEnforced = enforcePasscodeMassage.NewEnforcePasscode;

            ApplyPasscodeTimeout(enforcePasscodeMassage);

            _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.PasscodeEnforcedUpdate));
        }

        /// <summary>
        /// If passcode timeout value was provided in scope of SSO 
        /// and it's valid - we thake it from there,
        /// In other cases - get it from Admin portal
        /// </summary>
        private void ApplyPasscodeTimeout(OrganizationSettingsMessage enforcePasscodeMassage)
        {
            // An AirWatch value is used only if it parses as an integer strictly between 0 and
            // 43200; e.g. "15" gives 15, while "0", "abc" or "43200" fall back to the
            // organization's timeout.
            var configurations = _airwatchService.ReadAppConfiguration();
            if (configurations.ContainsKey("passcode_timeout"))
            {
                int providedPasscodeTimeout;
                if (int.TryParse(configurations["passcode_timeout"], out providedPasscodeTimeout) && providedPasscodeTimeout > 0 && providedPasscodeTimeout < MaxPasscodeTimeout)
                {
                    PasscodeTimeout = providedPasscodeTimeout;
                    Mvx.TaggedTrace("[MPS]", "passcode timeout from airwatch {0}", providedPasscodeTimeout);
                    return;
                }
            }

            PasscodeTimeout = enforcePasscodeMassage.NewPasscodeTimeout;
        }

        /// <summary>
        /// Leaves _isPasscodeEntered and PasscodeTimeout unchanged.
        /// </summary>
        public void Reset()
        {
            _passcodeSettings = null;
            _passcodeEnforced = false;
            _requestingPasscode = false;
            _skipActivationChecks = false;
        }
    }
}
