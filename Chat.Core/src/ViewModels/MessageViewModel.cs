/*
 * Loads one message and splits the other members of its group into contacts who have read it and
 * contacts who have not, exposing both as observable lists for binding. Init starts the load by
 * message id. NeedsRefresh repeats the load for the current message once one has been set. The
 * load copies the group's members under the group's own lock, then awaits one contact lookup per
 * member.
 */
using System;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;
using Chat.Core.Model;
using Cirrious.MvvmCross.Plugins.Messenger;
using System.Collections.ObjectModel;
using Chat.Core.Interfaces;
using Chat.Core.Helpers;

namespace Chat.Core.ViewModels
{
    public class MessageViewModel : BaseViewModel
    {
        readonly IStoreService _storeService;

        Message _message;
        ObservableCollection<Contact> _seenList;
        ObservableCollection<Contact> _notSeenList;

        public MessageViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService, IStoreService storeService) : base(messenger, dataService, settings, deviceService)
        {
            _storeService = storeService;
        }

        public void Init(string messageId)
        {
            LoadData(messageId);
        }

        /// <summary>
        /// async void, so Init returns before loading finishes. Each run clears the lists
        /// before filling them again.
        /// </summary>
        async void LoadData(string messageId)
        {
            // Setting Message raises its change notification. A missing message or group returns
            // before the lists are cleared, so they keep whatever an earlier load put in them.
            Message = await _dataService.GetMessageAsync(messageId);
            if (Message == null)
            {
                return;
            }
            Group group = await _storeService.GetGroupAsync(Message.GroupId);
            if (group == null)
            {
                return;
            }

            GroupMember[] memberCopy = new GroupMember[0];
            // The copy is taken under the group's lock, so the loop below, which awaits between
            // members, walks a fixed array rather than the live member collection.
            group.RunUnderLock(() => memberCopy = group.Members.ToArray());
            
            SeenList.Clear();
            NotSeenList.Clear();
            foreach (var member in memberCopy)
            {
                // The current user is never listed in either list.
                if (member.UserId != Settings.Me)
                {
                    var m = member;
                    Contact contact = await _storeService.GetContactAsync(m.UserId);
                    if (contact != null)
                    {
                        // Only a ReadAt strictly later than SentAt counts as seen, so a member
                        // whose ReadAt equals SentAt lands in NotSeenList. Members with no stored
                        // contact are left out of both lists.
                        if (member.ReadAt > Message.SentAt)
                        {
                            SeenList.Add(contact);
                        }
                        else
                        {
                            NotSeenList.Add(contact);
                        }
                    }
                }
            }
        }

        public Message Message
        {
            get { return _message; }
            set
            {
                _message = value; 
                RaisePropertyChanged(() => Message);
            }
        }

        public ObservableCollection<Contact> SeenList
        {
            // Created on first access and then kept, so bindings and the Clear/Add calls in
            // LoadData all work on the same collection instance.
            get { return _seenList ?? (_seenList = new ObservableCollection<Contact>()); }
        }

        public ObservableCollection<Contact> NotSeenList
        {
            get { return _notSeenList ?? (_notSeenList = new ObservableCollection<Contact>()); }
        }

        void RefreshViewModelData()
        {
            LoadData(Message.Id);
        }

        /// <summary>
        /// Before any message has loaded this does nothing beyond the base call. Afterwards it
        /// reloads by the current message's id.
        /// </summary>
        public override void NeedsRefresh()
        {
            base.NeedsRefresh();

            if (Message == null)
            {
                return;
            }
            RefreshViewModelData();
        }
    }
}
