using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Core.ViewModels
{
    /// <summary>
    /// A view model for the main tabbed screen. It owns the threads, directory and settings child
    /// view models, which it creates itself with the same services, so it forwards Start to each of
    /// them. DirectoryEnabled follows the logged user's DirectoryAccess flag. That flag is re-read
    /// on Init, on activation and when organization settings change.
    /// </summary>
    public class MainViewModel : BaseViewModel
    {
        private MainViewTabs _selectedView;
        private bool _directoryEnabled;

        public MainViewModel(IChatService chatService, IMvxMessenger messenger, IDataService dataService, IDeviceService deviceService,
                             ISettingsService settings, ISeenReceiptsService receiptsService, IStoreService storeService,
                             IAuthenticationService authenticationService, IPasscodeProvider passcodeProvider)
            : base(messenger, dataService, settings, deviceService)
        {
            ThreadsVM = new ThreadsViewModel(chatService, messenger, dataService, deviceService, settings, receiptsService, storeService, authenticationService);
            DirectoryVM = new DirectoryViewModel(messenger, dataService, settings, deviceService, chatService);
            SettingsVM = new SettingsViewModel(messenger, dataService, settings, passcodeProvider, deviceService, chatService);
        }

        public ThreadsViewModel ThreadsVM { get; set; }
        public DirectoryViewModel DirectoryVM { get; set; }

        public SettingsViewModel SettingsVM { get; set; }

        public bool DirectoryEnabled
        {
            get { return _directoryEnabled; }
            set { SetProperty(ref _directoryEnabled, value); }
        }

        public MainViewTabs SelectedView
        {
            get { return _selectedView; }
            set
            {
                _selectedView = value;
                // SelectedViewAsInt is derived from the same field, so both names are raised
                // together.
                RaiseChanges("SelectedView;SelectedViewAsInt");
            }
        }

        public int SelectedViewAsInt
        {
            get { return (int) _selectedView; }
        }

        public void Init(bool clearBackStack, bool afterQuickRegistration, int ctqContextId = 0)
        {
            // Refreshed first so that the tab choice below sees the current directory access.
            UpdateDirectoryEnabled();

            // The Directory tab is chosen only right after quick registration, and only when the
            // user has directory access. Otherwise the default tab stays selected.
            if (afterQuickRegistration && DirectoryEnabled)
            {
                SelectedView = MainViewTabs.Directory;
            }

            // The context is looked up by id, with 0 as the default when the navigation request
            // passes no id, and this Init is recorded as one of its stages.
            _ctqContext = CTQ.GetContext(ctqContextId);
            _ctqContext.AddCTQStage(GetType().Name, "Init");
        }

        public override void Start()
        {
            Mvx.TaggedTrace("[MVM]", "Start()");
            base.Start();

            ThreadsVM.Start();
            DirectoryVM.Start();
            SettingsVM.Start();
        }

        public override void OnActivated()
        {
            // Runs even when the base returns early because a call from a push was pending, so
            // directory access is still refreshed.
            base.OnActivated();

            UpdateDirectoryEnabled();
        }

        protected override void OnOrganizationSettings(OrganizationSettingsMessage msg)
        {
            // Called from the base handler on a thread-pool thread, and only while this view model
            // is active.
            UpdateDirectoryEnabled();
        }

        private void UpdateDirectoryEnabled()
        {
            // A missing logged user leaves the directory disabled.
            DirectoryEnabled = Settings.LoggedUser != null
                               && Settings.LoggedUser.DirectoryAccess;
        }
    }
}
