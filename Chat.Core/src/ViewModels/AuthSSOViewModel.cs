/*
 * Drives an SSO sign-in page shown in a web view. Init stores the start URL, the finish-URL marker
 * and the back-button behaviour, and the view then reports page events through the lazily created
 * commands. A starting page sets InProgress. A loaded page clears it unless its URL contains the
 * finish marker. A failure sets ErrorState. The token command passes the token to the shared
 * CompleteLoginForUser. DisableSSOCommand abandons SSO by switching to the EBLogin login type and
 * logging out.
 */
using System;
using System.Windows.Input;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;

namespace Chat.Core.ViewModels
{
    public class AuthSSOViewModel : BaseAuthorizationViewModel
    {
        #region Variables
        private bool _errorState;
        private bool _disableSSOOnBack;
        private string _authUrl;
        private string _authFinish;
        #endregion

        public AuthSSOViewModel(IChatService chatService, IVersioningService versioningService, IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService)
            : base(chatService, versioningService, messenger, dataService, settings, deviceService)
        {
        }

        #region Properties

        public bool ErrorState
        {
            get { return _errorState; }
            set
            {
                if (_errorState == value)
                    return;
                _errorState = value;
                RaisePropertyChanged(() => ErrorState);
            }
        }

        public bool DisableSSOOnBack
        {
            get { return _disableSSOOnBack; }
            set
            {
                if (_disableSSOOnBack == value)
                    return;
                _disableSSOOnBack = value;
                RaisePropertyChanged(() => DisableSSOOnBack);
            }
        }

        #endregion

        /// <summary>
        /// Parameter names must match the keys of the anonymous navigation object, since MvvmCross
        /// fills Init by name. A leftover SSOFromQuickRegisterLogin login type is changed to plain
        /// SSOLogin when this page was not opened from quick registration, so only the
        /// quick-register flow keeps that type.
        /// </summary>
        public void Init(string authUrl, string authEnd, bool backShouldDisableSSO, bool quickRegister)
        {
            AuthStartUrl = authUrl;
            AuthFinish = authEnd;
            DisableSSOOnBack = backShouldDisableSSO;
            _fromQuickRegister = quickRegister;
            if (Settings.LoginType == LoginScreenType.SSOFromQuickRegisterLogin && !quickRegister)
            {
                Settings.LoginType = LoginScreenType.SSOLogin;
            }
        }

        public override void Start()
        {
            base.Start();
            // The page starts busy and with no error until the web view reports its first loaded
            // URI.
            ErrorState = false;
            InProgress = true;
        }

        #region Commands

        protected void Navigating()
        {
            InProgress = true;
            ErrorState = false;
        }

        protected void Navigated()
        {
            ErrorState = false;
            InProgress = false;
        }

        protected void NavigationFailed()
        {
            ErrorState = true;
            InProgress = false;
        }

        public string AuthStartUrl
        {
            get { return _authUrl; }
            set
            {
                _authUrl = value;
                RaisePropertyChanged("AuthStartUrl");
            }
        }

        public string AuthFinish
        {
            get { return _authFinish; }
            set
            {
                _authFinish = value;
                RaisePropertyChanged("AuthFinish");
            }
        }

        protected void OnStartProcessing(Uri uri)
        {
            Navigating();
        }

        private MvxCommand<Uri> _startProcessingCommand { get; set; }

        public ICommand StartProcessingCommand
        {
            get
            {
                _startProcessingCommand = _startProcessingCommand ?? new MvxCommand<Uri>(OnStartProcessing);
                return _startProcessingCommand;
            }
        }

        private MvxCommand _navigationFailedCommand { get; set; }

        public ICommand NavigationFailedCommand
        {
            get
            {
                _navigationFailedCommand = _navigationFailedCommand ?? new MvxCommand(NavigationFailed);
                return _navigationFailedCommand;
            }
        }

        protected void OnLoadedUri(Uri uri)
        {
            if (!uri.AbsoluteUri.Contains(AuthFinish))
            {
                Navigated();
            }
            else
            {
                Navigating();
            }
        }

        private MvxCommand<Uri> _uriLoadedCommand { get; set; }

        public ICommand UriLoadedCommand
        {
            get
            {
                _uriLoadedCommand = _uriLoadedCommand ?? new MvxCommand<Uri>(OnLoadedUri);
                return _uriLoadedCommand;
            }
        }

        protected async void OnTokenLoadedCommand(string token)
        {
            // Trim removes only leading and trailing double quotes, so a value arriving as "abc"
            // with its quotes becomes abc, while quotes inside the token stay.
            token = token.Trim('"');
            await CompleteLoginForUser(token);
        }

        private MvxCommand<string> _tokenLoadedCommand { get; set; }

        public ICommand TokenLoadedCommand
        {
            get
            {
                _tokenLoadedCommand = _tokenLoadedCommand ?? new MvxCommand<string>(OnTokenLoadedCommand);
                return _tokenLoadedCommand;
            }
        }

        public void OnDisableSSO()
        {
            // The login type is switched before logging out, so it is already EBLogin when the
            // logout runs; the logout task is not awaited.
            InProgress = true;
            Settings.LoginType = LoginScreenType.EBLogin;
            _chatService.LogOutAsync(LogoutReason.None).NoWarning();
        }

        private MvxCommand _disableSSOCommand { get; set; }

        public ICommand DisableSSOCommand
        {
            get
            {
                _disableSSOCommand = _disableSSOCommand ?? new MvxCommand(OnDisableSSO);
                return _disableSSOCommand;
            }
        }
        #endregion

        /// <summary>
        /// Opts this screen out of the base class's passcode check on activation.
        /// </summary>
        protected override bool CheckPasscodeDuringActivation()
        {
            return false;
        }
    }
}
