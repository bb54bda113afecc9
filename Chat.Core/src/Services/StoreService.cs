/*
 * Wraps two GenericStoreService caches, one for contacts and one for groups, keyed by integer id,
 * which fetch missing entries through IChatService. Messenger events for received, downloaded and
 * notification-updated messages are applied only to groups already in the cache, and events for
 * other groups are ignored. A GroupChanged ViewModelMessage is published when the change affects
 * the group's last message. The statistics properties expose the counters of each cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;

using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Core.Services
{
  public class StoreService : IStoreService
  {
    private readonly IMvxMessenger _messenger;

    /// <summary>
    /// Contacts are keyed by UserId and groups by Id, matching the keys used in AddUpdate, Touch
    /// and Remove.
    /// </summary>
    private readonly IGenericStoreService<int, Contact> _contactStoreService;
    private readonly IGenericStoreService<int, Group> _groupStoreService;

    MvxSubscriptionToken _messageReceivedMessageToken;
    MvxSubscriptionToken _messageReceivedAndProcessedMessageToken;
    MvxSubscriptionToken _messageDownloadedMessage;
    MvxSubscriptionToken _notificationUpdatedMessageToken;

    public StoreService (IChatService chatService, IMvxMessenger messenger)
    {
      _messenger = messenger;

      // Each store gets a size threshold, a delegate that gets or downloads the entry through
      // chatService, and a delegate that builds an entry from the id alone: a temporary Contact
      // here, but null for groups.
      _contactStoreService = new GenericStoreService<int, Contact>(ChatConstants.ContactCacheSizeThreshold,
        id => chatService.GetOrDownloadContact(id), 
        id => Contact.CreateTemp(id));

      _groupStoreService = new GenericStoreService<int, Group>(ChatConstants.GroupCacheSizeThreshold,
        id => chatService.GetOrDownloadGroup(id), 
        id => null);

      // Received messages are handled on the default delivery thread, downloaded batches on a
      // thread-pool thread and notification updates on the main thread. The tokens are kept in
      // fields so the subscriptions stay alive.
      _messageReceivedMessageToken = _messenger.Subscribe<MessageReceivedMessage>(OnMessageReceivedMessage);
      _messageReceivedAndProcessedMessageToken = _messenger.Subscribe<MessageReceivedMessageAndProcessed>(OnMessageReceivedMessageAndProcessed);
      _messageDownloadedMessage = messenger.SubscribeOnThreadPoolThread<MessageDownloadedMessage>(OnMessageDownloadedMessage);
      _notificationUpdatedMessageToken = messenger.SubscribeOnMainThread<NotificationUpdatedMessage>(OnNotificationUpdatedMessage);
    }

    // Contacts
    public Contact GetContact (int id)
    {
      return _contactStoreService.GetStoreData(id);
    }

    public Contact GetCachedContact (int id)
    {
      return _contactStoreService.GetStoreDataCached(id);
    }

    public Task<Contact> GetContactAsync (int id)
    {
      return _contactStoreService.GetStoreDataAsync(id);
    }

    public void AddUpdateContact (Contact contact)
    {
      _contactStoreService.AddUpdateData(contact.UserId, contact);
    }

    // Groups
    public Group GetGroup (int id)
    {
      return _groupStoreService.GetStoreData(id);
    }

    public Group GetCachedGroup (int id)
    {
      return _groupStoreService.GetStoreDataCached(id);
    }

    public Task<Group> GetGroupAsync(int id, Helpers.Telemetry.CTQContext ctqContext = null)
    {
      return _groupStoreService.GetStoreDataAsync(id, ctqContext);
    }

    public void AddUpdateGroup (Group group)
    {
      _groupStoreService.AddUpdateData(group.Id, group);
    }

    public void RemoveGroup(int id)
    {
      _groupStoreService.Remove(id);
    }

    /// <summary>
    /// Dispatches on the runtime type: a Group is touched by Id and a Contact by UserId, while null
    /// or any other type is ignored.
    /// </summary>
    public void Touch<T> (T entry)
    {
      var group = entry as Group;
      if (group != null) {
        var key = group.Id;
        _groupStoreService.Touch(key);
        return;
      }

      var contact = entry as Contact;
      if (contact != null) {
        var key = contact.UserId;
        _contactStoreService.Touch(key);
        return; 
      }
    }

    /// <summary>
    /// Uses the same type dispatch as Touch, so passing anything other than a Group or Contact does
    /// nothing.
    /// </summary>
    public void Remove<T> (T entry)
    {
      var group = entry as Group;
      if (group != null) {
        var key = group.Id;
        _groupStoreService.Remove(key);
        return;
      }

      var contact = entry as Contact;
      if (contact != null) {
        var key = contact.UserId;
        _contactStoreService.Remove(key);
        return; 
      }
    }
       
    public void ClearAll ()
    {
      _contactStoreService.ClearAll ();
      _groupStoreService.ClearAll ();
    }

    public StoreStatistics ContactStatistics { 
      get { 
        // Builds a new snapshot of the cache counters on every read.
        return new StoreStatistics (_contactStoreService.CacheHits, _contactStoreService.CacheMisses, _contactStoreService.CacheWaitsCurrent, _contactStoreService.CacheWaitsMax, _contactStoreService.CleanUpsDone);
      }
    }

    public StoreStatistics GroupStatistics { 
      get { 
        return new StoreStatistics (_groupStoreService.CacheHits, _groupStoreService.CacheMisses, _groupStoreService.CacheWaitsCurrent, _groupStoreService.CacheWaitsMax, _groupStoreService.CleanUpsDone);
      }
    }

    // *** Private Methods ***

    void OnMessageReceivedMessage(MessageReceivedMessage mrm) 
    {
      ProcessMessage(mrm);
    }

    void OnMessageReceivedMessageAndProcessed(MessageReceivedMessageAndProcessed mrm) 
    {
      // MessageReceivedMessageAndProcessed is passed as a MessageReceivedMessage, so both events
      // share the same handling.
      ProcessMessage(mrm);
    }

    private void ProcessMessage(MessageReceivedMessage mrm) {
      var message = mrm.Message;
      var group = GetCachedGroup(message.GroupId);

      if (group != null) {
        // Update Message and make sure all needed values are updated
        group.UpdateMessage (mrm);

        // The view is told to refresh only when the applied message is now the group's last
        // message, so older messages update the cache silently.
        if ((group.LastMessage != null) && group.LastMessage.Equals (mrm.Message)) {
          _messenger.Publish (new ViewModelMessage (this, ViewModelMessageType.GroupChanged, group.Id, group));
        }
      } else {
        Mvx.TaggedTrace("[STOR]", "group {0} not found on cache", mrm.Message.GroupId);
      }
    }

    private void OnMessageDownloadedMessage(MessageDownloadedMessage mrm)
    {
      if (mrm.Messages.Count > 0) {
        // The whole batch is applied to the group of the first message, and an empty batch is
        // skipped before the index could fail.
        var group = GetCachedGroup(mrm.Messages[0].GroupId);
        if (group != null)
        {
          // Reversing a copy leaves mrm.Messages unchanged, and the cache receives the batch in
          // the opposite order, so [m3, m2, m1] is passed as [m1, m2, m3].
          var messages = mrm.Messages.ToList();
          messages.Reverse();

          group.UpdateMessageCache(messages, mrm.Messages.Count, false, true);
        }
      }
    }

    void OnNotificationUpdatedMessage (NotificationUpdatedMessage obj)
    {
      var group = GetCachedGroup(obj.GroupId);
      if (group != null)
      {
        var groupLastMessage = group.UpdateNotificationMessage(obj.MessageId, obj.ConfirmedAt);

        // GroupChanged is published only when the notification updated the message that is
        // currently the group's last one.
        if ((groupLastMessage != null) && (group.LastMessage.Equals(groupLastMessage))) {
          _messenger.Publish (new ViewModelMessage (this, ViewModelMessageType.GroupChanged, group.Id, group));
        }
      }
    }

  }
}
