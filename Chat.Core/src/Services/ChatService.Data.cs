/*
 * Implements the contact, address book, group and message operations of the chat facade. It pairs
 * server requests made through the net service with local storage in the data service. Most server
 * reads return null when the response or its root object is missing. The GetOrDownload methods
 * read local storage first, download only on a miss and store what they fetch. The address book
 * sync hashes device contacts, looks them up on the server in batches and reports its progress and
 * timings through public properties as it runs. Group events go to the sender service as JSON, and
 * media sends are queued with the upload service resolved through Mvx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Cirrious.CrossCore;

namespace Chat.Core.Services
{
    /// <summary>
    /// Contacts, address book, groups and messages of the chat facade.
    /// </summary>
    public partial class ChatService
    {
        #region Contacts

        /// <summary>
        /// The Addressbook properties are written by SyncLocalAddressBookAsync as it runs. They
        /// keep the figures of the last run, including a run that stopped early at a failed batch.
        /// </summary>
        public int AddressbookNumberOfRecords { get; private set; }

        public int AddressbookNumberOfHashes { get; private set; }

        /// <summary>
        /// Number of hashes chosen for lookup: every distinct hash when forced, otherwise the count
        /// of the data service's differential list.
        /// </summary>
        public int AddressbookLastuploadedNumberOfHashes { get; private set; }

        public bool AddressbookSyncInProgress { get; private set; }

        public TimeSpan AddressbookSyncDuration { get; private set; }

        public TimeSpan AddressbookGetRecordsDuration { get; private set; }

        public bool AddressbookSyncNormalizeFinished { get; private set; }

        public TimeSpan AddressbookSyncNormalizeDuration { get; private set; }

        /// <summary>
        /// One-based index of the batch being looked up, so it reaches
        /// AddressbookLastuploadedTotalBatches on the last batch.
        /// </summary>
        public int AddressbookLastuploadedCurrentBatch { get; private set; }

        public int AddressbookLastuploadedTotalBatches { get; private set; }

        /// <summary>
        /// Hashes the device address book, looks the hashes up on the server in pages, stores the
        /// matches and then normalizes contacts. A run that stops at a failed batch does not record
        /// a sync time, so the next call tries again.
        /// </summary>
        public async Task SyncLocalAddressBookAsync(bool force = false, CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "SyncLocalAddressBookAsync");
            // Returns at once while another sync is running, or when the last completed sync is
            // less than a day old and force is false.
            if (AddressbookSyncInProgress || (!force && DateTime.UtcNow - Settings.LastAddressbookSync < TimeSpan.FromDays(1)))
            {
                return;
            }

            // Cleared in the finally block, so an exception or an early return never leaves the
            // flag stuck.
            AddressbookSyncInProgress = true;
            AddressbookSyncNormalizeFinished = false;
            var total = new Stopwatch();
            try
            {
                // A null result from the device is treated as an empty address book; the run then
                // completes with zero hashes and zero batches.
                var records = await _deviceService.GetFullAddressBookData() ?? new List<ContactData>();
                AddressbookGetRecordsDuration = TimeSpan.FromMilliseconds(total.ElapsedMilliseconds);
                AddressbookNumberOfRecords = records.Count;
                // Only records without digests are hashed. Each digest is the Sha256Encrypt of one
                // email or phone, emails first, and missing lists count as empty.
                foreach (var record in records.Where(r => r.digests == null))
                {
                    record.digests = (record.emails ?? new string[0]).Concat(record.phones ?? new string[0]).Select(Settings.Sha256Encrypt).ToArray();
                }

                // Distinct removes hashes shared by several records, such as two contacts with the
                // same phone, so each is looked up once.
                var hashes = records.SelectMany(r => r.digests).Distinct().ToList();
                AddressbookNumberOfHashes = hashes.Count;
                // Forced syncs look up every hash; otherwise only the hashes the data service
                // returns from its differential list are sent.
                var toUpload = force ? hashes : _dataService.GetContactHashsetDiferentialList(hashes, ctqContext).ToList();
                AddressbookLastuploadedNumberOfHashes = toUpload.Count;

                var serverContacts = new List<ContactData>();
                var batchSize = ChatConstants.ContactsPageSize;
                // Ceiling division: with 250 hashes and a page size of 100, this gives (250 + 99)
                // / 100 = 3 batches, the last holding 50. Zero hashes give zero batches.
                AddressbookLastuploadedTotalBatches = (toUpload.Count + batchSize - 1) / batchSize;
                for (int batch = 0; batch < AddressbookLastuploadedTotalBatches; batch++)
                {
                    AddressbookLastuploadedCurrentBatch = batch + 1;
                    // Each batch is sent as one comma-joined string of up to batchSize hashes.
                    var found = await GetContactByHashAsync(string.Join(",", toUpload.Skip(batch * batchSize).Take(batchSize)));
                    // A failed batch ends the whole sync; nothing is upserted, and the finally
                    // block still records the duration and clears the in-progress flag.
                    if (found == null)
                    {
                        return;
                    }
                    serverContacts.AddRange(found);
                }

                // Upserts all device records together with every server match collected across the
                // batches.
                _dataService.UpsertAddressBookContacts(records, serverContacts.ToArray(), ctqContext);
                var normalize = new Stopwatch();
                await _dataService.NormalizeContactsAsync();
                AddressbookSyncNormalizeDuration = TimeSpan.FromMilliseconds(normalize.ElapsedMilliseconds);
                AddressbookSyncNormalizeFinished = true;
                // Written only after normalization finishes, so the one-day throttle starts from a
                // fully completed sync.
                Settings.LastAddressbookSync = DateTime.UtcNow;
            }
            finally
            {
                AddressbookSyncDuration = TimeSpan.FromMilliseconds(total.ElapsedMilliseconds);
                AddressbookSyncInProgress = false;
            }
        }

        /// <summary>
        /// Downloads the users of each organization the server lists, page by page. It skips
        /// organizations synced within the last day and records each organization's sync time in
        /// user settings as soon as its pages are stored.
        /// </summary>
        public async Task SyncOrganizationsContactsAsync(CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "SyncOrganizationsContactsAsync");
            var orgs = await _netService.GetServerObject<OrganizationRootobject>(ChatConstants.OrganizationsUrl, ctqContext: ctqContext);
            if (orgs == null || orgs.organizations == null)
            {
                return;
            }

            // Stored as "orgId|unixTime;…"; an organization synced within a day is skipped.
            var dates = (Settings.UserSettings.OrganizationsSyncContactsDates ?? string.Empty)
                .Split(new[] { ChatConstants.ItemsSeparator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Split('|')).Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => double.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture));
            var now = DateTime.UtcNow.ToUnixTime();

            foreach (var org in orgs.organizations)
            {
                double last;
                // Synced within 86400 seconds of now means skip, for example last = now - 3600.
                if (dates.TryGetValue(org.id, out last) && now - last < TimeSpan.FromDays(1).TotalSeconds)
                {
                    continue;
                }

                // Pages start at 1 and stop when meta is missing or the page number reaches
                // total_pages.
                for (int page = 1; ; page++)
                {
                    var url = "{0}?page={1}&per_page={2}".FormatEx(ChatConstants.OrganizationUsersUrl.FormatEx(org.id), page, ChatConstants.ContactsPageSize);
                    var users = await _netService.GetServerObject<OrganizationUsersRootobject>(url, ctqContext: ctqContext);
                    if (users == null || users.users == null)
                    {
                        // A failed page ends the whole method. Later organizations are not
                        // processed, and this organization's time is not saved, so it is retried
                        // next time.
                        return;
                    }

                    await _dataService.UpsertContactsDataAsync(users.users.ToList());
                    if (users.meta == null || page >= users.meta.total_pages)
                    {
                        break;
                    }
                }

                // Saved after each organization, so organizations finished before a later failure
                // keep their times.
                dates[org.id] = now;
                Settings.UserSettings.OrganizationsSyncContactsDates = string.Join(ChatConstants.ItemsSeparator,
                    dates.Select(d => d.Key + "|" + d.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                Settings.Instance.Save();
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the request or its contacts array is missing.
        /// </summary>
        public async Task<List<ContactData>> GetContactsAsync()
        {
            var root = await _netService.GetServerObject<ContactsRootobject>(ChatConstants.ListContactsUrl);
            return root == null || root.contacts == null ? null : root.contacts.ToList();
        }

        public async Task<ContactData> GetContactAsync(int contactId)
        {
            var root = await _netService.GetServerObject<ContactDataRootobject>(ChatConstants.ContactInfoUrl.FormatEx(contactId));
            return root == null ? null : root.contact;
        }

        public async Task<ContactData[]> GetContactByHashAsync(string hash)
        {
            var root = await _netService.GetServerObject<UsersServerDataRootobject>(ChatConstants.QueryContactsByHashUrl.FormatEx(hash));
            return root == null ? null : root.users;
        }

        /// <summary>
        /// Blocks the caller until the download finishes. The async method runs on the thread pool,
        /// so its awaits do not resume on the caller's context.
        /// </summary>
        public Contact GetOrDownloadContact(int contactid)
        {
            return Task.Run(() => GetOrDownloadContactAsync(contactid)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Local copy first. On a miss, the contact is downloaded and stored, and the stored
        /// Contact is returned. Null means both the local lookup and the download failed.
        /// </summary>
        public async Task<Contact> GetOrDownloadContactAsync(int contactid)
        {
            var contact = _dataService.GetContact(contactid);
            if (contact != null)
            {
                return contact;
            }

            var data = await GetContactAsync(contactid);
            return data == null ? null : _dataService.UpdateContactData(data);
        }

        public Task<List<Contact>> GetAllContacts(string filterBy = null, string filterByPhone = null)
        {
            return _dataService.GetAllContacts(filterBy, filterByPhone);
        }

        public async Task<ContactData[]> SearchContactsAsync(string search)
        {
            // The search text is escaped, so spaces and reserved characters stay inside the query
            // value.
            var root = await _netService.GetServerObject<SearchResultsRootObject>(ChatConstants.SearchContacts.FormatEx(Uri.EscapeDataString(search)));
            return root == null ? null : root.searches;
        }

        /// <summary>
        /// Searches each organization of the logged-in user in turn and stores every user found. A
        /// user found in two organizations appears once for each. Failed organizations are skipped,
        /// and with no logged-in user the result is empty.
        /// </summary>
        public async Task<List<Contact>> SearchContactsByCriteriaAsync(string criteria)
        {
            var result = new List<Contact>();
            var profile = Settings.LoggedUser;
            var orgs = profile == null ? null : profile.OrganizationsInternal.ToOrganizations();
            foreach (var org in orgs ?? new OrganizationData[0])
            {
                var url = ChatConstants.SearchContactsByCriteria.FormatEx(org.id, Uri.EscapeDataString(criteria));
                var root = await _netService.GetServerObject<OrganizationUsersRootobject>(url);
                if (root != null && root.users != null)
                {
                    result.AddRange(root.users.Select(u => _dataService.UpdateContactData(u)));
                }
            }
            return result;
        }

        #endregion

        #region Groups and messages

        private static string GroupItemUrl(int groupid)
        {
            return "{0}/{1}".FormatEx(ChatConstants.GroupUrl, groupid);
        }

        /// <summary>
        /// Pages messages older than firstMessage, which is passed as the before parameter, and
        /// wraps them with the paging meta.
        /// </summary>
        public async Task<MessageResult> GetMessagesAsync(int groupid, int page, int perPage, double firstMessage)
        {
            var url = "{0}?before={1}&page={2}&per_page={3}".FormatEx(ChatConstants.GroupMessagesUrl.FormatEx(groupid), firstMessage, page, perPage);
            var list = await _netService.GetServerObject<RootobjectMessageList>(url);
            return list == null ? null : new MessageResult(list.messages, list.meta);
        }

        public async Task SendGroupReadAsync(int groupid, double timeat)
        {
            // The local read time is set before the send, so local state changes even if the send
            // fails.
            _dataService.SetGroupReadTime(groupid, timeat);
            await SenderService.SendSimpleMessageAsync(ToJson(new GroupReadSendRootObject { read = new GroupReadSend { group_id = groupid } }));
        }

        public async Task RequestNotificationUpdate(Message[] listToRequestUpdate)
        {
            // One request per message, each awaited before the next.
            foreach (var message in listToRequestUpdate)
                await SenderService.SendSimpleMessageAsync(ToJson(new RequestNotificationUpdate { notification_update = message.Id }));
        }

        public Task SendTypingIndicatorAsync(int groupid)
        {
            // Unlike the other sends here, both extra flags are passed as false.
            return SenderService.SendSimpleMessageAsync(ToJson(new TypingIndicatorRootObject { typing = new TypingIndicator { group_id = groupid } }), false, false);
        }

        public void ConfirmNotification(string id, int optionIndex)
        {
            // Fire-and-forget: the send is not awaited, and NoWarning marks the discarded task.
            SenderService.SendSimpleMessageAsync(ToJson(new NotificationConfirmRootobject { notification_confirm = id, polling_option = optionIndex })).NoWarning();
        }

        public async Task<GroupResponse> GetGroupAsync(int groupid)
        {
            var root = await _netService.GetServerObject<RootobjectGroupResponse>(GroupItemUrl(groupid));
            return root == null ? null : root.group;
        }

        public Group GetOrDownloadGroup(int groupid)
        {
            return Task.Run(() => GetOrDownloadGroupAsync(groupid)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Same local-first pattern as GetOrDownloadContactAsync. A downloaded group is stored with
        /// UpsertGroup, and its result is returned.
        /// </summary>
        public async Task<Group> GetOrDownloadGroupAsync(int groupid)
        {
            var group = _dataService.GetGroup(groupid);
            if (group != null)
            {
                return group;
            }

            var data = await GetGroupAsync(groupid);
            return data == null ? null : _dataService.UpsertGroup(data);
        }

        /// <summary>
        /// When asked, first makes sure the group exists locally or on the server, and returns
        /// without queueing when it cannot be found. Otherwise it only queues the group id with the
        /// download service and does not wait for the download.
        /// </summary>
        public async Task DownloadGroupMessages(int groupId, bool makeSureThatGroupExists = false, CTQContext ctqContex = null)
        {
            ctqContex.AddCTQStage("", "DownloadGroupMessages");
            if (makeSureThatGroupExists && await GetOrDownloadGroupAsync(groupId) == null)
            {
                return;
            }
            _downloadService.Enqueue(groupId);
        }

        public async Task<int> CreateGroupAsync(string groupName, ThreadType groupType, int[] userIds)
        {
            // No url is sent on creation. Returns 0 when the server returns no group; otherwise
            // the group is stored locally before its id is returned.
            var root = await _netService.PostServerStringGetObjectAsync<RootobjectGroupResponse>(ChatConstants.GroupUrl, ToJson(GroupUpload(groupType, groupName, null, userIds)));
            if (root == null || root.group == null)
            {
                return 0;
            }

            _dataService.UpsertGroup(root.group);
            return root.group.id;
        }

        /// <summary>
        /// Builds the create/update body. userIds must not be null, and each id becomes one member
        /// entry. The type is the ThreadType enum name.
        /// </summary>
        private static RootObjectGroupCreateOrUpdate GroupUpload(ThreadType groupType, string groupName, string url, int[] userIds)
        {
            return new RootObjectGroupCreateOrUpdate
            {
                group = new GroupCreateOrUpdate
                {
                    name = groupName,
                    type = groupType.ToString(),
                    url = url,
                    members_attributes = userIds.Select(id => new MemberCreate { user_id = id }).ToArray()
                }
            };
        }

        public Task LeaveGroupAsync(int groupid)
        {
            // Sends a DELETE to the group's item URL; local storage is not changed here.
            return _netService.DeleteServerAsync(GroupItemUrl(groupid));
        }

        /// <summary>
        /// True only when the server answers with a group. The local group is not updated.
        /// </summary>
        public async Task<bool> UpdateGroupAsync(int groupid, ThreadType groupType, string groupName, string url, int[] userIds)
        {
            var root = await _netService.PutServerStringGetObjectAsync<RootobjectGroupResponse>(GroupItemUrl(groupid), ToJson(GroupUpload(groupType, groupName, url, userIds)));
            return root != null && root.group != null;
        }

        /// <summary>
        /// Refreshes the group from the server, stores it and then marks it read at the current
        /// time. Cancellation is checked after the download and before any local write.
        /// </summary>
        public async Task<Group> SetGroupReadAndUpdateDatabaseAsync(int groupid, CancellationToken cancellationToken, CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "SetGroupReadAndUpdateDatabaseAsync");
            var data = await GetGroupAsync(groupid);
            cancellationToken.ThrowIfCancellationRequested();
            // When the download fails, the stored copy is returned as is and no read receipt is
            // sent.
            if (data == null)
            {
                return _dataService.GetGroup(groupid);
            }

            var group = _dataService.UpsertGroup(data, true, ctqContext);
            await SendGroupReadAsync(groupid, DateTime.UtcNow.ToUnixTime());
            return group;
        }

        public async Task<GroupResponse> MarkGroupDeleted(int groupid)
        {
            // The body is an anonymous object carrying only deleted_at, set to the current Unix
            // time.
            var body = ToJson(new { group = new { deleted_at = DateTime.UtcNow.ToUnixTime() } });
            var root = await _netService.PutServerStringGetObjectAsync<RootobjectGroupResponse>(GroupItemUrl(groupid), body);
            return root == null ? null : root.group;
        }

        public string DecryptStringFromGroupID(string cryptedString, int groupId)
        {
            var group = StoreService.GetGroup(groupId);
            // An unknown group returns the input unchanged. Otherwise the string is AES-decrypted
            // with the group's shared key.
            return group == null ? cryptedString : Settings.AesDecryptAsString(cryptedString, group.SharedKey);
        }

        public void SendChatMessage(string line, Group group, CTQContext ctqContext = null)
        {
            // The message id is a new GUID in the hyphenated D format. group must not be null.
            var message = new SendMessageRootObject
            {
                message = new SendMessage
                {
                    id = Guid.NewGuid().ToString("D"),
                    group_id = group.Id,
                    content = line,
                    content_type = ChatConstants.TextMessageContentType
                }
            };
            SenderService.EnqueueText(message, group, DateTime.UtcNow.ToUnixTime(), ctqContext);
        }

        /// <summary>
        /// Defaults of a null message id and a sentAt of -1 are passed through to the upload queue
        /// unchanged.
        /// </summary>
        public void EnqueueImageSend(string mediaId, int groupId, string encryptionKey, string messageId = null, double sentAt = -1)
        {
            Mvx.Resolve<IRexService>().EnqueueUpload(mediaId, ContentType.Image, CryptKeyOwner.KeyProvided, encryptionKey, groupId, messageId, sentAt);
        }

        public void EnqueueAudioSend(string mediaId, int groupId, string encryptionKey, string messageId, double sentAt)
        {
            Mvx.Resolve<IRexService>().EnqueueUpload(mediaId, ContentType.Audio, CryptKeyOwner.KeyProvided, encryptionKey, groupId, messageId, sentAt);
        }

        public void EnqueueVideoSend(string mediaId, int groupId, string encryptionKey, string messageId, double sentAt, double duration)
        {
            // The duration is only logged; the upload call is the same as for other media apart
            // from the content type.
            Mvx.TaggedTrace(Tag, "EnqueueVideoSend {0}, {1}s", mediaId, duration);
            Mvx.Resolve<IRexService>().EnqueueUpload(mediaId, ContentType.Video, CryptKeyOwner.KeyProvided, encryptionKey, groupId, messageId, sentAt);
        }

        #endregion
    }
}
