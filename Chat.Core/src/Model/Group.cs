/*
 * Represents one chat thread as a stored row and keeps its message history in two layers: a cache
 * sorted oldest first and the Messages collection that views bind to. StartMessagesLoad shows the
 * newest page. Each StartPreviousMessagesFetch moves the next older page from the cache to the
 * screen, refills the cache from the database in larger blocks, and turns to the server for older
 * history once the database runs out. UpdateMessageCache merges any batch into the cache with day
 * and time separators, and UpdateMessage applies live send and receive notices. Background tasks
 * share the cache and its offsets under _indexesLock, while Messages is changed only through
 * InvokeOnMainThread or from code that asserts the main thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Services;
using Chat.Core.ViewModels;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Chat.Core.Model
{
    /// <summary>
    /// Stored through the SQLite plugin. Properties marked Ignore live only in memory. Name, Url
    /// and Status are stored through their underscore-named twins, which map to columns of the same
    /// name, so values read from the database set the backing property without raising change
    /// events.
    /// </summary>
    public class Group : BaseNotifyPropertyChanged, IUpdate<Group>
    {
        /// <summary>
        /// Each service reference starts null and is resolved through Mvx the first time its
        /// accessor property below is read, then kept.
        /// </summary>
        private IDataService _dataService;
        private IChatService _chatService;
        private ICacheService _cacheService;
        private IStoreService _storeService;
        private ISenderService _senderService;
        private IMvxMessenger _messenger;

        /// <summary>
        /// Set while a Recipient lookup is running, so repeated reads of Recipient do not each
        /// start a lookup.
        /// </summary>
        private bool _loadingRecipient;
        /// <summary>
        /// Created on first read of Members.
        /// </summary>
        private List<GroupMember> _members;

        /// <summary>
        /// Holds the thread's loaded messages plus generated separators and markers, oldest first,
        /// and FindRightPlaceToInsert relies on that order. Entries from
        /// _currentCacheMessagesOffset to the end are the ones already transferred to Messages.
        /// </summary>
        private readonly List<Message> _messagesCache;
        private int _messagesCountCached;
        /// <summary>
        /// Row offset in the database of the oldest block read so far. Each older block steps it
        /// back toward zero, and each server download raises it by the size of the batch it stores.
        /// </summary>
        private int _currentDbMessagesOffset;
        /// <summary>
        /// Index in _messagesCache of the first entry shown in Messages; entries before it are
        /// loaded but not yet on screen. The insert and remove helpers move it so it keeps pointing
        /// at the same entry.
        /// </summary>
        private int _currentCacheMessagesOffset;
        /// <summary>
        /// _lock guards Members. _indexesLock guards the cache and both offsets, and
        /// TransferToUiCollection and ResetAndTransfer throw unless the caller holds it.
        /// </summary>
        private readonly object _lock = new object();
        private readonly object _indexesLock = new object();
        /// <summary>
        /// Lets only one server page load run at a time; that load's finally block clears it.
        /// </summary>
        private bool _serverLoadInProgress;
        /// <summary>
        /// Set once database paging reaches offset zero. After that, a request for a database block
        /// returns true at once, which hands the work to the server.
        /// </summary>
        private bool _dbHasNoMoreMessages;
        /// <summary>
        /// True from StartMessagesLoad until StopGroup. It gates the screen work in UpdateMessage
        /// and whether UpdateMessageCache accepts batches while the cache is empty.
        /// </summary>
        private bool _isActive;
        /// <summary>
        /// StartPreviousMessagesFetch resets this before it starts a server load and sets it when
        /// the fetch ends. The server load waits on it first, so it runs only after the fetch has
        /// moved its page and refilled the cache.
        /// </summary>
        private readonly ManualResetEvent _mreLoadWait = new ManualResetEvent(false);

        /// <summary>
        /// Armed by each StartMessagesLoad. The first downloaded batch that qualifies plays the
        /// received sound and disarms it.
        /// </summary>
        private bool _needRingAfterNewMessageDownloaded;
        /// <summary>
        /// Shared by all groups and used only to number TransferToUiCollection runs in the trace
        /// log.
        /// </summary>
        private static int _counterTransfer;
        private Contact _recipient;
        private Message _lastMessage;

        /// <summary>
        /// Messages and the cache are created here and never replaced, so handlers bound to
        /// Messages stay valid for the group's lifetime.
        /// </summary>
        public Group()
        {
            Messages = new MessageCollection<Message>();
            _messagesCache = new List<Message>();
        }

        [PrimaryKey]
        public int Id { get; set; }

        [Ignore]
        public string Name
        {
            get { return _name; }
            // No change is raised when the old value fails HasValue or when the value is
            // unchanged.
            set
            {
                var oldValue = _name;
                _name = value;
                if (oldValue.HasValue() && oldValue != value)
                {
                    RaisePropertyChanged(() => Name);
                }
            }
        }
        [Column("Name")]
        public string _name { get; set; }
        public ThreadType ThreadType { get; set; }
        public double ReadAt { get; set; }
        public double DeletedAt { get; set; }
        public double FirstDownloadedTime { get; set; }
        public double LastDownloadedTime { get; set; }
        public bool MoreMessagesOnServer { get; set; }

        public string SharedKey { get; set; }

        [Ignore]
        public string Url
        {
            get { return _url; }
            // A changed Url raises only CachedImageUrl, which is derived from _url.
            set
            {
                string oldValue = _url;
                _url = value;
                if (oldValue.HasValue() && oldValue != value)
                {
                    RaiseChanges("CachedImageUrl");
                }
            }
        }

        [Column("Url")]
        public string _url { get; set; }

        [Ignore]
        public GroupStatus Status
        {
            get { return _status; }
            // Only IsGroupOpen is raised, since it is computed from _status.
            set
            {
                var oldValue = _status;
                _status = value;
                if (oldValue != value)
                {
                    RaisePropertyChanged(() => IsGroupOpen);
                }
            }
        }

        [Column("Status")]
        public GroupStatus _status { get; set; }

        public string MembersString { get; set; }

        private MessageSeenStatus? _lastMessageSeenStatus;

        public MessageSeenStatus? LastMessageSeenStatus
        {
            get { return _lastMessageSeenStatus; }
            set
            {
                if (_lastMessageSeenStatus == value) return;
                _lastMessageSeenStatus = value;
                RaisePropertyChanged(() => LastMessageSeenStatus);
            }
        }

        private bool _groupBeingSaved = false;
        [Ignore]
        public bool GroupBeingSaved
        {
            get { return _groupBeingSaved; }
            // Raises on every set, whether or not the value changed, with both names joined by a
            // semicolon as the other RaiseChanges calls here do.
            set
            {
                _groupBeingSaved = value;
                RaiseChanges(string.Format("{0};{1}", "Name", "GroupBeingSaved"));
            }
        }

        [Ignore]
        public List<GroupMember> Members
        {
            // Code that needs a consistent view of the list takes _lock, as RecipientId and Update
            // do, or goes through RunUnderLock.
            get { return _members ?? (_members = new List<GroupMember>()); }
        }

        [Ignore]
        public string CachedImageUrl
        {
            // Returns an image key that can be shown right away, which is a placeholder key until
            // the image is in the cache service. On a miss it starts a download and returns the
            // placeholder, and the download's callback raises CachedImageUrl so that bound views
            // read this getter again.
            get
            {
                // A private thread shows the other participant's picture, decrypted with that
                // contact's SharedKey, and only when the group's own _url is also set.
                if (ThreadType == ThreadType.Private)
                {
                    if ((Recipient?.Url == null) || string.IsNullOrWhiteSpace(_url))
                    {
                        return ChatConstants.ContactWithNoPictureImageKey;
                    }

                    if (CacheService.Contains(Recipient.Url))
                    {
                        return Recipient.Url;
                    }

                    CacheService.Download(Recipient.Url, ContentType.Image, null, cryptKeyOwner: CryptKeyOwner.KeyProvided, decryptId: Recipient.SharedKey, callback: () => RaisePropertyChanged("CachedImageUrl"));
                    return ChatConstants.ContactWithNoPictureImageKey;
                }

                // Other thread types use the group's own picture and SharedKey.
                if (string.IsNullOrWhiteSpace(_url))
                {
                    return ChatConstants.GroupWithNoPictureImageKey;
                }

                if (CacheService.Contains(_url))
                {
                    return _url;
                }

                CacheService.Download(_url, ContentType.Image, null, cryptKeyOwner: CryptKeyOwner.KeyProvided, decryptId: SharedKey, callback: () => RaisePropertyChanged("CachedImageUrl"));
                return ChatConstants.GroupWithNoPictureImageKey;
            }
        }

        [Ignore]
        public Message LastMessage
        {
            get { return _lastMessage; }
            set
            {
                _lastMessage = value;
                RaisePropertyChanged("LastMessage");
            }
        }

        [Ignore]
        public int RecipientId
        {
            get
            {
                // The other participant is whichever of the first two members is not the current
                // user: with members 5 and 9 and Settings.Me equal to 5, the result is 9. With
                // fewer than two members it falls back to Settings.Me.
                lock (_lock)
                {
                    if (Members.Count < 2)
                    {
                        return Settings.Me;
                    }

                    return Members[0].UserId == Settings.Me ? Members[1].UserId : Members[0].UserId;
                }
            }
        }

        [Ignore]
        public Contact Recipient
        {
            get
            {
                // Resolved lazily, and only for private threads. A contact cached by the store is
                // used at once. Otherwise an async fetch is posted to the main thread, and a
                // temporary contact built from RecipientId is returned until it arrives. If the
                // fetch yields null, _loadingRecipient is cleared and the next read tries again.
                if (_recipient == null && ThreadType == ThreadType.Private && !_loadingRecipient)
                {
                    _loadingRecipient = true;

                    var contact = StoreService.GetCachedContact(RecipientId);

                    if (contact != null)
                    {
                        _loadingRecipient = false;
                        // Assigned through the setter so the change handler is attached and views
                        // are told.
                        Recipient = contact;
                        return _recipient;
                    }
                    InvokeOnMainThread(async () =>
                    {
                        Recipient = await StoreService.GetContactAsync(RecipientId);
                        _loadingRecipient = false;
                    });
                }

                return _recipient ?? Contact.CreateTemp(RecipientId);
            }
            set
            {
                // Moves the PropertyChanged subscription from the old contact to the new one, so
                // changes on a replaced contact no longer reach this group.
                if (_recipient != null)
                {
                    _recipient.PropertyChanged -= RecipientOnPropertyChanged;
                }

                _recipient = value;

                if (_recipient != null)
                {
                    _recipient.PropertyChanged += RecipientOnPropertyChanged;
                }

                RaiseChanges("Recipient;Url;CachedImageUrl");
            }
        }

        [Ignore]
        public bool IsGroupOpen
        {
            get { return _status == GroupStatus.Open; }
        }

        private IDataService DataService
        {
            get
            {
                return _dataService ?? (_dataService = Mvx.Resolve<IDataService>());
            }
        }
        private IChatService ChatService
        {
            get
            {
                return _chatService ?? (_chatService = Mvx.Resolve<IChatService>());
            }
        }
        private ICacheService CacheService
        {
            get
            {
                return _cacheService ?? (_cacheService = Mvx.Resolve<ICacheService>());
            }
        }
        private IStoreService StoreService
        {
            get
            {
                return _storeService ?? (_storeService = Mvx.Resolve<IStoreService>());
            }
        }
        public ISenderService SenderService
        {
            get
            {
                return _senderService ?? (_senderService = Mvx.Resolve<ISenderService>());
            }
        }

        public IMvxMessenger Messenger
        {
            get
            {
                return _messenger ?? (_messenger = Mvx.Resolve<IMvxMessenger>());
            }
        }

        /// <summary>
        /// Set while a load or page fetch is copying from the cache to the screen. While it is set,
        /// StartPreviousMessagesFetch returns at once and UpdateMessageCache leaves Messages alone,
        /// leaving the screen to the next transfer.
        /// </summary>
        [Ignore]
        public bool LoadingMessages { get; set; }
        [Ignore]
        public bool MessagesLoadFailed { get; set; }

        [Ignore]
        public bool IsActive
        {
            get { return _isActive; }
        }

        [Ignore]
        public MessageCollection<Message> Messages { get; }

        /// <summary>
        /// Any change on the recipient refreshes this group's Url and CachedImageUrl bindings. A
        /// new picture or name is also copied into the group and written to the database.
        /// </summary>
        private async void RecipientOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            RaiseChanges("Url;CachedImageUrl");
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "CachedImageUrl":
                    if (Recipient != null && Url != Recipient.Url)
                    {
                        Url = Recipient.Url;
                        await DataService.UpdateGroupUrlAsync(Id, Recipient.Url);
                    }
                    break;
                case "FirstName":
                case "LastName":
                case "Name":
                    // The comparison with Name skips the database write when the group already
                    // carries the contact's name.
                    if (Name != Recipient.Name)
                    {
                        Name = Recipient.Name;
                        await DataService.UpdateGroupNameAsync(Id, Recipient.Name);
                    }
                    break;
            }
        }

        public Group Update(Group newData)
        {
            // Copying is skipped when the hash codes match. A new Members list is copied under
            // _lock. MoreMessagesOnServer is not copied: only this group's own page loads know
            // where its history starts, and a copy read earlier would start another load.
            if (GetHashCode() != newData.GetHashCode())
            {
                Id = newData.Id;
                Name = newData.Name;
                ThreadType = newData.ThreadType;
                ReadAt = newData.ReadAt;
                DeletedAt = newData.DeletedAt;
                FirstDownloadedTime = newData.FirstDownloadedTime;
                LastDownloadedTime = newData.LastDownloadedTime;
                SharedKey = newData.SharedKey;
                Url = newData.Url;
                MembersString = newData.MembersString;
                lock (_lock)
                {
                    Members.Clear();
                    Members.AddRange(newData.Members);
                }

                // These go through their setters, so bound views are told of the new values.
                LastMessageSeenStatus = newData.LastMessageSeenStatus;
                LastMessage = newData.LastMessage;
                Status = newData.Status;
            }
            // Returns this object, not newData.
            return this;
        }

        public void RunUnderLock(Action action)
        {
            // Runs the action under _lock, the same lock that guards Members in RecipientId and
            // Update, so the action can read or edit Members without racing them.
            lock (_lock)
            {
                action.Invoke();
            }
        }

        public override string ToString()
        {
            // Formats as the letter g and the Id, a dot, then Name and MembersString, for example
            // "g12. Team - a, b".
            return string.Format("g{0}. {1} - {2}", Id, Name, MembersString);
        }

        public double GetLastMessageSentAt()
        {
            // Gives a time 0.001 Unix seconds after the newest shown message, so 1700.250 gives
            // 1700.251. A trailing entry whose Id is "t" is passed over in favour of the one
            // before it. With no messages, or only that entry, the current UTC time is used.
            DebugEx.AssertIsMainThread();
            if (Messages.Count > 0)
            {
                var message = Messages[Messages.Count - 1];
                if (message.Id == "t")
                {
                    if (Messages.Count > 1)
                    {
                        return Messages[Messages.Count - 2].SentAt + 0.001;
                    }
                }
                else {
                    return Messages[Messages.Count - 1].SentAt + 0.001;
                }
            }

            return DateTime.UtcNow.ToUnixTime();
        }

        public void StartMessagesLoad()
        {
            // Clears the screen list on the main thread, then loads on a background task. The
            // first pass reuses a cache kept from an earlier opening: it drops expired messages,
            // shows the newest page, and stops there when the cache holds more than two pages.
            // Otherwise the second pass loads from the database, but only when the cache is still
            // empty, and that load may lead on to a previous-page fetch.
            DebugEx.AssertIsMainThread();
            Messages.Clear();
            var task = TaskEx.Run(() =>
            {
                bool isNeccessaryStartGroupLoad;
                lock (_indexesLock)
                {
                    // With _isActive and LoadingMessages set under the lock, batches merged from
                    // here on go into the cache but stay off the screen until the transfer below.
                    _isActive = true;
                    _needRingAfterNewMessageDownloaded = true;
                    LoadingMessages = true;
                    if (_messagesCache.Count > 0)
                    {
                        EnforceRetentionPolicyOnMessages();
                        // ResetAndTransfer clears Messages before inserting the page, so anything
                        // added to the screen in between is not shown twice.
                        isNeccessaryStartGroupLoad = ResetAndTransfer(_messagesCache.Count, true);
                        // Notifications that still need confirmation are sent to the chat service
                        // for a fresh state, on a separate task.
                        RequestNotificationMessagesUpdate(_messagesCache.Where(message => message.IsNotification && message.NotificationRequiresConfirmation).ToArray());
                        if (!isNeccessaryStartGroupLoad)
                        {
                            LoadingMessages = false;
                            return;
                        }
                    }
                }

                Mvx.TaggedTrace("[GRP]", "Start MsgLoad group {0}", Id);
                var sw = new Stopwatch();

                isNeccessaryStartGroupLoad = false;
                lock (_indexesLock)
                {
                    var cacheSize = _messagesCache.Count;
                    // Only a cache that is still empty is filled here. When the first pass ran and
                    // found the cache short, this block just clears LoadingMessages.
                    if (cacheSize == 0)
                    {
                        Mvx.TaggedTrace("[GRP]", "Start MsgLoad group {0} - first time", Id);
                        // The count and flags are reset before the first database block, and
                        // MoreMessagesOnServer is assumed true until a server load reaches the
                        // start of the thread. The lock taken again inside LoadMorePagesFromDb
                        // succeeds because C# locks are reentrant for the same thread.
                        _messagesCountCached = DataService.GetMessageCount(Id);
                        _dbHasNoMoreMessages = false;
                        MoreMessagesOnServer = true;
                        // Because LoadingMessages is still set, the merge inside
                        // LoadMorePagesFromDb only fills the cache. ResetAndTransfer then shows
                        // the newest page of it.
                        isNeccessaryStartGroupLoad = LoadMorePagesFromDb(true);
                        ResetAndTransfer(_messagesCache.Count);
                    }
                    LoadingMessages = false;
                }
                if (isNeccessaryStartGroupLoad)
                {
                    // Started after LoadingMessages is cleared, because StartPreviousMessagesFetch
                    // returns at once while it is set.
                    StartPreviousMessagesFetch();
                }
                Mvx.TaggedTrace("[GRP]", "Start MsgLoad group {0} took {1}ms", Id, sw.ElapsedMilliseconds);
            });
        }

        private void EnforceRetentionPolicyOnMessages()
        {
            // Drops cached messages older than the logged user's retention period, counted in days
            // back from now. A period of 0, or no logged user, keeps everything.
            if ((Settings.LoggedUser == null) || Settings.LoggedUser.MessageRetentionInDays == 0)
            {
                return;
            }

            var retentionDate = DateTime.UtcNow - TimeSpan.FromDays(Settings.LoggedUser.MessageRetentionInDays);
            var retentionDateUnix = retentionDate.ToUnixTime();

            // The cache is oldest first, so the walk stops at the first message inside the window.
            // It starts at index 1, so the entry at index 0 always stays. With 30 days and entries
            // aged 60, 40 and 10 days, only the 40-day one is removed.
            for (var i = 1; i < _messagesCache.Count; )
            {
                var msg = _messagesCache[i];
                if (msg.SentAt >= retentionDateUnix)
                {
                    break;
                }

                _messagesCache.RemoveAt(i);
            }
        }

        private void RequestNotificationMessagesUpdate(Message[] list)
        {
            // Does nothing for an empty list. Otherwise the request runs on a background task and
            // the caller does not wait for it.
            if (list.Length == 0)
            {
                return;
            }

            TaskEx.Run(async () =>
            {
                await ChatService.RequestNotificationUpdate(list);
            });
        }

        //return true if we need to load more from DB
        private bool ResetAndTransfer(int cacheSize, bool fromUI = false)
        {
            if (!Monitor.IsEntered(_indexesLock))
            {
                throw new InvalidOperationException("Can't be called without _indexesLock");
            }
            // Picks the newest part of a cache of cacheSize entries to show. With a page size N of
            // 20: 50 entries leave the offset at 30, show entries 30 to 49 and return false; 35
            // entries show all 35 with offset 0, because less than a page would be left above; 10
            // entries show all 10; and an empty cache shows nothing. It returns true whenever the
            // offset ends at 0.
            var retVal = false;
            var messagesPerPage = 0;
            _currentCacheMessagesOffset = cacheSize;
            if (_currentCacheMessagesOffset > ChatConstants.NumberOfPreviousMessagesToFetch)
            {
                messagesPerPage = ChatConstants.NumberOfPreviousMessagesToFetch;
                _currentCacheMessagesOffset -= ChatConstants.NumberOfPreviousMessagesToFetch;
            }
            if (_currentCacheMessagesOffset <= ChatConstants.NumberOfPreviousMessagesToFetch)
            {
                messagesPerPage += _currentCacheMessagesOffset;
                _currentCacheMessagesOffset = 0;
                retVal = true;
                Mvx.TaggedTrace("[GRP]", "Start MsgLoad group {0}, cache had not enough, fetch more", Id);
            }

            if (messagesPerPage > 0)
            {
                Mvx.TaggedTrace("[GRP]", "Start MsgLoad group {0}, cache has {1} with offset {2}", Id, cacheSize, _currentCacheMessagesOffset);
                // Messages is cleared and refilled from the cache with this range, and the call
                // blocks until the main thread has finished.
                TransferToUiCollection(true, _currentCacheMessagesOffset, messagesPerPage, true, fromUI);
            }
            return retVal;
        }

        public void StopGroup()
        {
            // Clears _isActive only. The cache and Messages stay as they are, UpdateMessage stops
            // touching the screen, and a later StartMessagesLoad reuses the cache.
            _isActive = false;
        }

        private bool LoadMorePagesFromDb(bool init)
        {
            // Once the database is exhausted this returns true at once, which callers take as the
            // cue to ask the server.
            if (_dbHasNoMoreMessages)
            {
                return true;
            }

            var theEnd = false;

            // Reads blocks of four pages. With N of 20, so 80 rows a block, and 200 rows in the
            // database, the first call reads rows 120 to 199, the next reads 40 to 119, and the
            // third reads the last 40 from offset 0 and reports the end. With 80 rows or fewer,
            // the first call reads them all and ends at once.
            var messagesPerPage = ChatConstants.NumberOfPreviousMessagesToFetch * 4;
            int offset;
            lock (_indexesLock)
            {
                // The count is refreshed on every call, though only the first block uses it to
                // place the offset.
                _messagesCountCached = DataService.GetMessageCount(Id);

                if (init)
                {
                    if (_messagesCountCached > messagesPerPage)
                    {
                        _currentDbMessagesOffset = _messagesCountCached - messagesPerPage;
                    }
                    else
                    {
                        _currentDbMessagesOffset = 0;
                        messagesPerPage = _messagesCountCached;
                        theEnd = true;
                        _dbHasNoMoreMessages = true;
                    }
                }
                else if (_currentDbMessagesOffset < messagesPerPage)
                {
                    messagesPerPage = _currentDbMessagesOffset;
                    _currentDbMessagesOffset = 0;
                    theEnd = true;
                    _dbHasNoMoreMessages = true;
                }
                else
                {
                    _currentDbMessagesOffset -= messagesPerPage;
                }
                offset = _currentDbMessagesOffset;
            }

            // When called on its own this read happens outside the lock; when called from
            // StartMessagesLoad, the outer lock is still held.
            var list = DataService.GetGroupMessages(Id, null, offset, messagesPerPage);

            Mvx.TaggedTrace("[GRP]", "LoadMorePagesFromDb group {0} got {1}, fetch more {2}", Id, list.Count, theEnd);
            if (list.Count > 0)
            {
                // The group-created marker is added only when this block reaches the start of the
                // database and the server is already known to have nothing older.
                var inserted = UpdateMessageCache(list, list.Count, theEnd && !MoreMessagesOnServer);
            }
            return theEnd;
        }

        public void StartPreviousMessagesFetch()
        {
            // LoadingMessages keeps fetches from overlapping: it is set before the task starts and
            // cleared near the end of the task.
            if (LoadingMessages)
            {
                return;
            }

            LoadingMessages = true;

            TaskEx.Run(() =>
            {
                Mvx.TaggedTrace("[GRP]", "StartPreviousMessagesFetch group {0}", Id);
                var sw = new Stopwatch();

                var serverLoadTriggered = false;
                // When only a few pages of database rows remain before the current offset, the
                // server load starts early. It waits on _mreLoadWait, reset here, until this fetch
                // finishes.
                if (_currentDbMessagesOffset/ ChatConstants.NumberOfPreviousMessagesToFetch <= ChatConstants.NumberOfPagesLeftToTriggerFetch)
                {
                    Mvx.TaggedTrace("[GRP]", "StartPreviousMessagesFetch group {0} trigger DB fetch offset {1}", Id, _currentDbMessagesOffset);
                    _mreLoadWait.Reset();
                    StartServerPageLoad();
                }

                bool loadFromCache;
                lock (_indexesLock)
                {
                    // Moves one page from above the shown part onto the screen. With N of 20, an
                    // offset of 50 shows entries 30 to 49 and leaves 30. An offset of 30 first
                    // takes 20 and leaves 10, and since 10 is under a page it shows entries 0 to
                    // 29 at once and leaves 0.
                    var messagesPerPage = 0;
                    if (_currentCacheMessagesOffset > ChatConstants.NumberOfPreviousMessagesToFetch)
                    {
                        messagesPerPage = ChatConstants.NumberOfPreviousMessagesToFetch;
                        _currentCacheMessagesOffset -= ChatConstants.NumberOfPreviousMessagesToFetch;
                    }
                    if (_currentCacheMessagesOffset < ChatConstants.NumberOfPreviousMessagesToFetch)
                    {
                        messagesPerPage += _currentCacheMessagesOffset;
                        _currentCacheMessagesOffset = 0;
                    }

                    if (messagesPerPage > 0)
                    {
                        // Inserted at the top of Messages without clearing it, above what is
                        // already shown.
                        TransferToUiCollection(true, _currentCacheMessagesOffset, messagesPerPage, false, false);
                    }

                    // When two pages or fewer remain above the shown part, the next database block
                    // is read into the cache now.
                    loadFromCache = _currentCacheMessagesOffset <= ChatConstants.NumberOfPreviousMessagesToFetch*2;
                }

                if (loadFromCache)
                {
                    // Runs while LoadingMessages is still set, so the merged block stays off the
                    // screen. A true result means the database is exhausted, and it leads to a
                    // server load below.
                    serverLoadTriggered = LoadMorePagesFromDb(false);
                    Mvx.TaggedTrace("[GRP]", "StartPreviousMessagesFetch group {0} DB pages fetch {1}", Id, serverLoadTriggered);
                }

                LoadingMessages = false;
                if (serverLoadTriggered)
                {
                    _mreLoadWait.Reset();
                    StartServerPageLoad();
                }
                // Releases any server load started above, including one that has been waiting
                // since the early trigger.
                _mreLoadWait.Set();
                Mvx.TaggedTrace("[GRP]", "StartPreviousMessagesFetch group {0} took {1}ms", Id, sw.ElapsedMilliseconds);
            });
        }

        private void StartServerPageLoad()
        {
            // Skipped while another server load runs, or once the server is known to have no older
            // messages.
            if (_serverLoadInProgress || !MoreMessagesOnServer)
            {
                return;
            }
            _serverLoadInProgress = true;
            TaskEx.Run(async () =>
            {
                Mvx.TaggedTrace("[GRP]", "StartServerPageLoad group {0}", Id);
                var sw = new Stopwatch();
                try
                {
                    // Blocks this task until the fetch that triggered it signals, so the oldest
                    // database message is read after that fetch's database block.
                    _mreLoadWait.WaitOne();
                    var convertedList = new List<Message>();

                    // Passes the SentAt of the oldest stored message and asks for four download
                    // pages' worth of messages, starting at page 0.
                    var firstMessageSentTime = DataService.GetFirstMessage(Id).SentAt;
                    var page = await ChatService.GetMessagesAsync(Id, 0, ChatConstants.DownloadedMessagesPerPage*4, firstMessageSentTime);
                    
                    Mvx.TaggedTrace("[GRP]", "StartServerPageLoad group {0} got {1} pages, {2} msgs", Id, page.PageInfo.total_pages, page.MessageFromServer.Length);
                    // A result of one page or fewer means this batch reaches the start of the
                    // thread. It is stored, so a reload of the group from the database keeps it.
                    if (page.PageInfo.total_pages <= 1)
                    {
                        MoreMessagesOnServer = false;
                        DataService.UpsertGroup(this);
                    }

                    if (page.MessageFromServer.Length > 0)
                    {
                        foreach (var msg in page.MessageFromServer)
                        {
                            // Drops repeated ids within this response and converts each message
                            // with the group's SharedKey.
                            if (convertedList.FirstOrDefault(x => x.Id == msg.id) == null)
                                convertedList.Add(msg.Convert(SharedKey));
                        }
                        lock (_indexesLock)
                        {
                            // The database offset grows by the batch size, because the batch is
                            // also stored through UpsertMessagesSilently below. UpdateMessageCache
                            // places messages[0] and builds the rest backward from the last item,
                            // so it takes its run oldest first, and the batch is reversed before
                            // being handed to it.
                            _currentDbMessagesOffset += page.MessageFromServer.Length;
                            convertedList.Reverse();
                            // The marker flag is true only when neither the server nor the
                            // database has anything older.
                            var inserted = UpdateMessageCache(convertedList, page.MessageFromServer.Length, !MoreMessagesOnServer && _dbHasNoMoreMessages);
                        }
                        DataService.UpsertMessagesSilently(convertedList, Id);
                    }
                    else
                    {
                        // An empty response means there is no older history, so the group-created
                        // marker is placed at the top once the DB has nothing older either (else
                        // the DB's last block places it). It is shown straight away only if the
                        // top of the cache is already on screen.
                        lock (_indexesLock)
                        {
                            if (_dbHasNoMoreMessages && _messagesCache.Count > 0)
                            {
                                _messagesCache.Insert(0, new GroupCreatedMessage(_messagesCache[0].SentAt));
                                if (_currentCacheMessagesOffset == 0)
                                {
                                    TransferToUiCollection(true, _currentCacheMessagesOffset, 1, false, false);
                                }
                                else
                                {
                                    _currentCacheMessagesOffset++;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure, including one from the database or service calls, is only
                    // logged, and the finally block still frees the flag for the next load.
                    Mvx.TaggedError("[GRP]", "StartServerPageLoad group {0} failed: {1}", Id, e);
                }
                finally
                {
                    _serverLoadInProgress = false;
                    Mvx.TaggedTrace("[GRP]", "StartServerPageLoad group {0} took {1}ms", Id, sw.ElapsedMilliseconds);
                }
            });

        }

        public int UpdateMessageCache(IList<Message> messages, int messagesPerPage, bool theEnd, bool wasDownloaded = false)
        {
            bool shouldPlaySoundIfweHaveNewMessage = false;

            // A group that has no cache and is not active drops the batch and returns 0.
            if (!_isActive && _messagesCache.Count == 0)
            {
                Mvx.TaggedTrace("[GRP]", "UpdateMessageCache group {0} skipped", Id);
                return 0;
            }
            // The received sound plays at most once per opening, and only for a downloaded batch
            // in which every message is a user message from someone else and none is an audio or
            // video call entry.
            if (_isActive & wasDownloaded && _needRingAfterNewMessageDownloaded)
            {
                if (messages.All(a => a.Sender != Settings.Me && a.IsUserMessage && a.ContentType != ContentType.CallVideo && a.ContentType != ContentType.CallAudio && a.ContentType != ContentType.CallVideoEx && a.ContentType != ContentType.CallAudioEx))
                {
                    _needRingAfterNewMessageDownloaded = false;
                    shouldPlaySoundIfweHaveNewMessage = true;
                }
            }

            int sizeBeforeInsert;
            lock (_indexesLock)
            {
                var resetPosition = _currentCacheMessagesOffset;
                var sw = new Stopwatch();
                var msgsTobeDeleted = new List<Message>();
                var msgsToBeInserted = new List<Tuple<Message, int>>();

                // Walks the batch from its end so removals keep earlier indexes valid. Entries
                // already cached are removed from the caller's own list and from the count. A
                // cached fake that matches a message is taken out of the cache, queued for removal
                // from the screen if it was in the shown part, and its pending send is stopped.
                for (var i = messages.Count - 1; i >= 0; i--)
                {
                    var message = messages[i];
                    if (_messagesCache.Contains(message))
                    {
                        messages.RemoveAt(i);
                        messagesPerPage--;
                        continue;
                    }
                    
                    var fake = _messagesCache.SearchForFake(message);
                    if (fake != null)
                    {
                        Mvx.TaggedTrace("[GRP]", "UpdateMessageCache found fake for {0}", message.Id);
                        if (RemoveFromCacheAndUpdatePointer(fake))
                        {
                            Mvx.TaggedTrace("[GRP]", "UpdateMessageCache fake {0} added to delete list, index was {1}", message.Id, i);
                            msgsTobeDeleted.Add(fake);
                        }
                        SenderService.StopAndClearMessageSend(message.Id);
                    }
                }

                // The return value starts as the number of new messages and grows with each
                // separator or marker added.
                sizeBeforeInsert = messagesPerPage;

                if (messagesPerPage > 0)
                {
                    // The slot comes from the first, oldest message of the run, and the whole run
                    // goes in at that one index.
                    var position = FindRightPlaceToInsert(messages[0]);

                    if (position == 0 && _messagesCache.Count > 1) //we are prepending, remove fist two messages
                    {
                        for (var i = 0; i < 2; i++)
                        {
                            var msg = _messagesCache[0];
                            if (RemoveFromCacheAndUpdatePointer(msg))
                            {
                                msgsTobeDeleted.Add(msg);
                            }
                        }
                    }

                    Message intermetiateLastMessage = null;
                    Message intermetiateLaterMessage;

                    // The newest message of the run goes in first. Each older one is then inserted
                    // at the same index, in front of the one placed before it, so the run ends up
                    // in order. Each insert that lands inside the shown part is queued for the
                    // screen.
                    intermetiateLastMessage = messages[messages.Count - 1];
                    messagesPerPage--;
                    if (!InsertIntoCacheAndUpdatePointer(messages[messages.Count - 1], position))
                    {
                        msgsToBeInserted.Add(new Tuple<Message, int>(messages[messages.Count - 1], position));
                    }

                    // Used only in the position 0 case below, where it ends as the oldest message
                    // of the run; with a one-message run, that is the entry just inserted at the
                    // head.
                    if (messagesPerPage > 0)
                    {
                        intermetiateLaterMessage = messages[messages.Count - 1];
                    }
                    else
                    {
                        intermetiateLaterMessage = _messagesCache[0];
                    }

                    for (var i = messagesPerPage - 1; i >= 0; i--)
                    {
                        // msgLater is the entry just placed at position, which is the next newer
                        // message of the run.
                        var msgLater = _messagesCache[position];
                        var msgEarlier = messages[i];
                        intermetiateLaterMessage = msgEarlier;
                        // A change of local calendar day gets a day separator and a time
                        // separator, both stamped with the later message's time and placed between
                        // the two messages.
                        if (msgLater.SentAt.FromUnixTime().ToLocalTime().Day != msgEarlier.SentAt.FromUnixTime().ToLocalTime().Day)
                        {
                            var daySeparator = new MessageNewDaySeparator(msgLater.SentAt);
                            var oldSentSeparator = new MessageSeparator(msgLater.SentAt);
                            if (!InsertIntoCacheAndUpdatePointer(daySeparator, position))
                            {
                                msgsToBeInserted.Add(new Tuple<Message, int>(daySeparator, position));
                            }
                            if (!InsertIntoCacheAndUpdatePointer(oldSentSeparator, position))
                            {
                                msgsToBeInserted.Add(new Tuple<Message, int>(oldSentSeparator, position));
                            }
                            sizeBeforeInsert += 2;
                            intermetiateLastMessage = null;
                        }
                        else if (intermetiateLastMessage != null)
                        {
                            // Within one day, a gap of more than 15 minutes gets a time separator:
                            // 10:20 followed by 10:40 gets one stamped 10:40, while 10:20 and
                            // 10:30 get none.
                            if (intermetiateLastMessage.SentAt.FromUnixTime().ToLocalTime() - msgEarlier.SentAt.FromUnixTime().ToLocalTime() > TimeSpan.FromMinutes(15))
                            {
                                var oldSentSeparator = new MessageSeparator(intermetiateLastMessage.SentAt);
                                if (!InsertIntoCacheAndUpdatePointer(oldSentSeparator, position))
                                {
                                    msgsToBeInserted.Add(new Tuple<Message, int>(oldSentSeparator, position));
                                }
                                sizeBeforeInsert++;
                            }

                        }
                        intermetiateLastMessage = msgEarlier;
                        if (!InsertIntoCacheAndUpdatePointer(msgEarlier, position))
                        {
                            msgsToBeInserted.Add(new Tuple<Message, int>(msgEarlier, position));
                        }
                    }

                    // A run at the head of the cache gets a day separator and a time separator
                    // above its oldest message.
                    if (position == 0)
                    {
                        var daySeparator = new MessageNewDaySeparator(intermetiateLaterMessage.SentAt);
                        var oldSentSeparator = new MessageSeparator(intermetiateLaterMessage.SentAt);
                        if (!InsertIntoCacheAndUpdatePointer(daySeparator, 0))
                        {
                            msgsToBeInserted.Add(new Tuple<Message, int>(daySeparator, 0));
                        }
                        if (!InsertIntoCacheAndUpdatePointer(oldSentSeparator, 0))
                        {
                            msgsToBeInserted.Add(new Tuple<Message, int>(oldSentSeparator, 0));
                        }
                        sizeBeforeInsert += 2;
                    }
                    else if (intermetiateLastMessage != null && intermetiateLastMessage.SentAt.FromUnixTime().ToLocalTime() - _messagesCache[position - 1].SentAt.FromUnixTime().ToLocalTime() > TimeSpan.FromMinutes(1))
                    {
                        // Away from the head, a separator goes between the older cached entry and
                        // the run when the gap is more than one minute; a cached 9:00 before a run
                        // starting at 9:05 gets one stamped 9:05.
                        var oldSentSeparator = new MessageSeparator(intermetiateLastMessage.SentAt);
                        if (!InsertIntoCacheAndUpdatePointer(oldSentSeparator, position))
                        {
                            msgsToBeInserted.Add(new Tuple<Message, int>(oldSentSeparator, position));
                        }
                        sizeBeforeInsert++;
                    }
                }

                if (theEnd)
                {
                    // The group-created marker goes above everything, stamped with the time of the
                    // current head entry.
                    var gm = new GroupCreatedMessage(_messagesCache[0].SentAt);
                    if (!InsertIntoCacheAndUpdatePointer(gm, 0))
                    {
                        msgsToBeInserted.Add(new Tuple<Message, int>(gm, 0));
                    }
                    sizeBeforeInsert++;
                }

                // Screen changes are skipped while a load is running, since that load transfers
                // the cache afterwards. Removals are applied first, then queued insertions are
                // appended to the end of Messages in queue order.
                if (!LoadingMessages && (msgsTobeDeleted.Count > 0 || msgsToBeInserted.Count > 0))
                {
                    InvokeOnMainThread(() =>
                    {
                        var somethingNew = false;
                        
                        foreach (var msg in msgsTobeDeleted)
                        {
                            Messages.Remove(msg);
                        }
                        foreach (var msgTuple in msgsToBeInserted)
                        {
                            somethingNew = true;
                            Messages.Add(msgTuple.Item1);
                        }

                        if (shouldPlaySoundIfweHaveNewMessage && somethingNew)
                        {
                            Mvx.Resolve<IDeviceService>().PlayReceivedSound(true);
                        }
                    });
                }
                else
                {
                    Mvx.TaggedTrace("[GRP]", "UpdateMessageCache UI parte skipped Load:{0}, Delete:{1}, Insert:{2}", LoadingMessages, msgsTobeDeleted.Count, msgsToBeInserted.Count);
                }
                // When the shown part already started at the cache head, entries merged above it
                // are pulled onto the screen by a page fetch.
                if (!LoadingMessages && resetPosition == 0)
                {
                    StartPreviousMessagesFetch();
                }
                Mvx.TaggedTrace("[GRP]", "UpdateMessageCache took {0}ms", sw.ElapsedMilliseconds);
            }
            // After each merge, every cached notification that still needs confirmation is sent
            // for a fresh state.
            RequestNotificationMessagesUpdate(_messagesCache.Where(message => message.IsNotification && message.NotificationRequiresConfirmation).ToArray());
            return sizeBeforeInsert;
        }

        public Message UpdateNotificationMessage(string messageId, double confirmedAt)
        {
            // Only notification threads with a loaded cache are searched; otherwise null is
            // returned. The confirmation time is also written to LastMessage when it equals the
            // found message.
            if (ThreadType != ThreadType.Notification || _messagesCache.Count == 0)
            {
                return null;
            }

            var message = _messagesCache.FirstOrDefault(m => m.Id == messageId);

            if (message != null)
            {
                message.NotificationConfirmedAt = confirmedAt;

                if (LastMessage.Equals(message))
                {
                    LastMessage.NotificationConfirmedAt = confirmedAt;
                }
            }

            return message;
        }

        private int FindRightPlaceToInsert(Message msg)
        {
            // Counts the leading cache entries sent strictly before msg, which is its sorted index
            // while the cache is oldest first. An equal time stops the count, so with times 1, 2,
            // 2 and 5, a message at 2 gets index 1, in front of both.
            return _messagesCache.TakeWhile(m => msg.SentAt > m.SentAt).Count();
        }

        public void UpdateMessage(MessageReceivedMessage mrm)
        {
            Message msgToUpdate;
            Message msgToAdd = null;
            Message notificationMessage = null;

            Message msgToRemove = null;
            Message lastMessageToUpdate = null;

            if (mrm.IsNewLocal)
            {
                // A locally created message is added at the end of the cache and of the screen
                // list and becomes LastMessage, without taking the lock. This path asserts the
                // main thread.
                DebugEx.AssertIsMainThread();
                msgToAdd = mrm.Message.CreateNew();
                // A group not opened in this run keeps no cache; its first open loads the DB.
                if (_isActive || _messagesCache.Count > 0)
                {
                    _messagesCache.Add(msgToAdd);
                }
                Messages.Add(msgToAdd);
                LastMessage = msgToAdd;
                return;
            }

            // Other notices arrive off the main thread. Cache changes are decided under
            // _indexesLock, and the screen work is posted to the main thread afterwards.
            DebugEx.AssertIsNotMainThread();

            lock (_indexesLock)
            {
                if (_messagesCache.Count == 0 && !IsActive)
                {
                    Mvx.TaggedTrace("[GRP]", "UpdateMessage group {0} skipped", Id);
                    return;
                }
                msgToUpdate = _messagesCache.FirstOrDefault(x => x.Id == mrm.Message.Id);
                if (msgToUpdate == null)
                {
                    // An unknown id is appended to the end of the cache, not placed by time, and
                    // only user messages become LastMessage.
                    msgToAdd = mrm.Message.CreateNew();
                    _messagesCache.Add(msgToAdd);
                    if (msgToAdd.IsUserMessage)
                    {
                        lastMessageToUpdate = msgToAdd;
                    }
                }
                else
                {
                    // A known notification gets its state updated on the screen side, and a
                    // message already in a final state is left alone. Any other known message is
                    // updated in place unless the case below replaces it.
                    if (msgToUpdate.IsNotification)
                    {
                        notificationMessage = msgToUpdate;
                        msgToUpdate = null;
                    }
                    else if (msgToUpdate.IsFinalState)
                    {
                        msgToUpdate = null;
                    }
                    else
                    {
                        // When a final state arrives with a later time, it takes the cached
                        // copy's place, so the copies of the message that follow find it final.
                        if (mrm.Message.IsFinalState)
                        {
                            var position = _messagesCache.IndexOf(msgToUpdate);
                            if (position <= _messagesCache.Count - 1 && _messagesCache[position].SentAt < mrm.Message.SentAt)
                            {
                                //the received msg is newer, it replaces the current one
                                _messagesCache[position] = msgToAdd = mrm.Message.CreateNew();
                                msgToRemove = msgToUpdate;
                                msgToUpdate = null;
                            }
                        }
                    }
                }
            }

            // Screen work, including the in-place update of a known message, is done only while
            // the group is active.
            if (_isActive)
            {
                InvokeOnMainThread(() =>
                {
                    // A new sent time restamps the trailing messages that are still pending,
                    // newest first, 1 ms apart. The walk stops at the first finished or failed
                    // message, or at the one this notice finishes, which keeps the server's time.
                    if (mrm.NewSentTime > 0)
                    {
                        var dictionary = new Dictionary<string, double>();
                        var newSentAt = DateTime.UtcNow.ToUnixTime();
                        for (var i = Messages.Count - 1; i >= 0; i--)
                        {
                            var msg = Messages[i];
                            if (msg.State.IsFinished() || msg.State.IsFailed() || (mrm.Message.Finished && msg.Id == mrm.Message.Id))
                            {
                                break;
                            }
                            msg.SentAt = newSentAt;
                            dictionary.Add(msg.Id, newSentAt);
                            newSentAt -= 0.001;
                        }

                        Messenger.Publish(new MessagesUpdatedMessage(this, dictionary));
                    }
                    // The replacement takes the old message's index in Messages, so its position
                    // on screen does not change.
                    if (msgToRemove != null && Messages.Contains(msgToRemove))
                    {
                        Messages[Messages.IndexOf(msgToRemove)] = msgToAdd;
                    }
                    if (msgToUpdate != null)
                    {
                        msgToUpdate.UpdateMessage(mrm.Message);
                    }

                    if (lastMessageToUpdate != null)
                    {
                        LastMessage = lastMessageToUpdate;
                    }

                    if (notificationMessage != null)
                    {
                        notificationMessage.UpdateNotificationState(mrm.Message);
                    }
                    if (msgToAdd != null)
                    {
                        // Appended only when Messages does not already contain an equal entry.
                        if (!Messages.Contains(msgToAdd))
                        {
                            Messages.Add(msgToAdd);
                        }
                    }
                });
            }
        }

        private bool RemoveFromCacheAndUpdatePointer(Message msg = null, int position = -1)
        {
            // Removes by message or by index, looking the index up first when no position is
            // given. Removing an entry above the shown part moves the offset down by one, so it
            // still points at the same entry. Returns true when the removed entry was in the shown
            // part: with offset 10, removing index 4 gives offset 9 and false, removing index 12
            // keeps 10 and gives true, and a message not found gives false.
            if (position < 0)
            {
                position = _messagesCache.IndexOf(msg);
            }
            if (msg != null)
            {
                _messagesCache.Remove(msg);
            }
            else
            {
                _messagesCache.RemoveAt(position);
            }
            Mvx.TaggedTrace("[GRP]", "RemoveFromCacheAndUpdatePointer ccmo:{0} pos:{1}", _currentCacheMessagesOffset, position);
            if (position >= 0 && position < _currentCacheMessagesOffset)
            {
                _currentCacheMessagesOffset--;
            }

            return position >= _currentCacheMessagesOffset;
        }

        private bool InsertIntoCacheAndUpdatePointer(Message msg, int position)
        {
            // Inserting at or above the offset pushes the shown part down one slot, so the offset
            // goes up and true tells the caller the entry stays off the screen. False means the
            // entry landed inside the shown part and the caller must add it to Messages. With
            // offset 10, inserting at 10 gives offset 11 and true, and inserting at 15 gives
            // false.
            var retVal = false;
            _messagesCache.Insert(position, msg);
            if (position <= _currentCacheMessagesOffset)
            {
                _currentCacheMessagesOffset++;
                retVal = true;
            }
            return retVal;
        }

        private void TransferToUiCollection(bool insert, int offset, int messagesPerPage, bool shouldClearList, bool fromUI, [CallerMemberName]string callerName = "")
        {
            // The caller's hold on _indexesLock lasts while this thread waits for the main thread,
            // so no other holder of that lock can change the cache or offsets during the copy.
            if (!Monitor.IsEntered(_indexesLock))
            {
                throw new InvalidOperationException("Can't be called without _indexesLock");
            }

            _counterTransfer++;
            
            // The calling thread blocks on waitEvent until the posted copy has run on the main
            // thread.
            using (var waitEvent = new ManualResetEvent(false))
            {
                Mvx.TaggedTrace("[GRP]", "TransferToUiCollection offset {0} with {1} msgs - {3}.{2}, grp {4}", offset, messagesPerPage, _counterTransfer, callerName, Id);
                var sw = new Stopwatch();
                InvokeOnMainThread(() =>
                {

                    Mvx.TaggedTrace("[GRP]", "TransferToUiCollection offset {0} with {1} msgs took {2}ms - invoke start - {4}.{3}, grp {5}", offset, messagesPerPage, sw.ElapsedMilliseconds, _counterTransfer, callerName, Id);

                    if (shouldClearList)
                    {
                        Messages.Clear();
                    }
                    var messagesAdded = new List<Message>();
                    var oldSize = 0;
                    try
                    {
                        // All edits happen between GoSilent and either one PublishChanges Add
                        // event that lists every added entry from index oldSize, or StopSilence
                        // when nothing was added. The finally block ends the silent phase even if
                        // copying throws.
                        Messages.GoSilent();
                        if (insert)
                        {
                            // Copies cache entries from offset through offset plus messagesPerPage
                            // minus 1 to the top of Messages, inserting from the newest back so
                            // they keep their order: with offset 30 and 20 entries, entry 49 goes
                            // in first and entry 30 ends at index 0.
                            for (var i = offset + messagesPerPage - 1; i >= offset; i--)
                            {
                                Messages.Insert(0, _messagesCache[i]);
                                messagesAdded.Insert(0, _messagesCache[i]);
                            }
                        }
                        else
                        {
                            // The append form adds the same range after the existing entries, and
                            // the event reports them from the old count.
                            oldSize = Messages.Count;
                            for (var i = 0; i < messagesPerPage; i++)
                            {
                                Messages.Add(_messagesCache[offset + i]);
                                messagesAdded.Add(_messagesCache[offset + i]);
                            }
                        }
                    }
                    finally
                    {
                        if (messagesAdded.Count > 0)
                        {
                            Messages.PublishChanges(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, messagesAdded, oldSize));
                        }
                        else
                        {
                            Messages.StopSilence();
                        }
                    }

                    Mvx.TaggedTrace("[GRP]", "TransferToUiCollection offset {0} with {1} msgs took {2}ms - invoke end - {4}.{3}, grp {5}", offset, messagesPerPage, sw.ElapsedMilliseconds, _counterTransfer, callerName, Id);
                    waitEvent.Set();
                });
                waitEvent.WaitOne();
                Mvx.TaggedTrace("[GRP]", "TransferToUiCollection offset {0} with {1} msgs took {2}ms - method - {4}.{3}, grp {5}", offset, messagesPerPage, sw.ElapsedMilliseconds, _counterTransfer, callerName, Id);
            }
        }
    }
}
