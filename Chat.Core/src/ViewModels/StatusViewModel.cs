/*
 * Backs a diagnostics screen that shows statistics read on demand from the chat, store, data and
 * settings services and from CTQ, RexService, WebTask and ThreadsViewModel. Most properties
 * compute their value in the getter and raise no change of their own. RefreshStatisticsCommand
 * raises change notifications so bound views read them again. Commands are created on first access
 * and cached in their backing fields. Other members start an address book sync, upload the log,
 * wipe the user tables, publish an organization settings message, toggle two logging flags and
 * throw a test exception.
 */
namespace Chat.Core.ViewModels
{
    using Chat.Core.Helpers;
    using Chat.Core.Helpers.Telemetry;
    using Chat.Core.Interfaces;
    using Chat.Core.Messages;
    using Chat.Core.Model;
    using Chat.Core.Resources;
    using Chat.Core.Services;
    using Cirrious.CrossCore;
    using Cirrious.CrossCore.WeakSubscription;
    using Cirrious.MvvmCross.Plugins.Messenger;
    using Cirrious.MvvmCross.ViewModels;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Input;

    public class StatusViewModel : BaseViewModel
    {
        private readonly IMvxPictureChooserTaskImproved _pictureChooserTask;
        private readonly IChatService _chatService;
        private readonly ISettingsService _settingsService;
        private readonly IStoreService _storeService;

        public StatusViewModel(IChatService chatService, IMvxMessenger messenger, IDataService dataService, 
            ISettingsService settings, IDeviceService deviceService, IMvxPictureChooserTaskImproved pictureChooser, 
            ISettingsService settingsService, IStoreService storeService)
            : base(messenger, dataService, settings, deviceService)
        {
            _chatService = chatService;
            _pictureChooserTask = pictureChooser;
            _settingsService = settingsService;
            _storeService = storeService;
        }

        /// <summary>
        /// Subscribes through WeakSubscribe to the statistics object present at Init time, so each
        /// change it reports re-raises RexServiceStatistics. If that object is null, no
        /// subscription is made and only RefreshStatisticsCommand updates the property.
        /// </summary>
        public void Init()
        {
            var ss = RexServiceStatistics;
            if (ss != null)
            {
                ss.WeakSubscribe((s, e) => RaisePropertyChanged(() => RexServiceStatistics));
            }
        }

        #region Commands
        MvxCommand _startAddressbookSyncCommand;
        public ICommand StartAddressbookSyncCommand
        {
            get
            {
                // The sync task is not awaited, so the command returns at once. Progress is read
                // later through AddressbookSyncInProgress and the duration properties.
                _startAddressbookSyncCommand = _startAddressbookSyncCommand ?? new MvxCommand(
                    () =>
                    {
                        _chatService.SyncLocalAddressBookAsync(true, null).NoWarning();
                    });
                return _startAddressbookSyncCommand;
            }
        }

        /// <summary>
        /// A null result stores the localized failure text in LogToken instead of a name; the
        /// result itself is returned unchanged.
        /// </summary>
        public async Task<LogResponseRootobject> UploadLog()
        {
            var result = await _chatService.UploadLog(UploadLogReason.Manual);
            LogToken = result != null ? result.name : LocalizedResources.Settings_Log_FailMessage;
            return result;
        }

        public StoreStatistics ContactStatistics
        {
            get { return _storeService.ContactStatistics; }
        }

        public StoreStatistics GroupStatistics
        {
            get { return _storeService.GroupStatistics; }
        }

        /// <summary>
        /// Average is the double sum divided by the count, so sum 7 and count 2 give 3.5; with no
        /// count yet it is NaN, as 0 / 0 in doubles, and nothing throws.
        /// </summary>
        public UnreadStatistics DSUnreadStatistics
        {
            // Built fresh from the DataService counters on every read.
            get
            {
                return new UnreadStatistics(
                    DataService.UnreadCountCount,
                    DataService.UnreadCountSum / DataService.UnreadCountCount,
                    DataService.UnreadCountMax);
            }
        }

        /// <summary>
        /// Same computation as DSUnreadStatistics, over the ThreadsViewModel counters.
        /// </summary>
        public UnreadStatistics TVMUnreadStatistics
        {
            get
            {
                return new UnreadStatistics(
                    ThreadsViewModel.UnreadCountCount,
                    ThreadsViewModel.UnreadCountSum / ThreadsViewModel.UnreadCountCount,
                    ThreadsViewModel.UnreadCountMax);
            }
        }

        public NetworkStatistics NetworkStatistics
        {
            get { return WebTask.NetworkStatistics; }
        }

        public RexServiceStatistics RexServiceStatistics
        {
            get { return RexService.RexServiceStatistics; }
        }

