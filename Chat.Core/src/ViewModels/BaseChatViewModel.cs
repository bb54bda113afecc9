/*
 * Drives the chat screen for one group: it loads the group from a cache and then from the server,
 * sends text, media and typing signals, and shows incoming typing indicators and seen receipts. It
 * also opens related screens. Navigation calls Init, then Start, then OnActivated, and the first
 * activation hands off to StartInitRequiredDataOnBackground. That method runs
 * InitRequiredDataOnBackground on a pool thread and moves Group assignments back to the main
 * thread. The messenger handlers registered in the constructor all use the _beingCreated, IsActive
 * and _wentToGroupInfoView flags to decide whether to react, and Group is the state that Messages,
 * GroupName, commands and receipt lookups read.
 */
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Messages;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Chat.Core.Services;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Linq;
using Chat.Core.Hints;
using System.Threading;
using Newtonsoft.Json;
using Chat.Core.Resources;
using System.Windows.Input;
using System.Threading.Tasks;
using Cirrious.CrossCore.WeakSubscription;

namespace Chat.Core.ViewModels
{
    /// <summary>
    /// This view model is a helper for chatting. It handles appending of ChatLines to the conversation
    /// aswell as messaging with the outside world.
    /// Every platform's actual ViewModel should inherit from this one and implement all the missing
    /// pieces, and configuring of notifications
    /// </summary>
    public class BaseChatViewModel : BaseViewModel
    {
        private readonly IMvxPictureChooserTaskImproved _pictureChooserTask;
        private readonly IVersioningService _versioningService;
        private readonly IChatService _chatService;
        private readonly IStoreService _storeService;
        private readonly ISeenReceiptsService _receiptsService;
        private readonly IAuthenticationService _authenticationService;
        /// <summary>
        /// Resolved on first use through the FileStore property rather than injected.
        /// </summary>
        private IMvxFileStore _fileStore;
        /// <summary>
        /// Resolved on first use through the SenderService property, which OnMediaReceived uses to
        /// queue media uploads.
        /// </summary>
        private ISenderService _senderService;
        /// <summary>
        /// Stores the injected services and subscribes to messenger traffic. The typing throttle
        /// timestamp starts at construction time, so DoTypingIndicatorCommand sends nothing during
        /// the first five seconds after the view model is built.
        /// </summary>
        public BaseChatViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, 
                                 IMvxPictureChooserTaskImproved pictureChooser, IDeviceService deviceService, 
                                 IVersioningService versioningService, IChatService chatService,
                                 ISeenReceiptsService receiptsService, IStoreService storeService,IAuthenticationService authenticationService)
            : base(messenger, dataService, settings, deviceService)
        {          
            _pictureChooserTask = pictureChooser;
            _versioningService = versioningService;
            _chatService = chatService;
            _receiptsService = receiptsService;
            _storeService = storeService;
            _authenticationService = authenticationService;
            TypingIndicator = false;
            _typingIndicatorTimer = null;
            _lastIndicatorSent = DateTime.Now;

            // These subscriptions deliver on the main thread, so their handlers may touch Messages
            // and bound properties directly. The returned tokens are kept in fields because the
            // MvvmCross messenger holds subscriptions weakly and drops them once the token is
            // collected.
            _messageReceivedMessageToken = _messenger.SubscribeOnMainThread<MessageReceivedMessage>(OnMessageReceivedMessage);
            _messageTypingIndicatorMessage = _messenger.SubscribeOnMainThread<TypingIndicatorMessage>(OnTypingIndicatorMessage);
            _unreadChangedToken = _messenger.SubscribeOnMainThread<UnreadCountChangedMessage>(OnUnreadCountChanged);
            _seenReceiptMessageToken = _messenger.SubscribeOnMainThread<SeenReceiptMessage>(OnSeenReceiptMessage);
            // Permission results arrive on a pool thread, and OnPermissionRequestMessage only
            // calls services without touching bound properties.
            _messagePermissionRequestMessageToken = _messenger.SubscribeOnThreadPoolThread<PermissionRequestMessage>(OnPermissionRequestMessage);
        }

        /// <summary>
        /// Receives the navigation parameters. No group data is loaded here: it stores only the
        /// ids, the name GroupName shows until Group is set, and the call to place after creation,
        /// then trims the back stack according to how the user arrived.
        /// </summary>
        public void Init(int groupid, int recipientid, string groupname, WhatToClearOnBackStack clearBack, int ctqContextId, GroupCreateExecuteOperation groupCreateExecuteOperation)
        {
            Mvx.TaggedTrace("[BCVM]", "[PushPath] {0} Init group: {1}.'{2}', push in progress: {3}", this.GetType(), groupid, groupname, Mvx.Resolve<IActivationService>().PushInProgress);
            _groupId = groupid;
            _recipientId = recipientid;
            _initialGroupName = groupname;
            _groupCreateExecuteOperation = groupCreateExecuteOperation;

            _ctqContext = CTQ.GetContext(ctqContextId);
            // Previous and FromDirectoryProfile drop one back entry, FromEscalation drops two and
            // FromGroupInfo drops three. Any other value, such as None, leaves the back stack
            // untouched.
            switch (clearBack)
            {
                case WhatToClearOnBackStack.Previous:
                case WhatToClearOnBackStack.FromDirectoryProfile:
                    ChangePresentation(new RemoveBackEntryPresentationHint());
                    break;
                case WhatToClearOnBackStack.FromEscalation:
                    ChangePresentation(new RemoveNBackEntriesPresentationHint(2));
                    break;
                case WhatToClearOnBackStack.FromGroupInfo:
                    ChangePresentation(new RemoveNBackEntriesPresentationHint(3));
                    break;
            }
            _ctqContext = CTQ.GetContext(ctqContextId);
        }

