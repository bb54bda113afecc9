/*
 * Drives the login screen through several modes (ScreenType): standard login, SSO login,
 * organization search and others. It signs the user in either with a password or through an SSO
 * connection chosen by email domain. A list of SSO connections is fetched once from the chat
 * service and indexed by domain alias in _orgConnections. Typing an email whose domain matches an
 * alias switches the screen to SSO. Login type, SSO context and the remembered username are
 * written to Settings, and Init reads them back on the next visit. Commands are created lazily,
 * and each one runs one screen transition or network action.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Auth0.SDK;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;
using Chat.Core.Hints;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Chat.Core.Interfaces;

#endregion

namespace Chat.Core.ViewModels
{
    /// <summary>
    /// Most state lives in _authDetails, which holds the username and password that are sent as-is
    /// on a standard login, and in Settings, which carries the chosen screen and SSO context
    /// between visits.
    /// </summary>
    public class LoginViewModel : BaseAuthorizationViewModel
    {
        private readonly ISettingsService _settingsService;
        private bool _doSaveLogin;
        private string _ssoOrganizationName;
        private bool _agreeWithTerms;
        /// <summary>
        /// Last root screen (EBLogin or SSOLogin) that was shown, so BackToLoginCommand can return
        /// to it from sub-screens such as OrgSearch.
        /// </summary>
        private LoginScreenType _rootScreenWas;

        /// <summary>
        /// Maps each domain alias to the first connection in _connectionsList that declares it, and
        /// is rebuilt whenever the list is reloaded.
        /// </summary>
        private Dictionary<string, Connection> _orgConnections;
        private List<Connection> _connectionsList;
        /// <summary>
        /// Connection used for SSO login; when it is null, DoLoginCommand falls back to the
        /// standard password login even on the SSO screen.
        /// </summary>
        private Connection _currentSSOConnection;

        /// <summary>
        /// Holds the uploaded log's name after a successful UploadLog, or a localized failure
        /// message otherwise.
        /// </summary>
        public string LogToken { get; private set; }

        public string EnvInfo
        {
            get
            {
                return Environments.GetEnvironment(Settings.EnvironmentId).ToString();
            }
        }

        private LoginScreenType _screenType = LoginScreenType.EBLogin;

        public LoginScreenType ScreenType
        {
            get
            {
                return _screenType;
            }
            set
            {
                // Compares against the raw value before mapping, so assigning
                // SSOFromQuickRegisterLogin while already on SSOLogin still runs the rest of the
                // setter.
                if (_screenType == value)
                {
                    return;
                }
                // The default value and SSOFromQuickRegisterLogin are normalized to the two root
                // screens, so the getter never returns either of them.
                if (value == default(LoginScreenType))
                {
                    _screenType = LoginScreenType.EBLogin;
                }
                else if (value == LoginScreenType.SSOFromQuickRegisterLogin)
                {
                    _screenType = LoginScreenType.SSOLogin;
                }
                else
                {
                    _screenType = value;
                }
                RaisePropertyChanged(() => ScreenType);
                // Entering a root screen records it for DoBackToLoginCommand; entering any other
                // screen wipes the typed credentials so they don't carry over.
                if (_screenType == LoginScreenType.SSOLogin || _screenType == LoginScreenType.EBLogin)
                {
                    _rootScreenWas = _screenType;
                }
                else
                {
                    UserLogin = Password = string.Empty;
                }
            }
        }

        private AuthRequest _authDetails = new AuthRequest();

        public string UserLogin
        {
            get { return _authDetails.username; }
            set
            {
                if (string.Equals(_authDetails.username, value))
                {
                    return;
                }
                // The domain check is skipped while the username is still null, so the first
                // assignment in Init never triggers an SSO switch; CheckDomain also runs before
                // the new value is stored.
                if (_authDetails.username != null) //user is changin his username
                {
                    CheckDomain(value);
                }
                _authDetails.username = value;
                RaisePropertyChanged(() => UserLogin);
            }
        }

        public string SsoOrganizationName
        {
            get { return _ssoOrganizationName; }
            set
            {
                if (string.Equals(_ssoOrganizationName, value))
                {
                    return;
                }
                _ssoOrganizationName = value;
                RaisePropertyChanged(() => SsoOrganizationName);
            }
        }

        public bool DoSaveLogin
        {
            get { return _doSaveLogin; }
            set
            {
                _doSaveLogin = value;
                RaisePropertyChanged(() => DoSaveLogin);
            }
        }

        public bool AgreeWithTerms
        {
            get { return _agreeWithTerms; }
            set
            {
                _agreeWithTerms = value;
                RaisePropertyChanged(() => AgreeWithTerms);
            }
        }

        public string Password
        {
            get { return _authDetails.password; }
            set
            {
                if (string.Equals(_authDetails.password, value))
                {
                    return;
                }
                _authDetails.password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public bool ShowHiddenOptions
        {
            get { return Settings.ShowHiddenOptions; }
        }

        private ICommand _enableSSOCommand { get; set; }

        private ICommand _disableSSOCommand { get; set; }

        private ICommand _continueCommand { get; set; }

        private ICommand _showSignUpCommand { get; set; }

        private ICommand _loginCommand { get; set; }

        private ICommand _switchEnvironmentCommand { get; set; }

        private ICommand _forgotPasswordCommand { get; set; }

        private ICommand _backToLoginCommand { get; set; }

        /// <summary>
        /// Each command property builds its MvxCommand on first access and returns the same
        /// instance afterwards.
        /// </summary>
        public ICommand SwitchEnvironmentCommand
        {
            get
            {
                _switchEnvironmentCommand = _switchEnvironmentCommand ??
                                            new MvxCommand<string>(async (id) =>
                                            {
                                                await OnSwitchEnvironmentCommand(id);
                                            });
                return _switchEnvironmentCommand;
            }
        }

        public ICommand ForgotPasswordCommand
        {
            get
            {
                _forgotPasswordCommand = (_forgotPasswordCommand ??
                                          new MvxCommand(DoForgotPasswordCommand));
                return _forgotPasswordCommand;
            }
        }

        public ICommand ShowSignUpCommand
        {
            get
            {
                _showSignUpCommand = (_showSignUpCommand ??
                                          new MvxCommand(DoShowSignUpCommand));
                return _showSignUpCommand;
            }
        }

        public ICommand LoginCommand
        {
            get
            {
                _loginCommand = (_loginCommand ??
                                          new MvxCommand(DoLoginCommand));
                return _loginCommand;
            }
        }

        public ICommand BackToLoginCommand
        {
            get
            {
                _backToLoginCommand = (_backToLoginCommand ??
                                          new MvxCommand(DoBackToLoginCommand));
                return _backToLoginCommand;
            }
        }

        public ICommand EnableSSOCommand
        {
            get
            {
                _enableSSOCommand = (_enableSSOCommand ??
                                          new MvxCommand(DoEnableSSOCommand));
                return _enableSSOCommand;
            }
        }

        public ICommand DisableSSOCommand
        {
            get
            {
                _disableSSOCommand = (_disableSSOCommand ??
                                          new MvxCommand(DoDisableSSOCommand));
                return _disableSSOCommand;
            }
        }

        public ICommand ContinueCommand
        {
            get
            {
                _continueCommand = (_continueCommand ??
                                          new MvxCommand(DoContinueCommand));
                return _continueCommand;
            }
        }

        /// <summary>
        /// Asks the chat service for a manual log upload and exposes the returned name (or the
        /// failure text) through LogToken for display.
        /// </summary>
        public async Task<LogResponseRootobject> UploadLog()
        {
            var result = await _chatService.UploadLog(UploadLogReason.Manual);
            LogToken = result != null ? result.name : LocalizedResources.Settings_Log_FailMessage;
            return result;
        }

        public LoginViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, INetService netService, IDeviceService deviceService, IVersioningService versioningService, IChatService chatService)
            : base(chatService, versioningService, messenger, dataService, settings, deviceService)
        {
            _settingsService = settings;
        }

        /// <summary>
        /// Order matters: ScreenType is restored before UserLogin, so an OrgSearch screen can then
        /// blank the username and a non-root screen does not wipe the restored value afterwards.
        /// </summary>
        public void Init()
        {
            var env = Environments.GetEnvironment(Settings.EnvironmentId);
            Settings.ShowHiddenOptions = env.ShowHiddenOptions;
            _authDetails.application = "HipaaChat";
            SsoOrganizationName = Settings.Instance.SSOLoginContext;
            ScreenType = Settings.LoginType;
            Settings.LogoutInProgress = false;
            UserLogin = Settings.Instance.LoginUsername ?? string.Empty;
            if (ScreenType == LoginScreenType.OrgSearch)
            {
                UserLogin = string.Empty;
            }
            // A stored empty username means the user chose not to be remembered (DoLoginCommand
            // and OnDeactivated store an empty string in that case), so the checkbox is off only
            // then; null (nothing stored yet) and a real name both turn it on.
            DoSaveLogin = Settings.Instance.LoginUsername == null || Settings.Instance.LoginUsername.Length > 0;
            // Starts loading SSO connections in the background without awaiting, so the screen
            // shows at once.
            CheckConnectionList().NoWarning();
        }

        private void DoShowResetPasswordCommand()
        {
            ScreenType = LoginScreenType.ResetPassword;
        }

        private async Task CheckConnectionList()
        {
            // Loads only when nothing usable is cached; an empty result from the service is
            // fetched again on the next call.
            if (_connectionsList == null || _connectionsList.Count == 0)
            {
                InProgress = true;
                _connectionsList = await _chatService.GetAuth0ADList();

                _orgConnections = new Dictionary<string, Connection>();

                foreach (var connection in _connectionsList)
                {
                    foreach (var domain in connection.domain_aliases)
                    {
                        // When two connections share an alias, the one listed first keeps it.
                        if (!_orgConnections.ContainsKey(domain))
                        {
                            _orgConnections.Add(domain, connection);
                        }
                    }
                }
                // Restores the SSO connection saved by name in SsoOrganizationName, but only when
                // the screen was restored as SSOLogin.
                if (!string.IsNullOrEmpty(SsoOrganizationName) && ScreenType == LoginScreenType.SSOLogin)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    _currentSSOConnection = _connectionsList.FirstOrDefault(a => a.name == SsoOrganizationName);
                }
                InProgress = false;
            }
        }

        private void DoForgotPasswordCommand()
        {
            ShowViewModel<ForgotPasswordViewModel>();
        }

        private void DoShowSignUpCommand()
        {
            ShowViewModel<RegistrationViewModel>();
        }

        /// <summary>
        /// async void command: failures are reported through a dialog, and the outcome is tracked
        /// in success and error so a single dialog is shown at the end.
        /// </summary>
        private async void DoLoginCommand()
        {
            string error = string.Empty;
            bool success = false;
            if (!string.IsNullOrWhiteSpace(UserLogin) && !string.IsNullOrWhiteSpace(Password))
            {
                InProgress = true;
                _messenger.Publish(new ConnectionMessage(_messenger, "trying to login...", "DoLoginCommand"));
                var login = UserLogin.Trim();
                // The SSO path runs only when a connection has been resolved, through
                // CheckConnectionList, CheckDomain or SwitchToSSO.
                if (ScreenType == LoginScreenType.SSOLogin && _currentSSOConnection != null)
                {
                    var domain = _currentSSOConnection.domain_aliases.FirstOrDefault(a => @login.EndsWith("@" + a));
                    if (domain != null)
                    {
                        login = login.Replace(string.Format("@{0}", domain), "");
                    }

                    var user = await _chatService.LoginWithAuth0(login, Password, _currentSSOConnection.name);

                    if (!user.HasError)
                    {
                        // The remembered username is the trimmed (and, for SSO, stripped) login,
                        // or an empty string when saving is off.
                        Settings.Instance.LoginUsername = _doSaveLogin ? login : string.Empty;
                        await Settings.Instance.SaveAppSettingsAsync();
                        await CompleteLoginForUser(user.IdToken, user.Auth0AccessToken);
                        success = true;
                    }
                    else
                    {
                        _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "DoLoginCommand"));
                        error = user.Error;
                    }
                }
                else
                {
                    // Sends _authDetails directly, so the username goes out untrimmed and the
                    // application name set in Init is included.
                    var result = await _chatService.LoginUserAsync(_authDetails);
                    if (result != null && !string.IsNullOrEmpty(result.token))
                    {
                        Settings.Instance.LoginUsername = _doSaveLogin ? login : string.Empty;
                        await Settings.Instance.SaveAppSettingsAsync();
                        await CompleteLoginForUser(result.token);
                        success = true;
                    }
                    else
                    {
                        _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "DoLoginCommand"));
                        // A missing network is reported before the server's error text, because a
                        // failed call without connectivity says nothing useful about the
                        // credentials.
                        if (!HasBasicNetworking)
                        {
                            error = LocalizedResources.No_Network_Error;
                        }
                        else
                        {
                            error = result == null ? LocalizedResources.Auth_Unknown_Error : result.error;
                        }
                    }
                }
            }
            else
            {
                // Empty or whitespace credentials produce a screen-specific message and no network
                // call.
                error = ScreenType == LoginScreenType.EBLogin ? LocalizedResources.Login_Error_LoginFree : LocalizedResources.Login_Error_LoginMember;
            }
            // Cleared before the dialog is awaited, so the busy state does not stay on while the
            // dialog is open.
            InProgress = false;
            if (!success)
            {
                await Mvx.Resolve<IDialogService>().Show(error, "Error");
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();

            // Clears the back stack so the user can't navigate back from the login screen.
            ChangePresentation(new ClearBackEntryPresentationHint());
        }

        public override void OnDeactivated()
        {
            if (!_doSaveLogin)
            {
                Settings.Instance.LoginUsername = string.Empty;
            }

            // Only screens included in the AllLoginPages flags are remembered as the next login
            // type; HasFlag requires all of ScreenType's bits to be present in AllLoginPages.
            if (Settings.LoginType != ScreenType && LoginScreenType.AllLoginPages.HasFlag(ScreenType))
            {
                Settings.LoginType = ScreenType;
            }

            base.OnDeactivated();
            InProgress = false;
        }

        /// <summary>
        /// Stores the new environment id, rebuilds external URLs after the id has changed, saves
        /// the settings and refreshes EnvInfo. The finally block clears the busy state even if
        /// saving throws.
        /// </summary>
        private async Task OnSwitchEnvironmentCommand(string environmentId)
        {
            try
            {
                InProgress = Busy = true;
                ServiceMessage = "switching environment....";
                _settingsService.AppSettings.EnvironmentId = environmentId;
                ChatConstants.SetupExternalUrls();
                await _settingsService.SaveAppSettingsAsync();
                RaisePropertyChanged(() => EnvInfo);
            }
            finally
            {
                ServiceMessage = string.Empty;
                InProgress = Busy = false;
            }
        }

        private async void CheckDomain(string value)
        {
            var det = string.Empty;
            if (value != null && !InProgress && EmailUtil.IsEmail(value))
            {
                await CheckConnectionList();
                if (_connectionsList != null && LoginScreenType.EBLogin.HasFlag(ScreenType))
                {
                    det = value.Split('@').Last();
                    if (_orgConnections.ContainsKey(det))
                    {
                        SwitchToSSO(_orgConnections[det]);
                        await Mvx.Resolve<IDialogService>().Show("", string.Format("Log in to {0}", det));
                    }
                }
            }
        }

        private void DoBackToLoginCommand()
        {
            UserLogin = Password = string.Empty;
            // Falls back to EBLogin when no root screen has been recorded yet.
            ScreenType = _rootScreenWas == LoginScreenType.EBLogin || _rootScreenWas == LoginScreenType.SSOLogin ? _rootScreenWas : LoginScreenType.EBLogin;
        }

        private void DoEnableSSOCommand()
        {
            UserLogin = Password = string.Empty;
            ScreenType = LoginScreenType.OrgSearch;
        }

        private void DoDisableSSOCommand()
        {
            UserLogin = Password = string.Empty;
            // Persists EBLogin so the next visit also opens the standard login.
            Settings.LoginType = ScreenType = LoginScreenType.EBLogin;
        }

        /// <summary>
        /// Puts the screen into SSO mode for the given connection and stores its name as the SSO
        /// context. It also clears any pending SSO request and the remembered username, so a
        /// previous account is not prefilled.
        /// </summary>
        private void SwitchToSSO(Connection connection)
        {
            _currentSSOConnection = connection;
            Settings.Instance.SSOLoginContext = SsoOrganizationName = connection.name;
            Settings.Instance.SSORequest = null;
            Settings.Instance.LoginUsername = UserLogin = string.Empty;
            Settings.LoginType = ScreenType = LoginScreenType.SSOLogin;
        }

        /// <summary>
        /// In OrgSearch the login field holds an organization name or domain rather than a
        /// username. It is matched case-insensitively against connection names and aliases. If
        /// nothing matches, the server is asked for an SSO link; a link opens AuthSSOViewModel with
        /// its start and end URLs, and no link shows an error.
        /// </summary>
        private async void FindOrganization()
        {
            var success = false;
            await CheckConnectionList();
            if (_connectionsList != null)
            {
                // ReSharper disable once PossibleNullReferenceException
                var connection = _connectionsList.FirstOrDefault(a => (string.Equals(a.name, UserLogin, StringComparison.CurrentCultureIgnoreCase) || a.domain_aliases.Any(b => string.Equals(b, UserLogin, StringComparison.CurrentCultureIgnoreCase))));
                if (connection != null)
                {
                    success = true;
                    SwitchToSSO(connection);
                }
            }

            if (!success)
            {
                InProgress = true;
                SSORequestData ssoRequest = await _chatService.GetSSOLinkAsync(UserLogin);
                InProgress = false;
                if (ssoRequest != null)
                {
                    success = true;
                    Settings.Instance.SSORequest = ssoRequest;
                    // Marked as SSO before navigating, so a later return to this screen opens SSO
                    // login.
                    Settings.LoginType = LoginScreenType.SSOLogin;
                    ShowViewModel<AuthSSOViewModel>(new
                    {
                        authUrl = ssoRequest.start,
                        authEnd = ssoRequest.end,
                        closeIfSSOWrong = false,
                        quickRegister = false
                    });
                }
            }

            if (!success)
            {
                await Mvx.Resolve<IDialogService>().Show(LocalizedResources.Login_Error_OrgSearch, "Error");
            }
        }

        /// <summary>
        /// Only OrgSearch has a continue action; on every other screen the command does nothing.
        /// </summary>
        private void DoContinueCommand()
        {
            switch (ScreenType)
            {
                case LoginScreenType.OrgSearch:
                    FindOrganization();
                    break;
            }
        }
    }
}