        /// <summary>
        /// Month and day without leading zeros, a two-digit year and 24-hour time; the slash
        /// becomes the current culture's date separator.
        /// </summary>
        public string LastAddressbookSync
        {
            get { return Settings.LastAddressbookSync.ToString("M/d/yy HH:mm:ss"); }
        }

        public string LogToken { get; private set; }

        /// <summary>
        /// Shows the flag as bool text, for example "SytaLiaLogs(True)" after it is switched on.
        /// </summary>
        public string SytaLiaLogs
        {
            get { return "SytaLiaLogs(" + Settings.SytaliaExtendedLogsActive + ")"; }
        }

        public string CallInfo
        {
            get { return "CallInfo(" + Settings.ShowCallNetStat + ")"; }
        }
    
        public bool AddressbookSyncInProgress
        {
            get { return _chatService.AddressbookSyncInProgress; }
        }

        /// <summary>
        /// Escaped letters are literal in the TimeSpan format, so 1 day 2 hours 3 minutes 4 seconds
        /// reads "1d 2h 3m 4s"; hours and minutes get no leading zero.
        /// </summary>
        public string AddressbookSyncDuration
        {
            get { return _chatService.AddressbookSyncDuration.ToString("d\\d\\ h\\h\\ m\\m\\ s\\s"); }
        }

        /// <summary>
        /// Same format as AddressbookSyncDuration.
        /// </summary>
        public string AddressbookGetRecordsDuration
        {
            get { return _chatService.AddressbookGetRecordsDuration.ToString("d\\d\\ h\\h\\ m\\m\\ s\\s"); }
        }

        public bool AddressbookSyncNormalizeFinished
        {
            get { return _chatService.AddressbookSyncNormalizeFinished; }
        }
        public string AddressbookSyncNormalizeDuration
        {
            // Same format as AddressbookSyncDuration.
            get { return _chatService.AddressbookSyncNormalizeDuration.ToString("d\\d\\ h\\h\\ m\\m\\ s\\s"); }
        }

        public int AddressbookNumberOfRecords
        {
            get { return _chatService.AddressbookNumberOfRecords; }
        }

        public int AddressbookNumberOfHashes
        {
            get { return _chatService.AddressbookNumberOfHashes; }
        }

        public int AddressbookLastuploadedNumberOfHashes
        {
            get { return _chatService.AddressbookLastuploadedNumberOfHashes; }
        }

        public int AddressbookLastuploadedCurrentBatch
        {
            get { return _chatService.AddressbookLastuploadedCurrentBatch; }
        }

        public int AddressbookLastuploadedTotalBatches
        {
            get { return _chatService.AddressbookLastuploadedTotalBatches; }
        }

        public string CTQData
        {
            get { return CTQ.GetCTQDisplay(); }
        }

        MvxCommand _refreshStatistics;
        public ICommand RefreshStatisticsCommand
        {
            get
            {
                // Raises change for each property named here so bindings call those getters again;
                // only these properties are re-read.
                _refreshStatistics = _refreshStatistics ?? new MvxCommand(() =>
                {
                    RaisePropertyChanged(() => RexServiceStatistics);
                    RaisePropertyChanged(() => ContactStatistics);
                    RaisePropertyChanged(() => GroupStatistics);
                    RaisePropertyChanged(() => DSUnreadStatistics);
                    RaisePropertyChanged(() => TVMUnreadStatistics);
                    RaisePropertyChanged(() => AddressbookSyncInProgress);
                    RaisePropertyChanged(() => AddressbookSyncDuration);
                    RaisePropertyChanged(() => AddressbookGetRecordsDuration);
                    RaisePropertyChanged(() => AddressbookSyncNormalizeDuration);
                    RaisePropertyChanged(() => LastAddressbookSync);
                    RaisePropertyChanged(() => AddressbookNumberOfRecords);
                    RaisePropertyChanged(() => AddressbookNumberOfHashes);
                    RaisePropertyChanged(() => AddressbookLastuploadedNumberOfHashes);
                    RaisePropertyChanged(() => CTQData);
                });
                return _refreshStatistics;
            }
        }

        public string ServerAddress
        {
            get { return _settingsService.ServerAddress; }
        }

        private IEnumerable<Message> _messages;
        public IEnumerable<Message> Messages
        {
            get { return _messages; }
            set
            {
                _messages = value;
                RaisePropertyChanged(() => Messages);
            }
        }

		MvxCommand _cleanUserTablesCommand;
		public ICommand CleanUserTablesCommand
		{
			get
			{
                // Can execute only while no cleaning runs; the CleaningUserTables setter raises
                // CanExecuteChanged when that state changes.
                _cleanUserTablesCommand = _cleanUserTablesCommand ?? new MvxCommand(DoCleanUserTablesCommand, 
                    () => { return !CleaningUserTables; });

				return _cleanUserTablesCommand;
			}
		}