        /// <summary>
        /// Static, so it is shared by every instance: a new background initialization in any chat
        /// view model cancels one still pending for another.
        /// </summary>
        static CancellationTokenSource _startCancellationTokenSource;
        /// <summary>
        /// Marks the view model as being created, so messenger handlers accept events before the
        /// first activation. It then clears the push-in-progress flag and the last known thread,
        /// and asks for push permission when the platform supports push and the user has not yet
        /// accepted it.
        /// </summary>
        public override void Start()
        {
            Mvx.TaggedTrace("[BCVM]", "[PushPath] {0} Start group: {1}.'{2}', push in progress: {3}", this.GetType(), _groupId, _initialGroupName, Mvx.Resolve<IActivationService>().PushInProgress);
            _beingCreated = true;
            base.Start();
            Mvx.Resolve<IActivationService>().PushInProgress = false;
            Settings.LastKnownThread = null;

            if (_versioningService.IsPushPlatformSupported() && !_versioningService.WerePushNotificationsAccepted())
            {
                ShowViewModel<PermissionRequestViewModel>(new
                {
                    title = @"Allow Push Notifications",
                    subTitle = @"So you will know when someone texts you.",
                    yesLabel = "OK",
                    noLabel = "Not Now",
                    remarks = "You will NEVER get spam. Just messages from your colleagues."
                });
            }

            // The first NeedsRefresh after starting returns early, because the activation that
            // follows already loads the group.
            _justInitiatedSkipNavigationRefresh = true;
        }

        /// <summary>
        /// Records this group as the current thread in settings and in the authentication service.
        /// It then either finishes a return from the group info screen, starts full initialization,
        /// or only marks the group read again on a pool thread.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            _beingCreated = false;
            Mvx.TaggedTrace("[BCVM]", "{0}.OnActivated: CurrentThreadGroupId {1}, _groupId {2}", this.GetType().ToString(), Settings.CurrentThreadGroupId, _groupId);
            Settings.CurrentThreadGroupId = _groupId;
            AuthenticationService.SaveCurrentThreadGroupId = _groupId;
            //when the details screen gets rendered async, OnActivated may be late (incorrectly)
            //don't want to reload the group contents when returning from landing on group details screen
            if (_wentToGroupInfoView)
            {
                // The flag is cleared here so later activations take the normal path again.
                _wentToGroupInfoView = false;
                RaisePropertyChanged("Group");
                return;
            }

