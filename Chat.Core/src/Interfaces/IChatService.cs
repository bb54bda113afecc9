/*
 * Declares the main chat service: token checks, login and logout, profile and presence, contacts
 * from the server and the address book, groups and their messages, sending text and media, calls
 * arriving from outside the app, directory lookups, network state and log upload. Many methods
 * take an optional CTQContext that defaults to null. Some lookups come both as blocking methods
 * and as Task-returning ones, such as GetOrDownloadContact and GetOrDownloadGroup. Address-book
 * sync exposes its counters and timings as read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Model;
using Chat.Core.Helpers.Telemetry;
using Connection = Auth0.SDK.Connection;
using Auth0.SDK;

namespace Chat.Core.Interfaces
{
    public interface IChatService
    {
        Task<bool> VerifyTokenAsync(string token, CTQContext ctqContext = null);
        
        Task CompleteLoginAsync(bool firstLoad, int groupBeingLoadedFromPush = 0, CTQContext ctqContext = null);
        
        Task LogOutAsync(LogoutReason reason = LogoutReason.None, string reasonMsg = "");
        
        Task<ProfileData> GetProfileAsync();
        
        Task<ProfileData> UpdateProfileAsync(Profile profile);
        
        /// <summary>
        /// UpdateProfileAsync is overloaded by argument type: a Profile yields ProfileData, while a
        /// RegistrationProfile yields a QuickRegistrationProfileResponse.
        /// </summary>
        Task<QuickRegistrationProfileResponse> UpdateProfileAsync(RegistrationProfile profile);
        
        Task<PresenceSettings> GetPresenceAsync();

        Task<PresenceData> UpdatePresenceAsync(PresenceSettings presence);

        Task SyncLocalAddressBookAsync(bool force = false, CTQContext ctqContext = null);

        Task SyncOrganizationsContactsAsync(CTQContext ctqContext = null);

        Task<List<ContactData>> GetContactsAsync();

        Task<ContactData> GetContactAsync(int contactId);

        Task<ContactData[]> GetContactByHashAsync(string hash);

        /// <summary>
        /// The blocking and Task-returning forms of the same lookup by contact id;
        /// GetOrDownloadGroup and GetOrDownloadGroupAsync below follow the same pairing.
        /// </summary>
        Contact GetOrDownloadContact(int contactid);

        Task<Contact> GetOrDownloadContactAsync(int contactid);

        /// <summary>
        /// Both filters default to null, and IDataService.GetAllContacts has the same parameters
        /// and return type.
        /// </summary>
        Task<List<Contact>> GetAllContacts(string filterBy = null, string filterByPhone = null);

        Task<ContactData[]> SearchContactsAsync(string search);
        
        Task<List<Contact>> SearchContactsByCriteriaAsync(string criteria);

        /// <summary>
        /// firstMessage is a double, matching the other time values in this interface such as
        /// timeat and sentAt.
        /// </summary>
        Task<MessageResult> GetMessagesAsync(int groupid, int page, int perPage, double firstMessage);

        Task SendGroupReadAsync(int groupid, double timeat);

        Task RequestNotificationUpdate(Message[] listToRequestUpdate);

        Task SendTypingIndicatorAsync(int groupid);

        Task<GroupResponse> GetGroupAsync(int groupid);

        Task<Group> GetOrDownloadGroupAsync(int groupid);
        
        Group GetOrDownloadGroup(int groupid);

        Task DownloadGroupMessages(int groupId, bool makeSureThatGroupExists = false, CTQContext ctqContex = null);

        Task<int> CreateGroupAsync(string groupName, ThreadType groupType, int[] userIds);

        Task LeaveGroupAsync(int groupid);

        Task<bool> UpdateGroupAsync(int groupid, ThreadType groupType, string groupName, string url, int[] userIds);

        /// <summary>
        /// Takes a CancellationToken, unlike the other group methods here, so the caller can cancel
        /// the work while it runs.
        /// </summary>
        Task<Group> SetGroupReadAndUpdateDatabaseAsync(int groupid, CancellationToken cancellationToken,
            CTQContext ctqContext = null);

        Task<GroupResponse> MarkGroupDeleted(int groupid);
        
        /// <summary>
        /// Takes the group id alongside the ciphertext, so decryption is tied to a group.
        /// </summary>
        string DecryptStringFromGroupID(string cryptedString, int groupId);

        Task<AuthResponse> LoginUserAsync(AuthRequest requestData);

        Task<Auth0UserDetails> GetAuth0DetailsAsync(string auth0Token);
        
        Task<Dictionary<string, string>> GetSecurityQuestionsAsync();

        Task<RegisterUserResponse> RegisterUserAsync(RegisterUserRequest requestData);

        /// <summary>
        /// These two Auth0 members have the same signatures as on IDeviceService, which uses the
        /// same Connection alias.
        /// </summary>
        Task<List<Connection>> GetAuth0ADList();

        Task<Auth0User> LoginWithAuth0(string login, string password, string connection);

        Task<ForgotPasswordResponse> GetForgotPasswordDetails(string email);

        Task<ResetPasswordResponse> ResetPassword(string email, string security_key, string answer);

        Task<SSORequestData> GetSSOLinkAsync(string keyPhrase);

        Task<QuickRegistrationResponse> GetQuickRegistrationTokenAsync(string orgId, string contactId, string time, string key);

        /// <summary>
        /// Returns void, like the Enqueue methods that follow, so none of these send calls gives
        /// the caller a Task to await.
        /// </summary>
        void SendChatMessage(string line, Group group, CTQContext ctqContext = null);

        /// <summary>
        /// messageId and sentAt are optional here, with sentAt defaulting to -1, whereas the audio
        /// and video variants require both. The video variant also takes a duration.
        /// </summary>
        void EnqueueImageSend(string mediaId, int groupId, string encryptionKey, string messageId = null, double sentAt = -1);

        void EnqueueAudioSend(string mediaId, int groupId, string encryptionKey, string messageId, double sentAt);

        void EnqueueVideoSend(string mediaId, int groupId, string encryptionKey, string messageId, double sentAt, double duration);

        void ConfirmNotification(string id, int optionIndex);

        void PlayRingtoneForCallFromExternalSource(bool stopRinging = false);
        
        /// <summary>
        /// Accepting takes the encoded session and group id; declining takes those plus a message
        /// id and push type.
        /// </summary>
        void AcceptIncomingCallRequestFromExternalSource(string encoded_sesssion, int groupId);

        void DeclineIncomingCallRequestFromExternalSource(string encoded_sesssion, int groupId,
            string messageId, string pushType);

        /// <summary>
        /// Directory lookups take long ids, while the other group and contact methods here use int.
        /// </summary>
        Task<DirectoryContactListRootobject> LoadDirectoryContactListAsync(long groupId, string searchString,
            int page);

        Task<DirectoryGroupRootobject> LoadDirectoryGroupsAsync(long groupId, string searchString,
            int page);

        Task<DirectoryContact> LoadDirectoryContactAsync(long contactId);

        /// <summary>
        /// HasNetwork and ConnectionChanged have the same names and types as the members on
        /// IDeviceService.
        /// </summary>
        bool HasNetwork { get; }

        event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;

        Task<LogResponseRootobject> UploadLog(UploadLogReason uploadLogReason);

        string GetLog();

        /// <summary>
        /// Address-book sync counters and timings are read-only, and this interface offers no
        /// member to reset them.
        /// </summary>
        int AddressbookNumberOfRecords { get; }

        int AddressbookNumberOfHashes { get; }

        int AddressbookLastuploadedNumberOfHashes { get; }

        bool AddressbookSyncInProgress { get; }

        TimeSpan AddressbookSyncDuration { get; }

        TimeSpan AddressbookGetRecordsDuration { get; }

        bool AddressbookSyncNormalizeFinished { get; }

        TimeSpan AddressbookSyncNormalizeDuration { get; }

        int AddressbookLastuploadedCurrentBatch { get; }

        int AddressbookLastuploadedTotalBatches { get; }
    }
}
