/*
 * Drives a four-digit passcode keypad in three modes: checking the stored passcode, switching it
 * off, and setting a new one by entering it twice. Init picks the mode and resets the entry. Each
 * key press goes through EnterKeyCommand, which appends a digit and redraws the marker string. On
 * the fourth digit it runs VerifyPasscode and then either CompletePostPasscodeNavigation or the
 * wrong-entry handling. The _isInputEnabled flag gates both key commands and is switched through
 * DisableEnableInput. Start and OnActivated call CTQ.PauseAll for PasscodeRequest, and
 * CompletePostPasscodeNavigation calls CTQ.ResumeAll.
 */
namespace Chat.Core.ViewModels
{
    using System;
    using System.Linq;

    using Chat.Core.Helpers;
    using Chat.Core.Helpers.Telemetry;
    using Chat.Core.Interfaces;
    using Chat.Core.Messages;
    using Chat.Core.Model;
    using Chat.Core.Resources;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.Plugins.Messenger;
    using Cirrious.MvvmCross.ViewModels;
    using Settings = Chat.Core.Helpers.Settings;

    /// <summary>
    /// Defines a PasscodeViewModel
    /// </summary>
    public class PasscodeViewModel : BaseViewModel
    {
        #region Constants

        /// <summary>
        /// Marker shown for each digit already entered; BuildDisplayString maps every entered
        /// character to this, never to the digit itself.
        /// </summary>
        public const string CharStar =  "●"; //"●"

        /// <summary>
        /// Marker for each remaining position up to four; _emptyChars holds four of these.
        /// </summary>
        public const string CharEmpty = "○"; //"○"

        /// <summary>
        /// Separator that string.Join puts between markers.
        /// </summary>
        public const string CharSpace =  " "; //" "

        /// <summary>
        /// Equals what BuildDisplayString yields for an empty entry (four empty markers joined by
        /// spaces), so resets can assign it directly.
        /// </summary>
        public const string EmptyPasscodeDisplayString = "○ ○ ○ ○"; //"○ ○ ○ ○";
        
        #endregion // Constants
        #region Data

        /// <summary>
        /// Digits typed in the current attempt, from zero to four characters; cleared after each
        /// wrong attempt and between the two configure steps.
        /// </summary>
        private string _enteredPinCode = string.Empty;
        /// <summary>
        /// In Configure mode, holds the first entry while the user retypes it; on the second step
        /// it is compared with _enteredPinCode.
        /// </summary>
        private string _temporaryPasscode = string.Empty;

        private PasscodeMode _currentMode;

        /// <summary>
        /// Counts completed four-digit entries, valid or not; in Verify or Disable mode, reaching
        /// MaxTries logs the user out. Init zeroes it when entering Verify mode.
        /// </summary>
        private int _numberOfTriesDone;
        private const int MaxTries = 5;
        /// <summary>
        /// Read by the CanExecute predicates of both key commands; DisableEnableInput changes it
        /// and makes bound keys re-query.
        /// </summary>
        private bool _isInputEnabled;

        // UI string messages
        private string EnterPasswordString = LocalizedResources.Passcode_Prompt_Enter;
        private string SetupPasswordString = LocalizedResources.Passcode_Prompt_Setup;
        private string DisablePasswordString = LocalizedResources.Passcode_Prompt_Disable;
        private string LogoutPasswordString = LocalizedResources.Passcode_Message_Logout;
        private string ConfirmPasswordString = LocalizedResources.Passcode_Prompt_Confirm;
        #endregion

        #region Constructor

        /// <summary>
        /// Commands are built here, so bindings find them as soon as the view model exists. The
        /// provider is kept for saving, deleting and reporting passcode entry.
        /// </summary>
        public PasscodeViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings,
            IDeviceService deviceService, IPasscodeProvider passcode)
            : base(messenger, dataService, settings, deviceService)
        {
            PasscodeProvider = passcode;
            InitCommands();
        }

        #endregion

        #region Properties

        private string _displayPasscodeString = "";
        public string DisplayPasscodeString {
            get { return _displayPasscodeString; }
            set
            {
                _displayPasscodeString = value;
                RaisePropertyChanged(() => DisplayPasscodeString);
            }
        }

