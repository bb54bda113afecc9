/*
 * Shows one directory contact's profile and turns it into a private chat or call. Init stores the
 * id and starts loading the contact without awaiting it; when the load finishes, the
 * DirectoryContact setter refreshes VideoCallEnabled and the chat command's availability. The
 * three commands each run CreateOrShowGroup with a different operation. That method looks the
 * contact up in the store, reuses the private group between the logged user and that contact or
 * creates one, and then navigates to ChatViewModel. A busy flag stops a second tap from starting a
 * parallel lookup while one is running.
 */
using System.Windows.Input;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using System.Threading.Tasks;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Cirrious.CrossCore;

namespace Chat.Core.ViewModels
{
    public class DirectoryProfileViewModel : BaseViewModel
    {
        private readonly IChatService _chatService;

        private readonly IStoreService _storeService;
        private long _contactId;
        /// <summary>
        /// Set while CreateOrShowGroup runs; it makes repeated calls return at once and makes
        /// CanExecuteCommands false.
        /// </summary>
        private bool _executingGotoToChat;

        public DirectoryProfileViewModel(IChatService chatService, IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService, IStoreService storeService) : base(messenger, dataService, settings, deviceService)
        {
            _chatService = chatService;
            _storeService = storeService;
        }

        public void Init(long directoryContactId)
        {
            _contactId = directoryContactId;
            // The load task is not awaited, so Init returns before DirectoryContact is set, and
            // the commands stay disabled until then.
            LoadDirectoryContact(_contactId).NoWarning();
        }

        /// <summary>
        /// Store contact resolved from the directory contact's sm_contact id; its UserId is the
        /// recipient used for the group lookup, group creation and navigation.
        /// </summary>
        private Contact _smContact;

        private DirectoryContact _contact;
        public DirectoryContact DirectoryContact
        {
            get
            {
                return this._contact;
            }
            set
            {
                _contact = value;
                this.RaisePropertyChanged(() => this.DirectoryContact);
                // VideoCallEnabled and the chat command's can-execute both depend on the contact,
                // so they are re-raised whenever it is assigned.
                this.RaisePropertyChanged(() => this.VideoCallEnabled);
                this._chatWithCommand?.RaiseCanExecuteChanged();
            }
        }

        public override bool VideoCallEnabled
        {
            get
            {
                if (DirectoryContact == null)
                    return false;
                // A video call needs a registered directory user as well as whatever the base
                // class allows; with no contact loaded yet the result is false.
                return (DirectoryContact.IsRegisteredUser && base.VideoCallEnabled);
            }
        }

        #region Commands

            #region ChatWith Command
                private MvxCommand _chatWithCommand;

                public ICommand ChatWith
                {
                    get
                    {
                        _chatWithCommand = _chatWithCommand ?? new MvxCommand(() => CreateOrShowGroup(GroupCreateExecuteOperation.None), CanExecuteCommands);

                        return _chatWithCommand;
                    }

                }

                public void StartAudioCall()
                {}

                public void StartVideoCall()
                {}

                public void StartChatWith()
                {}
            #endregion

            #region AudioCallWith Command
                private MvxCommand _audioCallWithCommand;

                public ICommand AudioCallWith
                {
                    get
                    {
                        _audioCallWithCommand = _audioCallWithCommand ?? new MvxCommand(() => CreateOrShowGroup(GroupCreateExecuteOperation.AudioCall), CanExecuteCommands);

                        return _audioCallWithCommand;
                    }

                }
            #endregion
            #region VideoCallWith Command
                private MvxCommand _videoCallWithCommand;

                public ICommand VideoCallWith
                {
                    get
                    {
                        _videoCallWithCommand = _videoCallWithCommand ?? new MvxCommand(() => CreateOrShowGroup(GroupCreateExecuteOperation.VideoCall), CanExecuteCommands);

                        return _videoCallWithCommand;
                    }

                }
            #endregion
        #endregion

        #region Private Interface
            /// <summary>
            /// This is async void because it is the body of MvxCommand actions. The guard field is
            /// set before the first await, so a second invocation during the lookup returns at
            /// once.
            /// </summary>
            private async void CreateOrShowGroup(GroupCreateExecuteOperation groupCreateExecuteOperation)
            {
                if (this._executingGotoToChat)
                {
                    return;
                }

                this._executingGotoToChat = true;

                string groupName;
                Group group;
                try
                {
                    const string MessageContactinformation = "loading contact information...";
                    this.ServiceMessage = MessageContactinformation;
                    this.Busy = true;

                    //load contact information from store or core structure of names
                    this._smContact = await _storeService.GetContactAsync(_contact.sm_contact.id);

                    // A missing store contact shows an error dialog and returns; the finally block
                    // still clears the busy state and the guard.
                    if (this._smContact == null)
                    {
                        await Mvx.Resolve<IDialogService>().Show(StringHelper.FormatEx("Contact {0} not found on server", this._contact.Name), "Error");
                        return;
                    }

                    groupName = this._smContact.Name;

                    //find a private group between the logged user and this contact
                    //if it exists we just give it back
                    group = await _dataService.FindPrivateGroupAsync(Settings.Me, this._smContact.UserId) ??
                                new Group
                                {
                                    //but if it doesn't exist we wave our magic wand and create a group with this contact, ourselves and only the 2 of us
                                    Id = await _chatService.CreateGroupAsync(groupName, ThreadType.Private, new[] { this._smContact.UserId }),   
                                };
                }
                finally
                {
                    // This block runs on success, on the not-found return and on exceptions, so
                    // the busy message and the guard are reset before any navigation happens.
                    this.ServiceMessage = string.Empty;
                    this.Busy = false;
                    this._executingGotoToChat = false;
                }

                // Navigation happens only for a positive group id, either from an existing private
                // group or from CreateGroupAsync; an id of 0 or less leaves the user on the
                // profile.
                if (group.Id > 0)
                {
                    //and now we move the ship to the destination
                    this.ShowViewModel<ChatViewModel>(new { recipientid = this._smContact.UserId, groupid = group.Id, groupname = groupName, clearBack = WhatToClearOnBackStack.FromDirectoryProfile, groupCreateExecuteOperation = groupCreateExecuteOperation });
                }

            }

            /// <summary>
            /// Commands are usable only while no lookup is running and a loaded contact carries an
            /// sm_contact, which CreateOrShowGroup dereferences.
            /// </summary>
            private bool CanExecuteCommands()
            {
                return ( (_executingGotoToChat == false) && (_contact != null) && (_contact.sm_contact != null) );
            }

            private async Task LoadDirectoryContact(long contactId)
            {
                var res = await _chatService.LoadDirectoryContactAsync(contactId);

                this.DirectoryContact = res;
            }

        #endregion
    }
}
