/*
 * Drives the conversation screen for one group. It holds the group and its message collection,
 * marks the group read, and offers commands for confirmations, conference calls, attachments and
 * fetching older messages. Init records the group id and name and may trim the back stack. Start
 * makes the next NeedsRefresh a no-op, and an OnActivated with _wasJustStarted set loads the group
 * and marks it read on a background task. Messenger subscriptions mark incoming messages for this
 * group as read, copy unread counts, and reload the group when other view models report it
 * changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Model;
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Messages;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.Plugins.File;
using Chat.Core.Interfaces;
using Chat.Core.Services;
using Chat.Core.Hints;
using System.Threading;
using System.Windows.Input;

namespace Chat.Core.ViewModels
{
    public class NotificationsViewModel : BaseViewModel
    {
        readonly IChatService _chatService;
        readonly IStoreService _storeService;
        IMvxFileStore _fileStore;
        readonly IAuthenticationService _authenticationService;
        /// <summary>
        /// Set in the finally block of the background initialization, so it ends up signalled
        /// whether that work succeeded, failed or was cancelled.
        /// </summary>
        readonly ManualResetEvent _mreInitialized = new ManualResetEvent(false);
        MvxSubscriptionToken _messageReceivedMessageToken;
        MvxSubscriptionToken _unreadChangedToken;
        /// <summary>
        /// True from Start until the first NeedsRefresh, which it turns into a no-op instead of a
        /// reload.
        /// </summary>
        bool _justInitiatedSkipNavigationRefresh;
        /// <summary>
        /// True between OnActivated and OnDeactivated. RunOpenFile checks it before opening a file.
        /// </summary>
        bool _viewIsActive;
        CTQContext ctq;
        /// <summary>
        /// Static, so it is shared by every instance. Each background start cancels whatever start
        /// ran before it, in this instance or any other.
        /// </summary>
        static CancellationTokenSource _startCancellationTokenSource;

        public NotificationsViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService, IChatService chatService, IStoreService storeService, IAuthenticationService authenticationService) : base(messenger, dataService, settings, deviceService)
        {
            _chatService = chatService;
            _storeService = storeService;
            _authenticationService = authenticationService;

            // The tokens are kept in fields because the MvvmCross messenger subscribes weakly by
            // default and drops a subscription once its token is collected. Both handlers are
            // delivered on the main thread.
            _messageReceivedMessageToken = _messenger.SubscribeOnMainThread<MessageReceivedMessage>(OnMessageReceivedMessage);
            _unreadChangedToken = _messenger.SubscribeOnMainThread<UnreadCountChangedMessage>(OnUnreadCountChanged);
        }

        int _groupId;
        string _initialGroupName;
        public void Init(int groupid, string groupname, WhatToClearOnBackStack clearBack, int ctqContextId)
        {
            Mvx.TaggedTrace("[NVM]", "[PushPath] {0} Init group: {1}.'{2}', push in progress: {3}", GetType(), groupid, groupname, Mvx.Resolve<IActivationService>().PushInProgress);
            _groupId = groupid;
            _initialGroupName = groupname;

            // Looks up the context passed through navigation. The background task ends it with
            // CTQ.End once initialization finishes.
            ctq = CTQ.GetContext(ctqContextId);

            // Previous removes one back-stack entry and FromGroupInfo removes three. Any other
            // value leaves the back stack as it is.
            switch (clearBack)
            {
            case WhatToClearOnBackStack.Previous:
                ChangePresentation(new RemoveBackEntryPresentationHint());
                break;

            case WhatToClearOnBackStack.FromGroupInfo:
                ChangePresentation(new RemoveNBackEntriesPresentationHint(3));
                break;
            }

            ctq = CTQ.GetContext(ctqContextId);
        }

        public override void Start()
        {
            Mvx.TaggedTrace("[NVM]", "[PushPath] {0} Start group: {1}.'{2}', push in progress: {3}", GetType(), _groupId, _initialGroupName, Mvx.Resolve<IActivationService>().PushInProgress);
            base.Start();

            // Clears the push flag that Init only traced, and forgets the last known thread,
            // before this screen is shown.
            Mvx.Resolve<IActivationService>().PushInProgress = false;

            Settings.LastKnownThread = null;

            // Makes the NeedsRefresh that follows start only clear this flag, without reloading
            // the group.
            _justInitiatedSkipNavigationRefresh = true;
        }

        public override void OnActivated()
        {
            base.OnActivated();

            _viewIsActive = true;
            Mvx.TaggedTrace("[NVM]", "{0}.OnActivated: CurrentThreadGroupId {1}, _groupId {2}", GetType().ToString(), Settings.CurrentThreadGroupId, _groupId);
            // While the screen is visible, both Settings and AuthenticationService record this
            // group as the current thread. OnDeactivated clears the Settings value.
            Settings.CurrentThreadGroupId = _groupId;
            AuthenticationService.SaveCurrentThreadGroupId = _groupId;

            // The flag is cleared first, so the background initialization runs once per start and
            // not on every later activation.
            if (_wasJustStarted)
            {
                _wasJustStarted = false;
                StartInitRequiredDataOnBackground();
            }
        }

        public override void OnDeactivated()
        {

            Mvx.TaggedTrace("[NVM]", "{0}.OnDeactivated: group {1}, SaveCurrentThreadGroupId {2}",GetType().ToString(), _groupId, AuthenticationService.SaveCurrentThreadGroupId);
            _viewIsActive = false;

            // A saved value of -1 is left untouched. Any other value is overwritten with this
            // group's id before the Settings value is cleared.
            if (AuthenticationService.SaveCurrentThreadGroupId != -1)
            {
                AuthenticationService.SaveCurrentThreadGroupId = _groupId;
            }

            Settings.CurrentThreadGroupId = null;

            base.OnDeactivated();
        }

        void StartInitRequiredDataOnBackground()
        {
            // When the group is already cached, it is shown at once, its messages start loading
            // and the push-activation event is released without waiting for the background task.
            Group currentGroup = _storeService.GetCachedGroup(_groupId);
            if (currentGroup != null)
            {
                Group = currentGroup;
                Group.StartMessagesLoad();

                _authenticationService.MreWaitPushActivation.Set();
            }

            // Cancelling the previous source stops that start's pending
            // SetGroupReadAndUpdateDatabaseAsync, whose cancellation is caught silently below.
            if (_startCancellationTokenSource != null)
            {
                _startCancellationTokenSource.Cancel();
            }
            _startCancellationTokenSource = new CancellationTokenSource();
            // Passing the token to Task.Run means that if it is cancelled before the delegate
            // starts, the delegate, including its finally block, does not run at all.
            Task.Run(async () =>
            {
                var clt = _startCancellationTokenSource.Token;
                Group taskGroup = currentGroup;

                try
                {
                    // we dont have cached group (from a previous login), get it now
                    if (taskGroup == null)
                    {
                        // The group is fetched synchronously on the background thread. On the main
                        // thread it is assigned only if Group is still null, and messages start
                        // loading only if the group is not already active.
                        taskGroup = _storeService.GetGroup(_groupId);
                        InvokeOnMainThread(() =>
                        {
                            if (Group == null)
                            {
                                Group = taskGroup;
                            }

                            if (Group != null && !Group.IsActive)
                            {
                                Group.StartMessagesLoad();
                            }
                        });
                    }

                    // Marks the group read and updates the database. A cancelled token surfaces
                    // here as OperationCanceledException.
                    await _chatService.SetGroupReadAndUpdateDatabaseAsync(_groupId, clt);

                    // This view model is the sender, so its own OnViewModelMessageReceived ignores
                    // the message, while other view models for the same group reload using
                    // taskGroup.
                    _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupChanged, _groupId, taskGroup));
                }
                catch (System.Exception ex)
                {
                    // Cancellation is expected when a newer start replaces this one, so only other
                    // failures are traced. All exceptions are swallowed.
                    if (!(ex is OperationCanceledException))
                    {
                        Mvx.TaggedTrace("[NVM]", "InitRequiredDataOnBackground failed with '{0}'", ex);
                    }
                }
                finally
                {
                    // Runs on success, failure and cancellation alike, so anything waiting on
                    // these events is released and the CTQ context is always ended.
                    _authenticationService.MreWaitPushActivation.Set();

                    _mreInitialized.Set();
                    Mvx.TaggedTrace("[NVM]", "initialization completed for group = {0}", _groupId);
                    Mvx.TaggedTrace("[NVM]", "initialization completed ctq = {0}", ctq);
                    CTQ.End(ctq, "StartInitRequiredDataOnBackground");
                }
            }, _startCancellationTokenSource.Token);
        }

        public MessageCollection<Message> Messages
        {
            get
            {
                // Null until a group has been assigned. After that it is the group's own
                // collection, not a copy.
                return Group == null ? null : Group.Messages;
            }
        }

        private Group _group;

        public Group Group
        {
            get { return _group; }
            set
            {
                // The group is recorded as LastActiveGroup on every assignment, including null.
                Settings.LastActiveGroup = value;
                _group = value;

                if (_group != null)
                {
                    // Weakly relays the group's Name changes as GroupName changes, so the group
                    // does not keep this view model alive. Each non-null assignment adds another
                    // such subscription.
                    _group.WeakSubscribe((s, e) =>
                    {
                        if (e.PropertyName == "Name")
                        {
                            RaisePropertyChanged("GroupName");
                        }
                    });
                }
                RaisePropertyChanged<Group>(() => Group);
                RaisePropertyChanged<string>(() => GroupName);
                RaisePropertyChanged<MessageCollection<Message>>(() => Messages);
            }
        }

        /// <summary>
        /// True until a group has been assigned. Both messenger handlers use it to tell an unloaded
        /// screen from a loaded one.
        /// </summary>
        public bool BeingCreated
        {
            get { return _group == null; }
        }

        public string GroupName
        {
            // Until a group is loaded, this shows the name passed to Init, and afterwards the
            // group's name. Neither case returns null: for example, a loaded group with a null
            // Name yields an empty string.
            get { return Group == null ? (_initialGroupName ?? string.Empty) : (Group.Name ?? string.Empty); }
			set {
				// Only the initial name changes, so a value set here is shown only while Group is
				// null.
				_initialGroupName = value;
				RaisePropertyChanged<string>(() => GroupName);
			}
        }

        int _unreadThreadsCount;
        public int UnreadThreadsCount
        {
            get { return _unreadThreadsCount; }
            set
            {
                // Setting the same count again returns without raising a change notification.
                if (_unreadThreadsCount == value)
                {
                    return;
                }

                _unreadThreadsCount = value;
                RaisePropertyChanged(() => UnreadThreadsCount);
            }
        }


        MvxCommand _showUnsupportedMessage;
        public ICommand ShowUnsupportedMessage
        {
            get
            {
                // Commands are created on first access and then reused, so each binding receives
                // the same instance.
                _showUnsupportedMessage = _showUnsupportedMessage ?? new MvxCommand(DoShowUnsupportedMessage);
                return _showUnsupportedMessage;
            }
        }

        MvxCommand<Message> _sendConfirmation;
        public ICommand SendConfirmation
        {
            get
            {
                _sendConfirmation = _sendConfirmation ?? new MvxCommand<Message>(DoSendConfirmation);
                return _sendConfirmation;
            }
        }

        MvxCommand<PollingConfirmation> _sendPollingConfirmation;
        public ICommand SendPollingConfirmation
        {
            get
            {
                _sendPollingConfirmation = _sendPollingConfirmation ?? new MvxCommand<PollingConfirmation>(DoSendPollingConfirmation);
                return _sendPollingConfirmation;
            }
        }

        MvxCommand<Message> _callConference;
        public ICommand CallConference
        {
            get
            {
                _callConference = _callConference ?? new MvxCommand<Message>(DoCallConference);
                return _callConference;
            }
        }

        MvxCommand<AttachmentData> _showFileCommand;
        public ICommand ShowFile
        {
            get
            {
                _showFileCommand = _showFileCommand ?? new MvxCommand<AttachmentData>((attachment) => DoShowFileCommand(attachment));
                return _showFileCommand;
            }
        }

        MvxCommand<AttachmentData> _showImageCommand;
        public ICommand ShowImage
        {
            get
            {
                _showImageCommand = _showImageCommand ?? new MvxCommand<AttachmentData>(DoShowImageCommand);
                return _showImageCommand;
            }
        }

        MvxCommand<AttachmentData> _showPdfCommand;
        public ICommand ShowPdf
        {
            get
            {
                _showPdfCommand = _showPdfCommand ?? new MvxCommand<AttachmentData>(DoShowPdfCommand);
                return _showPdfCommand;
            }
        }

        MvxCommand _fetchPreviousMessagesCommand;
        public ICommand FetchPreviousMessagesCommand
        {
            get
            {
                _fetchPreviousMessagesCommand = _fetchPreviousMessagesCommand ?? new MvxCommand(DoFetchPreviousMessagesCommand);
                return _fetchPreviousMessagesCommand;
            }
        }

        void DoSendConfirmation(Message msg)
        {
            // The in-progress flag makes repeated taps send one confirmation. It is not reset
            // here. The -1 sent below takes the place of the poll option that
            // DoSendPollingConfirmation passes.
            if (msg.ConfirmationInProgress)
            {
                return;
            }
            msg.ConfirmationInProgress = true;
            _chatService.ConfirmNotification(msg.Id, -1);
        }

        void DoSendPollingConfirmation(PollingConfirmation pol)
        {
            if (pol.Message.ConfirmationInProgress)
            {
                return;
            }
            pol.Message.ConfirmationInProgress = true;
            _chatService.ConfirmNotification(pol.Message.Id, pol.PollingOption);
        }

        void DoCallConference(Message msg)
        {
            // The confirmation is sent first when required, subject to the same in-progress guard,
            // and then the call or the fallback dialog follows either way.
            if (msg.NotificationRequiresConfirmation)
            {
                DoSendConfirmation(msg);
            }

            if (_deviceService.SupportsPhoneCall)
            {
                _deviceService.InitiateCall(msg.Notification.conference.telephone_number, msg.Notification.conference.access_code); 
            }
            else
            {
                Mvx.Resolve<IDialogService>().Show("Your device does not support phone calls.", "Conference Call");
            }
        }

        void DoShowUnsupportedMessage()
        {
            // The confirm dialog is awaited on a background task, so the command returns at once.
            // The update URL is built by formatting a constant with the device's platform.
            Task.Run(async () =>
            {
                var message = String.Format("Looks like you are using an old version of {0}. Please update the app in order to view this message.\nClick OK to upgrade.", "WelreVo");
                var dialogService = Mvx.Resolve<IDialogService>();
                var result = await dialogService.Confirm(message, "Cannot open this message");
                if (result)
                {
                    string appUpdateUrl = StringHelper.FormatEx(ChatConstants.HipaaChatUpdateUrl, _deviceService.GetPlatform());
                    _deviceService.LaunchUrl(appUpdateUrl);
                }
            });
        }

        private void DoShowImageCommand(AttachmentData attachment)
        {
            // The attachment URL is passed as the path navigation parameter. DoShowPdfCommand does
            // the same for PdfViewModel.
            ShowViewModel<ImageViewModel>(new { path = attachment.Url });
        }

        private void DoShowPdfCommand(AttachmentData attachment)
        {
            ShowViewModel<PdfViewModel>(new { path = attachment.Url });
        }

        private void DoShowFileCommand(AttachmentData attachment)
        {
            // The handler is attached before the Url check. If a URL is already present, it is
            // detached and the file opens now; otherwise FileDownloaded detaches it and opens the
            // downloaded path when the event fires.
            attachment.OnFileDownloaded += FileDownloaded;
            if (attachment.Url != null) {
                attachment.OnFileDownloaded -= FileDownloaded;
                RunOpenFile(attachment.Url);
            }
        }

        private void RunOpenFile(string path)
        {
            // to prevent odd "please wait" dialogs when not in the right viewmodel
            if (_viewIsActive)
            {
                // NativePath turns the store-relative path into a platform path before the device
                // opens it. When the view is inactive, nothing is opened.
                _deviceService.OpenFile(FileStore.NativePath(path));
            }
        }

        void FileDownloaded(object sender, FileDownloadedEventArgs e)
        {
            (sender as AttachmentData).OnFileDownloaded -= FileDownloaded;
            RunOpenFile(e.Path);
        }

        private void DoFetchPreviousMessagesCommand()
        {
            Group.StartPreviousMessagesFetch();
        }

        async void OnMessageReceivedMessage(MessageReceivedMessage mrm)
        {
            // Incoming messages are ignored while no group is loaded or the view is not active.
            if (BeingCreated || (!IsActive))
            {
                return;
            }

            // if this notification is about our group and is a chat notification, make it read immediatelly
            if (mrm.Message.GroupId == _groupId && mrm.Message.IsUserMessage && Group.ReadAt <= mrm.Message.SentAt)
            {
                // mark it as read on the backend
                await _chatService.SendGroupReadAsync(_groupId, mrm.Message.SentAt).ConfigureAwait(false);
                // No group data is attached, so other view models for this group reload it from
                // the store. This instance ignores its own message.
                _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupChanged, _groupId));
            }
        }

        /// <summary>
        /// The guard returns only when a group is loaded and the view is inactive. For example,
        /// while BeingCreated is true the count is copied even if the view is inactive.
        /// </summary>
        void OnUnreadCountChanged(UnreadCountChangedMessage msg)
        {
            // when the app is started and this method is called, the viemwodel was still in an inconsistent state (Group is null while beingcreated == false)
            if (!BeingCreated && (!IsActive))
            {
                return;
            }

            UnreadThreadsCount = msg.UnreadThreadsCount;
        }

        /// <summary>
        /// When no data is passed, the group is read from the store. The result is assigned even
        /// when null, and extra notifications, including the group's own properties, are raised
        /// only for a non-null group.
        /// </summary>
        async void RefreshViewModelData(int groupId, Group newData = null)
        {
            if (newData == null)
            {
                newData = await _storeService.GetGroupAsync(groupId);
            }
            Group = newData;

            // if this thread still does not exist in backend data, it shows the contact's specialities events
            // so it should show the group until he sends a message and is added into this thread/group
            if (Group != null)
            {
                RaisePropertyChanged(() => Group);
                RaisePropertyChanged(() => GroupName);
                RaisePropertyChanged("Url");
                Group.RaiseAllPropertiesChanged();
            }
        }

        protected override void OnViewModelMessageReceived(ViewModelMessage msg)
        {
            Mvx.TaggedTrace("[NVM]", "OnViewModelMessageReceived: '{0}' on group {1} [object: {2}]", msg.MessageType, _groupId, GetHashCode());

            base.OnViewModelMessageReceived(msg);

            // don't react to own messages
            if (msg.Sender != this && msg.MessageType == ViewModelMessageType.GroupChanged && _groupId == msg.GroupId)
            {
                // refresh our data
                RefreshViewModelData(msg.GroupId, msg.NewGroupData);
            }
        }

        /// <summary>
        /// The first call after Start only consumes the skip flag. Every later call reloads the
        /// group from the store.
        /// </summary>
        public override void NeedsRefresh()
        {
            base.NeedsRefresh();

            if (_justInitiatedSkipNavigationRefresh)
            {
                _justInitiatedSkipNavigationRefresh = false;
                return;
            }

            RefreshViewModelData(_groupId);
        }

        public async Task RefreshGroupData()
        {
            // Records a stage on the context taken in Init, so Init must have run first.
            ctq.AddCTQStage(string.Empty, "RefreshGroupData");
            var groupData = await _storeService.GetGroupAsync(_groupId);
            if (groupData == null)
            {
                // group was deleted - go back
                ChangePresentation(new RemoveBackEntryPresentationHint());
                Close(this);
                return;
            }

            // An existing group is replaced only when the stored name differs. When Group is still
            // null, nothing is assigned here.
            if (Group != null && groupData.Name != Group.Name)
            {
                Group = groupData;
            }
        }

        IMvxFileStore FileStore
        {
            // Resolved on first use and then cached for later RunOpenFile calls.
            get { return _fileStore ?? (_fileStore = Cirrious.CrossCore.Mvx.Resolve<IMvxFileStore>()); }
        }
    }
}
