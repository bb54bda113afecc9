/*
 * A view model that shows one contact and opens a private chat with it. Init stores the id and
 * loads data. LoadData first shows the cached contact, then replaces it with fresh data once the
 * chat service and the data service return. ChatWith can execute only when a contact is loaded and
 * no chat is being opened, and the Contact setter re-evaluates that condition. The command reuses
 * an existing private group with the contact, or creates a new one, and then navigates to
 * ChatViewModel.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.ViewModels
{
    public class ContactViewModel : BaseViewModel
    {
        private readonly IChatService _chatService;
        private readonly IStoreService _storeService;
        private int _contactId;
        private Contact _contact;
        private MvxCommand _chatWithCommand;
        private bool _executingGotoToChat;

        public ContactViewModel(IChatService chatService, IMvxMessenger messenger, IDataService dataService, ISettingsService settings,
            IDeviceService deviceService, IStoreService storeService)
            : base(messenger, dataService, settings, deviceService)
        {
            _chatService = chatService;
            _storeService = storeService;
        }

        public void Init(int contactId)
        {
            // The id is kept so that NeedsRefresh can reload the same contact later.
            _contactId = contactId;
            LoadData(contactId);
        }

        /// <summary>
        /// The cached contact is shown at once. It is replaced only if the server returns data,
        /// which is then stored through the data service. On failure the error is logged and the
        /// cached contact remains.
        /// </summary>
        private async void LoadData(int contactId)
        {
            Contact = _storeService.GetCachedContact(contactId);
            try
            {
                var contactData = await _chatService.GetContactAsync(contactId);
                if (contactData != null)
                {
                    Contact = await _dataService.UpdateContactDataAsync(contactData);
                }
            }
            catch (Exception ex)
            {
                Mvx.Error("LoadData failed for contact {0}: {1}", contactId, ex);
            }
        }

        public Contact Contact
        {
            get { return _contact; }
            set
            {
                _contact = value;
                RaisePropertyChanged(() => Contact);
                // The command is created lazily by ChatWith, so this step is skipped until the
                // command has been requested.
                if (_chatWithCommand != null)
                {
                    _chatWithCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public ICommand ChatWith
        {
            get
            {
                _chatWithCommand = _chatWithCommand ?? new MvxCommand(DoGotoChatCommand, CanExecuteCommands);
                return _chatWithCommand;
            }
        }

        private async void DoGotoChatCommand()
        {
            int conversationId = 0;
            try
            {
                _messenger.Publish(new ConnectionMessage(_messenger, "loading chat...", "DoGotoChatCommand"));
                // Disables the command while the chat is being found or created, which prevents
                // two groups being opened from repeated taps.
                _executingGotoToChat = true;
                _chatWithCommand.RaiseCanExecuteChanged();

                var groupName = Contact.Name;
                var group = await _dataService.FindPrivateGroupAsync(Settings.Me, Contact.UserId);
                if (group == null)
                {
                    conversationId = await _chatService.CreateGroupAsync(groupName, ThreadType.Private, new[] { Contact.UserId });
                }
                else
                {
                    conversationId = group.Id;
                }

                // Navigation happens only for a positive conversation id. Otherwise the method
                // just clears the busy state.
                if (conversationId > 0)
                    ShowViewModel<ChatViewModel>(new
                    {
                        recipientid = Contact.UserId,
                        groupid = conversationId,
                        groupname = groupName,
                        clearBack = WhatToClearOnBackStack.FromGroupInfo,
                        groupCreateExecuteOperation = GroupCreateExecuteOperation.None
                    });
            }
            finally
            {
                // Runs even when a lookup or creation call throws, so the busy state and the
                // command's enabled state are always restored.
                _messenger.Publish(new ConnectionMessage(_messenger, ConnectionMessageType.BusyDone, "DoGotoChatCommand"));
                _executingGotoToChat = false;
                _chatWithCommand.RaiseCanExecuteChanged();
            }
        }

        private bool CanExecuteCommands()
        {
            return !_executingGotoToChat && _contact != null;
        }

        public override void NeedsRefresh()
        {
            base.NeedsRefresh();
            LoadData(_contactId);
        }
    }
}
