/*
 * Drives a contact picker that, depending on the mode given to Init, builds a private chat, a new
 * public group, a set of new members for an existing group, or a single escalation choice. Init
 * stores the mode, ids and a user list, and OnActivated (which needs Init to have run) preselects
 * contacts and starts an organisation contact sync. DoChooseContact toggles entries in
 * SelectedUsers, and DoCreateRightGroupCommand either forwards them to AddPeopleToGroupCommand or
 * creates or reuses a chat. It then sends any pending text or media and navigates to the chat.
 * _groupId is shared by Init, public group creation, member adding and the fetch-finished handler.
 */
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Chat.Core.ViewModels
{
    /// <summary>
    /// Alongside changes to SelectedUsers it raises UserSelected and UserDeselected, so views can
    /// react to each pick without watching the collection.
    /// </summary>
    public class ContactsPickerViewModel : BaseContactsPickerViewModel
    {
        private readonly IChatService _chatService;
        private readonly IStoreService _storeService;
        private readonly IMvxPictureChooserTaskImproved _pictureChooserTask;
        /// <summary>
        /// Kept in a field because MvvmCross messenger subscriptions are held weakly and end once
        /// their token is collected.
        /// </summary>
        private MvxSubscriptionToken _fetchTaskFinishedToken;
        /// <summary>
        /// Contact preselected on activation, and the fallback recipient in
        /// CreateAndShowPrivateGroup when no contact list is passed.
        /// </summary>
        private int _initUserId;
        /// <summary>
        /// Zero means no existing group. A nonzero value in group mode makes AddingToExistingGroup
        /// true. CreateAndShowPublicGroup overwrites it with the new group's id, which
        /// OnFetchTaskFinishedMessage then uses.
        /// </summary>
        private int _groupId;
        /// <summary>
        /// Semicolon-separated user ids parsed by LoadSelectedUsers, such as "5;9;12".
        /// </summary>
        private string _directoryUserList;
        private readonly ObservableCollection<Contact> _selectedUsers = new ObservableCollection<Contact>();

        private string _groupName;
        private string _groupImage;
        private bool _groupCreationIsInProgress;
        private bool _loadingUsers;
        private int _usersToLoadTotal;
        private int _usersLoadedCount;
        private string _chatLine;
	    /// <summary>
	    /// Text of the dialog shown by DoAddPeopleToGroupCommand when member adding fails.
	    /// </summary>
	    public string AddContactIssue = LocalizedResources.AddContact_Error;

        public ContactsPickerViewModel(IChatService chatService, IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService, IMvxPictureChooserTaskImproved pictureChooser, IStoreService storeService)
            : base(messenger, dataService, settings, deviceService)
        {
            _chatService = chatService;
            _pictureChooserTask = pictureChooser;
            _storeService = storeService;

            // Both group image commands end in OnGroupPictureAvailable, which only stores the
            // returned id in GroupImage.
            PickGroupImage = new MvxCommand(OnPickGroupImage);
            PickGroupImageFromCamera = new MvxCommand(OnPickGroupImageFromCameraExecuted);
            // The phone book is shown only when CanExecShowPhoneBookContacts allows it, but
            // CTQ.End runs on every execution.
            ShowPhoneBookContacts = new MvxCommand(async () => {
                if (CanExecShowPhoneBookContacts)
                {
                    await OnShowPhoneBookContacts();
                }

                CTQ.End(CTQ.Scenarios.NavigateToNewMessage);
            });
            ChangeShowPhoneBookContacts = new MvxCommand(async () =>
            {
                await DoChangeShowPhoneBookContacts(true);
            });

            // CanCreateGroup depends on SelectedUsers.Count, so every add or remove re-evaluates
            // the binding and the command's enabled state. Removing the last contact drops Count
            // to 0 and disables CreateGroupCommand.
            SelectedUsers.CollectionChanged += (sender, e) =>
                                                   {
                                                       RaisePropertyChanged(() => CanCreateGroup);
                                                       CreateGroupCommand.RaiseCanExecuteChanged();
                                                   };

						// The handler runs on a thread pool thread, not on the UI thread.
						_fetchTaskFinishedToken = messenger.SubscribeOnThreadPoolThread<FetchTaskFinished>(OnFetchTaskFinishedMessage);
        }

        public string PageTitle { get; set; }

        public string GroupName
        {
            get { return _groupName; }
            set
            {
                // A null or empty value leaves the old name in place, so the name can never be
                // cleared through this setter. Recomputing it for an empty selection, which yields
                // null, keeps the previous name.
                if (string.IsNullOrEmpty(value) || _groupName == value) return;

                // Longer names are cut to ChatConstants.MaxGroupNameSize characters. The equality
                // check above runs on the untruncated value.
                _groupName = value.Length > ChatConstants.MaxGroupNameSize ? value.Substring(0, ChatConstants.MaxGroupNameSize) : value;
                RaisePropertyChanged(() => GroupNameIsSet);
                RaisePropertyChanged(() => CanCreateGroup);

                RaisePropertyChanged(() => GroupName);
            }
        }

        public bool GroupNameIsSet
        {
            // Whitespace-only names count as unset even though the setter stores them.
            get { return !string.IsNullOrWhiteSpace(_groupName); }
        }

        public string GroupImage
        {
            get { return _groupImage; }
            set
            {
                if (_groupImage == value)
                {
                    return;
                }

                _groupImage = value;
                RaisePropertyChanged(() => GroupImage);
            }
        }

        public override bool FilteredContactsAreEmptyByDefault
        {
            get { return false; }
        }

        public ObservableCollection<Contact> SelectedUsers
        {
            get { return _selectedUsers; }
        }

        public event EventHandler<ContactEventArgs> UserSelected;
        public event EventHandler<ContactEventArgs> UserDeselected;

        public bool GroupCreationIsInProgress
        {
            get { return _groupCreationIsInProgress; }
            set
            {
                if (_groupCreationIsInProgress == value)
                {
                    return;
                }

                _groupCreationIsInProgress = value;
                RaisePropertyChanged(() => CanCreateGroup);
                RaisePropertyChanged(() => GroupCreationIsInProgress);
            }
        }

        /// <summary>
        /// After CreateAndShowPublicGroup assigns a positive _groupId, this becomes true in group
        /// mode.
        /// </summary>
        public bool AddingToExistingGroup
        {
            get { return IsGroupChat && _groupId != 0; }
        }

        public bool IsInitialGroupChat
        {
            get { return IsGroupChat && !AddingToExistingGroup; }
        }

        public bool CanCreateGroup
        {
            // DoCreateRightGroupCommand rechecks this at its start, because the media callbacks
            // call it directly and bypass the command's CanExecute.
            get { return !GroupCreationIsInProgress && SelectedUsers.Count > 0; }
        }

        public bool LoadingUsers
        {
            get { return _loadingUsers; }
            set
            {
                _loadingUsers = value;
                RaisePropertyChanged(() => LoadingUsers);
            }
        }

        /// <summary>
        /// Together with UsersLoadedCount this reports LoadSelectedUsers progress: for "5;9;12" the
        /// total is 3 and the count steps 1, 2, 3.
        /// </summary>
        public int UsersToLoadTotal
        {
            get { return _usersToLoadTotal; }
            set
            {
                _usersToLoadTotal = value;
                RaisePropertyChanged(() => UsersToLoadTotal);
            }
        }

        public int UsersLoadedCount
        {
            get { return _usersLoadedCount; }
            set
            {
                _usersLoadedCount = value;
                RaisePropertyChanged(() => UsersLoadedCount);
            }
        }

        public string ChatLine
        {
            get { return _chatLine; }
            set
            {
                _chatLine = value;
                RaisePropertyChanged(() => ChatLine);
            }
        }

        /// <summary>
        /// Set by the picture and audio callbacks before a chat exists, and turned into a media
        /// message by SendPendingMessages once the group is known.
        /// </summary>
        private MediaMessageContent MediaContent { get; set; }

        private string MediaContentType { get; set; }

        private MvxCommand _createGroupAndShowCommand;

        public MvxCommand PickGroupImage { get; private set;}
        public MvxCommand PickGroupImageFromCamera { get; private set; }
        public MvxCommand ShowPhoneBookContacts { get; private set; }
        public MvxCommand ChangeShowPhoneBookContacts { get; private set; }

        public MvxCommand CreateGroupCommand
        {
            get
            {
                // Built lazily. The async lambda means Execute returns before group creation
                // finishes.
                _createGroupAndShowCommand = _createGroupAndShowCommand ?? new MvxCommand(async () => await DoCreateRightGroupCommand(),
                    () => CanCreateGroup);
                return _createGroupAndShowCommand;
            }
        }

        private MvxCommand<SearchTokenRequest> _findContactCommand;

        public ICommand FindContactCommand
        {
            get
            {
					_findContactCommand = _findContactCommand ?? new MvxCommand<SearchTokenRequest>( async query => await DoFindContactCommand(query));
                return _findContactCommand;
            }
        }

        private MvxCommand _choosePicture;

        /// <summary>
        /// Unlike PickGroupImage, the chosen picture becomes message media and immediately triggers
        /// chat creation.
        /// </summary>
        public ICommand ChoosePicture
        {
            get
            {
                _choosePicture = _choosePicture ?? new MvxCommand(DoChoosePicture);
                return _choosePicture;
            }
        }

        private MvxCommand _takePicture;

        public ICommand TakePicture
        {
            get
            {
                _takePicture = _takePicture ?? new MvxCommand(DoTakePicture);
                return _takePicture;
            }
        }

        private MvxCommand<string> _sendAudio;

        /// <summary>
        /// Takes the id of a recorded audio item and handles it like a picked picture.
        /// </summary>
        public ICommand SendAudio
        {
            get
            {
                _sendAudio = _sendAudio ?? new MvxCommand<string>(OnAudioReceived);
                return _sendAudio;
            }
        }

        /// <summary>
        /// The mode flags are read after _currentMode is assigned, so the title follows the new
        /// mode. In group mode a nonzero groupId selects the title for adding to an existing group.
        /// If no flag matches, PageTitle is left unchanged.
        /// </summary>
        public void Init(ContactsPickerMode mode, int userId, int groupId, string userList)
        {
            _currentMode = mode;

            if (IsPrivateChat)
            {
                PageTitle = LocalizedResources.ContactsPicker_Title_Private;
            }
            else if (IsGroupChat)
            {
                if (groupId != 0)
                {
                    PageTitle = LocalizedResources.ContactsTitle;
                }
                else
                {
                    PageTitle = LocalizedResources.ContactsPicker_Title_Public;
                }
            }
            else if (IsEscalation)
            {
                PageTitle = LocalizedResources.ContactsPicker_Title_ChooseContact;
            }

            _initUserId = userId;
            _groupId = groupId;
            _directoryUserList = userList;
        }

        public override void OnActivated()
        {
            base.OnActivated();

            Mvx.Resolve<IComposeEmailService>().CheckIfOutlookInstalled();

            // A null result fails the type pattern, so the user list is consulted only when no
            // cached contact is found, and only in group mode.
            var contact = _storeService.GetCachedContact(_initUserId);
            if (contact is Contact)
            {
                SelectedUsers.Add(contact);
                UserSelected?.Invoke(this, new ContactEventArgs(contact));
            }
            else if (IsGroupChat && _directoryUserList.HasValue())
            {
                LoadSelectedUsers(_directoryUserList);
            }

            // Started on every activation and not awaited, so the picker stays usable while the
            // sync runs.
            StartSyncOrganizationsContact();
        }

        /// <summary>
        /// Counts and flags are set before the background loop starts. Each found contact is added
        /// on the main thread, because SelectedUsers is bound to the UI and its change handler
        /// raises property and command notifications.
        /// </summary>
        private void LoadSelectedUsers(string userList)
        {
            LoadingUsers = true;
            var users = userList.Split(';');
            UsersToLoadTotal = users.Length;
            UsersLoadedCount = 0;
            TaskEx.Run(() =>
            {
                for (var i = 0; i < users.Length; ++i)
                {
                    UsersLoadedCount = i + 1;
                    // int.Parse throws on a non-numeric entry, such as the empty entry left by a
                    // trailing ';'. The task then faults, the remaining ids are skipped and
                    // LoadingUsers stays true.
                    var contact = _storeService.GetContact(int.Parse(users[i]));
                    if (contact is Contact)
                    {
                        InvokeOnMainThread(() =>
                        {
                            SelectedUsers.Add(contact);
                            if (UserSelected != null)
                            {
                                UserSelected(this, new ContactEventArgs(contact));
                            }
                        });
                    }
                }

                LoadingUsers = false;
            });
        }

        /// <summary>
        /// The base handler runs first in every mode except escalation. Unregistered contacts are
        /// then ignored, escalation publishes and closes, and all other modes toggle the contact in
        /// SelectedUsers.
        /// </summary>
        protected override void DoChooseContact(Contact selectedContact)
        {
            if (!IsEscalation)
            {
                base.DoChooseContact(selectedContact);
            }

            if (!selectedContact.IsRegisteredUser)
            {
                // don't deal with unregistered users in this screen
                return;
            }

            if (IsEscalation)
            {
                // as soon as in escalation mode, forget everything and just publish a message with the choice
                _messenger.Publish(new EscalationContactChosenMessage(this, selectedContact));
                Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[CPVM]", "Closing contact picker: Escalation contact selected");
                Close(this);
                return;
            }

            // Matching is by UserId through ContactsAreEqual, so a different instance of an
            // already selected user deselects the stored one.
            var existingContact = GetSelectedContact(selectedContact);
            if (existingContact == null)
            {
                SelectedUsers.Add(selectedContact);
                if (UserSelected != null)
                {
                    UserSelected(this, new ContactEventArgs(selectedContact));
                }
            }
            else
            {
                SelectedUsers.Remove(existingContact);
                if (UserDeselected != null)
                {
                    UserDeselected(this, new ContactEventArgs(existingContact));
                }
            }

            if (IsPrivateChat)
            {
                // In private mode the suggested name follows every toggle. When the selection
                // empties, the null result leaves the previous name because of the setter's guard.
                GroupName = GetGroupNameForSelectedUsers();
            }

            // Clears the search text after each pick.
            FilterBy = null;
        }

        /// <summary>
        /// Builds a name from each selected contact plus the logged user, appended last. Each
        /// person contributes their first name, else last name, else first non-empty phone, else
        /// first non-empty email, else nothing. For example, Ann (first name only), Lee (last name
        /// only) and logged user Bob give "Ann, Lee, Bob".
        /// </summary>
        private string GetGroupNameForSelectedUsers()
        {
            if (SelectedUsers.Count == 0)
            {
                return null;
            }

            // sender should be added to make result group name better
            var users = SelectedUsers.ToList();
            users.Add(Settings.LoggedUser);

            var groupName = new List<string>();
            foreach (var user in users)
            {
                if (!string.IsNullOrEmpty(user.FirstName))
                {
                    groupName.Add(user.FirstName);
                }
                else if (!string.IsNullOrEmpty(user.LastName))
                {
                    groupName.Add(user.LastName);
                }
                else
                {
                    string userWithoutName = string.Empty;
                    foreach (var phone in user.Phones)
                    {
                        if (!string.IsNullOrEmpty(phone))
                        {
                            userWithoutName = phone;
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(userWithoutName))
                    {
                        groupName.Add(userWithoutName);
                    }
                    else
                    {
                        foreach (var email in user.Emails)
                        {
                            if (!string.IsNullOrEmpty(email))
                            {
                                userWithoutName = email;
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(userWithoutName))
                        {
                            groupName.Add(userWithoutName);
                        }
                    }
                }
            }

            return string.Join(", ", groupName);
        }

        /// <summary>
        /// With no existing group the creation flag disables CanCreateGroup, so a second call made
        /// while this one awaits returns at the guard. Exactly one contact in private mode yields a
        /// private chat. Every other case, including private mode with several contacts, creates a
        /// public group. Exceptions are logged and swallowed, and the flag is reset in finally.
        /// </summary>
        private async Task DoCreateRightGroupCommand()
        {
            // Validate if Group can be created
            if (!CanCreateGroup)
            {
                return;
            }

            // Validate if the conversation is an Add Members or a GroupChat
            if (AddingToExistingGroup)
            {
                // The member-adding path owns its own busy state and closes the picker itself.
                AddPeopleToGroupCommand.Execute(SelectedUsers);
            }
            else
            {
                try
                {
                    GroupCreationIsInProgress = true;

                    // An unnamed group gets the generated name before creation, because
                    // CreateAndShowPublicGroup sends GroupName to the server.
                    if (!GroupNameIsSet)
                    {
                        GroupName = GetGroupNameForSelectedUsers();
                    }

                    if (IsPrivateChat && SelectedUsers.Count == 1)
                    {
                        // create private chat group
                        await CreateAndShowPrivateGroup(SelectedUsers);
                    }
                    else
                    {
                        // create multi-user public group
                        await CreateAndShowPublicGroup(SelectedUsers);
                    }
                }
                catch (Exception ex)
                {
                    Mvx.TaggedError("[CPVM]", "failed to create group ({0})", ex);
                }
                finally 
                {
                    // We don't clear the selected users list on purpose: if we do the empty collection will trigger
                    // the collection change event and we'll end up looping outtt back to the contacts picker...
                    GroupCreationIsInProgress = false;
                }
            }
        }

        /// <summary>
        /// The recipient is the first selected contact, and _initUserId is used only when the list
        /// is null. An existing private thread between Settings.Me and the recipient is reused;
        /// otherwise one is created. A non-positive id from the service returns without sending or
        /// navigating.
        /// </summary>
        private async Task CreateAndShowPrivateGroup(IList<Contact> selectedContacts)
        {
            var userId = _initUserId;
            if (selectedContacts != null)
            {
                userId = selectedContacts[0].UserId;
            }

            var existingThread = await _dataService.FindPrivateGroupAsync(Settings.Me, userId);
            int threadId;
            if (existingThread == null)
            {
                var groupId = await _chatService.CreateGroupAsync("PrivateGroup", ThreadType.Private, new[] { userId });
                if (groupId > 0)
                {
                    threadId = groupId;
                }
                else
                {
                    return;
                }
            }
            else
            {
                threadId = existingThread.Id;
            }

            if (threadId > 0)
            {
                if (existingThread == null)
                {
                    // A newly created thread is read back from the store for its name. A null
                    // result makes SendPendingMessages throw, which the caller's catch logs, and
                    // no navigation happens.
                    existingThread = _storeService.GetGroup(threadId);
                }

                SendPendingMessages(existingThread);

                var platform = _deviceService.GetPlatform();
                var clearBackStack = WhatToClearOnBackStack.None;
                var operation = GroupCreateExecuteOperation.None;
                // On Touch and Wpf the chat is shown with back-stack clearing so the picker leaves
                // the stack. Other platforms close the picker first and navigate with nothing
                // cleared.
                if (platform == PlatformType.Touch || platform == PlatformType.Wpf)
                {
                    // Only a true value selects FromEscalation; any other value clears just the
                    // previous page.
                    if (IsPrivateChatWithEscalation == true)
                    {
                        clearBackStack = WhatToClearOnBackStack.FromEscalation;
                    }
                    else
                    {
                        clearBackStack = WhatToClearOnBackStack.Previous;
                    }

                    ShowViewModel<ChatViewModel>(new { groupid = threadId, recipientid = userId, groupname = existingThread.Name, clearBack = clearBackStack, groupCreateExecuteOperation = operation });
                }
                else
                {
                    Mvx.TaggedTrace("[CPVM]", "Closing contact picker: CreateAndShowPrivateGroup() Navigate to ChatViewModel, groupId:{0} groupName:{1}", threadId, GroupName);
                    Close(this);
                    ShowViewModel<ChatViewModel>(new { groupid = threadId, recipientid = userId, groupname = existingThread.Name, clearBack = clearBackStack, groupCreateExecuteOperation = operation });
                }
                return;
            }
        }

        /// <summary>
        /// All selected user ids go to the server under GroupName. A positive id is stored in
        /// _groupId, then the group image is queued, pending text and media are sent, and
        /// navigation follows the same platform split as private chats.
        /// </summary>
        private async Task CreateAndShowPublicGroup(IList<Contact> selectedContacts)
        {
            var groupId = await _chatService.CreateGroupAsync(GroupName, ThreadType.Public, selectedContacts.Select(c => c.UserId).ToArray());

            _groupId = groupId;


            if (_groupId > 0)
            {
                var group = await _storeService.GetGroupAsync(_groupId);
                await UploadGroupImageAsync(group);
                SendPendingMessages(group);

                var platform = _deviceService.GetPlatform();
                if (platform == PlatformType.Touch || platform == PlatformType.Wpf)
                {
                    ShowViewModel<GroupChatViewModel>(new { groupid = _groupId, clearBack = WhatToClearOnBackStack.Previous, groupCreateExecuteOperation = GroupCreateExecuteOperation.None });
                }
                else
                {
                    Mvx.TaggedTrace("[CPVM]", "Closing contact picker: CreateAndShowPublicGroup() Navigate to GroupChatViewModel, groupId:{0} groupName:{1}", _groupId, GroupName);
                    Close(this);
                    ShowViewModel<GroupChatViewModel>(new { groupid = _groupId, clearBack = WhatToClearOnBackStack.None, groupCreateExecuteOperation = GroupCreateExecuteOperation.None });
                }
                return;
            }
        }

        private async Task UploadGroupImageAsync(Group group)
        {
            // Only queues the image with the group's id and shared key; the method finishes
            // without awaiting anything. An unset GroupImage queues nothing.
            if (GroupImage.HasValue())
            {
                _chatService.EnqueueImageSend(GroupImage, group.Id, group.SharedKey);
            }
        }

        /// <summary>
        /// Text is sent first and ChatLine is cleared so it is not resent. Media is serialized to
        /// JSON under a new hyphenated GUID id and queued on the main thread with the current UTC
        /// Unix time.
        /// </summary>
        private void SendPendingMessages(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException(nameof(group));
            }

            if (!string.IsNullOrWhiteSpace(ChatLine))
            {
                _chatService.SendChatMessage(ChatLine, group);
                ChatLine = null;
            }

            if (MediaContent != null)
            {
                var sm = new SendMessageRootObject
                {
                    message = new SendMessage()
                    {
                        id = Guid.NewGuid().ToString("D"),
                        group_id = group.Id,
                        content = JsonConvert.SerializeObject(MediaContent),
                        content_type = MediaContentType
                    }
                };

                InvokeOnMainThread(() => Mvx.Resolve<ISenderService>().EnqueueMedia(sm, group, DateTime.UtcNow.ToUnixTime()));
            }
        }

        /// <summary>
        /// The query is lowercased and trimmed. An empty query or an inactive screen ends the
        /// search before the busy state is set.
        /// </summary>
        private async Task DoFindContactCommand(SearchTokenRequest predicateRequest)
        {
            var toSearch = predicateRequest.Key.ToLower().Trim();

            if (string.IsNullOrEmpty(toSearch) || !IsActive)
                return;

            try
            {
                Busy = true;
                ServiceMessage = "searching....";
                // validate if it is an email or a phone number
                var isEmail = EmailUtil.IsEmail(toSearch);

                // Anything that is not an email must validate as a phone number and is replaced by
                // the normalized form. Otherwise the method returns; being inside try, the finally
                // block still resets Busy.
                if (!isEmail)
                {
                    // if we are trying to filter phone numbers we should validate it

                    var isPhoneNumber = _deviceService.ValidatePhoneNumber(toSearch, false);
                    if (isPhoneNumber.HasValue())
                    {
                        toSearch = isPhoneNumber;
                    }
                    else
                        return;
                }

                // The hash is computed for both kinds of query, but only the phone lookup uses it.
                // Emails are searched as plain text.
                var phoneHash = Settings.Sha256Encrypt(toSearch);
                Contact contact = null;

                ContactData[] results;

                if (isEmail)
                {
                    results = await _chatService.SearchContactsAsync(toSearch);
                }
                else
                {
                    results = await _chatService.GetContactByHashAsync(phoneHash);
                }

                if ((results != null) && (results.Length > 0))
                {
                    // The logged-in user is skipped. Each result gets the query as its only email
                    // or phone before being saved, so the stored contact carries what the user
                    // typed.
                    foreach (var contactData in results)
                    {
                        // we don't want to show ourselves
                        if (contactData.id == Settings.Me)
                        {
                            continue;
                        }

                        if (isEmail)
                        {
                            contactData.emails = new[] { contactData.email };
                        }
                        else
                        {
                            contactData.phones = new[] { toSearch };
                        }

                        contact = await _dataService.UpdateContactDataAsync(contactData);

                        DebugEx.Assert(contact != null);
                        // A missing or unregistered contact ends the whole method, skipping any
                        // later results and the FilterBy reset below.
                        if (contact is null || !contact.IsRegisteredUser)
                        {
                            // don't want to show these here
                            return;
                        }

                        DebugEx.Assert(contact.IsRegisteredUser);
                        var filteredContact = ContactListForDisplay.FirstOrDefault(c => c.DbId == contact.DbId);
                        // The displayed copy is matched by DbId. If it is already selected,
                        // ChooseContact runs on it first. The stored contact is then chosen only
                        // if no selected entry has its UserId.
                        if (filteredContact is not null && IsContactSelected(filteredContact))
                        {
                            ChooseContact.Execute(filteredContact);
                        }

                        if (!IsContactSelected(contact))
                        {
                            ChooseContact.Execute(contact);
                        }
                    }

                    FilterBy = null;
                }
                // Send invitation automatically
                else if (!predicateRequest.SilentAnswer && !Settings.LoggedUser.ClosedNetworkEnabled && !IsEscalation)
                {
                    var invited = new Contact { LastName = toSearch };
                    if (isEmail)
                    {
                        invited.EmailsInternal = toSearch;
                    }
                    else
                    {
                        invited.PhonesInternal = toSearch;
                    }

                    InvitationsService.Invite(invited);
                }
            }
            finally
            {
                ServiceMessage = string.Empty;
                Busy = false;
            }
        }

        private void OnPickGroupImage()
        {
            // The cropped image is sized by ChatConstants.AvatarImageSize and ends up only as
            // GroupImage, which is uploaded after public group creation.
            _pictureChooserTask.ChoosePictureFromLibraryWithCrop(Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, OnGroupPictureAvailable, null);
        }

        private void OnPickGroupImageFromCameraExecuted()
        {
            _pictureChooserTask.TakePictureWithCrop(Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, OnGroupPictureAvailable, null);
        }
            
        private void OnGroupPictureAvailable(string id, int width, int height, byte[] thumbnail, long mediaSize)
        {
            GroupImage = id;
        }

        private void DoChoosePicture()
        {
            _pictureChooserTask.ChoosePictureFromLibraryWithCrop(Settings.GetImageId(), 800, 95,
                                            OnPictureReceived, null);
        }

        private void DoTakePicture()
        {
            _pictureChooserTask.TakePictureWithCrop(Settings.GetImageId(), 800, 95, OnPictureReceived, null);
        }

        /// <summary>
        /// The media is built on a background thread, then chat creation runs at once.
        /// Convert.ToBase64String throws on a null thumbnail, which ends the task before any chat
        /// is created. With no selected contacts the creation guard returns, and the media waits
        /// for the next creation.
        /// </summary>
        private void OnPictureReceived(string imageId, int width, int height, byte[] thumbnail, long mediaSize)
        {
            TaskEx.Run(async () =>
                {
                    MediaContent = new MediaMessageContent
                    {
                        path = imageId,
                        width = width,
                        height = height,
                        uploading = true,
                        media_size = mediaSize,
                        thumbnail = Convert.ToBase64String(thumbnail)
                    };

                    MediaContentType = "image";
                    await DoCreateRightGroupCommand();// private chat creation
                });
        }

        /// <summary>
        /// Audio media has only a path, with no dimensions, size or thumbnail.
        /// </summary>
        private void OnAudioReceived(string audioId)
        {
            TaskEx.Run(async () =>
            {
                MediaContent = new MediaMessageContent
                {
                    path = audioId,
                    uploading = true
                };

                MediaContentType = "audio";
                await DoCreateRightGroupCommand();// private chat creation
            });
        }

        /// <summary>
        /// Null contacts are ignored; others go through ChooseContact like a tap in the list.
        /// </summary>
        private void OnContactChosenMessage(ContactChosenMessage msg)
        {
            if (msg.ChosenContact is null)
            {
                return;
            }

            ChooseContact.Execute(msg.ChosenContact);
        }

        /// <summary>
        /// Two non-null contacts are equal when their UserIds match. Two nulls are equal, and a
        /// null never equals a non-null contact.
        /// </summary>
        private bool ContactsAreEqual(Contact contact1, Contact contact2)
        {
            if (contact1 != null && contact2 != null)
            {
                return contact1.UserId == contact2.UserId;
            }
            else
            {
                return contact1 == contact2;
            }
        }

        public Contact GetSelectedContact(Contact contact)
        {
            return SelectedUsers.FirstOrDefault(c => ContactsAreEqual(c, contact));
        }

        public bool IsContactSelected(Contact contact)
        {
            return SelectedUsers.Any(c => ContactsAreEqual(c, contact));
        }

        /// <summary>
        /// Runs on a thread pool thread as async void. When the fetched file is the current group
        /// image, the group's name and image are pushed to the server with an empty id array.
        /// </summary>
        private async void OnFetchTaskFinishedMessage(FetchTaskFinished msg)
        {
            if (msg.Task.FilePath == GroupImage)
            {
                await _chatService.UpdateGroupAsync(_groupId, ThreadType.Public, GroupName, GroupImage, new int[0]);
            }
        }

        private MvxCommand<ObservableCollection<Contact>> _addPeopleToGroupCommand;

        public ICommand AddPeopleToGroupCommand
        {
            get
            {
                // Disabled while an add is running. AddPeopleRunning's setter raises the change
                // notice and relies on this field, which exists before the handler it guards can
                // run.
                _addPeopleToGroupCommand = _addPeopleToGroupCommand ?? new MvxCommand<ObservableCollection<Contact>>(DoAddPeopleToGroupCommand, l => !_addPeopleRunning);
                return _addPeopleToGroupCommand;
            }
        }

        private bool _addPeopleRunning;

        private bool AddPeopleRunning
        {
            get { return _addPeopleRunning; }
            set
            {
                _addPeopleRunning = value;
                _addPeopleToGroupCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Member ids are read on a background task. Any failure there leaves _group null and shows
        /// the error dialog. Only contacts with a positive UserId that are not already members are
        /// sent: members {1, 2} and selected ids 2, 3, 0 give [3]. The finally block always closes
        /// the picker, including when nothing new was selected.
        /// </summary>
        private async void DoAddPeopleToGroupCommand(ObservableCollection<Contact> selectedContacts)
        {
            Group _group = null;
            AddPeopleRunning = true;

            try
            {
                ServiceMessage = "adding selected contacts to conversation...";
                Busy = true;

                List<int> members = null;
                await Task.Run(async () =>
                {
                    try
                    {
                        // Gets all the members that are already in the group
                        var group = _storeService.GetGroup(_groupId);
                        // The member list is copied under the group's lock so later filtering
                        // works on a stable snapshot.
                        group.RunUnderLock(() => members = group.Members.Select(m => m.UserId).ToList());
                        //get contacts from server in case there are in cache (this is for resend case)
                        await _dataService.GetContactsAsync(members);
                        _group = group;

                    }
                    catch (Exception ex)
                    {
                        Mvx.TaggedTrace("[APTGCVM]", "Init failed with '{0}'", ex);
                    }
                });

                if (_group == null)
                {
                    Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[ACPVM]", "Closing contact picker: Group failed to update, group is null");
                    //show error message that adding failed
                    await Mvx.Resolve<IDialogService>().Show(AddContactIssue, "Information");
                    return;
                }

                // Get the contacts we want to add to the current group
                var selected = selectedContacts.Where(c => (c.UserId > 0 && !members.Contains(c.UserId))).Select(c => c.UserId).ToArray();

                if(selected.Length > 0)
                {
                    // this operation will only add contacts not in the group
                    var groupUpdated = await _chatService.UpdateGroupAsync(_group.Id, _group.ThreadType, _group.Name, _group.Url, selected);
                    // Updates the GroupMembership table in the database
                    if (groupUpdated)
                    {
                        // Local membership is written only after the server accepts the update,
                        // and GroupChanged lets other screens refresh.
                        await _dataService.AddToGroupMembershipsAsync(_group, selected);
                        Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[ACPVM]", $"Closing contact picker: Group updated, groupId:{_group.Id}, groupName:{_group.Name}");
                        _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupChanged, _group.Id));
                        return;
                    }
                    else
                    {
                        //show error message that adding failed
                        Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[ACPVM]", $"Closing contact picker: Group failed to update, groupId:{_group.Id}, groupName:{_group.Name}");
                        await Mvx.Resolve<IDialogService>().Show(AddContactIssue, "Information");
                    }
                }
            }
            finally
            {
                ServiceMessage = string.Empty;
                Busy = false;
                AddPeopleRunning = false;
                Close(this);
            }
        }

        /// <summary>
        /// Not awaited, so any exception stays inside the returned task.
        /// </summary>
        private void StartSyncOrganizationsContact()
        {
            TaskEx.Run(async () =>
            {
                await _chatService.SyncOrganizationsContactsAsync();
            });
        }

        /// <summary>
        /// Carries the contact that was added to or removed from SelectedUsers.
        /// </summary>
        public class ContactEventArgs : EventArgs
        {
            public Contact Contact { get; private set; }

            public ContactEventArgs(Contact contact)
            {
                Contact = contact;
            }
        }
    }
}
