/*
 * Tracks how far messages have been seen, per message and per group. A message from someone else
 * marks its group's last status as ReceivedByMe. For the user's own messages,
 * RefreshMessagesSeenStatus fetches receipts from the server and SetMessageSeenReceipts applies
 * them, passing the new status to the group when the message is the group's last one. Status
 * changes are stored through IDataService.
 */
using System;
using System.Threading.Tasks;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Core.Services
{
    public class SeenReceiptsService : ISeenReceiptsService
    {
        private readonly INetService _netService;
        private readonly IDataService _dataService;
        private readonly IStoreService _storeService;
        private readonly IAuthenticationService _authenticationService;
        private MvxSubscriptionToken _messageReceivedMessageToken;

        public SeenReceiptsService(IMvxMessenger messenger, IDataService dataService, INetService netService, IStoreService storeService, IAuthenticationService authenticationService)
        {
            _dataService = dataService;
            _netService = netService;
            _storeService = storeService;
            _authenticationService = authenticationService;
            // Plain Subscribe delivers on the publisher's thread; the handler asserts that this is
            // not the main thread.
            _messageReceivedMessageToken = messenger.Subscribe<MessageReceivedMessageAndProcessed>(OnMessageReceivedMessageAndProcessed);
        }

        private void OnMessageReceivedMessageAndProcessed(MessageReceivedMessageAndProcessed msg)
        {
            DebugEx.AssertIsNotMainThread();

            // Only user messages from other senders count as received.
            if (msg.Message == null || msg.Message.Sender == Settings.Me || !msg.Message.IsUserMessage) return;

            var group = msg.Message.Group ?? _storeService.GetGroup(msg.Message.GroupId);
            if (group != null)
            {
                var latestStatus = group.LastMessageSeenStatus;
                // Storage is written only when the status actually changes.
                if (latestStatus == null || latestStatus != MessageSeenStatus.ReceivedByMe)
                {
                    group.LastMessageSeenStatus = MessageSeenStatus.ReceivedByMe;
                    _dataService.SetGroupLastMessageSeenStatus(group.Id, group.LastMessageSeenStatus);
                }
            }
        }

        public async Task RefreshMessagesSeenStatus(Message message, Group group = null, bool isTheLastInGroup = false)
        {
            // Skips missing messages, messages from others, and messages already seen by everyone
            // that are not user messages.
            if (message == null || message.Sender != Settings.Me || (message.SeenStatus.HasValue && (message.SeenStatus.Value == MessageSeenStatus.SeenByEveryone && !message.IsUserMessage)))
                return;

            var receipts = await TaskEx.Run(async () =>
            {
                // Waits up to 3 seconds for the push-activation signal and continues either way;
                // doing this inside a background task keeps the blocking wait off the caller's
                // thread.
                _authenticationService.MreWaitPushActivation.WaitOne(3000);
                if (group == null)
                    group = message.Group ?? _storeService.GetGroup(message.GroupId);
                // The receipts array can be null when the server returns nothing.
                return await GetSeenReceiptsAsync(message.Id); 
            });

            SetMessageSeenReceipts(message, group, isTheLastInGroup, receipts);
        }

        public void SetMessageSeenReceipts(Message message, Group group, bool isTheLastInGroup, params SeenReceipt[] receipts)
        {
            if (group == null)
                throw new ArgumentNullException("group");

            if (message == null)
                throw new ArgumentNullException("message");

            // The old status is captured so a change made by SetNewSeenReceipt can be detected.
            MessageSeenStatus? oldSeenStatus = message.SeenStatus; 
            message.SetNewSeenReceipt(group, receipts);
            
            // Only the group's last message passes its status to the group, and only when it
            // changed; the storage write is not awaited.
            if (isTheLastInGroup && oldSeenStatus != message.SeenStatus)
            {
                group.LastMessageSeenStatus = message.SeenStatus;

                Task.Run(() =>
                    _dataService.SetGroupLastMessageSeenStatus(group.Id, group.LastMessageSeenStatus));
            }
        }

        public async Task<SeenReceipt[]> GetSeenReceiptsAsync(string messageId)
        {
            var seenReceipts = await _netService.GetServerObject<SeenReceiptsRootObject>(string.Format(ChatConstants.SeenReceiptsUrl, messageId));
            // Returns null when either the response or its receipts list is missing.
            return seenReceipts == null || seenReceipts.receipts == null ? null : seenReceipts.receipts;
        }
    }
}
