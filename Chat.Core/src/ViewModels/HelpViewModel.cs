/*
 * Backs a help screen: it shows cached app version details and the current environment, and
 * exposes commands that log out, switch environment, open the status view, compose a feedback
 * email, or open a help or terms page in an in-app browser. The constructor wires each command to
 * a private handler. The environment switch ends by calling the logout handler, so both flows
 * share the LogoutIsInProgress flag. The visibility and progress properties raise change
 * notifications only when their value actually changes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Model;

namespace Chat.Core.ViewModels
{
    public class HelpViewModel : BaseViewModel
    {
        private readonly IChatService _chatService;
        private readonly ISettingsService _settingsService;
        public int EnvironmentSwitchTrigger = 10;
        private Version _applicationVersion;
        private string _applicationVersionCode;
        private bool _logoutIsInProgress;
        private bool _statusVisible;
        private bool _environmentSwitchVisible;

        public HelpViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService, IChatService chatService)
            : base(messenger, dataService, settings, deviceService)
        {
            _chatService = chatService;
            _settingsService = settings;

            SwitchEnvironmentCommand = new MvxCommand<string>(async id => await OnSwitchEnvironmentCommand(id));
            StatusCommand = new MvxCommand(DoStatusCommand);
            // LogoutCommand can execute only while LogoutIsInProgress is false, and
            // OnLogoutCommandExecuted sets that flag around the chat service call.
            LogoutCommand = new MvxCommand(async () => await OnLogoutCommandExecuted(), () => !LogoutIsInProgress);
            SendFeedbackCommand = new MvxCommand(OnSendFeedbackCommandExecuted);
            OpenWebPageCommand = new MvxCommand<string>(OnOpenWebPageCommandExecuted);
        }

        public Version ApplicationVersion
        {
            get
            {
                // The version is fetched from the device service on the first read and then
                // cached. A null result is not cached, so it would be fetched again on the next
                // read.
                if (_applicationVersion == null)
                {
                    _applicationVersion = Mvx.Resolve<IDeviceService>().GetAppVersion();
                }
                return _applicationVersion;
            }
        }

        public string ApplicationVersionCode
        {
            get
            {
                if (_applicationVersionCode == null)
                {
                    _applicationVersionCode = Mvx.Resolve<IDeviceService>().GetAppVersionCode();
                }
                return _applicationVersionCode;
            }
        }

        public string ApplicationVersionShort
        {
            get { return string.Format("{0}.{1}.{2}", ApplicationVersion.Major, ApplicationVersion.Minor, ApplicationVersion.Build); }
        }

        public string ApplicationVersionBuild
        {
            get { return ApplicationVersion.Revision.ToString(); }
        }

        public bool LogoutIsInProgress
        {
            get
            {
                return _logoutIsInProgress;
            }
            set
            {
                // The equality guard stops redundant PropertyChanged events when a binding writes
                // back the same value.
                if (_logoutIsInProgress == value) { return; }
                _logoutIsInProgress = value;
                RaisePropertyChanged(() => LogoutIsInProgress);
            }
        }

        public bool StatusVisible
        {
            get
            {
                return _statusVisible;
            }
            set
            {
                if (_statusVisible == value) { return; }
                _statusVisible = value;
                RaisePropertyChanged(() => StatusVisible);
            }
        }

        public bool EnvironmentSwitchVisible
        {
            get
            {
                return _environmentSwitchVisible;
            }
            set
            {
                if (_environmentSwitchVisible == value) { return; }
                _environmentSwitchVisible = value;
                RaisePropertyChanged(() => EnvironmentSwitchVisible);
            }
        }

        public AppEnvironment Environment
        {
            get
            {
                // Looked up from the stored environment id on every read rather than cached, so it
                // reflects an id written by OnSwitchEnvironmentCommand.
                return Environments.GetEnvironment(_settingsService.AppSettings.EnvironmentId);
            }
        }

        public ICommand SwitchEnvironmentCommand { get; set; }

        public ICommand StatusCommand { get; set; }

        public ICommand LogoutCommand { get; set; }

        public ICommand SendFeedbackCommand { get; set; }

        public ICommand OpenWebPageCommand { get; set; }

        public ICommand FindOrInviteCommand { get; set; }

        private async Task OnSwitchEnvironmentCommand(string environmentId)
        {
            try
            {
                // The steps run in order: the new id is stored and external URLs are set up before
                // the settings are saved, then the data service clears all tables, and logout runs
                // last. The finally block clears the message and busy state even if any step
                // throws.
                Busy = true;
                ServiceMessage = "switching environment....";
                _settingsService.AppSettings.EnvironmentId = environmentId;
                ChatConstants.SetupExternalUrls();
                await _settingsService.SaveAppSettingsAsync();
                await _dataService.CleanAllTablesAsync();
                await OnLogoutCommandExecuted();
            }
            finally
            {
                ServiceMessage = string.Empty;
                Busy = false;
            }
        }

        private void DoStatusCommand()
        {
            ShowViewModel<StatusViewModel>(null, null, null);
        }

        private async Task OnLogoutCommandExecuted()
        {
            try
            {
                // The flag is reset in finally so that a failed logout does not leave it stuck at
                // true, which would keep LogoutCommand's can-execute check false.
                LogoutIsInProgress = true;
                await _chatService.LogOutAsync(LogoutReason.None, "");
            }
            finally
            {
                LogoutIsInProgress = false;
            }
        }

        private void OnSendFeedbackCommandExecuted()
        {
            var composeEmailService = Mvx.Resolve<IComposeEmailService>();
            // Opens the email composer with a fixed subject and a single recipient, and passes
            // null for the remaining arguments.
            composeEmailService.ComposeEmail("Feedback on HipaaBridge", null, new[] {"feedback@support.example"}, null);
        }

        private void OnOpenWebPageCommandExecuted(string pageIdentifier)
        {
            var pageUrl = string.Empty;
            var caption = string.Empty;
            // Only the two identifiers below assign a URL and caption. Any other value leaves both
            // as empty strings when the Uri is built.
            switch (pageIdentifier)
            {
                case "help&about":
                    // PlatformizeString returns this address unchanged because it contains no
                    // $PLATFORM token.
                    pageUrl = PlatformizeString("https://helpdesk.example");
                    caption = "HipaaBridge Help";
                    break;
                case "terms":
                    pageUrl = "http://www.terms.example/securemessaging-terms/";
                    caption = "Terms of HipaaBridge";
                    break;
            }
            // The absolute form of the address is passed to the in-app web view together with its
            // caption as navigation parameters.
            var selectedUri = new Uri(pageUrl, UriKind.Absolute);
            ShowViewModel<InAppWebViewModel>(new { startAddress = selectedUri.AbsoluteUri, title = caption });
        }

        private static string PlatformizeString(string brandingString)
        {

            // Quick return if there is no string or we're not going to modify it.
            if (string.IsNullOrWhiteSpace(brandingString) || !brandingString.Contains("$PLATFORM"))
            {
                return brandingString;
            }

            // The device service is resolved only when the token is present. For example,
            // "a/$PLATFORM/b" on Droid becomes "a/android/b".
            var deviceService = Mvx.Resolve<IDeviceService>();
            var platform = deviceService.GetPlatform();

            var platformString = string.Empty;

            // A platform outside these four cases leaves platformString empty, so the token is
            // removed rather than replaced.
            switch (platform)
            {
                case PlatformType.Droid:
                    platformString = "android";
                    break;
                case PlatformType.Touch:
                    platformString = "ios";
                    break;
                case PlatformType.WP:
                    platformString = "windowsphone";
                    break;
                case PlatformType.Wpf:
                    platformString = "desktop";
                    break;
            }

            return brandingString.Replace("$PLATFORM", platformString);

        }
    }
}