        private string _pageTitle = "";
        public string PageTitle
        {
            get { return _pageTitle; }
            set
            {
                _pageTitle = value;
                RaisePropertyChanged(() => PageTitle);
            }
        }

        /// <summary>
        /// True while Configure mode waits for the retyped passcode; VerifyPasscode and
        /// CompletePostPasscodeNavigation branch on it.
        /// </summary>
        public bool IsSecondStepConfigure { get; private set; }

        public PasscodeMode CurrentMode
        {
            get { return _currentMode; }
        }

        public bool AllowCancel { get; set; }

        /// <summary>
        /// This flag saves the state as to whether the passcode have been
        /// configured since the app did not have Settings permission
        /// </summary>
        public bool PasscodeEnforceSetup { get; set; }

        public readonly IPasscodeProvider PasscodeProvider;

        #endregion

        #region Commands

        public MvxCommand<string> EnterKeyCommand { get; set; }
        public MvxCommand DeleteKeyCommand { get; set; }
        public MvxCommand CancelCommand { get; set; }

        #endregion

        #region Setup

        /// <summary>
        /// Must run before any key press: it fixes the mode and resets the entry, display and title
        /// for that mode, and each branch re-enables input. Example: Init(Configure, false) leaves
        /// the first step active with an empty _temporaryPasscode and the setup prompt.
        /// </summary>
        public void Init(PasscodeMode mode, bool enforced)
        {
            _currentMode = mode;
            PasscodeEnforceSetup = enforced;
            AllowCancel = true; // default

            if (CurrentMode == PasscodeMode.Verify)
            {
                _enteredPinCode = string.Empty;
                DisplayPasscodeString = EmptyPasscodeDisplayString; 
                PageTitle = EnterPasswordString; // "Enter your password to continue";
                _numberOfTriesDone = 0;
                _isInputEnabled = true;
            }

            if (CurrentMode == PasscodeMode.Configure)
            {
                IsSecondStepConfigure = false;
                _temporaryPasscode = string.Empty;
                _enteredPinCode = string.Empty;
                DisplayPasscodeString = EmptyPasscodeDisplayString; 
                PageTitle = SetupPasswordString; // "Set your password";
                _isInputEnabled = true;
            }

            if (CurrentMode == PasscodeMode.Disable)
            {
                _enteredPinCode = string.Empty;
                DisplayPasscodeString = EmptyPasscodeDisplayString; 
                PageTitle = DisablePasswordString; // "Enter your password to continue";
                _isInputEnabled = true;
            }
        }

        #region PassThroughCall

        /// <summary>
        /// Pauses CTQ for PasscodeRequest when the screen starts; the matching ResumeAll is in
        /// CompletePostPasscodeNavigation.
        /// </summary>
        public override void Start()
        {
            base.Start();
           
            CTQ.PauseAll(CTQ.Partials.PasscodeRequest, CTQ.Scenarios.None);
        }

