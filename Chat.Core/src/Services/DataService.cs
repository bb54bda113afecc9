/*
 * DataService keeps the chat data in two SQLite connections. The main database holds user and app
 * settings. A per-user database, opened by CreateOpenDb with part of the user's key, holds
 * messages, groups, members, contacts, hash entries, the profile, and passcode and presence
 * settings. Most reads and writes run inside _lock.Protect, and multi-row writes are wrapped in
 * BeginTransaction/Commit with Rollback on exception. Results are mirrored into a lazily resolved
 * IStoreService cache and announced through IMvxMessenger, whose message, update and app-load
 * notifications this class also handles on thread-pool threads. CloseDb only marks the user
 * database closed; the real close happens on the next CreateOpenDb or during a wipe.
 */
namespace Chat.Core.Services
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using Chat.Core.Helpers;
    using Chat.Core.Helpers.Telemetry;
    using Chat.Core.Interfaces;
    using Chat.Core.Messages;
    using Chat.Core.Model;
    using Chat.Core.Resources;
    using Cirrious.CrossCore;
    using Cirrious.CrossCore.Platform;
    using Cirrious.MvvmCross.Plugins.File;
    using Cirrious.MvvmCross.Plugins.Messenger;
    using Cirrious.MvvmCross.Community.Plugins.Sqlite;

    /// <summary>
    /// One instance owns both connections, the id and profile of the open user, and the timing
    /// counters, so this state is shared by every caller and by the messenger callbacks that run on
    /// pool threads.
    /// </summary>
    public class DataService : IDataService
    {
        /// <summary>
        /// Copied into the Trace flag of each connection when it is opened; GetContactsSectionNames
        /// sets tracing on the user connection by itself.
        /// </summary>
        private const bool TraceEnabled = false;
        /// <summary>
        /// Name of the single file in the file store that holds the last crash report;
        /// SaveLastCrashData replaces it and GetLastCrashData deletes it after reading.
        /// </summary>
        private const string LastCrashFilename = "LastCrash.log";
        /// <summary>
        /// Prefix passed to every Mvx.TaggedTrace and Mvx.TaggedError call in this class.
        /// </summary>
        private const string LogTag = "[DS]";
        private readonly ISQLiteConnectionFactory _factory;
        private readonly IMvxMessenger _messenger;
        private readonly IMvxFileStore _fileStore;
        /// <summary>
        /// Resolved on first use by the StoreService property at the end of the class, not
        /// injected.
        /// </summary>
        private IStoreService _storeService;
        /// <summary>
        /// Resolved on first use by the DeviceService property, which the contact queries call to
        /// pick the sort column.
        /// </summary>
        private IDeviceService _deviceService;
        /// <summary>
        /// Connection to the shared database that holds UserSettings and AppSettings; Initialize
        /// sets it and nothing in this class closes it.
        /// </summary>
        private ISQLiteConnection _mainDbConnection;
        /// <summary>
        /// Connection to the per-user database; null until CreateOpenDb succeeds and null again
        /// once InternalCloseDatabase disposes it.
        /// </summary>
        private ISQLiteConnection _userConnection;
        /// <summary>
        /// Set by CloseDb. While it is true, ValidDatabaseOpen returns false; the next CreateOpenDb
        /// clears it and disposes the old connection before opening a new one.
        /// </summary>
        private bool _currentDatabaseIsClosed;

        /// <summary>
        /// Serializes access to both connections; almost every query below runs inside a Protect
        /// call on this object.
        /// </summary>
        private readonly LockEx _lock = new LockEx();

        /// <summary>
        /// Id of the user whose database is open, or 0 when none is. ValidDatabaseOpen compares it,
        /// and it is set only after CreateOpenDb has finished all its steps.
        /// </summary>
        private int _currentUserId;
        /// <summary>
        /// Profile row cached by GetProfile and reset to null on close. HandleProfileUpdate,
        /// EnforceRetentionPolicy and OnAppLoadFinishedMessage read it directly, without loading it
        /// first.
        /// </summary>
        private Profile _currentUserProfile;
        private bool _appLoadDone;

        /// <summary>
        /// Timing accumulators shared by UpdateContactData and UpdateAddressBookContact;
        /// UpsertAddressBookContacts resets all three at its start.
        /// </summary>
        private double _updateContactDataTotalTime = 0;
        private double _updateContactDataMaximumTime = 0;
        private int _updateContactDataCounter = 0;

        /// <summary>
        /// The tokens are kept in fields because an MvvmCross messenger subscription stays active
        /// only while its token is referenced.
        /// </summary>
        private MvxSubscriptionToken _messageReceivedMessageToken;
        private MvxSubscriptionToken _messagesUpdatedMessageToken;
        private MvxSubscriptionToken _appRefreshToken;


        #region instrumentation
        /// <summary>
        /// Static counters that GetGroupUnreadCount updates on every call: the number of calls, and
        /// the sum and maximum of their elapsed milliseconds.
        /// </summary>
        public static int UnreadCountCount = 0;
        public static double UnreadCountSum = 0;
        public static double UnreadCountMax = 0;
        #endregion

        #region Setup, database and settings

        /// <summary>
        /// Subscribes the three handlers on thread-pool threads, so they can run at the same time
        /// as any other call; that is why each of them goes through _lock as well.
        /// </summary>
        public DataService(ISQLiteConnectionFactory factory, IMvxMessenger messenger, IMvxFileStore fileStore)
        {
            this._factory = factory;
            this._messenger = messenger;
            this._fileStore = fileStore;

            _messageReceivedMessageToken = _messenger.SubscribeOnThreadPoolThread<MessageReceivedMessage>(OnMessageReceivedMessage);
            _messagesUpdatedMessageToken = _messenger.SubscribeOnThreadPoolThread<MessagesUpdatedMessage>(OnMessagesUpdatedMessage);
            _appRefreshToken = _messenger.SubscribeOnThreadPoolThread<AppInitialLoadFinished>(OnAppLoadFinishedMessage);
        }

        /// <summary>
        /// Opens the main database and makes sure its two settings tables exist; GetAppSettings and
        /// the settings save methods need this to have run first.
        /// </summary>
        public void Initialize()
        {

            _lock.Protect(() =>
            {
                // Opens the main database file with a fixed key passed to the connection factory,
                // separate from the per-user key used in CreateOpenDb.
                this._mainDbConnection = this._factory.Create("SafeChat.db", "<MAIN_DB_KEY>");
                this._mainDbConnection.Trace = TraceEnabled;
                this._mainDbConnection.TimeExecution = false;

                // kdf_iter sets the key-derivation iteration count for the encrypted file, and the
                // user database uses the same value. synchronous OFF skips waiting for disk
                // flushes, so recent commits can be lost if the device loses power. temp_store
                // keeps temporary tables in memory.
                this._mainDbConnection.Execute("PRAGMA kdf_iter = 4000;");
                this._mainDbConnection.Execute("PRAGMA synchronous = OFF;");
                this._mainDbConnection.Execute("PRAGMA temp_store = memory;");

                // CreateTable only creates a table that is missing, so this runs safely on every
                // start.
                this._mainDbConnection.CreateTable<UserSettings>();
                this._mainDbConnection.CreateTable<AppSettings>();
            });
        }

        /// <summary>
        /// Reopens the user database for Settings.Me only when ValidDatabaseOpen says the open one
        /// is closed, missing or belongs to another user.
        /// </summary>
        public void Reload()
        {
            if (!ValidDatabaseOpen(Settings.Me))
            {
                CreateOpenDb(Settings.Me, Settings.PrivateKey);
            }
        }

        /// <summary>
        /// Opens or creates the per-user database for id. It then creates the tables, upgrades
        /// older layouts and removes contacts that have no hash entry. Any failure ends in an
        /// unrecoverable-operation logout instead of an exception.
        /// </summary>
        public void CreateOpenDb(int id, string key, CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "CreateOpenDb");
            // A pending CloseDb is carried out here: the flag is cleared and the old connection
            // disposed first. If closing fails, the error is logged and opening goes ahead anyway.
            if (_currentDatabaseIsClosed)
            {
                try
                {
                    _currentDatabaseIsClosed = false;
                    InternalCloseDatabase();
                }
                catch (Exception ex)
                {
                    Mvx.TaggedError(LogTag, "CreateOpenDb failed closing currend DB with {0}, will try to open anyway", ex);
                }
            }
            
            _lock.Protect(() =>
                {
                    GC.Collect();

                    try
                    {
                        // The file name carries the user id, so id 42 opens a file ending in
                        // user.42.db. The encryption key is the 32 characters of key that start at
                        // index 50, so key must be at least 82 characters long; a shorter or null
                        // key throws into the catch below.
                        this._userConnection = this._factory.Create(StringHelper.FormatEx("SafeChat.user.{0}.db", id), key.Substring(50, 32));
                        this._userConnection.Trace = TraceEnabled;
                        this._userConnection.TimeExecution = false;

                        this._userConnection.Execute("PRAGMA kdf_iter = 4000;");
                        this._userConnection.Execute("PRAGMA temp_store = memory;");
                        this._userConnection.Execute("PRAGMA synchronous = OFF;");

                        // figure out if we are dealing with a fresh database
                        bool freshDb = !_userConnection.Exists("Message");

                        this._userConnection.CreateTable<Message>();
                        this._userConnection.CreateTable<Group>();
                        this._userConnection.CreateTable<GroupMember>();
                        this._userConnection.CreateTable<Profile>();
                        this._userConnection.CreateTable<Contact>();
                        this._userConnection.CreateTable<PasscodeSettings>();
                        this._userConnection.CreateTable<PresenceSettings>();

                        // Drop the old DigestEntry table if 1) db is not new, 2) HashEntry table did not exist
                        NeedsHashsetUpgrade = !freshDb && !_userConnection.Exists("HashEntry");

                        if (NeedsHashsetUpgrade)
                        {
                            if (_userConnection.Exists("DigestEntry"))
                            {
                                // old table exists
                                _userConnection.Execute("DROP TABLE \"DigestEntry\"");
                            }
                        }

                        // HashEntry maps each contact digest to a contact DbId; GetContactByHash,
                        // UpdateContactData and UpdateAddressBookContact all look contacts up
                        // through it.
                        this._userConnection.CreateTable<HashEntry>();

                        // Only the earliest message by SentAt is checked. When its State is None,
                        // a single statement sets State to 4 on every row of the message table.
                        if (!freshDb)
                        {
                            Message firstMessage = _userConnection.Table<Message>()
                                                     .OrderBy(m => m.SentAt).Take(1).FirstOrDefault();
                            if (firstMessage != null && firstMessage.State == MessageState.None)
                            {
                                // this is for the upgrade path from 1.0.1(30)
                                // that did not implement MessageData.state = undefined
                                // at the time first message was created
                                _userConnection.Execute("UPDATE \"message\" SET State=4");
                            }
                        }

                        // Any Contact row whose DbId has no HashEntry row is deleted. The select
                        // is used only to decide whether to run the delete and to log how many
                        // rows it found.
                        List<Contact> ghosts = _userConnection.Query<Contact>("SELECT * FROM Contact WHERE DbId NOT IN (SELECT DbId FROM HashEntry)");
                        if (ghosts.Count > 0)
                        {
                            int ghostsDeleted = _userConnection.Execute("DELETE FROM Contact WHERE DbId NOT IN (SELECT DbId FROM HashEntry)");
                            Mvx.TaggedTrace(LogTag, string.Format("Found {0} ghost contacts, deleted {1}", ghosts.Count, ghostsDeleted));
                        }
                        
                        // Set last, so ValidDatabaseOpen keeps returning false for this user if
                        // any step above throws.
                        _currentUserId = id;
                    }
                    catch (Exception ex)
                    {
                        // The exception is not rethrown; the caller continues after
                        // Settings.HandleUnrecoverableOperation has been asked to log out with
                        // reason NoDatabase.
                        Mvx.TaggedTrace(LogTag, "CreateOpenDb failed {0}", StringHelper.Format(ex));
                        Settings.HandleUnrecoverableOperation(LogoutReason.NoDatabase, "Error", LocalizedResources.URE_Error_DataService, "CreateOpenDb");
                    }
                });
        }

        /// <summary>
        /// True when an existing database had no HashEntry table at open; GenerateHashSet rebuilds
        /// the table and resets this flag.
        /// </summary>
        public bool NeedsHashsetUpgrade { get; private set; }

        /// <summary>
        /// For every reason except Wipe this only marks the database closed, and the connection
        /// stays open until the next CreateOpenDb. Wipe also deletes settings, files and caches,
        /// but only if a user connection exists.
        /// </summary>
        public void CloseDb(LogoutReason fail = LogoutReason.None)
        {
            _currentDatabaseIsClosed = true;
            if (fail == LogoutReason.Wipe)
            {
                if (_userConnection != null)
                {
                    WipeEverything();
                }
            }
        }

        /// <summary>
        /// Removes any existing crash file before writing the new one; an exception from the file
        /// store is logged and not passed on.
        /// </summary>
        public void SaveLastCrashData(string data)
        {
            try
            {
                if (_fileStore.Exists(LastCrashFilename))
                {
                    _fileStore.DeleteFile(LastCrashFilename);
                }
                _fileStore.WriteFile(LastCrashFilename, data);
            }
            catch (Exception e)
            {
                Mvx.TaggedTrace(LogTag, "can't save crash log to file {0}", StringHelper.Format(e));
            }
        }

        /// <summary>
        /// Returns an empty string when there is no crash file. Otherwise it returns the text read
        /// and deletes the file; a failure is logged and whatever was read so far is returned.
        /// </summary>
        public string GetLastCrashData()
        {
            string data = string.Empty;
            try
            {
                if (!_fileStore.Exists(LastCrashFilename))
                {
                    return string.Empty;
                }
                _fileStore.TryReadTextFile(LastCrashFilename, out data);
                _fileStore.DeleteFile(LastCrashFilename);
            }
            catch (Exception e)
            {
                Mvx.TaggedTrace(LogTag, "can't load crash log from file {0}", StringHelper.Format(e));
            }
            return data;
        }

        /// <summary>
        /// Clears both settings tables and closes the user database. It then clears the cache
        /// service, deletes the files next to the user database except the main database, removes
        /// the audio, image and notification folders, and restores the default pictures. Each file
        /// and folder step catches its own exceptions, so one failure does not stop the rest.
        /// </summary>
        private void WipeEverything()
        {
            _mainDbConnection.Execute("DELETE FROM \"UserSettings\"");
            _mainDbConnection.Execute("DELETE FROM \"AppSettings\"");
            
            // The path has to be read before InternalCloseDatabase, because that call sets
            // _userConnection to null.
            string dbPath = _userConnection.DatabasePath;

            InternalCloseDatabase();

            Mvx.Resolve<ICacheService>().ClearAll();

            // Every file in the directory that holds the user database is a candidate for
            // deletion, including other users' database files; only the main database name is
            // spared.
            string dirName = System.IO.Path.GetDirectoryName(dbPath);
            foreach (string fileName in _fileStore.GetFilesIn(dirName))
            {
                try
                {
                    // can't delete db here, as it is in use, let it be killed by installer
                    if (System.IO.Path.GetFileName(fileName) != "SafeChat.db")
                    {
                        _fileStore.DeleteFile(fileName);
                    }
                }
                catch (Exception ex)
                {
                    Mvx.TaggedError(LogTag, "CloseDb(wipe) fail to delete {0}, '{1}'", System.IO.Path.GetFileName(fileName), ex.Message);
                }
            }
            
            try
            {
                // The true argument makes each folder delete recursive, so everything under audio,
                // image and notification goes.
                _fileStore.DeleteFolder(System.IO.Path.Combine(dirName, "audio"), true);
            }
            catch (Exception ex)
            {
                Mvx.TaggedError(LogTag, "CloseDb(wipe) fail to delete audio folder, '{0}'", ex.Message);
            }

            try
            {
                _fileStore.DeleteFolder(System.IO.Path.Combine(dirName, "image"), true);
            }
            catch (Exception ex)
            {
                Mvx.TaggedError(LogTag, "CloseDb(wipe) fail to delete image folder, '{0}'", ex.Message);
            }

            try
            {
                _fileStore.DeleteFolder(System.IO.Path.Combine(dirName, "notification"), true);
            }
            catch (Exception ex)
            {
                Mvx.TaggedError(LogTag, "CloseDb(wipe) fail to delete notification folder, '{0}'", ex.Message);
            }
            
            try
            {
                // Copies the bundled default contact and group pictures back into storage after
                // the deletes above.
                Settings.CopyFromBundleToStorage(ChatConstants.ContactWithNoPictureImageBundle, ChatConstants.ContactWithNoPictureImageKey);
                Settings.CopyFromBundleToStorage(ChatConstants.GroupWithNoPictureImageBundle, ChatConstants.GroupWithNoPictureImageKey);
            }
            catch (Exception ex)
            {
                Mvx.TaggedError(LogTag, "CloseDb(wipe) fail to recreate folders, '{0}'", ex.Message);
            }
        }

        /// <summary>
        /// Disposes the user connection under the lock. It then resets the current user id and
        /// cached profile and clears the store service cache, so no cached groups or contacts
        /// survive into the next user's session.
        /// </summary>
        private void InternalCloseDatabase()
        {
            Mvx.TaggedError(LogTag, "InternalCloseDatabase()");
            
            _lock.Protect(() =>
                {
                    if (_userConnection != null)
                    {
                        _userConnection.Dispose();
                        _userConnection = null;
                        
                        // Runs only when a connection was actually disposed.
                        GC.Collect();
                    }
                    _currentUserId = 0;
                    _currentUserProfile = null;

                    StoreService.ClearAll();
                });
        }

        /// <summary>
        /// All three conditions must hold. For example, after CloseDb(LogoutReason.None) this
        /// returns false even though _userConnection is still open.
        /// </summary>
        public bool ValidDatabaseOpen(int userId)
        {
            return !_currentDatabaseIsClosed 
                && _userConnection != null
                && _currentUserId == userId;
        }

        /// <summary>
        /// Rebuilds HashEntry from the Digests of every stored contact, one row per digest, inside
        /// a single transaction that is rolled back if any insert throws.
        /// </summary>
        public void GenerateHashSet()
        {
            Stopwatch sw = new Stopwatch();
            _lock.Protect(() =>
                {
                    try
                    {
                        _userConnection.BeginTransaction();
                        foreach (Contact contact in _userConnection.Table<Contact>())
                        {
                            foreach (string digest in contact.Digests)
                            {
                                _userConnection.Insert(new HashEntry(contact.DbId, digest));
                            }
                        }
                        _userConnection.Commit();
                    }
                    catch (Exception ex)
                    {
                        Mvx.TaggedTrace(LogTag, "GenerateHashSet ex {0}", ex);
                        _userConnection.Rollback();
                    }
                });
            // Cleared whether the transaction above committed or was rolled back.
            NeedsHashsetUpgrade = false;

            Mvx.TaggedTrace(LogTag, "GenerateHashSet took {0}ms", sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Saves on a pool thread as an upsert keyed by settings.Id: the row is updated if that Id
        /// exists and inserted otherwise.
        /// </summary>
        public Task SaveSettingsAsync(UserSettings settings)
        {
            return Task.Run(() =>
                {
                    _lock.Protect(() =>
                        {
                            var found = _mainDbConnection.Table<UserSettings>().FirstOrDefault(x => x.Id == settings.Id);
                            if (found != null)
                            {
                                this._mainDbConnection.Update(settings);
                            }
                            else
                            {
                                this._mainDbConnection.Insert(settings);
                            }
                        });
                });
        }

        /// <summary>
        /// Never returns null. A new UserSettings is returned when the main connection is missing
        /// or when no row has the given id.
        /// </summary>
        public UserSettings GetSettings(int id)
        {
            if (_mainDbConnection == null)
            {
                Mvx.TaggedError(LogTag, "GetSettings: _mainDbConnection == null");
                return new UserSettings();
            }
            return _lock.Protect(() =>
                _mainDbConnection.Table<UserSettings>().FirstOrDefault(r => r.Id == id) ?? new UserSettings());
        }


        /// <summary>
        /// Reads the row whose Id is 1. A default PasscodeSettings is returned when the database is
        /// closed, the connection is missing or no such row exists.
        /// </summary>
        public PasscodeSettings GetPasscodeSettings()
        {
            if (_currentDatabaseIsClosed || _userConnection == null)
            {
                Mvx.TaggedError(LogTag, "GetPasscodeSettings: DB has been closed or connection has not been initialized");
                return new PasscodeSettings();
            }
            return _lock.Protect(() =>
                _userConnection.Table<PasscodeSettings>().Where(x=>x.Id == 1).FirstOrDefault() ?? new PasscodeSettings());
        }

        /// <summary>
        /// Deletes every row and then inserts settings, under one Protect but outside a
        /// transaction, so afterwards the table holds only the new row.
        /// </summary>
        public Task SavePasscodeSettingsAsync(PasscodeSettings settings)
        {
            return Task.Run(() =>
                {
                    _lock.Protect(() =>
                        {
                            _userConnection.Execute("DELETE FROM \"PasscodeSettings\"");
                            _userConnection.Insert(settings);
                        });
                });
        }
        
        /// <summary>
        /// SingleOrDefault throws if the table holds more than one row; SavePresenceSettingsAsync
        /// keeps it to one by clearing the table before each insert.
        /// </summary>
        public PresenceSettings GetPresenceSettings()
        {
            return _lock.Protect(() =>
                                 _userConnection.Table<PresenceSettings>().SingleOrDefault() ?? new PresenceSettings());
        }

        public Task SavePresenceSettingsAsync(PresenceSettings presenceSettings)
        {
            return Task.Run(() =>
            {
                _lock.Protect(() =>
                {
                    _userConnection.Execute("DELETE FROM \"PresenceSettings\"");
                    _userConnection.Insert(presenceSettings);
                });
            });
        }

        /// <summary>
        /// Returns the first AppSettings row, or a new default object when the table is empty.
        /// </summary>
        public AppSettings GetAppSettings()
        {
            return _lock.Protect(() =>
                _mainDbConnection.Table<AppSettings>().FirstOrDefault() ?? new AppSettings());
        }

        /// <summary>
        /// Same delete-then-insert pattern as the other settings saves, on the main connection.
        /// </summary>
        public Task SaveAppSettingsAsync(AppSettings settings)
        {
            return Task.Run(() =>
                _lock.Protect(() =>
                    {
                        _mainDbConnection.Execute("DELETE FROM \"AppSettings\"");
                        _mainDbConnection.Insert(settings);
                    }));
        }


        /// <summary>
        /// Stores a pushed user message unless it is not newer than the last download time or the
        /// retention cutoff. It optionally advances the group's read time, then republishes the
        /// message as processed.
        /// </summary>
        private void OnMessageReceivedMessage(MessageReceivedMessage messageReceivedMessage)
        {
            if (messageReceivedMessage.Message.IsUserMessage) //need to ignore info/system messages
            {
                // The cutoff stays 0 when no user is logged in or retention is off. With 30
                // retention days it becomes the Unix time of now minus 30 days, and Math.Max below
                // takes whichever of this and LastDownloadTime is later.
                double retentionLimitInUnixTime = 0;
                if (Settings.LoggedUser != null && Settings.LoggedUser.MessageRetentionInDays > 0)
                {
                    DateTime retentionLimitDate = DateTime.UtcNow - TimeSpan.FromDays(Settings.LoggedUser.MessageRetentionInDays);
                    retentionLimitInUnixTime = retentionLimitDate.ToUnixTime();
                }
                
                double limitLastDownloadTime = Math.Max(Settings.LastDownloadTime, retentionLimitInUnixTime);
                
                // Example: LastDownloadTime 1000 and a retention cutoff of 2000 give a limit of
                // 2000, so a message with SentAt 1500 is dropped and one with SentAt 2500 is
                // stored.
                if (messageReceivedMessage.Message.SentAt <= limitLastDownloadTime)
                {
                    // message is older then last download time, we can skip insert as we'll 
                    // still fetch it from from server with next load via last fetch time.
                    return;
                }
                
                _lock.Protect(() =>
                    {
                        // Upsert by message Id: an existing row is overwritten with the received
                        // message.
                        bool exists = _userConnection.Table<Message>().Where(x => x.Id == messageReceivedMessage.Message.Id).FirstOrDefault() != null;
                        if (exists)
                        {
                            _userConnection.Update(messageReceivedMessage.Message);
                        }
                        else
                        {
                            _userConnection.Insert(messageReceivedMessage.Message);
                        }

                        if (messageReceivedMessage.UpdateGroupRead)
                        {
                            Mvx.TaggedTrace(LogTag, "Updating group {0} ReadAt flag with {1}", messageReceivedMessage.Message.GroupId, messageReceivedMessage.Message.SentAt);
                            // SetGroupReadTime only moves the read time forward and only for a
                            // group that is already cached.
                            SetGroupReadTime(messageReceivedMessage.Message.GroupId, messageReceivedMessage.Message.SentAt);
                        }
                    });
                        
                // Locally created messages are stored but not republished. Only messages that got
                // past the cutoff check above reach this publish.
                if (!messageReceivedMessage.IsNewLocal)
                {
                    _messenger.Publish(new MessageReceivedMessageAndProcessed(messageReceivedMessage));
                }
            }
        }

        /// <summary>
        /// Rewrites SentAt for each entry in FixList, with the key as the message Id and the value
        /// as the new SentAt, in one transaction that is rolled back if any update throws.
        /// </summary>
        private void OnMessagesUpdatedMessage(MessagesUpdatedMessage msg)
        {
            _lock.Protect(() =>
                {
                    try
                    {
                        _userConnection.BeginTransaction();
                        foreach (var fix in msg.FixList)
                        {
                            _userConnection.Execute("UPDATE \"message\" SET SentAt=? WHERE Id=?", fix.Value, fix.Key);
                        }
                        _userConnection.Commit();
                    }
                    catch (Exception ex)
                    {
                        _userConnection.Rollback();
                        Mvx.TaggedTrace(LogTag, "OnMessagesUpdatedMessage: ex '{0}'", ex);
                    }
                });
        }

        /// <summary>
        /// Does nothing unless the group is in the store cache and readat is later than its ReadAt.
        /// For example, ReadAt 100 with readat 90 changes nothing, even in the database.
        /// </summary>
        public void SetGroupReadTime(int id, double readat)
        {
            Group group = StoreService.GetCachedGroup(id);

            if (group != null && group.ReadAt < readat)
            {
                // The cached object is changed before the database; both end up with the same
                // value.
                group.ReadAt = readat;

                _lock.Protect(() =>
                    _userConnection.Execute("UPDATE \"group\" SET ReadAt=? WHERE id=?", readat, id));
            }
        }

        /// <summary>
        /// Always writes the status to the database and publishes the change, but updates the
        /// cached group only when the cache already holds it; a null status is stored as NULL.
        /// </summary>
        public void SetGroupLastMessageSeenStatus(int id, MessageSeenStatus? seenStatus)
        {
            Group group = StoreService.GetCachedGroup(id);

            // only update the cached group if we already have it
            if (group != null)
            {
                group.LastMessageSeenStatus = seenStatus;
            }

            _lock.Protect(() =>
                          _userConnection.Execute("UPDATE \"group\" SET LastMessageSeenStatus=? WHERE id=?", seenStatus, id));

            _messenger.Publish(new GroupSeenStatusChangedMessage(this, id, seenStatus));
        }

        /// <summary>
        /// Converts server messages with the group's SharedKey, drops duplicates and old ones,
        /// upserts the rest in one transaction, updates the group's LastMessage and publishes
        /// MessageDownloadedMessage.
        /// </summary>
        public void UpsertMessages(ReceivedMessage[] messages, Group group,  int groupId = 0, CTQContext ctqContext = null)
        {
            List<Message> convertedList = new List<Message>();

            ctqContext.AddCTQStage("", "UpsertMessages");
            
            // When no group is passed, it is looked up through the store service by groupId; the
            // group supplies the key used in Convert below.
            if (group == null)
            {
                group = StoreService.GetGroup(groupId);
            }

            double retentionLimitInUnixTime = 0;

            if (Settings.LoggedUser != null && Settings.LoggedUser.MessageRetentionInDays > 0)
            {
                DateTime retentionLimitDate = DateTime.UtcNow - TimeSpan.FromDays(Settings.LoggedUser.MessageRetentionInDays);
                retentionLimitInUnixTime = retentionLimitDate.ToUnixTime();
            }

            double limitLastDownloadTime = Math.Max(Settings.LastDownloadTime, retentionLimitInUnixTime);
            
            foreach (ReceivedMessage msg in messages)
            {
                // The first message with a given id wins, and later ones with the same id are
                // skipped; each message must also be newer than the same limit that
                // OnMessageReceivedMessage uses.
                if (convertedList.FirstOrDefault(x => x.Id == msg.id) == null && msg.sent_at > limitLastDownloadTime)
                {
                    convertedList.Add(msg.Convert(group.SharedKey));
                }
            }

            if (convertedList.Count > 0)
            {
                _lock.Protect(() =>
                    {
                        try
                        {
                            _userConnection.BeginTransaction();

                            // Each message is checked by Id separately. Existing rows are
                            // overwritten, and only newly inserted messages get SenderInfo from
                            // the contact cache.
                            foreach (Message chatMsg in convertedList)
                            {
                                bool exists = _userConnection.Table<Message>().Where(x => x.Id == chatMsg.Id).FirstOrDefault() != null;
                                if (exists)
                                {
                                    _userConnection.Update(chatMsg);
                                }
                                else
                                {
                                    _userConnection.Insert(chatMsg);
                                    chatMsg.SenderInfo = StoreService.GetCachedContact(chatMsg.Sender);
                                }
                            }

                            _userConnection.Commit();
                        }
                        catch (Exception ex)
                        {
                            _userConnection.Rollback();
                            Mvx.TaggedTrace(LogTag, "UpsertMessages: ex '{0}'", ex);
                        }
                    });

                // Only the first converted message is compared. For example, a LastMessage at 500
                // and convertedList[0] at 600 means it is replaced, and an equal SentAt also
                // replaces it.
                if (group.LastMessage == null || group.LastMessage.SentAt <= convertedList[0].SentAt)
                {
                    group.LastMessage = convertedList[0];
                }
                Mvx.TaggedTrace(LogTag, "[PushPath] Publishing MessageDownloadedMessage for group {0} with {1} msgs", group.Id, convertedList.Count);
                // Published even when the transaction above was rolled back, as long as at least
                // one message got past the filters.
                _messenger.Publish(new MessageDownloadedMessage(this, convertedList, ctqContext.GetContextId()));
            }
        }

        /// <summary>
        /// Insert binded messages, as we need to do it synchronously there (database heavy op)
        /// </summary>
        /// <returns><c>true</c>, if at least one of the messages already existed, <c>false</c> otherwise.</returns>
        public bool UpsertMessagesSilently(List<Message> messages, int groupId)
        {
            // Set as soon as any message id is already stored, even if the transaction is later
            // rolled back.
            bool atLeastOneExists = false;

            // Same cutoff as in UpsertMessages, but here it applies only to messages that are not
            // yet stored.
            double retentionLimitInUnixTime = 0;

            if (Settings.LoggedUser != null && Settings.LoggedUser.MessageRetentionInDays > 0)
            {
                DateTime retentionLimitDate = DateTime.UtcNow - TimeSpan.FromDays(Settings.LoggedUser.MessageRetentionInDays);
                retentionLimitInUnixTime = retentionLimitDate.ToUnixTime();
            }

            double limitLastDownloadTime = Math.Max(Settings.LastDownloadTime, retentionLimitInUnixTime);
            
            _lock.Protect(() =>
                {
                    try
                    {
                        _userConnection.BeginTransaction();

                        // Existing messages are left untouched, not updated. New ones are inserted
                        // when they are newer than the limit, and no LastMessage update or publish
                        // follows.
                        foreach (Message chatMsg in messages)
                        {
                            bool exists = _userConnection.Table<Message>().Where(x => x.Id == chatMsg.Id).FirstOrDefault() != null;
                            if (exists)
                            {
                                atLeastOneExists = true;
                            } else if (chatMsg.SentAt > limitLastDownloadTime)
                            {
                                _userConnection.Insert(chatMsg);
                                // SenderInfo is filled in on the caller's object after the insert,
                                // so the caller's list is enriched for the messages that were
                                // inserted.
                                chatMsg.SenderInfo = StoreService.GetCachedContact(chatMsg.Sender);
                            }
                        }

                        _userConnection.Commit();
                    }
                    catch (Exception ex)
                    {
                        _userConnection.Rollback();
                        Mvx.TaggedTrace(LogTag, "UpsertMessagesSilently: ex '{0}'", ex);
                    }
                });
            
            // True tells the caller that this batch reached messages the database already had.
            return atLeastOneExists;
        }


        /// <summary>
        /// Counts every stored message in the group, without regard to DeletedAt or read state.
        /// </summary>
        public int GetMessageCount(int group_id)
        {
            return _lock.Protect(() =>
                                 _userConnection.Table<Message>().Where(x => x.GroupId == group_id).Count());
        }

        /// <summary>
        /// Empties every user table and the UserSettings table of the main database, but not
        /// AppSettings. There is no transaction, so an exception partway leaves the earlier tables
        /// empty and faults the returned task.
        /// </summary>
        public Task<bool> CleanAllTablesAsync()
        {
            return Task.Run(() =>
            {
                return _lock.Protect(() =>
                {
                    
                    this._userConnection.Execute("DELETE FROM \"Message\"");
                    this._userConnection.Execute("DELETE FROM \"Group\"");
                    this._userConnection.Execute("DELETE FROM \"GroupMember\"");
                    this._userConnection.Execute("DELETE FROM \"Contact\"");
                    this._userConnection.Execute("DELETE FROM \"HashEntry\"");
                    this._userConnection.Execute("DELETE FROM \"Profile\"");
                    this._userConnection.Execute("DELETE FROM \"PasscodeSettings\"");
                    this._userConnection.Execute("DELETE FROM \"PresenceSettings\"");

                    this._mainDbConnection.Execute("DELETE FROM \"UserSettings\"");

                    // The result is always true when the deletes complete; a failure shows up only
                    // as an exception.
                    return true;
                });
            });
        }

        #endregion

        #region Messages


        // Messages
        public Message GetMessage(string messageId)
        {
            // Null when the id is unknown; otherwise SenderInfo is filled from the store service
            // after the lock has been released.
            Message msg = null;
            _lock.Protect(() =>
                          msg = _userConnection.Table<Message>().Where(x => x.Id == messageId).FirstOrDefault());

            if (msg != null)
            {
                msg.SenderInfo = StoreService.GetContact(msg.Sender);
            }
            return msg;
        }

        public Task<Message> GetMessageAsync(string messageId)
        {
            return Task.Run(() =>
                                 GetMessage(messageId));
        }

        /// <summary>
        /// Returns messages whose State has bit 1 set, oldest first. In SQLite &amp; binds tighter
        /// than ==, so State 5 (5 &amp; 1 = 1) is pending and State 4 is not.
        /// </summary>
        public IEnumerable<Message> GetPendingMessages()
        {
            List<Message> msgs = null;
            _lock.Protect(() =>
                          msgs = _userConnection.Query<Message>("SELECT * FROM Message WHERE (State & 1 == 1) ORDER BY SentAt ASC"));

            return msgs;
        }

        /// <summary>
        /// Builds the thread list on a pool thread. For each group it loads members and the last
        /// message, refreshes the store cache, and adds a LastThread with an unread count when the
        /// group has any message.
        /// </summary>
        public Task<ObservableCollection<LastThread>> GetThreadsAsync()
        {
            Mvx.TaggedTrace(LogTag, "GetThreadsAsync");

            return Task.Run(() =>
                                   _lock.Protect(() =>
                                                 {
                    // Breadcrumb trail written to the log only if an exception occurs, before it
                    // is rethrown. For example, a trail ending in "12345|" means the last finished
                    // group had no message, and "12345678|" means one was added.
                    StringBuilder sb = new StringBuilder();
                    try
                    {
                        sb.Append("a");
                        Stopwatch sw = new Stopwatch();
                        sb.Append("b");
                        List<LastThread> lastThreads = new List<LastThread>();
                        sb.Append("c");
                        if (_userConnection == null) {sb.Append("d");}
                        else if  (_userConnection.Table<Group>() == null){ sb.Append("e");}
                        // Each group is also pushed into the store cache with its members and
                        // LastMessage, even when it has no messages and is left out of the result.
                        foreach (Group group in _userConnection.Table<Group>())
                        {
                            sb.Append("1");
                            UpdateGroupMembers(group);
                            sb.Append("2");

                            Message lastMessage = GetLastMessage(group.Id);
                            sb.Append("3");

                            group.LastMessage = lastMessage;
                            sb.Append("4");
                            StoreService.AddUpdateGroup(group);
                            sb.Append("5");
                            if (lastMessage != null)
                            {
                                sb.Append("6");
                                // Counts messages in the group that are newer than the group's
                                // ReadAt, including those the current user sent;
                                // GetGroupUnreadCount excludes them.
                                int readMessageCount = _userConnection.Table<Message>().Count(x => x.GroupId == group.Id && x.SentAt > group.ReadAt);
                                sb.Append("7");
                                lastThreads.Add(new LastThread { Group = group, UnreadCount = readMessageCount });
                                sb.Append("8");
                            }
                            sb.Append("|");
                        }
                        sb.Append("f");
                        var chatThreads = lastThreads.Where(r => r.Group.LastMessage != null).ToList();
                        sb.Append("g");
                        // Sorting relies on how LastThread compares itself; the order is not
                        // defined in this file.
                        chatThreads.Sort();

                        var ret = new ObservableCollection<LastThread>(chatThreads);
                        sb.Append("h");
                        Mvx.TaggedTrace(LogTag, "GetThreadsAsync took {0}ms for {1} threads", sw.ElapsedMilliseconds, ret.Count);
                        sb.Append("i");
                        return ret;
                    }
                    catch (Exception)
                    {
                        Mvx.TaggedTrace(LogTag, "GetThreadsAsync got to [{0}]", sb.ToString());
                        throw;
                    }
                                                 }));
        }

        /// <summary>
        /// A groupId of 0 or less searches every group. This method never returns null: a new empty
        /// Message is returned when nothing matches.
        /// </summary>
        public Message GetFirstMessage(int groupId = 0)
        {
            Message message = null;

            _lock.Protect(() =>
                          {
                             if (groupId > 0)
                             {
                                 message = _userConnection.Table<Message>().Where(m => m.GroupId == groupId)
                                           .OrderBy(m => m.SentAt).Take(1).FirstOrDefault();
                             }
                             else
                             {
                                 message = _userConnection.Table<Message>()
                                          .OrderBy(m => m.SentAt).Take(1).FirstOrDefault();
                             }
                          });

            return message ?? new Message();
        }

        /// <summary>
        /// Only a groupId of exactly 0 searches every group, and unlike GetFirstMessage this
        /// returns null when nothing matches.
        /// </summary>
        private Message GetLastMessage(int groupId = 0)
        {
            Message lastMessage = null;

            _lock.Protect(() =>
            {
                if (groupId == 0)
                {
                    lastMessage = _userConnection.Table<Message>()
                        .OrderByDescending(m => m.SentAt).Take(1).FirstOrDefault();
                }
                else
                {
                lastMessage = _userConnection.Table<Message>().Where(g => g.GroupId == groupId)
                                  .OrderByDescending(m => m.SentAt).Take(1).FirstOrDefault();
                }
            });

            return lastMessage;
        }

        #endregion

        #region Profile

        /// <summary>
        /// Reads the first Profile row once and serves the cached object after that. If the table
        /// is empty it returns null and queries again on the next call.
        /// </summary>
        public Profile GetProfile(CTQContext ctqContext=null)       // - may block
        {
            ctqContext.AddCTQStage(this.GetType().Name, "GetProfile");
            
            if (_currentUserProfile == null)
            {
                _lock.Protect(() =>
                              _currentUserProfile = _userConnection.Table<Profile>().FirstOrDefault());
            }

            return _currentUserProfile;
        }

        /// <summary>
        /// Returns an already completed task when the profile is cached, and otherwise loads it on
        /// a pool thread.
        /// </summary>
        public Task<Profile> GetProfileAsync()
        {
            if (_currentUserProfile == null)
            {
                return Task.Run(() => GetProfile());
            }
            return Task.FromResult(_currentUserProfile);
        }

        /// <summary>
        /// Returns null for null input. Otherwise it updates the stored profile in place, or
        /// inserts a new one and caches it, and returns the resulting object.
        /// </summary>
        public Profile UpdateProfile(ProfileData profileData, CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "UpdateProfile");

            Mvx.TaggedTrace(LogTag, "UpdateProfile started for {0}", profileData != null ? profileData.first_name : "[null]");

            if (profileData != null)
            {
                Mvx.TaggedTrace(LogTag, "UpdateProfile get existing record for {0}", profileData.first_name);
                // GetProfile returns the cached object, so updating existingProfile below also
                // updates _currentUserProfile.
                var existingProfile = GetProfile();
                _lock.Protect(() =>
                              {
                                  if (existingProfile != null)
                                  {
                                      existingProfile.Update(profileData);
                                      _userConnection.Update(existingProfile);
                                  }
                                  else
                                  {
                                      Mvx.TaggedTrace(LogTag, "UpdateProfile inserting for {0}", profileData.first_name);
                                      existingProfile = profileData.Convert();
                                      _userConnection.Insert(existingProfile);
                                      _currentUserProfile = existingProfile;
                                  }
                              });
                Mvx.TaggedTrace(LogTag, "UpdateProfile returning for {0}", profileData.first_name);
                return existingProfile;
            }

            Mvx.TaggedTrace(LogTag, "UpdateProfile returning NULL for NULL input");
            return null;
        }

        public Task<Profile> UpdateProfileAsync(ProfileData profileData)
        {
            DebugEx.Assert(_userConnection != null);
            DebugEx.Assert(profileData != null);
            return Task.Run<Profile>(() => UpdateProfile(profileData));
        }

        /// <summary>
        /// Runs NormalizeContacts on a pool thread.
        /// </summary>
        public Task NormalizeContactsAsync()
        {
            return Task.Run(() =>
                {
                    NormalizeContacts();
                });
        }

        /// <summary>
        /// Finds contacts that share a UserId and keeps only the first one read from the table. For
        /// example, UserId 7 on DbIds 3, 9 and 12 keeps 3 and deletes 9 and 12. Groups with UserId
        /// 0 are left alone.
        /// </summary>
        private void NormalizeContacts()
        {
            Stopwatch sw = new Stopwatch();
            _lock.Protect(() =>
                { //below is for normalizing duplicate records when sync'ing contacts
                    // Every contact row is read and grouped in memory, under the lock for the
                    // whole pass.
                    var duplicates = _userConnection.Table<Contact>().GroupBy(c => c.UserId)
                                                               .Where(g => g.Count() > 1).ToList();

                    if (duplicates.Count == 0)
                        return;

                    foreach (var dupe in duplicates)
                    {
                        int key = dupe.Key;
                        if (key == 0)
                            continue;
                        var toDelete = dupe.ToList();
                        var master = toDelete.First();

                        Mvx.TaggedTrace(LogTag, "NormalizeContacts: found {0} ({1}) duplicates for user id = {2}", toDelete.Count, string.Join(", ", toDelete.Select(d => d.DbId).ToArray()), key);

                        foreach (var contactToDelete in toDelete.Where(contactToDelete => contactToDelete != master))
                        {
                            _userConnection.Delete(contactToDelete);
                        }
                        Mvx.TaggedTrace(LogTag, "NormalizeContacts took {0}ms", sw.ElapsedMilliseconds);
                    }
                });
        }

        #endregion

        #region Contacts

        /// <summary>
        /// For the current user this returns the profile, since Profile can be assigned to Contact.
        /// Otherwise it returns the first Contact row with that UserId, or null.
        /// </summary>
        public Contact GetContact(int id)
        {
            Contact contact = null;
            _lock.Protect(() =>
                contact = id == Settings.Me ? this.GetProfile() : _userConnection.Table<Contact>().Where(x => x.UserId == id).FirstOrDefault());
            return contact;
        }

        /// <summary>
        /// Goes through the store service cache, not straight to the database as GetContact does.
        /// </summary>
        public Task<Contact> GetContactAsync(int id)
        {
            return this.StoreService.GetContactAsync(id);
        }

        /// <summary>
        /// With a non-empty list it returns the contacts whose UserId is in the list, including the
        /// current user if listed. With null or an empty list it returns every contact except
        /// Settings.Me.
        /// </summary>
        public Task<List<Contact>> GetContactsAsync(List<int> contactsToFetch = null)
        {
            return Task<List<Contact>>.Run<List<Contact>>(() =>
            {

                return this._lock.Protect<List<Contact>>(() =>
                {
                    List<Contact> result = null;

                    var inputListOfIds = contactsToFetch != null && contactsToFetch.Count > 0;

                    if (inputListOfIds)
                    {
                        result = this._userConnection.Table<Contact>()
                            .Where(x => contactsToFetch.Contains(x.UserId)).ToList();
                    }
                    else
                    {
                        result = this._userConnection.Table<Contact>()
                            .Where(x => x.UserId != Settings.Me).ToList();
                    }

                    return result;
                });
            });
        }

        /// <summary>
        /// Looks up the first HashEntry with this digest, then the contact with that DbId. Returns
        /// null if either lookup finds nothing.
        /// </summary>
        public Contact GetContactByHash(string hash)
        {
            Contact data = null;

            _lock.Protect(() =>
                          {
                              var hashEntry = _userConnection.Table<HashEntry>().Where(x => x.Hash == hash)
                                                .FirstOrDefault();
                              if (hashEntry != null)
                              {
                                  data = _userConnection.Table<Contact>()
                                      .Where(x => x.DbId == hashEntry.DbId).FirstOrDefault();
                              }
                          });
            return data;
        }

        /// <summary>
        /// The asserts only catch a closed database or null input in debug builds; the work runs on
        /// a pool thread.
        /// </summary>
        public Task UpsertContactsDataAsync(List<ContactData> contacts)
        {
            DebugEx.Assert(_userConnection != null);
            DebugEx.Assert(contacts != null);

            return Task.Run(() =>
                UpsertContactsData(contacts));
        }


        /// <summary>
        /// Processes contacts one at a time and stops as soon as a logout starts. Contacts already
        /// handled stay stored, because each UpdateContactData commits on its own.
        /// </summary>
        public void UpsertContactsData(List<ContactData> contacts)
        {

            foreach (ContactData t in contacts)
            {
                if (Settings.LogoutInProgress)
                {
                    return;
                }
                UpdateContactData(t);
            }
        }

        public Task<Contact> UpdateContactDataAsync(ContactData hipaaContact)
        {
            return Task.Run(() => UpdateContactData(hipaaContact));
        }

        /// <summary>
        /// Matches a server contact against stored contacts by user id and by digests, merges the
        /// matches into one master record, deletes the leftovers, and may insert a new record. All
        /// digests are recorded against the surviving DbIds, the result goes to the store cache,
        /// and the master or new contact is returned.
        /// </summary>
        public Contact UpdateContactData(ContactData hipaaContact)
        {
            DebugEx.Assert(hipaaContact != null);
            // Invalid input is never stored. Null gives a temporary contact with id
            // Int32.MaxValue, and invalid server data gives a temporary contact with its own id;
            // neither goes into the cache.
            if (hipaaContact == null || !hipaaContact.IsValidServerContact)
            {
                if (hipaaContact == null)
                {
                    return Contact.CreateTemp(Int32.MaxValue);
                }
                Mvx.TaggedTrace(LogTag, "UpdateContactData: invalid server data '{0}.{1}'", hipaaContact.id, hipaaContact.name);
                return Contact.CreateTemp(hipaaContact.id);
            }

            Contact result = null;
            Stopwatch sw = new Stopwatch();
            _lock.Protect(() =>
            {
                Contact serverContact = null;
                if (hipaaContact.id > 0)
                {
                    // The cache is checked first. SingleOrDefault throws if two rows share this
                    // UserId, which NormalizeContacts prevents, and the throw happens outside the
                    // try block below.
                    serverContact = StoreService.GetCachedContact(hipaaContact.id);
                    if (serverContact == null)
                    {
                        serverContact = _userConnection.Table<Contact>().Where(x => x.UserId == hipaaContact.id).SingleOrDefault();
                    }
                }

                List<Contact> validContacts = new List<Contact>();
                //sync.digests could be empty if contact has no phone/email
                //that was matched by Address book sync - upsert still valid
                var digests = hipaaContact.digests ?? new string[] { };

                if (serverContact != null)
                {
                    validContacts.Add(serverContact);
                    // Digests the server contact already owns need no further matching; only new
                    // digests can pull in other stored contacts.
                    digests = digests.Except(serverContact.Digests).ToArray();
                }

                foreach (var digest in digests)
                {
                    //we expect 0 or 1 candidates, example:
                    //matching a user dbId 14 by phone '+1234' fails
                    //=> matching via email of same user successfully brings dbId 14
                    var possibleMatching = new List<Contact>();
                    // A candidate must be an unregistered contact or the same user, so one
                    // registered user's digests never absorb another registered user.
                    foreach (var foundContact in _userConnection.Table<HashEntry>().Where(x=> x.Hash == digest))
                    {
                        var contact = _userConnection.Table<Contact>()
                            .Where(x => x.DbId == foundContact.DbId).FirstOrDefault();

                        if (contact != null)
                        {
                            if (!contact.IsRegisteredUser || hipaaContact.id == contact.UserId)
                            {
                                possibleMatching.Add(contact);
                            }
                        }
                    }
                    foreach (var candidate in possibleMatching)
                    {
                        // Candidates without an AppName get a fixed default in memory. They then
                        // match only when the incoming app_name equals theirs, ignoring case; the
                        // others are logged as duplicates and kept apart.
                        if (string.IsNullOrEmpty(candidate.AppName))
                            candidate.AppName = "HipaaChat";
                        if (String.Compare(hipaaContact.app_name, candidate.AppName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            validContacts.Add(candidate);
                        }
                        else
                        {
                            Mvx.TaggedTrace(LogTag, "UpdateContactData user {0}.{1} ({2}) dupe of {3}.{4} ({5}) dbid {6}",
                                hipaaContact.id, hipaaContact.name, hipaaContact.app_name,
                                candidate.UserId, candidate.Name, candidate.AppName, candidate.DbId);
                        }
                    }
                }
                

                if (validContacts.Count > 1)
                {
                    // The same contact can be matched through the server id and through several
                    // digests, so duplicates are collapsed by DbId, keeping the first.
                    validContacts = validContacts.GroupBy(c => c.DbId).Select(g => g.First()).ToList();
                }

                List<Contact> mergedContacts = validContacts.Merge();
                // Contacts that Merge did not return are the ones folded into others, and they are
                // deleted in the transaction below.
                IEnumerable<Contact> contactsToDelete = validContacts.Except(mergedContacts);

                foreach (Contact contact in mergedContacts)
                {
                    contact.UpdateLocalData(hipaaContact, true);
                }

                // Example: server id 55 with merged contacts whose UserIds are 0 and 0 means a new
                // contact is inserted from server data. Server id 0 inserts only when nothing
                // merged, and a merged contact already carrying id 55 means no insert.
                bool insertFromServerData = (hipaaContact.id > 0 && mergedContacts.All(mc => mc.UserId != hipaaContact.id)) ||
                                            (hipaaContact.id == 0 && mergedContacts.Count == 0);

                Contact newServerOnlyContact = insertFromServerData ? hipaaContact.Convert() : null;

                Contact masterContact = mergedContacts.FirstOrDefault();

                if (masterContact != null && newServerOnlyContact != null)
                {
                    // When both exist, the new server-only record takes on the master's local
                    // data, but the master is still what gets returned.
                    newServerOnlyContact.UpdateLocalData(masterContact);
                }

                List<HashEntry> allDigests = new List<HashEntry>();
                if (masterContact != null)
                {
                    // The master's own digests are queued first; the loop below adds the other
                    // merged contacts' digests under the master's DbId, so all matched digests end
                    // up pointing at it.
                    allDigests.AddRange(masterContact.Digests.Select(os => new HashEntry(masterContact.DbId, os)));
                }

                try
                {
                    _userConnection.BeginTransaction();
                    foreach (Contact mergedContact in mergedContacts)
                    {
                        _userConnection.Update(mergedContact);
                        foreach (var d in mergedContact.Digests)
                        {
                            if (!masterContact.Digests.Contains(d))
                            {
                                allDigests.Add(new HashEntry(masterContact.DbId, d));
                            }
                        }
                    }

                    foreach (Contact contactToDelete in contactsToDelete)
                    {
                        _userConnection.Delete(contactToDelete);
                        foreach (string digest in contactToDelete.Digests)
                        {
                            var p = new HashEntry(contactToDelete.DbId, digest);
                            // Pending HashEntry objects matching a deleted contact's digest and
                            // DbId are dropped from the queue; whether Contains matches depends on
                            // how HashEntry defines equality.
                            if (allDigests.Contains(p))
                            {
                                allDigests.Remove(p);
                            }
                        }
                    }

                    if (newServerOnlyContact != null)
                    {
                        _userConnection.Insert(newServerOnlyContact);
                        foreach (var os in newServerOnlyContact.Digests)
                        {
                            // The DbId used here is read after Insert, which fills it on the new
                            // object.
                            allDigests.Add(new HashEntry(newServerOnlyContact.DbId, os));
                        }
                    }
                    // Each pending entry is inserted only when no row with the same DbId and Hash
                    // exists, so running the same update twice does not duplicate hash rows.
                    foreach (var item in allDigests)
                    {
                        var found = _userConnection.Table<HashEntry>().Where(x => x.DbId == item.DbId && x.Hash == item.Hash)
                            .FirstOrDefault();
                        if (found == null)
                        {
                            _userConnection.Insert(item);
                        }
                    }
                    _userConnection.Commit();
                }
                catch (Exception ex)
                {
                    _userConnection.Rollback();
                    Mvx.TaggedTrace(LogTag, "UpdateContactData: ex '{0}'", ex);
                }
                // When the transaction is rolled back, the in-memory objects are still returned
                // and cached, even though the database did not change.
                result = masterContact ?? newServerOnlyContact;
            });

            // Elapsed time feeds the shared counters that UpsertAddressBookContacts resets.
            var elapsed = sw.ElapsedMilliseconds;

            _updateContactDataTotalTime += elapsed;
            if (elapsed > _updateContactDataMaximumTime)
                _updateContactDataMaximumTime = elapsed;
            _updateContactDataCounter++;

            StoreService.AddUpdateContact(result);
            return result;
        }

        

        /// <summary>
        /// The async wrapper does not pass a CTQContext, so the null default reaches AddCTQStage.
        /// </summary>
        public Task UpsertAddressBookContactsAsync(List<ContactData> addressBookContacts, ContactData[] serverContacts)
        {
            return Task.Run(() =>
                    UpsertAddressBookContacts(addressBookContacts, serverContacts));
        }

        /// <summary>
        /// Resets the timing counters, runs UpdateContactData for every server contact, then
        /// UpdateAddressBookContact for every address-book entry. Each loop stops as soon as a
        /// logout starts.
        /// </summary>
        public void UpsertAddressBookContacts(List<ContactData> addressBookContacts, ContactData[] serverContacts, CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage(this.GetType().Name + " - Start", "UpsertAddressBookContacts");
            _updateContactDataTotalTime = 0;
            _updateContactDataMaximumTime = 0;
            _updateContactDataCounter = 0;

            ctqContext.AddCTQStage(this.GetType().Name + " - UpdateContactData", "UpsertAddressBookContacts");
            // first server ones, as they can hit hardest
            if (serverContacts.Length != 0)
            {
                
                foreach (var c in serverContacts)
                {
                    if (Settings.LogoutInProgress)
                    {
                        break;
                    }
                    UpdateContactData(c);
                }
            }

            ctqContext.AddCTQStage(this.GetType().Name + " - UpdateAddressBook", "UpsertAddressBookContacts");
            foreach (var contact in addressBookContacts)
            {
                if (Settings.LogoutInProgress)
                {
                    break;
                }
                UpdateAddressBookContact(contact);
            }

            ctqContext.AddCTQStage(this.GetType().Name + " - End", "UpsertAddressBookContacts");
        }

        /// <summary>
        /// Finds an existing contact through the entry's digests, updates it unless it is
        /// registered, or else inserts a new one, then makes sure every digest has a HashEntry for
        /// that contact's DbId.
        /// </summary>
        private void UpdateAddressBookContact(ContactData contactUser)
        {

            Contact found = null;
            int dbId = 0;
            Stopwatch sw = new Stopwatch();

            // Digests are tried in order and the loop stops at the first that resolves to a
            // contact; each lookup takes the lock separately from the write below.
            foreach (var digest in contactUser.digests)
            {
                _lock.Protect(() =>
                {
                    var foundContact = _userConnection.Table<HashEntry>().Where(x => x.Hash == digest)
                                                .FirstOrDefault();
                    if (foundContact != null)
                    {
                        found = _userConnection.Table<Contact>()
                            .Where(x => x.DbId == foundContact.DbId).FirstOrDefault();
                    }
                });
                if (found != null)
                {
                    break;
                }
            }


            _lock.Protect(() =>
                {
                    if (found != null)
                    {
                        // registered users keep their server info
                        if (!found.IsRegisteredUser)
                        {
                            _userConnection.Update(found.UpdateLocalData(contactUser, true));
                        }
                        dbId = found.DbId;
                    }
                    else
                    {
                        var newContact = new Contact().UpdateLocalData(contactUser, true);
                        _userConnection.Insert(newContact);
                        // DbId is read after Insert has filled it, so the hash rows below point at
                        // the new contact.
                        dbId = newContact.DbId;
                    }

                    // There is no transaction here; each missing hash row is inserted on its own,
                    // and duplicates are skipped by the DbId and Hash check.
                    foreach (var digest in contactUser.digests)
                    {
                        var exists = _userConnection.Table<HashEntry>().Where(x => x.DbId == dbId && x.Hash == digest)
                            .FirstOrDefault() != null;
                        if (!exists)
                        {
                            _userConnection.Insert(new HashEntry(dbId, digest));
                        }
                    }
                });

            var elapsed = sw.ElapsedMilliseconds;

            _updateContactDataTotalTime += elapsed;
            if (elapsed > _updateContactDataMaximumTime)
                _updateContactDataMaximumTime = elapsed;
            _updateContactDataCounter++;
        }

        //for an individual user
        public IEnumerable<string> GetContactHashsetDiferentialList(IEnumerable<string> digestsToValidate, CTQContext ctqContext = null)
        {
            //get hashset to figure out what contacts to insert
            IEnumerable<HashEntry> currentList = null;

            // Returns the input digests that have no HashEntry row, without duplicates because
            // Except returns distinct items. For example, input {a, b, b, c} with stored {b} gives
            // {a, c}. The result is deferred, so the hash rows are read when the caller enumerates
            // it.
            ctqContext.AddCTQStage("", "GetContactHashsetDiferentialList");
            _lock.Protect(() =>
                          currentList = _userConnection.Table<HashEntry>());

            //flattened enumerable
            IEnumerable<string> currentHashes = currentList.Select(entry => entry.Hash);

            //finding out the items that are not in the source system
            return digestsToValidate.Except(currentHashes);
        }

        #endregion

        /// <summary>
        /// Returns one page of contacts on a pool thread. filterBy is matched as a prefix of first
        /// name, last name or email, and filterByPhone as a substring of the phone text. Rows are
        /// ordered registered users first, then by a sort name chosen from the device setting.
        /// </summary>
        public Task<List<Contact>> GetPagedContacts(int pageNum = 0, int pageSize = 50, string filterBy = null, string filterByPhone=null)
        {
            return Task.Run<List<Contact>>(() =>
            {
                return this._lock.Protect<List<Contact>>(() =>
                {
                    // Do the query
                    var sw = new Stopwatch();
                    sw.Start();

                    // Get sort attribute
                    bool isSystemSortByFirstName = DeviceService.IsSystemSortByFirstName();

                    List<Contact> result = new List<Contact>();
                    try
                    {
                        // Only the fixed column names and page numbers are formatted into the
                        // text; the search values are passed as ? parameters. Names that do not
                        // start with A–Z sort after those that do.
                        string query = @"SELECT *
                                        FROM ""Contact"" 
                                        WHERE ((? is null) or (""FirstName"" like (? || '%')) or (""LastName"" like (? || '%')) or (""EmailsInternal"" like (? || '%')) or (""PhonesInternal"" like ('%' || ? || '%')))
                                        ORDER BY 
                                            ""IsRegisteredUser"" desc, 
                                            CASE WHEN upper(substr(""{2}"",1,1)) NOT IN ('A','B','C','D','E','F','G','H','I','J','K','L','M','N','O','P','Q','R','S','T','U','V','W','X','Y','Z') THEN 2 ELSE 1 END,
                                            upper(""{2}""),
                                            upper(""{3}"")
                                        LIMIT {0} OFFSET {1}";
                        string sortByFirstName = isSystemSortByFirstName ? "FirstName" : "LastName";
                        string sortByLastName = isSystemSortByFirstName ? "LastName" : "FirstName";
                        // Example: pageNum 2 and pageSize 50 give LIMIT 50 OFFSET 100, which are
                        // rows 101 to 150 of the ordered list.
                        query = string.Format(query, pageSize, pageNum * pageSize, sortByFirstName, sortByLastName);

                        var results = _userConnection.Query<Contact>(query, filterBy, filterBy, filterBy, filterBy, filterByPhone);
                        result = results.ToList();
                    }
                    finally
                    {
                        // The log runs in finally, so it still reports a count, 0 when the query
                        // throws, before the exception propagates.
                        sw.Stop();
                        Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, LogTag, string.Format("Do finished in {0} ms with {1} entries in result", sw.ElapsedMilliseconds, result.Count));
                    }
                    return result;
                });
            });
        }

        /// <summary>
        /// Same filter and order as GetPagedContacts but without LIMIT and OFFSET, so the format
        /// placeholders are numbered from 0.
        /// </summary>
        public Task<List<Contact>> GetAllContacts(string filterBy = null, string filterByPhone=null)
        {
            return Task.Run(() =>
            {
                return this._lock.Protect(() =>
                {
                    // Do the query
                    var sw = new Stopwatch();
                    sw.Start();

                    // Get sort attribute
                    bool isSystemSortByFirstName = DeviceService.IsSystemSortByFirstName();

                    List<Contact> result = new List<Contact>();
                    try
                    {
                        string query = @"SELECT *
                                        FROM ""Contact""
                                        WHERE ((? is null) or (""FirstName"" like (? || '%')) or (""LastName"" like (? || '%')) or (""EmailsInternal"" like (? || '%')) or (""PhonesInternal"" like ('%' || ? || '%')))
                                        ORDER BY 
                                            ""IsRegisteredUser"" desc, 
                                            CASE WHEN upper(substr(""{0}"",1,1)) NOT IN ('A','B','C','D','E','F','G','H','I','J','K','L','M','N','O','P','Q','R','S','T','U','V','W','X','Y','Z') THEN 2 ELSE 1 END,
                                            upper(""{0}""),
                                            upper(""{1}"")";
                        string sortByFirstName = isSystemSortByFirstName ? "FirstName" : "LastName";
                        string sortByLastName = isSystemSortByFirstName ? "LastName" : "FirstName";
                        query = string.Format(query, sortByFirstName, sortByLastName);

                        var results = _userConnection.Query<Contact>(query, filterBy, filterBy, filterBy, filterBy, filterByPhone);
                        result = results.ToList();
                    }
                    finally
                    {
                        sw.Stop();
                        Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, LogTag, string.Format("GetAllContacts finished in {0} ms with {1} entries in result", sw.ElapsedMilliseconds, result.Count));
                    }
                    return result;
                });
            });
        }

        /// <summary>
        /// Returns the distinct section headers for the contact list: the uppercased first letter
        /// of the sort column, or '#' for anything else. Letters come first and '#' last, so
        /// "alice", "Bob" and "3M" give A, B, #.
        /// </summary>
        public List<string> GetContactsSectionNames()
        {
            return this._lock.Protect(() =>
            {
                bool isSystemSortByFirstName = DeviceService.IsSystemSortByFirstName();
                List<string> result = new List<string>();

                var sw = new Stopwatch();
                sw.Start();
                try
                {
                    _userConnection.Trace = true;
                    string sortByFirstName = isSystemSortByFirstName ? "FirstName" : "LastName";
                    // The column aliases must match the property names of SectionNameResult so
                    // that Query can map them; SectionSortableName puts letter sections before
                    // '#'.
                    string query = @"SELECT DISTINCT 
                                    CASE WHEN upper(substr(""{0}"",1,1)) NOT in ('A','B','C','D','E','F','G','H','I','J','K','L','M','N','O','P','Q','R','S','T','U','V','W','X','Y','Z')
                                            THEN '#'
                                            ELSE upper(substr(""{0}"",1,1))
                                    END AS SectionName,
                                    CASE WHEN upper(substr(""{0}"",1,1)) NOT in ('A','B','C','D','E','F','G','H','I','J','K','L','M','N','O','P','Q','R','S','T','U','V','W','X','Y','Z')
                                            THEN 2
                                            ELSE 1
                                    END AS SectionSortableName 
                                  FROM ""Contact""
                                  ORDER BY ""SectionSortableName"", ""SectionName""";
                    query = string.Format(query, sortByFirstName);

                    var data = _userConnection.Query<SectionNameResult>(query);
                    result = data.Select(s => s.SectionName).ToList();
                }
                finally
                {
                    sw.Stop();
                    Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, LogTag, string.Format("Do finished in {0} ms with {1} entries in result", sw.ElapsedMilliseconds, result.Count));
                }
                return result;
            });
        }

        /// <summary>
        /// Returns the table query itself, so rows are read when the caller enumerates it, and
        /// Members is not filled in as it is in GetGroup.
        /// </summary>
        public IEnumerable<Group> GetGroups()
        {
            return this._lock.Protect(() =>
                    this._userConnection.Table<Group>());
        }

        public Task<IEnumerable<Group>> GetGroupsAsync()
        {
            return Task.Run(() =>
                GetGroups());
        }

        /// <summary>
        /// Returns null for an unknown id; otherwise the group's Members are loaded from
        /// GroupMember before it is returned.
        /// </summary>
        public Group GetGroup(int id)
        {
            return _lock.Protect(() =>
                {
                    Group group = this._userConnection.Table<Group>()
                        .Where(x => x.Id == id).FirstOrDefault();

                    if (group == null)
                        return null;
                    return UpdateGroupMembers(group); //populate Members collection
                });
        }

        /// <summary>
        /// Goes through the store service cache, not straight to the database as GetGroup does.
        /// </summary>
        public Task<Group> GetGroupAsync(int id)
        {
            return this.StoreService.GetGroupAsync(id, null);
        }

        /// <summary>
        /// Counts the group's messages sent by someone other than Settings.Me after the given
        /// readAt, which can differ from group.ReadAt, and updates the static timing counters.
        /// </summary>
        public int GetGroupUnreadCount(Group group, double readAt, CTQContext ctqContext)
        {
            int count = 0;

            _lock.Protect(() =>
            {
                var sw = new Stopwatch();
                count = _userConnection.Table<Message>()
                    .Count(x => x.GroupId == group.Id && x.Sender != Settings.Me && x.SentAt > readAt);
                var ms = sw.ElapsedMilliseconds;
                UnreadCountCount ++;
                UnreadCountSum += ms;
                if (ms > UnreadCountMax)
                {
                    UnreadCountMax = ms;
                }
            });
            return count;
        }

        public Task<int>  GetGroupUnreadCountAsync(Group group, double readAt, CTQContext ctqContext)
        {
            return Task.Run(() =>
                GetGroupUnreadCount(group, readAt, ctqContext));

        }

        /// <summary>
        /// Replaces Members with the group's GroupMember rows and rebuilds MembersString from them,
        /// under the group's own lock. For example, members 3 and 8 give "3,8". Callers in this
        /// class run it inside _lock.
        /// </summary>
        private Group UpdateGroupMembers(Group grp)
        {
            grp.RunUnderLock(() =>
                            {
            grp.Members.Clear();
                                grp.Members.AddRange(this._userConnection.Table<GroupMember>()
                                     .Where(x => x.GroupId == grp.Id));

            grp.MembersString = String.Join(",", grp.Members.Select(m => m.UserId));
                            });
            return grp;
        }

        /// <summary>
        /// Returns null when the user is not a member of the group; this lookup does not take
        /// _lock.
        /// </summary>
        public GroupMember GetGroupMember(int groupid, int memberid)
        {
            GroupMember member = _userConnection.Table<GroupMember>()
                                                .Where(x => x.GroupId == groupid && x.UserId == memberid)
                                                .FirstOrDefault();

            return member;
        }

        /// <summary>
        /// Finds a private thread between two users by matching MembersString in either order. For
        /// example, users 3 and 8 match "3,8" or "8,3", so MembersString must hold exactly those
        /// two ids joined by a plain comma.
        /// </summary>
        public Task<Group> FindPrivateGroupAsync(int user1, int user2)
        {
            return Task.Run(() =>
                    {
                    return this._lock.Protect(() =>
                            {
                                string membersForward = string.Join(",", new int[] {user1, user2});
                                string membersReverse = string.Join(",", new int[] {user2, user1});
                                Group matchingGroup = _userConnection.Table<Group>().Where(x => (x.MembersString == membersForward || x.MembersString == membersReverse) && x.ThreadType == ThreadType.Private)
                                                                     .FirstOrDefault();

                                return matchingGroup;
                            });
                    });
        }


        /// <summary>
        /// The caller-name and file-path attributes are filled in by the compiler and used only for
        /// the trace; the assert expects a 44-character SharedKey in debug builds.
        /// </summary>
        public Task<Group> UpsertGroupAsync(Group group,
            [System.Runtime.CompilerServices.CallerMemberName] string callerName = "",
            [System.Runtime.CompilerServices.CallerFilePath] string sourceFilePath = "")
        {
            
            DebugEx.Assert(_userConnection != null);
            DebugEx.Assert(group.SharedKey.Length == 44);

            Mvx.TaggedTrace(LogTag, "UpsertGroupAsync with Group -> {1}::{0}".FormatEx(callerName, DebuggingHelper.GetFileNameFromPath(sourceFilePath)));
            
            return Task.Run(() =>
                UpsertGroup(group));
        }

        /// <summary>
        /// Upserts the group row by Id, rewrites its member rows from group.Members in the same
        /// locked section, then puts the group in the store cache.
        /// </summary>
        public Group UpsertGroup(Group group)
        {
            DebugEx.Assert(group.SharedKey.Length == 44);

            Mvx.TaggedTrace(LogTag, "UpsertGroup group {0} ReadAt flag is {1}", group.Id, group.ReadAt);
            
            _lock.Protect(() =>
                {
                    bool exists = _userConnection.Table<Group>().Where(x => x.Id == group.Id).FirstOrDefault() != null;
                    if (exists)
                    {
                        _userConnection.Update(group);
                    }
                    else
                    {
                        _userConnection.Insert(group);
                    }

                    RefreshMembershipFromMemberList(group);
                });
            
            StoreService.AddUpdateGroup(group);

            return group;
        }

        /// <summary>
        /// Same pattern as the other UpsertGroupAsync overload, for server data; the work runs on a
        /// pool thread.
        /// </summary>
        public Task<Group> UpsertGroupAsync(GroupResponse serverData, bool moreMessages = true,
            [System.Runtime.CompilerServices.CallerMemberName] string callerName = "",
            [System.Runtime.CompilerServices.CallerFilePath] string sourceFilePath = "")
        {
            DebugEx.Assert(_userConnection != null);
            DebugEx.Assert(serverData != null);
            
            Mvx.TaggedTrace(LogTag, "UpsertGroupAsync with ServerData -> {1}::{0}".FormatEx(callerName, DebuggingHelper.GetFileNameFromPath(sourceFilePath)));
            
            return Task.Run(() =>
                UpsertGroup(serverData, moreMessages));
        }

        /// <summary>
        /// Applies server data to the cached group if there is one, otherwise to the stored row or
        /// a new row. It then caches the group and stores any messages that came with it, decrypted
        /// with the group's SharedKey.
        /// </summary>
        public Group UpsertGroup(GroupResponse serverData, bool moreMessages = true, CTQContext ctqContext = null)
        {
            Group group = null;
            if (serverData == null)
            {
                Mvx.TaggedError(LogTag, "UpsertGroup failed, reason: serverData is null");
                return null;
            }
            
            Group cached = StoreService.GetCachedGroup(serverData.id);
            if (cached != null)
            {
                cached.UpdateFromServerData(serverData);
                // Cached groups go through UpsertGroup(Group), which also refreshes membership and
                // the cache.
                group = this.UpsertGroup(cached);
            }
            else
            {
                _lock.Protect(() =>
                {
                    group = _userConnection.Table<Group>().Where(x => x.Id == serverData.id).FirstOrDefault();
                    if (group != null)
                    {
                        DebugEx.Assert(moreMessages);
                        _userConnection.Update(group.UpdateFromServerData(serverData));
                    }
                    else
                    {
                        group = serverData.Convert();
                        // MoreMessagesOnServer is set only on a newly created group; existing
                        // groups keep their stored value.
                        group.MoreMessagesOnServer = moreMessages;
                        _userConnection.Insert(group);
                    }
                    RefreshMembershipFromMemberList(group);
                });
            }

            // Messages are upserted only after the group is cached, because UpsertMessages uses
            // this group object for the key and LastMessage.
            StoreService.AddUpdateGroup(group);

            if (serverData.messages != null && serverData.messages.Length > 0)
            {
                UpsertMessages(serverData.messages, group, 0, ctqContext);
            }

            return group;
        }

        /// <summary>
        /// Upserts each server group and, for groups that came with messages, updates the
        /// downloaded-time bounds and reports whether a gap exists.
        /// </summary>
        public List<UpsertGroupResult> UpsertGroups(GroupResponse[] groups, CTQContext ctqContext=null)
        {
            ctqContext.AddCTQStage("", "UpsertGroups");

            var result = new List<UpsertGroupResult>();

            foreach (GroupResponse grp in groups)
            {
                Group dbGroup = UpsertGroup(grp, true, ctqContext);

                if (grp.messages != null && grp.messages.Length > 0)
                {
                    // determine if this is a full group with no gaps
                    // 1. if there are less than 50 total messages in the group, it's fresh, else
                    // 2. if grp.messages[0].sent_at equals group.lastDownloadedTime
                    /*
                    If both of those conditions are false we determine we have gaps
                    Also as soon as it's determined that we have gaps, stop updating LastDownloadedTime
                    because we could skip some messages then.

                    can't rely on MoreMessagesOnServer here, there are scenarios:
                    two messages with more than 50 messages diference between them
                    the first gets cached on both sides
                    the second is sent by a participant and saved as MoreMessagesOnServer on local device

                    */

                    bool moreMessagesOnServer = dbGroup.MoreMessagesOnServer && GetMessageCount(grp.id) < 50;
                    moreMessagesOnServer = false;
                    // Example: LastDownloadedTime 1000 and messages[0].sent_at 1200 mean a gap,
                    // and LastDownloadedTime stays 1000. A sent_at of 1000 means no gap, and it is
                    // stored again.
                    bool haveGap = dbGroup.LastDownloadedTime < grp.messages[0].sent_at;

                    _lock.Protect(() =>
                    {
                        if (!haveGap)
                        {
                            dbGroup.LastDownloadedTime = grp.messages[0].sent_at;
                            _userConnection.Execute("UPDATE \"group\" SET LastDownloadedTime=? WHERE id=?",
                                dbGroup.LastDownloadedTime, dbGroup.Id);
                        }

                        // FirstDownloadedTime always takes the last element's sent_at, gap or not.
                        dbGroup.FirstDownloadedTime = grp.messages[grp.messages.Length - 1].sent_at;
                        _userConnection.Execute("UPDATE \"group\" SET FirstDownloadedTime=? WHERE id=?",
                            dbGroup.FirstDownloadedTime, dbGroup.Id);
                    });                    
                    // Groups that came without messages get no entry in the result.
                    result.Add(new UpsertGroupResult(grp.id, haveGap, moreMessagesOnServer));
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces all GroupMember rows for the group with a snapshot of group.Members and
        /// rebuilds MembersString, in one transaction. On failure the transaction is rolled back
        /// and the exception is not logged or passed on.
        /// </summary>
        private void RefreshMembershipFromMemberList(Group group)
        {
            try
            {
                _userConnection.BeginTransaction();

                _userConnection.Execute("DELETE FROM \"groupmember\" WHERE GroupId=?", group.Id);

                group.RunUnderLock(() =>
                {
                    // ToArray copies the list under the group's lock, so the inserts see a fixed
                    // set of members.
                    foreach (GroupMember m in group.Members.ToArray())
                    {
                        _userConnection.Insert(m);
                    }

                    group.MembersString = string.Join(",", group.Members.Select(m => m.UserId));
                });
                _userConnection.Commit();
            }
            catch (Exception)
            {
                _userConnection.Rollback();
            }
        }


        /// <summary>
        /// Inserts a member row for each new id outside a transaction, writes a MembersString of
        /// the old in-memory members plus the new ids, then reloads the members from the database
        /// into the cache.
        /// </summary>
        public Task AddToGroupMembershipsAsync(Group currentGroup, int[] newUserIds)
        {
            return Task.Run(() =>
                this._lock.Protect(() =>
                    {
                        foreach (int newUserId in newUserIds)
                        {
                            this._userConnection.Insert(new GroupMember
                            {
                                GroupId = currentGroup.Id,
                                UserId = newUserId,
                                ReadAt = 0
                            });
                        }

                        int[] current = new int[] {};
                        currentGroup.RunUnderLock(() => current = currentGroup.Members.Select(c => c.UserId).ToArray());

                        // Example: in-memory members 3 and 8 plus new id 12 give "3,8,12".
                        // UpdateGroupMembers below then rebuilds the string in table order.
                        string newMembersString = string.Join(",", current.Concat(newUserIds));
                        this._userConnection.Execute("UPDATE \"group\" SET MembersString=? WHERE id=?", newMembersString,
                            currentGroup.Id);

                        this.StoreService.AddUpdateGroup(this.UpdateGroupMembers(currentGroup));
                    }));
        }

        #region GROUP Messages


        public Task<List<Message>> GetChatLogForGroupAsync(int groupid, double? deletedAt)
        {
            return Task.Run(() =>
                GetChatLogForGroup(groupid, deletedAt));
        }

        /// <summary>
        /// Returns one page of a group's messages, oldest first, newer than deletedAt or, when that
        /// is null, the group's DeletedAt. An unknown group gives an empty list, and SenderInfo is
        /// not filled in.
        /// </summary>
        public List<Message> GetGroupMessages(int groupid, double? deletedAt, int offset, int limit)
        {
            Group group = this.StoreService.GetGroup(groupid);
            if (group == null)
                return new List<Message>();
            double actualDeletedTimestamp;
            if (deletedAt == null)
            {
                actualDeletedTimestamp = group.DeletedAt;
            }
            else
            {
                actualDeletedTimestamp = deletedAt.Value;
            }

            List<Message> msgs = null;
            _lock.Protect(() =>
            {
                // Example: offset 20 and limit 20 return the 21st to 40th visible messages.
                string sql = "SELECT * FROM Message WHERE GroupId=? AND SentAt>? ORDER BY SentAt ASC LIMIT ? OFFSET ?";
                msgs = _userConnection.Query<Message>(sql, groupid, actualDeletedTimestamp, limit, offset);
                msgs = msgs.ToList();
            });
            return msgs;
        }

        /// <summary>
        /// Same filter as GetGroupMessages without paging, so a long chat returns every visible
        /// message at once.
        /// </summary>
        public List<Message> GetAllGroupMessages(int groupid, double? deletedAt)
        {
            Group group = this.StoreService.GetGroup(groupid);
            if (group == null)
                return new List<Message>();
            double actualDeletedTimestamp;
            if (deletedAt == null)
            {
                actualDeletedTimestamp = group.DeletedAt;
            }
            else
            {
                actualDeletedTimestamp = deletedAt.Value;
            }

            List<Message> msgs = null;
            _lock.Protect(() =>
            {
                string sql = "SELECT * FROM Message WHERE GroupId=? AND SentAt>? ORDER BY SentAt ASC";
                msgs =
                    _userConnection.Query<Message>(sql, groupid, actualDeletedTimestamp);
            });
            return msgs;
        }


        /// <summary>
        /// Returns all visible messages of a group, oldest first, with SenderInfo filled in;
        /// messages at or before the deletion cutoff are hidden.
        /// </summary>
        public List<Message> GetChatLogForGroup(int groupid, double? deletedAt)
        {
            Group group = this.StoreService.GetGroup(groupid);

            if (group == null)
            {
                return new List<Message>();
            }

            if (deletedAt == null)
            {
                deletedAt = group.DeletedAt;
            }

            List<Message> msgs = null;
            _lock.Protect(() =>
                          msgs = _userConnection.Table<Message>()
                                                .Where(x => x.GroupId == groupid && x.SentAt > deletedAt.Value)
                                                .OrderBy(r => r.SentAt).ToList());

            // Each distinct sender is looked up once, outside the lock, so 100 messages from 3
            // senders cost 3 lookups.
            var senders = new Dictionary<int, Contact>();
            foreach (var senderId in msgs.Select(m => m.Sender).Distinct())
            {
                senders[senderId] = StoreService.GetContact(senderId);
            }

            foreach (Message m in msgs)
            {
                m.SenderInfo = senders[m.Sender];
            }
            return msgs;
        }

        #endregion Chat_messages

        /// <summary>
        /// Deletes the group's messages, then its members, then the group row, without a
        /// transaction, and then removes it from the store cache.
        /// </summary>
        public Task DeleteAndCleanGroupAsync(int groupid)
        {
            DebugEx.Assert(_userConnection != null);
            return Task.Run(() =>
                            _lock.Protect(() =>
                                {
                                    _userConnection.Execute("DELETE FROM \"message\" WHERE GroupId=?", groupid);
                                    _userConnection.Execute("DELETE FROM \"groupmember\" WHERE GroupId=?", groupid);
                                    _userConnection.Execute("DELETE FROM \"group\" WHERE Id=?", groupid);

                                    StoreService.RemoveGroup(groupid);
                                }));
        }

        /// <summary>
        /// Changes only the stored name; the cached Group object is not touched here.
        /// </summary>
        public Task UpdateGroupNameAsync(int groupid, string name)
        {
            return Task.Run<int>(() =>
                _lock.Protect<int>(() =>
                                   _userConnection.Execute("UPDATE \"group\" SET Name=? WHERE id=?", name, groupid)));
        }

        /// <summary>
        /// Changes only the stored Url; the cached Group object is not touched here.
        /// </summary>
        public Task UpdateGroupUrlAsync(int groupid, string url)
        {
            return Task.Run<int>(() =>
                _lock.Protect<int>(() =>
                    _userConnection.Execute("UPDATE \"group\" SET Url=? WHERE id=?", url, groupid)));
        }

        /// <summary>
        /// Applies a server notification to the cached group, rewrites its members and row,
        /// re-caches it and publishes GroupChanged. An unknown group returns null and nothing is
        /// published.
        /// </summary>
        public Group GroupUpdateNotification(GroupUpdate update)
        {
            Group group = StoreService.GetGroup(update.id);

            if (group != null)
            {
                group.UpdateGroupNotification(update);

                _lock.Protect(() =>
                          {
                              this.RefreshMembershipFromMemberList(group);
                              _userConnection.Update(group);
                          });
                StoreService.AddUpdateGroup(group);
                _messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.GroupChanged, group.Id, group));
            }
            return group;
        }

        public Task<Group> GroupUpdateNotificationAsync(GroupUpdate update)
        {
            return Task.Run(() =>
                GroupUpdateNotification(update));
        }

        /// <summary>
        /// For the current user this rewrites the cached profile when any of name, url,
        /// organizations or presence changed. For other users only name and url are compared and
        /// saved, and only for contacts the store service finds.
        /// </summary>
        public void HandleProfileUpdate(ProfileUpdate update)
        {
            if (update.id == Settings.Me)
            {
                if (this._currentUserProfile.FirstName != update.first_name 
                    || this._currentUserProfile.LastName != update.last_name
                    || this._currentUserProfile.Url != update.url
                    || this._currentUserProfile.OrganizationsInternal != update.organizations.ToOrganizationsDBString()
                    || this._currentUserProfile.AwayOn != update.in_presence
                    )
                {
                    this._currentUserProfile.FirstName = update.first_name;
                    this._currentUserProfile.LastName = update.last_name;
                    this._currentUserProfile.Url = update.url;
                    this._currentUserProfile.AwayOn = update.in_presence;
                    this._currentUserProfile.OrganizationsInternal = update.organizations.ToOrganizationsDBString();

                    // This write uses _currentUserProfile directly and outside _lock, so the
                    // profile must already be loaded.
                    this._userConnection.Update(this._currentUserProfile);
                }
            }
            else
            {
                var contact = this.StoreService.GetContact(update.id);
                if (contact != null)
                {
                    if (contact.FirstName != update.first_name || contact.LastName != update.last_name || contact.Url != update.url)
                    {
                        contact.FirstName = update.first_name;
                        contact.LastName = update.last_name;
                        contact.Url = update.url;
                        _lock.Protect(() =>
                            this._userConnection.Update(contact));
                    }
                }
            }
        }

        public Task HandleProfileUpdateAsync(ProfileUpdate update)
        {
            return Task.Run(() => HandleProfileUpdate(update));
        }

        /// <summary>
        /// Runs the retention pass with the days from the cached profile once the app finishes its
        /// first load.
        /// </summary>
        private void OnAppLoadFinishedMessage(AppInitialLoadFinished obj)
        {
            this._appLoadDone = true;
            EnforceRetentionPolicy(this._currentUserProfile.MessageRetentionInDays);
        }


        /// <summary>
        /// Deletes messages older than the retention window and moves each group's DeletedAt
        /// forward to the cutoff, at most once per 24 hours. A days value of 0 turns it off.
        /// </summary>
        public void EnforceRetentionPolicy(int days)
        {
            Stopwatch sw = new Stopwatch();

            if (days == 0)
            {
                Mvx.TaggedTrace(LogTag, "EnforceRetentionPolicy({0}) skipped", days);
                return;
            }
            // The last run is kept on the profile in local time; for example, a run 10 hours ago
            // skips this one.
            if (DateTime.Now - this._currentUserProfile.LastEnforceRetentionRun < TimeSpan.FromHours(24))
            {
                Mvx.TaggedTrace(LogTag, "EnforceRetentionPolicy({0}) skipped, last run {1}", days, this._currentUserProfile.LastEnforceRetentionRun);
                return;
            }

            bool success = false;
            int messageCount = 0;
            int groupCount = 0;

            _lock.Protect(() =>
                {
                    try
                    {
                        this._userConnection.BeginTransaction();
                        DateTime retentionLimitDate = DateTime.UtcNow - TimeSpan.FromDays(days);
                        double retentionLimitInUnixTime = retentionLimitDate.ToUnixTime();
                        // With 30 days the cutoff is the Unix time of now minus 30 days; messages
                        // sent before it are removed.
                        messageCount = _userConnection.Execute("DELETE FROM \"message\" WHERE SentAt<?", retentionLimitInUnixTime);
                        // Raising DeletedAt to the cutoff makes the chat-log queries, which only
                        // return SentAt > DeletedAt, hide anything older even if it is downloaded
                        // again.
                        groupCount = _userConnection.Execute("UPDATE \"group\" set DeletedAt=? WHERE DeletedAt<?", retentionLimitInUnixTime, retentionLimitInUnixTime);
                        this._currentUserProfile.LastEnforceRetentionRun = DateTime.Now;
                        this._userConnection.Update(this._currentUserProfile);
                        this._userConnection.Commit();
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        Mvx.TaggedTrace(LogTag, "EnforceRetentionPolicy ex {0}", ex);
                        this._userConnection.Rollback();
                    }
                });

            Mvx.TaggedTrace(LogTag, "EnforceRetentionPolicy removed {0} msgs and updated {1} groups, took {2}ms",
                messageCount, groupCount, sw.ElapsedMilliseconds);

            // The two notifications are sent only after a commit, so listeners never react to a
            // rolled-back pass.
            if (success)
            {
                this._messenger.Publish(new EnforcePolicyFinished(this));
                this._messenger.Publish(new ViewModelMessage(this, ViewModelMessageType.ThreadsChanged));
            }

        }

        public void EnforceClosedNetworkPolicy()
        {
            // for now we just need to delete contacts
            _lock.Protect(() =>
                {
                    // Only the Contact table is cleared.
                    _userConnection.Execute("DELETE FROM \"Contact\"");
                });
            Mvx.TaggedTrace(LogTag, "EnforceClosedNetworkPolicy - contact table deleted");

            // we need to remove Closed Network flags so that user can't login anymore
            Settings.EnforceClosedNetwork();
        }

        /// <summary>
        /// Resolved from the MvvmCross IoC container on first use and kept, so the store service
        /// must be registered before any call that reaches it.
        /// </summary>
        IStoreService StoreService
        {
            get
            {
                return this._storeService ?? (this._storeService = Mvx.Resolve<IStoreService>());
            }
        }

        /// <summary>
        /// Resolved the same way as StoreService; the contact queries call it for the device's
        /// name-sort setting.
        /// </summary>
        IDeviceService DeviceService
        {
            get
            {
                return this._deviceService ?? (this._deviceService = Mvx.Resolve<IDeviceService>());
            }
        }
        
    }
}