		MvxCommand _enableClosedNetCommand;
		public ICommand EnableClosedNetCommand
		{
			get
			{
				return _enableClosedNetCommand = _enableClosedNetCommand ?? new MvxCommand(DoEnableClosedNetCommnad);
			}
		}

		MvxCommand _toggleSytaLiaLogsCommand;
		public ICommand ToggleSytaLiaLogsCommand
		{
			get
			{
				return _toggleSytaLiaLogsCommand = _toggleSytaLiaLogsCommand ?? new MvxCommand(DoToggleSytaLiaLogsCommand);
			}
		}

		MvxCommand _toggleCallInfoCommand;
		public ICommand ToggleCallInfoCommand
		{
			get
			{
				return _toggleCallInfoCommand = _toggleCallInfoCommand ?? new MvxCommand(DoToggleCallInfoCommand);
			}
		}

		MvxCommand _crashCommand;
		public ICommand CrashCommand
		{
			get
			{
				return _crashCommand = _crashCommand ?? new MvxCommand(DoCrashCommand);
			}
		}

		bool _cleaningUserTables;
		public bool CleaningUserTables
		{
			get { return _cleaningUserTables; }
			set
			{
				_cleaningUserTables = value;
				RaisePropertyChanged(() => CleaningUserTables);
				// The command exists only after CleanUserTablesCommand has been read once, so the
				// notification is skipped before that.
				if (_cleanUserTablesCommand != null)
				{
					_cleanUserTablesCommand.RaiseCanExecuteChanged();
				}
			}
		}

        #endregion

        #region UICalls
				
		/// <summary>
		/// Busy is published before the flag is set. The finally block always publishes BusyDone,
		/// clears the flag and announces ThreadsChanged, even if cleaning throws. Start runs again
		/// only after a successful clean.
		/// </summary>
		private async void DoCleanUserTablesCommand()
		{
			try
			{
				_messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.Busy,  "DoCleanUserTablesCommand") { FreeText = "cleaning..." });
				CleaningUserTables = true;
                await _dataService.CleanAllTablesAsync();
				Start();
			}
			finally
			{
				_messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "DoCleanUserTablesCommand") { FreeText = "Sync local address book finished" });
				CleaningUserTables = false;
				_messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.ThreadsChanged));
			}
		}

		/// <summary>
		/// Publishes the same fixed values on every run; nothing here reads the current
		/// organization settings.
		/// </summary>
		private void DoEnableClosedNetCommnad()
		{
	   		_messenger.Publish(new OrganizationSettingsMessage(
					this,
					5, // min hours user can set contact identity verification interval to
					5, // min hours user can set portfolio identity verification interval to
					30, // min seconds user can set clear message view timeout interval to
					30, // min seconds user can set thread timeout (flag) to
					false, // yes/no user can set clear message to never clear (must be set to "yes" be able to set the following "yes" booleans)
					false, // yes/no user can set message view timeout to disable
					false, // yes/no user can set thread timeout (flag) to disable
					false, // yes/no user can verify contact identity manually (balloon animation and notification)
					true, // yes/no user can verify portfolio identity manually (balloon animation and notification)
					true, // yes/no user is automatically trusted contacts'/portfolios' message identities on message view
					false, // yes/no user will get a notification when portfolio identity needs verification
					true, // yes/no user can add contacts/group members by using the phonenumber hash from the local addressbook if given permission
					false, // yes/no user is allowed to call open contacts/group members
					false)); // yes/no user is allowed to chat with open contacts/group members
		}


        /// <summary>
        /// Flips the flag, refreshes the label and shows a dialog naming the new state; the dialog
        /// call is not awaited.
        /// </summary>
        private void DoToggleSytaLiaLogsCommand()
        {
            Settings.SytaliaExtendedLogsActive = !Settings.SytaliaExtendedLogsActive;
			// The name passed must match the SytaLiaLogs property for the label to refresh.
			RaiseChanges("SytaLiaLogs");
            Mvx.Resolve<IDialogService>().Show(Settings.SytaliaExtendedLogsActive ? LocalizedResources.SytaLia_Logs_On : LocalizedResources.SytaLia_Logs_Off, "Information");
        }

        /// <summary>
        /// Flips the flag and refreshes the CallInfo label, for example from "CallInfo(False)" to
        /// "CallInfo(True)"; no dialog is shown.
        /// </summary>
        private void DoToggleCallInfoCommand()
        {
            Settings.ShowCallNetStat = !Settings.ShowCallNetStat;
			RaiseChanges("CallInfo");
        }

        /// <summary>
        /// Always throws when executed; nothing in this class catches it.
        /// </summary>
        private void DoCrashCommand()
        {
            throw new TestException("This is test, manual caused exception");
        }

        #endregion
    }

    /// <summary>
    /// Thrown by DoCrashCommand; it adds nothing beyond the message.
    /// </summary>
    public class TestException : System.Exception
    {
        public TestException(string message) : base(message) { }
    }
}