        /// <summary>
        /// Each reactivation repeats the same pause.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            CTQ.PauseAll(CTQ.Partials.PasscodeRequest, CTQ.Scenarios.None);
        }

        #endregion // PassThroughCall

        /// <summary>
        /// Key commands can execute only while _isInputEnabled is true. Cancel has no predicate and
        /// stays available even while input is locked.
        /// </summary>
        private void InitCommands()
        {
            EnterKeyCommand = new MvxCommand<string>(OnEnterKeyCommandExecuted,
                s => _isInputEnabled );
            DeleteKeyCommand = new MvxCommand(OnDeleteKeyCommandExecuted,
                () => _isInputEnabled );

            CancelCommand = new MvxCommand(OnCancelCommandExecuted);
        }
        /// <summary>
        /// Cancelling in Verify mode, or in any mode while the provider reports the passcode as
        /// enforced, logs the user out; otherwise it just closes this view model.
        /// </summary>
        private async void OnCancelCommandExecuted()
        {
            if (CurrentMode == PasscodeMode.Verify || PasscodeProvider.PasscodeEnforced)
            {
                await Mvx.Resolve<IChatService>().LogOutAsync(LogoutReason.None);
            }
            else
            {
                Close(this);
            }
        }

        #endregion

        /// <summary>
        /// Removes only the last digit; on an empty entry nothing changes.
        /// </summary>
        private void OnDeleteKeyCommandExecuted()
        {
            if (_enteredPinCode.Length > 0)
            {
                _enteredPinCode = _enteredPinCode.Remove(_enteredPinCode.Length - 1, 1);
                DisplayPasscodeString = BuildDisplayString();
            }
        }

    
        /// <summary>
        /// Any mode outside the three fails. Example: in Verify mode with settings enabled and
        /// stored 1234, entry 1243 returns false; the same entry with settings disabled returns
        /// true. In Configure mode, the second step requires the retyped entry to equal the first.
        /// </summary>
        private bool VerifyPasscode(string passcode)
        {
            // setup and change mode writes first passcode and then repaets second. If both passwors matched, set passcode
            if (CurrentMode == PasscodeMode.Verify || CurrentMode == PasscodeMode.Disable)
            {
                var settings = _dataService.GetPasscodeSettings();
                var result = !settings.IsEnabled || // if passcode is not enabled, we always valid
                             (!string.IsNullOrWhiteSpace(passcode) && 
				              !string.IsNullOrWhiteSpace(settings.Passcode) &&
                              passcode == settings.Passcode); // otherwise password must be provided and match
                return result;
            }
            if (CurrentMode == PasscodeMode.Configure)
            {
                // if first time entered, we always return true since we cannot validate it
                return (!IsSecondStepConfigure || _temporaryPasscode == _enteredPinCode);
            }

            return false;
        }

        /// <summary>
        /// Example: with two digits typed, entCount 2 gives emptyCount 2, so two filled and two
        /// empty markers are joined to "● ● ○ ○". The count is clamped at zero for entries longer
        /// than four.
        /// </summary>
        private string BuildDisplayString()
        {
            var entCount = _enteredPinCode.Length;
            var emptyCount = 4 - entCount;
            emptyCount = emptyCount < 0 ? 0 : emptyCount;

            var emptyChars = _emptyChars.Take(emptyCount).ToArray();

            // Each digit becomes a filled marker, so the digits themselves never reach the
            // display.
            var filled = _enteredPinCode.ToCharArray().Select(c => CharStar).ToArray();
            var combine = filled.Concat(emptyChars).ToArray();
            return string.Join(CharSpace, combine);
        }

        /// <summary>
        /// Once user-defined password is completely provided, we may want to validate it
        /// and take actions
        /// </summary>
        private void CompletePostPasscodeNavigation()
        {
            // Reached from the key handler only after VerifyPasscode passed. Verify marks the
            // passcode as entered and closes; Disable locks input, deletes the stored passcode and
            // closes.
            switch (CurrentMode)
            {
                case PasscodeMode.Verify:
                    PasscodeProvider.SetPasscodeEntered();
                    PasscodePrivacyEnforced = false;
                    Close(this);
                    break;

                case PasscodeMode.Disable:
                    DisableEnableInput(false);
                    PasscodeProvider.DeletePasscode();
                    PasscodePrivacyEnforced = false;
                    Close(this);
                    break;

                case PasscodeMode.Configure:
                    // On the second step the entries were already matched by VerifyPasscode; the
                    // equality check is repeated before saving.
                    if (IsSecondStepConfigure)
                    {
                        if (_enteredPinCode == _temporaryPasscode)
                        {
                            PasscodeProvider.SetPasscode(_enteredPinCode);
                            PasscodeProvider.SetPasscodeEntered();
                            PasscodePrivacyEnforced = false;
                            Close(this);
                        }
                    }
                    else
                    {
                        // The caller locked input for the short delay, so it is unlocked here for
                        // the retype step.
                        DisableEnableInput(true);
                        // change the mode of the current viewmodel to let user to provide the second step of his password
                        _temporaryPasscode = _enteredPinCode;
                        IsSecondStepConfigure = true;
                        _enteredPinCode = string.Empty;
                        DisplayPasscodeString = EmptyPasscodeDisplayString;
                        PageTitle = ConfirmPasswordString; // "Retype your password";
                        _isInputEnabled = true;
                    }
                    break;
            }

            // Runs after every mode, including the switch to the retype step, pairing with the
            // PauseAll calls in Start and OnActivated.
            CTQ.ResumeAll(CTQ.Partials.PasscodeRequest, CTQ.Scenarios.None);
        }

        #region DataMethods

        /// <summary>
        /// Source of the empty markers; BuildDisplayString takes as many as there are positions
        /// left.
        /// </summary>
        public readonly string[] _emptyChars = new[] {CharEmpty, CharEmpty, CharEmpty, CharEmpty};

        #endregion

        /// <summary>
        /// Every deactivation tells the provider that entry was aborted.
        /// </summary>
        public override void OnDeactivated()
        {
            base.OnDeactivated();
            PasscodeProvider.PasscodeEnteringAborted();
        }

        /// <summary>
        /// Handles Tap on something that mimics number pad on the UI
        /// </summary>
        /// <param name="parameter"></param>
        private async void OnEnterKeyCommandExecuted(string parameter)
        {
            // Key presses are ignored once four digits are held.
            if (_enteredPinCode.Length >= 4)
            {
                return;
            }

            // Only the first character of the parameter is appended.
            _enteredPinCode += parameter[0].ToString();
            DisplayPasscodeString = BuildDisplayString();

            if (_enteredPinCode.Length == 4)
            {
                var isValid = VerifyPasscode(_enteredPinCode);
                // Every complete entry counts as a try, whatever its outcome.
                _numberOfTriesDone++;

                // Keys stay locked through the delay and the outcome handling, so no digit lands
                // in the next attempt early.
                DisableEnableInput(false);
                
                // Wait a little not to quickly clean the field
                await TaskEx.Delay(200);

                if (isValid)
                {
                    CompletePostPasscodeNavigation();
                }
                else
                {
                    // Example: the fifth wrong entry in Verify or Disable mode brings
                    // _numberOfTriesDone to 5, reaching MaxTries, so the passcode is deleted and
                    // the user is logged out. Earlier misses only clear the entry, vibrate and
                    // publish MobilePasscodeWrongMessage.
                    if (CurrentMode == PasscodeMode.Verify || CurrentMode == PasscodeMode.Disable)
                    {
                        if (_numberOfTriesDone >= MaxTries)
                        {
                            PageTitle = LogoutPasswordString; // "LogOut due to too many wrong attempts";
                            _enteredPinCode = string.Empty;
                            DisplayPasscodeString = BuildDisplayString();
                            Mvx.Resolve<IDeviceService>().Vibrate();
                            PasscodeProvider.DeletePasscode();
                            await Mvx.Resolve<IChatService>().LogOutAsync(LogoutReason.None);
                        }
                        else
                        {
                            // Keys are unlocked before the entry is cleared, so the next attempt
                            // can start.
                            DisableEnableInput(true);
                            if (CurrentMode == PasscodeMode.Verify)
                            {
                                PageTitle = EnterPasswordString; // "Enter your password to continue";
                            }

                            if (CurrentMode == PasscodeMode.Disable)
                            {
                                PageTitle = DisablePasswordString; // "Enter your password to continue";
                            }
                            Mvx.Resolve<IDeviceService>().Vibrate();
                            _messenger.Publish(new MobilePasscodeWrongMessage(this));
                            _enteredPinCode = string.Empty;
                            DisplayPasscodeString = BuildDisplayString();
                        }
                    }
                    else
                    {
                        // Reached only when the retyped passcode differs from the first, since the
                        // first step always passes. The user sees a message, the provider is told
                        // entry was aborted, and the screen closes without saving.
                        var dialog = Mvx.Resolve<IDialogService>();
                        await dialog.Show(LocalizedResources.Passcode_Message_Must_Match, "Passcode");
                        
                        PasscodeProvider.PasscodeEnteringAborted();
                        Close(this); // In this instance, if app was not able to verify the test the 1st token, we just revert back
                    }
                }
            }
        }

        /// <summary>
        /// The CanExecute predicates read _isInputEnabled, so both key commands must raise
        /// CanExecuteChanged after it changes or bound buttons keep their old state.
        /// </summary>
        private void DisableEnableInput(bool enable)
        {
            _isInputEnabled = enable;
            EnterKeyCommand.RaiseCanExecuteChanged();
            DeleteKeyCommand.RaiseCanExecuteChanged();
        }
    }
}