            //Activate OutlookComposer
            Mvx.Resolve<IComposeEmailService>().CheckIfOutlookInstalled();
            // Only the activation flagged by _wasJustStarted runs full initialization. Other
            // activations skip the cache and store lookups and only call
            // SetGroupReadAndUpdateDatabaseAsync, discarding the group it returns.
            if (_wasJustStarted)
            {
                _wasJustStarted = false;
                StartInitRequiredDataOnBackground();
            }
            else
            {
                // Fire and forget with CancellationToken.None, so this call is not cancelled
                // together with the start token, and any exception stays inside the task.
                Task.Run(async () => {
                    await _chatService.SetGroupReadAndUpdateDatabaseAsync(_groupId, CancellationToken.None);
                });
            }
        }

        public override void OnDeactivated()
        {
            // Ends any typing indicator before leaving, then clears the current thread id so no
            // group is marked as open.
            Mvx.TaggedTrace("[BCVM]", "{0}.OnDeactivated: group {1}, SaveCurrentThreadGroupId {2}", this.GetType().ToString(), _groupId, AuthenticationService.SaveCurrentThreadGroupId);
            TypingIndicatorExpired();
            // A saved value of -1 is left untouched; any other value is overwritten with this
            // group's id.
            if (AuthenticationService.SaveCurrentThreadGroupId != -1)
            {
                AuthenticationService.SaveCurrentThreadGroupId = _groupId;
            }

            Settings.CurrentThreadGroupId = null;
            base.OnDeactivated();
        }

        /// <summary>
        /// Adds a passcode check on top of the base one only when activation comes from a pending
        /// chat for this same group.
        /// </summary>
        protected override bool CheckPasscodeDuringActivation()
        {
            bool shouldLockScreen = base.CheckPasscodeDuringActivation();

            var space = Mvx.Resolve<IActivationService>().PendingChatToActivate;
            // No pending chat maps to 0. With _groupId 42, a null PendingChatToActivate skips the
            // extra check, while a value of 42 asks the passcode provider.
            int groupToLoad = (space ?? 0);
            Mvx.TaggedTrace("[BVM]", "{0}.CheckPasscodeDuringActivation() groupToLoad:{1} myGroup:{2}", this.GetType(), groupToLoad, _groupId);

            if (!shouldLockScreen && groupToLoad == _groupId)
            {
                shouldLockScreen = Mvx.Resolve<IPasscodeProvider>().ShouldLockScreen(this.GetType());
                if (shouldLockScreen)
                {
                    // Set only when the passcode provider, not the base check, decided to lock the
                    // screen.
                    PasscodePrivacyEnforced = true;
                }
            }

            return shouldLockScreen;
        }

        /// <summary>
        /// Call this method to start background processing for the group.
        /// Tries to load the group from the cache immediately, and makes the remaining calls to the server (sets group as read
        /// and, if necessary, creates the group) on a background request.
        /// Once completed, sets _mreInitialized.
        /// If an error occurs while the view model is still active, navigates back.
        /// </summary>
        private void StartInitRequiredDataOnBackground()
        {
            // Cancelling the previous source stops an initialization that is still pending before
            // the new one starts.
            if (_startCancellationTokenSource != null)
            {
                _startCancellationTokenSource.Cancel();
            }
            _startCancellationTokenSource = new CancellationTokenSource();

            // A cached group is shown and starts loading its messages at once.
            // MreWaitPushActivation is released early, so waiters do not wait for the server round
            // trip.
            Group cachedGroup = _storeService.GetCachedGroup(_groupId);
            if (cachedGroup != null)
            {
                Group = cachedGroup;
                Group.StartMessagesLoad();
                _authenticationService.MreWaitPushActivation.Set();
            }
            // Because the token is passed to Task.Run, the body may not run at all if a newer
            // start cancels it first, and then neither the events nor CTQ.End are reached.
            Task.Run(async () => {
                try
                {
                    await InitRequiredDataOnBackground(_startCancellationTokenSource.Token);
                    // A call requested at group creation starts only after initialization
                    // succeeds. The operation is then reset to None so later initializations do
                    // not place the call again.
                    if (_groupCreateExecuteOperation == GroupCreateExecuteOperation.AudioCall)
                    {
                        StartAudioCall.Execute(null);
                    }
                    else if (_groupCreateExecuteOperation == GroupCreateExecuteOperation.VideoCall)
                    {
                        StartVideoCall.Execute(null);
                    }
                    _groupCreateExecuteOperation = GroupCreateExecuteOperation.None;
                }
                catch (Exception e)
                {
                    // Cancellation comes from a newer start superseding this one, so it is not
                    // traced, but it still sets _initFailed.
                    if (! (e is OperationCanceledException))
                    {
                        Mvx.TaggedTrace("[BCVM]", "InitRequiredDataOnBackground failed with '{0}'", e);
                    }
                    _initFailed = true;
                }
                finally
                {
                    // A failure while the screen is active navigates back. Success, or a failure
                    // while the screen is inactive, releases both events and ends the CTQ
                    // scenario, so waiters are not left blocked.
                    if(_initFailed && IsActive)
                    {
                        NavigateBack.Execute(null);
                    }
                    else
                    {
                        _authenticationService.MreWaitPushActivation.Set();
                        _mreInitialized.Set();

                        Mvx.TaggedTrace("[BCVM]", "initialization completed for group = {0}", _groupId);
                        Mvx.TaggedTrace("[BCVM]", "initialization completed ctq = {0}", _ctqContext);
                        CTQ.End(_ctqContext, "StartInitRequiredDataOnBackground");
                    }
                }
            }, _startCancellationTokenSource.Token);
        }

        /// <summary>
        /// Do required per group data sync - find contact, update group from server and start message fetch
        /// Executed on a separate task for chat invoked through other means than notification
        /// </summary>
        public virtual async Task InitRequiredDataOnBackground(CancellationToken cancellationToken)
        {
            Stopwatch sw = new Stopwatch();
            // Prefers the group already set from the cache and falls back to the store. The result
            // may be null for a group not stored locally yet.
            Group currentGroup = Group ?? _storeService.GetGroup(_groupId);
            // An inactive local group is shown before the server call. Group is assigned only if
            // it is still null on the main thread, but StartMessagesLoad runs either way.
            if (currentGroup != null && !currentGroup.IsActive)
            {
                Group localGroup = currentGroup;
                InvokeOnMainThread(() => {
                    if (Group == null)
                    {
                        Group = localGroup;
                    }
                    Group.StartMessagesLoad();
                });
            }

            // Marks the group read on the server and gets its fresh data. The explicit
            // cancellation check then stops the merge and publish when a newer start cancelled
            // this one during the call.
            Group newData = await _chatService.SetGroupReadAndUpdateDatabaseAsync(_groupId, cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();

            // Without local data the server result becomes the group. Otherwise the existing
            // instance is updated in place, so the object Group already references receives the
            // new values.
            if (currentGroup == null)
            {
                currentGroup = newData;
                InvokeOnMainThread(() => {
                    if (Group == null)
                    {
                        Group = currentGroup; 
                    }
                    Group.StartMessagesLoad();
                });
            }
            else
            {
                currentGroup.Update(newData);
            }
            // The merged group is stored, and GroupChanged is published with this instance as
            // sender. OnViewModelMessageReceived of this same instance ignores that message, while
            // other listeners reload.
            _storeService.AddUpdateGroup(currentGroup);
            Mvx.TaggedTrace("[BCVM]", "SetGroupReadAndUpdateDatabase took {0}", sw.ElapsedMilliseconds);
            _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupChanged, _groupId, Group));

        }

        /// <summary>
        /// Every change, including the reset to empty after sending, notifies ChatLine and
        /// ChatLineIsNotEmpty and passes through the typing throttle.
        /// </summary>
        public string ChatLine
        {
            get => _chatLine;
            set
            {
                _chatLine = value;
                RaiseChanges("ChatLineIsNotEmpty;ChatLine");
                TypingIndicatorCommand.Execute(null);
            }
        }

        /// <summary>
        /// Whitespace-only text counts as empty, matching the check in DoSendChatLineCommand.
        /// </summary>
        public bool ChatLineIsNotEmpty
        {
            get => !string.IsNullOrWhiteSpace(_chatLine);
        }

        /// <summary>
        /// Null until a group is set, so code adding or removing the typing placeholder checks it
        /// first.
        /// </summary>
        public MessageCollection<Message> Messages => Group?.Messages;

        /// <summary>
        /// Assigning also records the group as the last active one in settings. It also
        /// re-evaluates SendChatLineCommand, whose CanExecute requires a non-null Group.
        /// </summary>
        public Group Group
        {
            get => _group;
            set
            {
                Settings.LastActiveGroup = value;
                _group = value;
                // Only Name changes on the group are forwarded, and they are forwarded as
                // GroupName.
                _group?.WeakSubscribe((s, e) => {
                    if (e.PropertyName == "Name")
                        RaisePropertyChanged("GroupName");
                });
                RaiseChanges("Group;GroupName;Messages");
                SendChatLineCommand.RaiseCanExecuteChanged();
            }
        }

        public string GroupName
        {
            // Before Group is set, an Init name of "Team" is shown. Once Group is set with a null
            // Name the result is an empty string, and the Init name no longer applies.
            get => Group == null ? (_initialGroupName ?? string.Empty) : Group.Name ?? string.Empty;
            set
            {
                // Visible only while Group is null, because the getter prefers Group.Name.
                _initialGroupName = value;
                RaisePropertyChanged("GroupName");
            }
        }

        public Contact Recipient
        {
            get => _recipient;
            set
            {
                _recipient = value;
                RaiseChanges("Recipient;Url;ChattingWith");
            }
        }

        public bool TypingIndicator
        {
            get => _typingIndicator;
            set
            {
                _typingIndicator = value;
                RaisePropertyChanged("TypingIndicator");
            }
        }

        public int UnreadThreadsCount
        {
            get => _unreadThreadsCount;
            set
            {
                // Skips the notification when the count is unchanged, since OnUnreadCountChanged
                // may deliver the same count again.
                if (_unreadThreadsCount == value)
                {
                    return;
                }
                _unreadThreadsCount = value;
                RaisePropertyChanged("UnreadThreadsCount");
            }
        }

        public string Padlock => "🔒";
        public string LockedGroupMsg => LocalizedResources.Group_Locked_Msg;

        /// <summary>
        /// Each command is created on first access and cached in its field, so bindings keep
        /// getting the same instance.
        /// </summary>
        public MvxCommand SendChatLineCommand => _sendChatLineCommand ?? 
            (_sendChatLineCommand = new MvxCommand(DoSendChatLineCommand, () => (Group != null)));

        public ICommand TypingIndicatorCommand => _typingIndicatorCommand ?? 
            (_typingIndicatorCommand = new MvxCommand(DoTypingIndicatorCommand));

        public ICommand GotoChatInfo => _gotoChatInfo ?? 
            (_gotoChatInfo = new MvxCommand<LastThread>(DoGotoChatInfoCommand));

        public ICommand GotoMessageInfo => _gotoMessageInfo ?? 
            (_gotoMessageInfo = new MvxCommand<Message>(DoGotoMessageInfoCommand));

        public ICommand FetchPreviousMessagesCommand => _fetchPreviousMessagesCommand ??
            (_fetchPreviousMessagesCommand = new MvxCommand(DoFetchPreviousMessagesCommand));

        public ICommand ChoosePicture
        {
            get => _choosePicture ?? (_choosePicture = new MvxCommand(DoChoosePicture));
        }

        public ICommand TakePicture
        {
            get => _takePicture ?? (_takePicture = new MvxCommand(DoTakePicture));
        }

        public ICommand TakeVideo
        {
            get => _takeVideo ?? (_takeVideo = new MvxCommand(DoTakeVideo));
        }

        public ICommand ShowImage
        {
            get => _showImageCommand ?? (_showImageCommand = new MvxCommand<Message>(DoShowImageCommand)); 
        }

        public ICommand ShowVideo
        {
            get => _showVideoCommand ?? (_showVideoCommand = new MvxCommand<Message>(DoShowVideoCommand));
        }

        public ICommand ShowUnsupportedMessage
        {
            get => _showUnsupportedMessage ?? (_showUnsupportedMessage = new MvxCommand(DoShowUnsupportedMessage));
        }

        public ICommand SendAudio
        {
            get => _sendAudio ?? (_sendAudio = new MvxCommand<string>(DoSendAudio));
        }

        public ICommand DeleteThreadCommand => _deleteThreadCommand ?? 
            (_deleteThreadCommand = new MvxCommand(DoDeleteThreadCommand));

        public ICommand NavigateToEscalationChat => _navigateToEscalationChatCommand ?? 
            (_navigateToEscalationChatCommand = new MvxCommand<Message>(DoNavigateToEscalationChatCommand));

        /// <summary>
        /// The refresh is awaited inside the lambda, but executing the command returns before the
        /// refresh finishes.
        /// </summary>
        public MvxCommand<Message> RefreshMessageStatus => _refreshMessageStatus ?? 
            (_refreshMessageStatus = new MvxCommand<Message>(async (msg) => await OnRefreshMessageStatus(msg)));

        private void DoSendChatLineCommand()
        {
            // Sends only non-whitespace text and starts a new SendMessage CTQ scenario for it.
            // Clearing the input afterwards also runs the typing throttle through the ChatLine
            // setter.
            if (!string.IsNullOrWhiteSpace(ChatLine))
            {
                _ctqContext = CTQ.Start(CTQ.Scenarios.SendMessage, true);
                _chatService.SendChatMessage(ChatLine, Group, _ctqContext);
                ChatLine = String.Empty;
            }
        }

        private async void DoTypingIndicatorCommand()
        {
            // Sends at most one typing signal per five seconds. With the last send at t = 0, a
            // keystroke at 3 s is ignored, and one at 6 s sends and moves the mark to 6 s. The
            // mark is updated before the await, so overlapping calls do not both send.
            if (DateTime.Now - _lastIndicatorSent > TimeSpan.FromSeconds(5))
            {
                _lastIndicatorSent = DateTime.Now;
                await _chatService.SendTypingIndicatorAsync(_groupId).ConfigureAwait(false);
            }
        }

        private void DoGotoChatInfoCommand(LastThread thread)
        {
            // The flag makes OnActivated only refresh bindings on return, and it keeps messenger
            // handlers reacting while the info screen is on top.
            _wentToGroupInfoView = true;
            ShowViewModel<GroupInfoViewModel>(new { groupId = Group.Id });
        }

        /// <summary>
        /// Nav request triggered from selecting a chat bubble.
        /// </summary>
        /// <param name="message">the message on display.</param>
        private void DoGotoMessageInfoCommand(Message message)
        {
            ShowViewModel<MessageViewModel>(new { messageId = message.Id });
        }

        private void DoFetchPreviousMessagesCommand()
        {
            // Hands paging of older messages to the group, so Group must already be set.
            Group.StartPreviousMessagesFetch();
        }

        /// <summary>
        /// Publishes GroupDeleted before the server call, deletes locally using the id the server
        /// returns, then closes the screen. The finally block clears the busy state even if a call
        /// throws, though the exception still escapes this async void method.
        /// </summary>
        private async void DoDeleteThreadCommand()
        {
            try
            {
                Busy = true;
                ServiceMessage = "deleting group...";
                _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupDeleted, Group.Id, null));
                var deleted = await _chatService.MarkGroupDeleted(Group.Id);
                await _dataService.DeleteAndCleanGroupAsync(deleted.id);
                Close(this);
            }
            finally
            {
                ServiceMessage = string.Empty;
                Busy = false;
            }
        }

        public async void DoNavigateToEscalationChatCommand(Message message)
        {
            // Nothing happens when the escalation contact is the current user; otherwise a private
            // chat with that contact is looked up.
            if (message.EscalationContact.UserId != Settings.Me)
            {    
                Group privGroup = await _dataService.FindPrivateGroupAsync(Settings.Me, message.EscalationContact.UserId);
                WhatToClearOnBackStack clearBack = WhatToClearOnBackStack.None;
                PlatformType platform = _deviceService.GetPlatform();
                // On Touch and Wpf this screen stays, and the new chat is told through Init to
                // drop the previous back entry. Other platforms close this screen first and pass
                // None.
                if (platform == PlatformType.Touch || platform == PlatformType.Wpf)
                {
                    clearBack = WhatToClearOnBackStack.Previous;
                }
                else
                {
                    Close(this);
                }
                // When no private group exists, the contact picker opens instead and clearBack
                // goes unused.
                if (privGroup == null)
                {
                    ShowViewModel<ContactsPickerViewModel>(new 
                    {
                        mode = ContactsPickerMode.PrivateChatWithEscalation,
                        userId = message.EscalationContact.UserId
                    });
                }
                else
                {
                    ShowViewModel<ChatViewModel>(new 
                    { 
                        groupid = privGroup.Id, 
                        recipientid = message.EscalationContact.UserId,
                        groupname = message.EscalationContact.Name,
                        clearBack = clearBack, 
                        ctqContextId = 0, 
                        groupCreateExecuteOperation = GroupCreateExecuteOperation.None
                    });
                }
            }
        }

        /// <summary>
        /// Open shutterbug.
        /// </summary>
        private void DoChoosePicture()
        {           
            // Both the library path and the camera path report through OnPictureIdReceived with a
            // fresh image id from settings.
            _pictureChooserTask.ChoosePictureFromLibraryWithCrop(Settings.GetImageId(), 2048, 95, 
                OnPictureIdReceived,null);
        }

        /// <summary>
        /// Open camera.
        /// </summary>
        private void DoTakePicture()
        {
            _pictureChooserTask.TakePictureWithCrop(Settings.GetImageId(), 2048, 95, 
                OnPictureIdReceived, null);
        }

        /// <summary>
        /// Open video camera.
        /// </summary>
        private void DoTakeVideo()
        {
            // Reports through OnVideoPicked with a fresh video id from settings.
            _pictureChooserTask.TakeVideo(Settings.GetVideoId(),OnVideoPicked, null);
        }

        private void DoShowImageCommand(Message msg)
        {
            // Skips opening while the media is still uploading or downloading, so the viewer is
            // not opened on media in transit.
            if (!msg.MediaBody.uploading && !msg.DownloadingMedia)
            {
                ShowViewModel<ImageViewModel>(new {
                    path = msg.MediaBody.path
                });
            }
        }

        private void DoShowVideoCommand(Message msg)
        {
            // Passes the message URL, unlike images, which pass the local media path.
            ShowViewModel<VideoViewModel>(new {
                path = msg.Url,
                groupId = msg.GroupId
            });
        }

        /// <summary>
        /// Alert on unsupported messages. Gives the user a link to the update.
        /// </summary>
        private void DoShowUnsupportedMessage()
        {
            // Runs on a pool thread so that awaiting the confirmation dialog does not block the
            // caller. Only a confirmed dialog launches the update URL, which is formatted with the
            // current platform.
            Task.Run(async () =>
            {
                var message = string.Format("Looks like you are using an old version of {0}. " +
                                             "Please update the app in order to view this message.\n" +
                                             "Click OK to upgrade.", "WelreVo");
                var caption = "Cannot open this message";

                var ds = Mvx.Resolve<IDialogService>();
                if (await ds.Confirm(message, caption))
                {
                    var url = ChatConstants.HipaaChatUpdateUrl.FormatEx(_deviceService.GetPlatform());
                    _deviceService.LaunchUrl(url);
                }
            });
        }

        /// <summary>
        /// Callback for image upload.
        /// </summary>
        private void OnPictureIdReceived(string imageId, int width, int height, byte[] thumbnail, long mediaSize)
        {
            // Builds the image payload marked as uploading. The thumbnail bytes are Base64-encoded
            // to fit in the JSON content, and Convert.ToBase64String throws if thumbnail is null.
            MediaMessageContent mmc = new MediaMessageContent
            {
                path = imageId,
                width = width,
                height = height,
                uploading = true,
                media_size = mediaSize,
                thumbnail = Convert.ToBase64String(thumbnail)
            };
            OnMediaReceived(mmc, "image");
        }

        /// <summary>
        /// Callback for audio upload.
        /// </summary>
        private void DoSendAudio(string audioId)
        {
            // Audio carries only its id and the uploading flag, with no size, dimensions or
            // thumbnail.
            MediaMessageContent mmc = new MediaMessageContent
            {
                path = audioId,
                uploading = true                
            };
            OnMediaReceived(mmc, "audio");
        }

        /// <summary>
        /// Callback for video upload.
        /// </summary>
        private void OnVideoPicked(string videoId, long durationInSeconds)
        {
            // The size is read from the file on disk through the native path of the video id, so
            // the file must exist here or FileInfo.Length throws.
            MediaMessageContent mmc = new MediaMessageContent
            {
                path = videoId,
                duration = durationInSeconds,
                media_size = new System.IO.FileInfo(FileStore.NativePath(videoId)).Length,
                uploading = true
            };
            OnMediaReceived(mmc, "video");
        }

        /// <summary>
        /// Sends media that is a photo, a video or an audio recording.
        /// </summary>
        private void OnMediaReceived(MediaMessageContent mmc, string contentType)
        {
            // Wraps the serialized media in a send message with a new hyphenated GUID as its id
            // and the current group's id, so Group must be set. The current UTC Unix time goes to
            // the sender queue along with the group.
            SendMessageRootObject message = new SendMessageRootObject
            {
                message = new SendMessage
                {
                    id = Guid.NewGuid().ToString("D"),
                    group_id = Group.Id,
                    content = JsonConvert.SerializeObject(mmc),
                    content_type = contentType
                }
            };

            // Send message to server.
            SenderService.EnqueueMedia(message, Group, DateTime.UtcNow.ToUnixTime());
        }

        private async void OnMessageReceivedMessage(MessageReceivedMessage mrm)
        {
            // Because && binds tighter than ||, this reads as: the screen is not being created,
            // not active and not behind group info, or the message is the user's own.
            if (!this._beingCreated && ! this.IsActive && !this._wentToGroupInfoView || mrm.Message.Sender == Settings.Me)
            {
                // Own finished messages move the group's read time to their send time and notify
                // thread lists. Own messages never reach the read-mark branch below.
                if (mrm.Message.Sender == Settings.Me && mrm.Message.Finished)
                {
                    _dataService.SetGroupReadTime(mrm.Message.GroupId, mrm.Message.SentAt);
                    _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.ThreadsChanged));
                }

                return;
            }

            if (mrm.Message.GroupId == _groupId) // message for this group arrived
            {
                // A message from the person shown as typing ends the indicator at once instead of
                // waiting for the timer.
                if (_typingIndicator && mrm.Message.Sender == _typingMessage.Sender)
                    TypingIndicatorExpired();

                // mark as read, but messages from self do not count
                if (mrm.Message.IsUserMessage)
                {
                    // Sends a read mark only when the message is not older than the stored read
                    // time. For example, ReadAt 100 and SentAt 100 sends, while SentAt 90 does
                    // not; a null Group skips it.
                    if (Group != null && Group.ReadAt <= mrm.Message.SentAt)
                    {
                        await _chatService.SendGroupReadAsync(_groupId, mrm.Message.SentAt).ConfigureAwait(false);
                        _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupChanged, _groupId, null));
                    }
                }
            }
        }

        // this method is always invoked on a background thread
        private void OnPermissionRequestMessage(PermissionRequestMessage msg)
        {
            // Ignores results other than Yes, and results arriving while this screen is not
            // active, not being created and not behind group info.
            if ((!this._beingCreated && !this.IsActive && !this._wentToGroupInfoView) || msg.Result != PermissionResult.Yes)
                return;

            _versioningService.PushNotificationsWereAccepted();

            // they were not initialized initially because user didnt approve yet
            // this method check if they are initialized and initializes if not
            if (!_deviceService.InitializePushPlatform())
                Mvx.Error("DeviceService.InitializePushPlatform was NOT successful.");
        }
        
        private void OnUnreadCountChanged(UnreadCountChangedMessage msg)
        {
            // Uses the same visibility filter as the other messenger handlers.
            if ((!this._beingCreated && !this.IsActive && !this._wentToGroupInfoView))
                return;

            UnreadThreadsCount = msg.UnreadThreadsCount;
        }
        private void OnTypingIndicatorMessage(TypingIndicatorMessage msg)
        {
            // Only indicators for the shown group count. Each one restarts a ten-second timer, so
            // the placeholder disappears ten seconds after the last indicator.
            if ((!this._beingCreated && !this.IsActive && !this._wentToGroupInfoView) || Group == null || Group.Id != msg.Group.Id)
                return;
            // start timer or restart already started timer
            if (_typingIndicatorTimer != null)
                _typingIndicatorTimer.Change(TimeSpan.FromSeconds(10.0));
            else
                _typingIndicatorTimer = new DispatcherTimerEx(TypingIndicatorExpired, TimeSpan.FromSeconds(10.0));

            // The single _typingMessage instance is reused and its sender updated on every
            // indicator. It is added to Messages only while TypingIndicator is false, so repeated
            // indicators do not add it again.
            _typingMessage.GroupId = msg.Group.Id;
            _typingMessage.Sender = msg.Contact.UserId;
            _typingMessage.SenderInfo = null;
            _typingMessage.SentAt = DateTime.UtcNow.AddYears(1).ToUnixTime(); //To keep "type" message at the bottom
            if (!TypingIndicator)
            {
                TypingIndicator = true;
                Messages.Add(_typingMessage);
            }
        }

        private void TypingIndicatorExpired()
        {          
            // blank timer 
            if (_typingIndicatorTimer != null)
            {
                _typingIndicatorTimer.Clear();
                _typingIndicatorTimer = null;
            }

            InvokeOnMainThread(() => {
                if (Messages != null)
                {
                    Messages.Remove(_typingMessage);
                }
                TypingIndicator = false;
            });
        }        
        
        /// <summary>
        /// Loads the group from the store when the message carried no data, then replaces Group.
        /// Url is raised in addition to the setter's notifications, and RaiseAllPropertiesChanged
        /// lets views bound to the group's members show renames. A null result leaves Group null
        /// without the extra notifications.
        /// </summary>
        private async void RefreshViewModelData(int groupId, Group newData = null)
        {
            if (newData == null)
            {
                newData = await _storeService.GetGroupAsync(groupId);
            }
            this.Group = newData;
            if (Group != null)
            {
                RaisePropertyChanged("Group");
                RaisePropertyChanged("GroupName");
                RaisePropertyChanged("Url");

                //Inform message items of property change, so they can reflect name change
                Group.RaiseAllPropertiesChanged();
            }
        }

        protected override void OnViewModelMessageReceived(ViewModelMessage msg)
        {
            Mvx.TaggedTrace("[BCVM]", "OnViewModelMessageReceived: '{0}' on group {1} [object: {2}]"
                            , msg.MessageType, _groupId, this.GetHashCode());
            base.OnViewModelMessageReceived(msg);
            // Received a change on this view model's group from another sender,
            // we need to reload and raise property change of Group.
            if (msg.Sender != this
                && msg.MessageType == ViewModelMessageType.GroupChanged
                && _groupId == msg.GroupId)
            {
                // Messages sent by this instance, such as the one published after initialization,
                // fail the sender check, so it does not reload its own update.
                RefreshViewModelData(msg.GroupId, msg.NewGroupData);
            }
        }

        public override void NeedsRefresh()
        {
            base.NeedsRefresh();
            if (_justInitiatedSkipNavigationRefresh)
            {
                _justInitiatedSkipNavigationRefresh = false;
                return;
            }
            // After the first refresh is skipped, every later one requires Group to be set.
            RefreshViewModelData(Group.Id);
        }

        /// <summary>
        /// Same lazy caching as the other commands, written as an assignment inside the getter.
        /// Group.Id is read when the command runs, so Group must be set by then.
        /// </summary>
        public ICommand StartAudioCall => _startAudioCall = _startAudioCall ??
            new MvxCommand(() => Mvx.Resolve<ICallAgService>().StartCall(Group.Id, CallType.Audio));

        public ICommand StartVideoCall => _startVideoCall = _startVideoCall ??
            new MvxCommand(() => Mvx.Resolve<ICallAgService>().StartCall(Group.Id, CallType.Video));

        /// <summary>
        /// Reloads group data and replaces the current group if its name changed.
        /// </summary>
        public async Task RefreshGroupData()
        {
            _ctqContext.AddCTQStage("", "RefreshGroupData");
            var newData = await _storeService.GetGroupAsync(_groupId);
            if (newData != null)
            {
                // Only a name change replaces Group, so other differences in the stored data do
                // not reach the view here.
                if (Group != null && newData.Name != Group.Name)
                {
                    this.Group = newData;
                }
            }
            else
            {
                // Please do not remove this hint.
                // On MvvmCross version 2.4.0.2 and Retrofit, this forces a back nav to pop the redirect entry in back stack -- should remove this after Unit 15 Windows Phone is removed from the app.
                ChangePresentation(new RemoveBackEntryPresentationHint());
                Close(this);
            }
        }

        /// <param name="message">Check if this message has SeenReceipts (and can be refreshed)</param>
        private async Task OnRefreshMessageStatus(Message message)
        {
            // msg is the last message client side if the same instance is the last msg in Messages collection.
            bool isLastMsg = this.IsTheLastMessageInGroup(message);
            // Hands the refresh to the receipts service, telling it whether this message is the
            // newest user message shown.
            await _receiptsService.RefreshMessagesSeenStatus(message, Group, isLastMsg);
        }

        private void OnSeenReceiptMessage(SeenReceiptMessage msg)
        {
            if ((!this._beingCreated && !this.IsActive && !this._wentToGroupInfoView))
                return;
            // Lookups need loaded messages; without them the receipt is dropped.
            if ((Messages == null) || (Messages.Count == 0))
                return;

            // SingleOrDefault throws if two loaded messages share the receipt's message id, so ids
            // in Messages must be unique. A receipt for a message that is not loaded is ignored.
            Message message = Messages.SingleOrDefault(m => m.Id == msg.Receipt.message_id);
            if (message == null)
                return;

            bool isLastMsg = this.IsTheLastMessageInGroup(message);
            _receiptsService.SetMessageSeenReceipts(message, Group, isLastMsg, msg.Receipt);
        }

        // msg is the last message client side if the same instance is the last msg in Messages collection.
        private bool IsTheLastMessageInGroup(Message message)
        {
            // Returns false when Messages is null or holds no user message.
            bool isLastMsg = (this.Messages != null) && 
                             (this.Messages.LastOrDefault(m => m.IsUserMessage) == message);

            return isLastMsg;
        }

        /// <summary>
        /// Resolved on first access and cached.
        /// </summary>
        private IMvxFileStore FileStore => _fileStore ?? (_fileStore = Mvx.Resolve<IMvxFileStore>());
        
        public ISenderService SenderService => _senderService ?? (_senderService = Mvx.Resolve<ISenderService>());

        protected int _recipientId;
        /// <summary>
        /// Set after background initialization succeeds, or when it fails while the screen is
        /// inactive.
        /// </summary>
        private readonly ManualResetEvent _mreInitialized = new ManualResetEvent(false);
        /// <summary>
        /// Consumed by the first NeedsRefresh after Start.
        /// </summary>
        private bool _justInitiatedSkipNavigationRefresh = false;//as a result of chat creation.
        /// <summary>
        /// True from opening group info until the next OnActivated, so handlers stay active while
        /// that screen is on top.
        /// </summary>
        private bool _wentToGroupInfoView = false;
        /// <summary>
        /// True from Start until the first OnActivated, so messenger events arriving before the
        /// screen is shown are still handled.
        /// </summary>
        private bool _beingCreated = false;

        private MvxSubscriptionToken
            _messageReceivedMessageToken,
            _messageTypingIndicatorMessage,
            _messagePermissionRequestMessageToken,
            _unreadChangedToken,
            _seenReceiptMessageToken;

        /// <summary>
        /// Placeholder bubble shown while someone types. It is one shared instance, added to and
        /// removed from Messages as the same object.
        /// </summary>
        private readonly Message _typingMessage = new Message
        {
            ContentType = ContentType.Text,
            Body = "is typing...",
            GroupId = Settings.Me,
            SentAt = DateTime.UtcNow.AddYears(1).ToUnixTime(), //To keep "type" message at the bottom
            Id = "t"
        };
        private int _groupId;
        private string _initialGroupName;
        /// <summary>
        /// Set when background initialization fails or is cancelled.
        /// </summary>
        private bool _initFailed;
        
        /// <summary>
        /// A call to start once initialization succeeds; reset to None afterwards.
        /// </summary>
        private GroupCreateExecuteOperation _groupCreateExecuteOperation;
        
        private string _chatLine;
        private Group _group;
        private Contact _recipient;
        private bool _typingIndicator;
        /// <summary>
        /// Non-null only while an incoming typing indicator is showing.
        /// </summary>
        private DispatcherTimerEx _typingIndicatorTimer;
        /// <summary>
        /// Time of the last typing signal sent, used by the five-second throttle.
        /// </summary>
        private DateTime _lastIndicatorSent;
        private int _unreadThreadsCount;
        
        private MvxCommand _sendChatLineCommand, _typingIndicatorCommand;
        private ICommand _gotoChatInfo, _gotoMessageInfo, _fetchPreviousMessagesCommand;
        private ICommand _choosePicture, _takePicture, _takeVideo, _showImageCommand, _showVideoCommand, _showUnsupportedMessage;
        private MvxCommand<string> _sendAudio;
        private ICommand _deleteThreadCommand;
        private ICommand _navigateToEscalationChatCommand;
        private MvxCommand<Message> _refreshMessageStatus;
        private ICommand _startAudioCall, _startVideoCall;
    }
}
