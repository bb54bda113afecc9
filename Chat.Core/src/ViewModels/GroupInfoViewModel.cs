/*
 * Backs a group details screen. It shows a group's name, image and member contacts, and lets the
 * user rename the group, change its image, add people, leave, or call one member. Start loads the
 * group from the local store and fills contacts from cache, then fetches server data in the
 * background and merges it without losing edits made meanwhile. _groupCopy holds the last agreed
 * name, URL and member string; reload, fetch, save and incoming GroupChanged messages all compare
 * against it to tell user edits from real changes. _reloadIsInprogress covers a reload plus its
 * background fetch, and change messages arriving in that window are deferred until the fetch ends.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Hints;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Helpers;
using Chat.Core.Model;
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Services;
using System.ComponentModel;

namespace Chat.Core.ViewModels
{
	public class GroupInfoViewModel
		: BaseViewModel
		, IChoosePictureViewModel
	{
		readonly IChatService _chatService;
        readonly IStoreService _storeService;

        /// <summary>
        /// Baseline snapshot of name, URL and member string, taken after each reload and each save;
        /// a displayed value that still equals it is treated as unedited.
        /// </summary>
        Group _groupCopy;

        int _groupId;
        /// <summary>
        /// Set for the whole reload including its background FetchNewData; on a first load only
        /// FetchNewData's finally clears it, and it blocks both new reloads and saves.
        /// </summary>
        bool _reloadIsInprogress;
        bool _aboutToLeaveTheGroup;
		bool _savingInProgress;
        /// <summary>
        /// Lets OnActivated skip the activation that follows Start, since Start has already loaded
        /// the data.
        /// </summary>
        bool _doingFirstTimeFromStart;

        // Things to Deal with
        bool _wasReloadingNeedsRefresh;
        Group _pendingGroupUpdate;

        readonly IMvxPictureChooserTaskImproved _pictureChooserTask;
        MvxSubscriptionToken _fetchTaskFinishedToken;

        Group _group;
        string _groupName;
        /// <summary>
        /// Displayed image value, which can run ahead of Group.Url; _groupUrl holds the latest
        /// picked or loaded image id and is only written to Group.Url once its fetch task finishes.
        /// </summary>
        string _groupCachedImageUrl;
		string _groupUrl;
        string _groupMembersString;
        MvxCommand _addPeopleToGroupCommand;
        MvxCommand<Contact> _showContact;
		MvxCommand _leaveGroup;
        MvxCommand<Contact> _startAudioCall;
        MvxCommand<Contact> _startVideoCall;

        MvxCommand _pickImage;
		MvxCommand _pickImageFromCamera;
		ICommand _saveGroupInformation;

        ObservableCollection<Contact> _contacts = new ObservableCollection<Contact>();

		public GroupInfoViewModel(
            IChatService chatService,
            IMvxMessenger messenger, 
            IDataService dataService,
            ISettingsService settings,
            IMvxPictureChooserTaskImproved pictureChooser,
            IDeviceService deviceService,
            IStoreService storeService)
            : base(messenger, dataService, settings, deviceService)
        {
			_chatService = chatService;
            _pictureChooserTask = pictureChooser;
            _storeService = storeService;

			// The CanExecute calls go through the lazy getters, so both commands exist before
			// Start; the Busy handler and the Group setter only raise CanExecuteChanged on
			// non-null commands.
			LeaveGroup.CanExecute(null);
			AddPeopleToGroup.CanExecute(null);

			_groupName = string.Empty;
            _groupUrl = string.Empty;
            _groupCachedImageUrl = string.Empty;
            _groupMembersString = string.Empty;
            // The token is kept in a field so the messenger subscription stays alive for the view
            // model's lifetime.
            _fetchTaskFinishedToken = messenger.SubscribeOnThreadPoolThread<FetchTaskFinished> ((msg) => OnFetchTaskFinishedMessage(msg));
		}

        public void Init(int groupId)
        {
            _groupId = groupId;
        }

        public override void Start()
        {
			Mvx.TaggedTrace("[GVM]", "{0}:{1} initialized with {2}:{3}", GetType(), GetHashCode(), Settings.Busy, Settings.ServiceMessage);
			base.Start();
			
            // Both commands check Busy through CanDoGroupAction, so a Busy change must re-query
            // their enabled state.
            PropertyChanged += (s, e) => 
			{
				if(e.PropertyName == "Busy")
				{
					if(_leaveGroup != null)
					{
						_leaveGroup.RaiseCanExecuteChanged();
					}

					if(_addPeopleToGroupCommand != null)
					{
						_addPeopleToGroupCommand.RaiseCanExecuteChanged();
					}
				}
			};

            _doingFirstTimeFromStart = true;
            ReloadGroupData();
		}

        /// <summary>
        /// firstLoad true reads the store and wires the model; false re-merges the already loaded
        /// Group. Both branches then refresh contacts from cache and start a background server
        /// fetch.
        /// </summary>
        private async void ReloadGroupData(bool firstLoad = true)
        {
            // Drops the call rather than queueing it; deferred refreshes go through
            // _wasReloadingNeedsRefresh instead.
            if (_reloadIsInprogress) return;

            try
            {
                _reloadIsInprogress = true;
                _messenger.Publish(new ConnectionMessage(_messenger, "reloading data...", "ReloadGroupData"));

                if (firstLoad)
                {
                    Group = await _storeService.GetGroupAsync(_groupId);
                    Group.PropertyChanged += (object sender, PropertyChangedEventArgs e) =>
                    {
                        // Mirrors a new cached image from the model, except when the displayed
                        // value already equals _groupUrl, as after a local image pick.
                        if (e.PropertyName == "CachedImageUrl" && GroupCachedImageUrl != _groupUrl)
                        {
                            GroupCachedImageUrl = Group.CachedImageUrl;
                        }
                    };

                    _groupUrl = Group.Url;
                    GroupName = Group.Name;
                    GroupCachedImageUrl = Group.CachedImageUrl;
                    _groupMembersString = Group.MembersString;

                    UpdateUserList(Group, true);

                    // Runs off the calling thread; FetchNewData marshals its model and list
                    // changes back through InvokeOnMainThread.
                    Task.Run(() => FetchNewData()).NoWarning();
                }
                else
                {
                    // Only fields the user has not edited since the last snapshot take the model's
                    // value. If the copy says "Team A" and the user typed "Team B", "Team B"
                    // stays; if the user left "Team A", the model's name replaces it.
                    if (GroupName == _groupCopy.Name)
                        GroupName = Group.Name;

                    if (GroupCachedImageUrl == _groupCopy.Url)
                    {
                        GroupCachedImageUrl = Group.CachedImageUrl;
                        _groupUrl = Group.Url;
                    }

                    if (_groupMembersString == _groupCopy.MembersString)
                        _groupMembersString = Group.MembersString;

                    UpdateUserList(Group, true);

                    Task.Run(() => FetchNewData()).NoWarning();
                }

                // New baseline for later edit checks, taken from the model after merging.
                _groupCopy = new Group
                {
                    Name = Group.Name,
                    Url = Group.Url,
                    MembersString = Group.MembersString
                };
            }
            finally
            {
                // Runs even if the load throws, so the busy indicator started above is always
                // closed.
                _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "ReloadGroupData"));

                // On first load the flag stays set until FetchNewData's finally, so no second
                // reload or save can start while the initial fetch runs.
                if(!firstLoad)
                    _reloadIsInprogress = false;
            }
        }

        private async void UpdateUserList(Group group, bool cachedOnly = false)
        {
            // The members are copied under the group's lock so the loops below never iterate a
            // collection that another thread may be changing.
            GroupMember[] safeList = new GroupMember[0];

            group.RunUnderLock(() =>
            {
                safeList = group.Members.ToArray();
            });

			foreach (int id in safeList.Select(m => m.UserId))
            {
                // The current user is never listed. Unknown contacts get a temporary placeholder,
                // so every other member still appears.
                if (id != Settings.Me)
                {
                    Contact item;

                    if (cachedOnly)
                        item = _storeService.GetCachedContact(id);
                    else
                        item = await _storeService.GetContactAsync(id);
                    
                    Contact contactToAdd = item ?? Contact.CreateTemp(id);
                    int index = -1;

                    Contact existing = Contacts.FirstOrDefault(c => c.UserId == id);

                    if (existing != null)
                        index = Contacts.IndexOf(existing);

                    // Replacing in place keeps list order and avoids duplicates. With Me = 1,
                    // members {1,2,3} and Contacts [2,4]: 2 is replaced, 3 appended and 4 removed
                    // below, giving [2,3].
                    if (index >= 0)
                    {
                        Contacts[index] = contactToAdd;
                    }
                    else
                    {
                        Contacts.Add(contactToAdd);
                    }
                }
            }

            // Check if all the contacts that we have in the list are still in the user
            // This is in response to a bug that happens when a user leaves a conversation.
            // We sometimes don't know about it because we missed that message, and so
            // we end up never removing that person from the group thread.
            var contactsArray = Contacts.ToArray();

            foreach(var contact in contactsArray)
            {
                bool isInList = safeList.Any(member => contact.UserId == member.UserId);

                if(!isInList)
                {
                    Contacts.Remove(contact);
                }
            }
        }

        /// <summary>
        /// Fetches the group from the server, stores it, and merges it with local state. A local
        /// edit wins over the server; otherwise a server value wins when it differs from the model
        /// as it was before the fetch.
        /// </summary>
        private async void FetchNewData()
        {
            try
            {
                _messenger.Publish(new ConnectionMessage(_messenger, "fetching new group data...", "FetchNewData"));

                // Snapshot of the model before the server call, used to tell which server fields
                // actually changed.
                var previousGroupInfo = new Group {
                    Name = Group.Name,
                    Url = Group.Url,
                    MembersString = Group.MembersString
                };

                var groupResponse = await _chatService.GetGroupAsync(_groupId);

                if(groupResponse != null)
                {
                    var updatedGroup = await _dataService.UpsertGroupAsync(groupResponse, true);

                    if (GroupName != _groupCopy.Name)
                        updatedGroup.Name = GroupName;
                    else if (groupResponse.name != previousGroupInfo.Name)
                        updatedGroup.Name = groupResponse.name;

                    // A displayed image that differs from the model's URL means a locally picked
                    // image is still pending, so _groupUrl wins over the server URL.
                    if (GroupCachedImageUrl != null && GroupCachedImageUrl != previousGroupInfo.Url)
                    {
                        updatedGroup.Url = _groupUrl;
                    }
                    else if (groupResponse.url != previousGroupInfo.Url)
                        updatedGroup.Url = groupResponse.url;

                    if (_groupMembersString != _groupCopy.MembersString)
                        updatedGroup.MembersString = _groupMembersString;

                    // Applies the merge on the main thread, then rebuilds contacts with full
                    // lookups rather than cache only.
                    InvokeOnMainThread(() =>
                    {
                        Group.Update(updatedGroup);

                        UpdateUserList(updatedGroup);
                    });
                }
            }
            finally
            {
                _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "FetchNewData"));
                // Ends the reload window opened by ReloadGroupData, including the first-load case
                // that left the flag set.
                _reloadIsInprogress = false;
            }

            // Things to deal with
            if (_wasReloadingNeedsRefresh)
            {
                // Only refresh if there was a real change, and not just when we re-checked the data and got the same thing.
                if (_pendingGroupUpdate == null || _pendingGroupUpdate.Name != _groupCopy.Name || _pendingGroupUpdate.Url != _groupCopy.Url || _pendingGroupUpdate.MembersString != _groupCopy.MembersString)
                {
                    _wasReloadingNeedsRefresh = false;
                    _pendingGroupUpdate = null;
                    InvokeOnMainThread(NeedsRefresh);
                }
            }
		}

		public Group Group
		{
			get
			{
				return _group;
			}
			// Group presence and thread type drive the derived properties and both commands'
			// CanExecute, so all of them are re-announced on every assignment.
			set
			{
                _group = value;

                RaisePropertyChanged(() => Group);
                RaisePropertyChanged(() => GroupIsLoaded);
                RaisePropertyChanged(() => PrivateGroup);
                RaisePropertyChanged(() => PublicGroup);

                RaisePropertyChanged(() => GroupCachedImageUrl);

                if(_leaveGroup != null)
                {
                    _leaveGroup.RaiseCanExecuteChanged();
                }
                if(_addPeopleToGroupCommand != null)
                {
                    _addPeopleToGroupCommand.RaiseCanExecuteChanged();
                }
			}
		}

		public bool GroupIsLoaded
		{
			get
			{
				return _group != null;
			}
		}

		public bool PrivateGroup
		{
			get
			{
				return _group != null && _group.ThreadType == ThreadType.Private;
			}
		}

		public bool PublicGroup
		{
			get
			{
				return _group != null && _group.ThreadType == ThreadType.Public;
			}
		}

		public string GroupName
		{
			get
			{
				return _groupName;
			}
			set
			{
                // Input longer than ChatConstants.MaxGroupNameSize is cut to its first
                // MaxGroupNameSize characters before storing.
                _groupName = value.Length > ChatConstants.MaxGroupNameSize ? value.Substring (0, ChatConstants.MaxGroupNameSize) : value;
                
				RaisePropertyChanged(() => GroupName);
			}
		}

        public string GroupCachedImageUrl
        {
            get
            {
                return _groupCachedImageUrl;
            }
            set
            {
                _groupCachedImageUrl = value;
                RaisePropertyChanged(() => GroupCachedImageUrl);
            }
        }

        public ObservableCollection<Contact> Contacts
        {
            get { return _contacts; }
            set { _contacts = value; RaisePropertyChanged(() => Contacts); }
        }

		public ICommand AddPeopleToGroup
		{
			get
			{
				// Adding people is allowed only for public, loaded groups while not busy.
				_addPeopleToGroupCommand = _addPeopleToGroupCommand ?? new MvxCommand(DoAddPeopleToGroupCommand, CanDoAddPeopleToGroup);
				return _addPeopleToGroupCommand;
			}
		}

		public ICommand ShowContact
		{
			get
			{
				_showContact = _showContact ?? new MvxCommand<Contact>(DoShowContact);
				return _showContact;
			}
		}

		public ICommand LeaveGroup
		{
			get
			{
				_leaveGroup = _leaveGroup ?? new MvxCommand(DoLeaveGroup, CanDoGroupAction);
				return _leaveGroup;
			}
		}

        private void DoAddPeopleToGroupCommand()
        {
            ShowViewModel<ContactsPickerViewModel>(new { mode = ContactsPickerMode.GroupChat, current_conversation_id = -1, groupId = Group.Id });
        }

		private void DoShowContact(Contact contact)
		{
            ShowViewModel<ContactViewModel>(new { contactId = contact.UserId });
		}

		/// <summary>
		/// _aboutToLeaveTheGroup is set first and never cleared, so UpdateServerAndViewModels
		/// ignores any save requested from now on.
		/// </summary>
		private async void DoLeaveGroup()
		{
            _aboutToLeaveTheGroup = true;

            try
            {
                _messenger.Publish(new ConnectionMessage(_messenger, "leaving conversation...", "DoLeaveGroup"));

                _leaveGroup.RaiseCanExecuteChanged();
                // Other view models are told of the deletion before the server and local removal
                // run.
                _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupDeleted, Group.Id, null));

                await _chatService.LeaveGroupAsync(Group.Id);
                await _dataService.DeleteAndCleanGroupAsync(Group.Id);

                // The back stack is cleared before MainViewModel is shown, so navigating back
                // cannot return to the deleted group.
                ChangePresentation(new ClearBackEntryPresentationHint());
                ShowViewModel<MainViewModel>(new { groupJoined = true, ringing = false });
            }
            finally
            {
                _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "DoLeaveGroup"));
            }
		}

		private bool CanDoGroupAction()
		{
			return !Busy && GroupIsLoaded;
		}

		private bool CanDoAddPeopleToGroup()
		{
			return PublicGroup && CanDoGroupAction();
		}

		/// <summary>
		/// Saves the current GroupName locally and on the server on a thread-pool task.
		/// _savingInProgress and Group.GroupBeingSaved mark the save until its finally clears them.
		/// </summary>
		private void UpdateServerAndViewModels()
		{
            if (_aboutToLeaveTheGroup || _savingInProgress)
                return;
			
			_savingInProgress = true;
			Group.GroupBeingSaved = true;

            _messenger.Publish(new ConnectionMessage(_messenger, "updating group information...", "UpdateServerAndViewModels"));

            Task.Run(async () => {
                try
                {
                    // The baseline takes the new name before the awaits, so a reload during the
                    // save treats it as agreed rather than as a pending edit.
                    _groupCopy = new Group
                    {
                        Name = GroupName,
                        Url = Group.Url,
                        MembersString = Group.MembersString
                    };

                    Group.Name = GroupName;

                    await _dataService.UpdateGroupNameAsync(Group.Id, GroupName);
                    await _chatService.UpdateGroupAsync(Group.Id, Group.ThreadType, GroupName, Group.Url, new int[0]);
                }
                finally
                {
                    _savingInProgress = false;
				    Group.GroupBeingSaved = false;
                    _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "UpdateServerAndViewModels"));
                }
            }).NoWarning();
		}

        public override void NeedsRefresh()
        {
            base.NeedsRefresh();

            // Group is null until the first load assigns it; a refresh then would have nothing to
            // merge into.
            if (Group != null) // if we're not currently in the middle of loading up the view model
                ReloadGroupData(false);
        }

		public ICommand StartAudioCall
		{
			get
			{
				_startAudioCall = _startAudioCall ?? new MvxCommand<Contact>((c) => DoStartCall (c, CallType.Audio));
				return _startAudioCall;
			}
		}

		public ICommand StartVideoCall
		{
			get
			{
				_startVideoCall = _startVideoCall ?? new MvxCommand<Contact>((c) => DoStartCall (c, CallType.Video));
				return _startVideoCall;
			}
		}

        private async void DoStartCall(Contact contact, CallType callType)
        {
			int conversationId = await GetOrCreatePrivateGroup (contact);
			Mvx.Resolve<ICallAgService>().StartCall(conversationId, callType);
        }

		/// <summary>
		/// Reuses an existing private thread between the current user and the contact, or creates
		/// one named after the contact with the contact as its only member, and returns the id
		/// either way.
		/// </summary>
		private async Task<int> GetOrCreatePrivateGroup(Contact contact)
		{
			var conversation = await _dataService.FindPrivateGroupAsync(Settings.Me, contact.UserId);
			if (conversation == null) {
				var name = contact.Name;
				return await _chatService.CreateGroupAsync(name, ThreadType.Private, new int[] { contact.UserId });
			} else {
				return conversation.Id;
			}
		}

		public ICommand PickImage
		{
			get
			{
				_pickImage = _pickImage ?? new MvxCommand(OnPickGroupImage);
				return _pickImage;
			}
		}

		public ICommand PickImageFromCamera
		{
			get
			{
				_pickImageFromCamera = _pickImageFromCamera ?? new MvxCommand(OnPickGroupImageFromCameraExecuted);
				return _pickImageFromCamera;
			}
		}

		public ICommand SaveGroupInformation
		{
			get
			{
				_saveGroupInformation = _saveGroupInformation ?? new MvxCommand(OnSaveGroupInformation);
				return _saveGroupInformation;
			}
		}

		private void OnSaveGroupInformation()
		{
            // Ignored during a reload, before the first snapshot exists, for a blank name, or when
            // the name matches the baseline.
            if (_reloadIsInprogress || _groupCopy == null || Group == null || String.IsNullOrWhiteSpace(GroupName) || _groupCopy.Name == GroupName)
                return;
			UpdateServerAndViewModels();
		}

		private void OnPickGroupImage()
		{
			_pictureChooserTask.ChoosePictureFromLibraryWithCrop(Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, 
				UploadGroupImageAsync, null);
		}

		private void OnPickGroupImageFromCameraExecuted()
		{
			_pictureChooserTask.TakePictureWithCrop(Settings.GetImageId(), ChatConstants.AvatarImageSize, 95, 
				UploadGroupImageAsync, null);
		}

		/// <summary>
		/// Shared callback for the library and camera pickers. The image id becomes the displayed
		/// image and is stored locally and queued to send with the group's shared key, while
		/// Group.Url is left unchanged here.
		/// </summary>
		private async void UploadGroupImageAsync(string imageId, int width, int height, byte[] thumbnail, long mediaSize)
		{
			_groupUrl = imageId;

            GroupCachedImageUrl = _groupUrl;


            await _dataService.UpdateGroupUrlAsync(Group.Id, _groupUrl);

			_chatService.EnqueueImageSend(_groupUrl, Group.Id, Group.SharedKey, null, -1);
		}

        /// <summary>
        /// Every activation after the first reloads with firstLoad false, merging changes made
        /// while the screen was away.
        /// </summary>
        public override void OnActivated()
		{
			base.OnActivated();

            if (_doingFirstTimeFromStart)
            {
                _doingFirstTimeFromStart = false;
            }
            else
            {
                ReloadGroupData(false);
            }
		}

		protected override void OnViewModelMessageReceived(ViewModelMessage msg)
		{
			if(msg == null)
			{
				return;
			}

			// Reacts only while active, only to another sender's GroupChanged message, and only
			// for this group.
			if(IsActive && msg.Sender != this && msg.MessageType == ViewModelMessageType.GroupChanged && msg.GroupId == _groupId)
			{
				if (_reloadIsInprogress)
				{
					// The running reload may be about to overwrite state, so the message is
					// handled when FetchNewData finishes.
					_pendingGroupUpdate = msg.NewGroupData;
					_wasReloadingNeedsRefresh = true;
				}
				else
				{
					if ((_groupCopy == null || msg.NewGroupData == null) || (msg.NewGroupData.Name != _groupCopy.Name || msg.NewGroupData.Url != _groupCopy.Url || msg.NewGroupData.MembersString != _groupCopy.MembersString))
						NeedsRefresh();
				}
			}
		}

        /// <summary>
        /// Fires on a thread-pool thread. When the fetch task for the picked image finishes, the
        /// model URL is committed, the server is updated, and GroupChanged is published; this view
        /// model's own handler ignores it as sender.
        /// </summary>
        private async void OnFetchTaskFinishedMessage(FetchTaskFinished msg)
        {
            if (msg.Task.FilePath == _groupUrl)
            {
                Group.Url = _groupUrl;
                await _chatService.UpdateGroupAsync(Group.Id, Group.ThreadType, GroupName, _groupUrl, new int[0]);
                _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupChanged, Group.Id, Group));
            }
        }
    }
}
