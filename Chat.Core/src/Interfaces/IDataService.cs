/*
 * Declares the local data layer: creating, opening and closing a database per user id and key,
 * user, app, passcode and presence settings, messages, threads, profile, contacts, groups and
 * crash data. Most reads and writes come in both blocking and Task-returning forms. Some upserts
 * take server types such as GroupResponse or ContactData and return the model type, such as Group
 * or Contact.
 */
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Model;
using Chat.Core.Services;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;


namespace Chat.Core.Interfaces
{
    public interface IDataService
    {
        void Initialize();

        void Reload();

        /// <summary>
        /// The database is identified by an int id and opened with a string key.
        /// </summary>
        void CreateOpenDb(int id, string key, CTQContext ctqContext = null);

        /// <summary>
        /// Takes a LogoutReason, the same enum IChatService.LogOutAsync accepts.
        /// </summary>
        void CloseDb(LogoutReason fail = LogoutReason.None);

        bool ValidDatabaseOpen(int userId);

        /// <summary>
        /// NeedsHashsetUpgrade is a read-only flag paired with GenerateHashSet, which takes no
        /// input and returns nothing.
        /// </summary>
        bool NeedsHashsetUpgrade { get; }

        void GenerateHashSet();

        UserSettings GetSettings(int id);

        Task SaveSettingsAsync(UserSettings settings);

        void EnforceRetentionPolicy(int newRetentionPolicy);

        void EnforceClosedNetworkPolicy();

        AppSettings GetAppSettings();

        Task SaveAppSettingsAsync(AppSettings appSettings);

        PasscodeSettings GetPasscodeSettings();

        Task SavePasscodeSettingsAsync(PasscodeSettings settings);

        PresenceSettings GetPresenceSettings();

        Task SavePresenceSettingsAsync(PresenceSettings presenceSettings);

        /// <summary>
        /// groupId defaults to 0 and is passed alongside a Group object; UpsertMessagesSilently
        /// instead takes only the id and returns a bool.
        /// </summary>
        void UpsertMessages(ReceivedMessage[] messages, Group group, int groupId = 0, CTQContext ctqContext = null);

        bool UpsertMessagesSilently(List<Message> messages, int groupId);

        Message GetMessage(string messageId);

        Task<Message> GetMessageAsync(string messageId);

        int GetMessageCount(int group_id);

        Message GetFirstMessage(int groupId = 0);

        IEnumerable<Message> GetPendingMessages();

        /// <summary>
        /// Threads are returned as an ObservableCollection, which raises change notifications that
        /// UI bindings can observe.
        /// </summary>
        Task<ObservableCollection<LastThread>> GetThreadsAsync();

        Profile GetProfile(CTQContext ctqContext = null);

        Task<Profile> GetProfileAsync();

        Profile UpdateProfile(ProfileData profileData, CTQContext ctqContext = null);

        Task<Profile> UpdateProfileAsync(ProfileData profileData);

        Task NormalizeContactsAsync();

        Contact GetContact(int id);

        Contact GetContactByHash(string hash);

        Task<Contact> GetContactAsync(int id);

        Contact UpdateContactData(ContactData contactData);

        Task<Contact> UpdateContactDataAsync(ContactData contactData);

        Task<List<Model.Contact>> GetContactsAsync(List<int> contactsToFetch = null);

        void UpsertContactsData(List<ContactData> contacts);

        Task UpsertContactsDataAsync(List<ContactData> contacts);

        /// <summary>
        /// The address-book upsert takes local records as a list and server records as an array;
        /// only the blocking form accepts a CTQContext.
        /// </summary>
        Task UpsertAddressBookContactsAsync(List<ContactData> addressBookContacts,
                ContactData[] serverContacts);

        void UpsertAddressBookContacts(List<ContactData> addressBookContacts, ContactData[] serverContacts,
                CTQContext ctqContext = null);

        IEnumerable<string> GetContactHashsetDiferentialList(IEnumerable<string> digestsToValidate,
                CTQContext ctqContext = null);

        void HandleProfileUpdate(ProfileUpdate update);

        Task HandleProfileUpdateAsync(ProfileUpdate update);

        /// <summary>
        /// Paging defaults to page 0 with a size of 50, plus the same two optional filters as
        /// GetAllContacts.
        /// </summary>
        Task<List<Contact>> GetPagedContacts(int pageNum = 0, int pageSize = 50, string filterBy = null, string filterByPhone = null);

        Task<List<Contact>> GetAllContacts(string filterBy = null, string filterByPhone = null);

        List<String> GetContactsSectionNames();

        IEnumerable<Model.Group> GetGroups();

        Task<IEnumerable<Model.Group>> GetGroupsAsync();

        Group GetGroup(int id);

        Task<Group> GetGroupAsync(int id);

        /// <summary>
        /// readAt is a double time value, as in SetGroupReadTime.
        /// </summary>
        int GetGroupUnreadCount(Group group, double readAt, CTQContext ctqContext = null);

        Task<int> GetGroupUnreadCountAsync(Group group, double readAt, CTQContext ctqContext = null);

        void SetGroupReadTime(int id, double readat);

        void SetGroupLastMessageSeenStatus(int id, MessageSeenStatus? seenStatus);

        Task<Group> FindPrivateGroupAsync(int user1, int user2);

        /// <summary>
        /// The Task-returning upserts take CallerMemberName and CallerFilePath parameters, which
        /// the compiler fills with the calling member and source file, so callers leave them out.
        /// </summary>
        Task<Group> UpsertGroupAsync(Group group, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "");

        Group UpsertGroup(Group group);

        Task<Group> UpsertGroupAsync(GroupResponse serverData, bool moreMessages = true,
                [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "");

        /// <summary>
        /// The blocking GroupResponse upsert takes a CTQContext instead of caller info;
        /// moreMessages defaults to true in both forms.
        /// </summary>
        Group UpsertGroup(GroupResponse serverData, bool moreMessages = true, CTQContext ctqContext = null);

        List<UpsertGroupResult> UpsertGroups(GroupResponse[] groups, CTQContext ctqContext = null);

        Group GroupUpdateNotification(GroupUpdate update);

        Task<Group> GroupUpdateNotificationAsync(GroupUpdate update);

        Task AddToGroupMembershipsAsync(Group currentGroup, int[] newUserIds);

        GroupMember GetGroupMember(int groupid, int memberid);

        /// <summary>
        /// deletedAt is nullable but must be passed here, while GetChatLogForGroup defaults it to
        /// null.
        /// </summary>
        List<Message> GetGroupMessages(int groupid, double? deletedAt, int offset, int limit);

        List<Message> GetChatLogForGroup(int groupid, double? deletedAt = null);

        Task<List<Message>> GetChatLogForGroupAsync(int groupid, double? deletedAt = null);

        Task DeleteAndCleanGroupAsync(int groupid);

        Task UpdateGroupNameAsync(int groupid, string name);

        Task UpdateGroupUrlAsync(int groupid, string url);

        Task<bool> CleanAllTablesAsync();

        /// <summary>
        /// Crash data is saved and returned as a single string.
        /// </summary>
        void SaveLastCrashData(string data);

        string GetLastCrashData();

    }
}
