/*
 * Builds the central chat facade on top of the net, data, device, download and policy services. It
 * also resolves the sender, store, upload and call services through Mvx at the point of use. The
 * constructor wires device connectivity into a static blackout flag and forwards web socket state
 * and connectivity changes as its own events. Sign-in runs in order: VerifyTokenAsync checks the
 * token and opens the user's database, then CompleteLoginAsync loads the queues, registers the
 * client and push device, and pages through the group list. LogOutAsync undoes that state in turn.
 * The remaining methods map one request each to a server endpoint, serializing bodies with ToJson.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Auth0.SDK;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Resources;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Connection = Auth0.SDK.Connection;

namespace Chat.Core.Services
{
    /// <summary>
    /// Main facade of the core: server calls through INetService, local state through the other services.
    /// Services that take IChatService in their constructor are resolved at use.
    /// </summary>
    public partial class ChatService : IChatService
    {
        private const string Tag = "[CS]";
        private readonly IMvxMessenger _messenger;
        private readonly INetService _netService;
        private readonly IDataService _dataService;
        private readonly IDeviceService _deviceService;
        private readonly IDownloadService _downloadService;
        private readonly IPolicyManagerService _policyService;
        /// <summary>
        /// MvvmCross messenger subscriptions are weak by default, so the token is kept in a field
        /// to keep the push registration handler subscribed.
        /// </summary>
        private readonly MvxSubscriptionToken _pushRegistrationToken;
        /// <summary>
        /// Server id of the registered push device; 0 means none is registered, and LogOutAsync
        /// uses it to unregister.
        /// </summary>
        private int _pushDeviceId;

        public ChatService(IMvxMessenger messenger, INetService netService, IDataService dataService, IDeviceService deviceService,
            IDownloadService downloadService, IPolicyManagerService policyService, IWebSocketService webSocketService)
        {
            _messenger = messenger;
            _netService = netService;
            _dataService = dataService;
            _deviceService = deviceService;
            _downloadService = downloadService;
            _policyService = policyService;

            // Seeded from the current device state, because the connection event only reports
            // later changes.
            NetworkBlackoutInProgress = !_deviceService.HasNetwork;
            _deviceService.ConnectionChanged += OnDeviceConnectionChanged;
            // Re-raises web socket state changes with this service as the sender.
            webSocketService.StateChanged += (sender, e) => WebSocketStateChanged?.Invoke(this, e);
            _pushRegistrationToken = _messenger.SubscribeOnThreadPoolThread<PushNotificationRegistrationMessage>(OnPushNotificationRegistration);
        }

        /// <summary>
        /// True while the device reports no network; the sender and transfer loops wait instead of retrying.
        /// </summary>
        public static bool NetworkBlackoutInProgress { get; private set; }

        public event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;

        public event EventHandler<WebSocketStateChangedArgs> WebSocketStateChanged;

        public bool HasNetwork
        {
            get { return _deviceService.HasNetwork; }
        }

        /// <summary>
        /// Each access resolves the service again rather than caching it.
        /// </summary>
        private ISenderService SenderService
        {
            get { return Mvx.Resolve<ISenderService>(); }
        }

        private IStoreService StoreService
        {
            get { return Mvx.Resolve<IStoreService>(); }
        }

        private void OnDeviceConnectionChanged(object sender, ConnectionChangedEventArgs e)
        {
            // The static flag is updated before subscribers are notified, so handlers already see
            // the new state.
            NetworkBlackoutInProgress = !e.HasNetwork;
            ConnectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Every request body in the class is serialized here with the shared default settings.
        /// </summary>
        private static string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value, JsonSettings.DefaultSerializationSettings);
        }

        #region Sign-in and account

        /// <summary>
        /// Fetches the profile with the given token and, on success, stores the credentials, opens
        /// the user's database if needed and upserts the profile. Returns false for a blank token,
        /// a missing profile or private key, a failed profile upsert or any exception.
        /// </summary>
        public async Task<bool> VerifyTokenAsync(string token, CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "VerifyTokenAsync");
            if (string.IsNullOrWhiteSpace(token))
            {
                return false;
            }

            try
            {
                Settings.TokenBeingValidated = token;
                var root = await _netService.GetServerObject<ProfileDataRootobject>(ChatConstants.ProfileUrl, token, ctqContext: ctqContext);
                var data = root == null ? null : root.profile;
                if (data == null || string.IsNullOrEmpty(data.private_key))
                {
                    Settings.TokenBeingValidated = null;
                    return false;
                }

                // Settings are updated before the database is opened.
                Settings.Update(token, data.email, data.id, data.private_key);
                // A database that is already valid for this user id is reused; otherwise one is
                // created with the profile's private key.
                if (!_dataService.ValidDatabaseOpen(data.id))
                {
                    _dataService.CreateOpenDb(data.id, data.private_key, ctqContext);
                }

                var profile = _dataService.UpdateProfile(data, ctqContext);
                if (profile == null)
                {
                    return false;
                }

                // Organization policy is applied before the user is stored as logged in and
                // LogoutInProgress is cleared.
                _policyService.EnforceOrganizationSettings(profile);
                Settings.LoggedUser = profile;
                Settings.LogoutInProgress = false;
                return true;
            }
            catch (Exception ex)
            {
                Mvx.TaggedError(Tag, "VerifyTokenAsync failed: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Finishes sign-in for a user VerifyTokenAsync has already stored. It does nothing without
        /// a token and a positive user id.
        /// </summary>
        public async Task CompleteLoginAsync(bool firstLoad, int groupBeingLoadedFromPush = 0, CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "CompleteLoginAsync");
            if (string.IsNullOrEmpty(Settings.Token) || Settings.Me <= 0)
            {
                return;
            }

            SenderService.Load();
            _downloadService.Load();

            // Only on first load: a client registration that reports a wipe ends the login here,
            // and push registration is started without awaiting it.
            if (firstLoad)
            {
                if (!await RegisterClientAsync(ctqContext))
                {
                    return;
                }
                RegisterPushDeviceAsync().NoWarning();
            }

            // A group opened from a push is queued before the full group listing starts.
            if (groupBeingLoadedFromPush > 0)
            {
                await DownloadGroupMessages(groupBeingLoadedFromPush, true, ctqContext);
            }

            // Captured before the first page request, so the stored download time is not later
            // than any page fetched below.
            var startTime = DateTime.UtcNow.ToUnixTime();
            var groupsWithGaps = new List<int>();
            for (int page = 1; ; page++)
            {
                var url = "{0}?page={1}&per_page={2}".FormatEx(ChatConstants.GroupUrl, page, ChatConstants.DownloadedGroupsPerPage);
                var list = await _netService.GetServerObject<RootobjectGroupList>(url, ctqContext: ctqContext);
                // A failed page ends the method: no download time is stored,
                // AppInitialLoadFinished is not published and the address book sync does not
                // start.
                if (list == null || list.groups == null)
                {
                    Mvx.TaggedTrace(Tag, "CompleteLoginAsync: groups page {0} failed", page);
                    return;
                }

                groupsWithGaps.AddRange(_dataService.UpsertGroups(list.groups, ctqContext).Where(r => r.HaveGap).Select(r => r.GroupId));
                if (list.meta == null || page >= list.meta.total_pages)
                {
                    break;
                }
            }

            // With no gaps, the start time is saved as the last download time directly. Otherwise
            // the download service gets the time and the gap count, for example 3, and queues each
            // of those groups.
            if (groupsWithGaps.Count == 0)
            {
                Settings.LastDownloadTime = startTime;
            }
            else
            {
                _downloadService.StoreLastDownloadTime(startTime, groupsWithGaps.Count);
                foreach (var id in groupsWithGaps)
                    _downloadService.Enqueue(id);
            }

            _messenger.Publish(new AppInitialLoadFinished(this));

            if (firstLoad)
            {
                // Not forced, so the one-day throttle in SyncLocalAddressBookAsync applies.
                SyncLocalAddressBookAsync(false, ctqContext).NoWarning();
            }
        }

        /// <summary>
        /// Registers this device with the server. Returns true in every case except a server reply
        /// marking the client as wiped, so a failed request does not block login.
        /// </summary>
        private async Task<bool> RegisterClientAsync(CTQContext ctqContext)
        {
            var client = new ClientDataRoot
            {
                client = new ClientData
                {
                    identifier = Settings.DeviceId,
                    device_name = _deviceService.GetDeviceName(),
                    os = _deviceService.GetPlatform().ToString(),
                    os_version = _deviceService.GetDeviceOsVersion(),
                    application_version = _deviceService.GetAppVersion().ToString()
                }
            };
            var result = await _netService.PostServerStringGetObjectAsync<ClientDataUpdatedRootobject>(ChatConstants.ClientsUrl, ToJson(client), ctqContext: ctqContext);
            if (result == null || result.client == null || !result.client.wiped)
            {
                return true;
            }

            // Tells the server the wipe was received, then runs the unrecoverable logout with the
            // Wipe reason.
            await _netService.PostServerStringGetIfSucceedAsync(ChatConstants.ClientWipedUrl.FormatEx(Settings.DeviceId));
            Settings.HandleUnrecoverableOperation(LogoutReason.Wipe, LocalizedResources.URE_Header_Wipe, LocalizedResources.URE_Error_Wipe.FormatEx(AppConstants.CompanyNickname));
            return false;
        }

        /// <summary>
        /// Does nothing until both a push token and a session token exist.
        /// OnPushNotificationRegistration and CompleteLoginAsync each call it, so whichever comes
        /// second completes the registration.
        /// </summary>
        private async Task RegisterPushDeviceAsync()
        {
            if (!StringHelper.HasValue(Settings.PushToken) || string.IsNullOrEmpty(Settings.Token))
            {
                return;
            }

            var device = new DeviceUpdateRoot
            {
                device = new DeviceUpdate
                {
                    device_type = _deviceService.GetPlatform().ToString(),
                    token = Settings.PushToken,
                    high_priority_token = Settings.HighPriorityPushToken
                }
            };
            var result = await _netService.PostServerStringGetObjectAsync<DeviceUpdateResponseRoot>(ChatConstants.DevicesUrl, ToJson(device));
            // A failed request keeps the previous device id.
            if (result != null)
            {
                _pushDeviceId = result.id;
            }
        }

        /// <summary>
        /// Runs on a thread pool thread. The tokens are stored even before sign-in, so a later
        /// first load can register the device.
        /// </summary>
        private void OnPushNotificationRegistration(PushNotificationRegistrationMessage msg)
        {
            if (!msg.Registered)
            {
                return;
            }

            Settings.PushToken = msg.PushToken;
            Settings.HighPriorityPushToken = msg.HighPriorityPushToken;
            RegisterPushDeviceAsync().NoWarning();
        }

        /// <summary>
        /// Unregisters the push device, stops the queues, closes the database, clears cached state
        /// and settings, and finally publishes the NotAuthenticated state with the reason.
        /// </summary>
        public async Task LogOutAsync(LogoutReason reason = LogoutReason.None, string reasonMsg = "")
        {
            Mvx.TaggedTrace(Tag, "LogOutAsync({0}) '{1}'", reason, reasonMsg);
            // Stays set until the next session is verified, so running contact upserts stop.
            Settings.LogoutInProgress = true;
            // Unregistering is skipped for the Wipe and BadToken reasons and when no device was
            // registered.
            if (_pushDeviceId > 0 && reason != LogoutReason.Wipe && reason != LogoutReason.BadToken)
            {
                await _netService.DeleteServerAsync(ChatConstants.DeviceUnregisterUrl.FormatEx(_pushDeviceId));
            }
            // Reset whether or not the unregister ran.
            _pushDeviceId = 0;

            SenderService.Unload();
            _downloadService.Unload();
            Mvx.Resolve<IRexService>().Unload();
            _dataService.CloseDb(reason);
            StoreService.ClearAll();
            Mvx.Resolve<IPasscodeProvider>().Reset();
            Settings.Cleanup();

            _messenger.Publish(new AuthenticationStateChangedMessage(this, AuthenticationState.NotAuthenticated, false, reason));
        }

        public Task<AuthResponse> LoginUserAsync(AuthRequest requestData)
        {
            return _netService.PostServerStringGetObjectAsync<AuthResponse>(ChatConstants.AuthUrl, ToJson(requestData));
        }

        public Task<RegisterUserResponse> RegisterUserAsync(RegisterUserRequest requestData)
        {
            return _netService.PostServerStringGetObjectAsync<RegisterUserResponse>(ChatConstants.AuthSignupUrl, ToJson(requestData));
        }

        public Task<Dictionary<string, string>> GetSecurityQuestionsAsync()
        {
            // Sent without the session token.
            return _netService.GetServerObject<Dictionary<string, string>>(ChatConstants.AuthSecurityQuestionsUrl, useToken: false);
        }

        public Task<ForgotPasswordResponse> GetForgotPasswordDetails(string email)
        {
            var request = new ForgotPasswordRequest { application = ApplicationName, identifer = email };
            return _netService.PostServerStringGetObjectAsync<ForgotPasswordResponse>(ChatConstants.AuthForgotUrl, ToJson(request));
        }

        public Task<ResetPasswordResponse> ResetPassword(string email, string security_key, string answer)
        {
            var request = new ResetPasswordRequest
            {
                application = ApplicationName,
                identifer = email,
                security_question = new SecurityAnswer { key = security_key, answer = answer }
            };
            return _netService.PostServerStringGetObjectAsync<ResetPasswordResponse>(ChatConstants.AuthResetUrl, ToJson(request));
        }

        /// <summary>
        /// The application name the login screen sends with its AuthRequest.
        /// </summary>
        private const string ApplicationName = "HipaaChat";

        public Task<List<Connection>> GetAuth0ADList()
        {
            return _deviceService.GetAuth0ADList();
        }

        public Task<Auth0User> LoginWithAuth0(string login, string password, string connection)
        {
            return _deviceService.LoginWithAuth0(login, password, connection);
        }

        public Task<Auth0UserDetails> GetAuth0DetailsAsync(string auth0Token)
        {
            return _netService.GetServerObject<Auth0UserDetails>(ChatConstants.AuthUserDetailsUrl.FormatEx(Uri.EscapeDataString(auth0Token)), useToken: false);
        }

        public async Task<SSORequestData> GetSSOLinkAsync(string keyPhrase)
        {
            // A null key phrase is sent as empty. Returns null when the request fails or SSO is
            // not enabled.
            var info = await _netService.GetServerObject<SSOInfo>(ChatConstants.SSOInfoUrl.FormatEx(Uri.EscapeDataString(keyPhrase ?? string.Empty)), useToken: false);
            if (info == null || !info.enabledSSO)
            {
                return null;
            }

            // start is the member URL built from the SSO id, and end is the return URL the server
            // supplied.
            return new SSORequestData { start = ChatConstants.SSOMemberUrl.FormatEx(info.id), end = info.idpDiscoReturnURL, id = info.id };
        }

        public Task<QuickRegistrationResponse> GetQuickRegistrationTokenAsync(string orgId, string contactId, string time, string key)
        {
            // All four values are escaped. The response is requested even for error content.
            var url = ChatConstants.QuickRegistrationUrl.FormatEx(Uri.EscapeDataString(orgId), Uri.EscapeDataString(contactId),
                Uri.EscapeDataString(time), Uri.EscapeDataString(key));
            return _netService.GetServerObject<QuickRegistrationResponse>(url, useToken: false, returnErrorContent: true);
        }

        #endregion

        #region Profile and presence

        public async Task<ProfileData> GetProfileAsync()
        {
            var root = await _netService.GetServerObject<ProfileDataRootobject>(ChatConstants.ProfileUrl);
            return root == null ? null : root.profile;
        }

        public async Task<ProfileData> UpdateProfileAsync(Profile profile)
        {
            var upload = new ProfileDataUploadRootobject { profile = profile.ConvertToUpload() };
            var root = await _netService.PutServerStringGetObjectAsync<ProfileDataRootobject>(ChatConstants.ProfileUrl, ToJson(upload));
            return root == null ? null : root.profile;
        }

        public Task<QuickRegistrationProfileResponse> UpdateProfileAsync(RegistrationProfile profile)
        {
            var upload = new QuickRegisterProfileDataUploadRootobject { profile = profile.ConvertToUpload() };
            return _netService.PutServerStringGetObjectAsync<QuickRegistrationProfileResponse>(ChatConstants.ProfileUrl, ToJson(upload));
        }

        public async Task<PresenceSettings> GetPresenceAsync()
        {
            var root = await _netService.GetServerObject<PresenceObject>(ChatConstants.PresenceUrl);
            if (root == null || root.presence == null)
            {
                return null;
            }

            // Missing escalation ids become 0, which UpdatePresenceAsync turns back into null, so
            // null maps to 0 and back to null.
            var p = root.presence;
            return new PresenceSettings
            {
                StartDate = p.from_date,
                EndDate = p.to_date,
                Daily = p.daily,
                AwayMessage = p.message,
                EscalationContactId = p.escalation_user_id ?? 0,
                EscalationGroupId = p.escalation_group_id ?? 0
            };
        }

        public async Task<PresenceData> UpdatePresenceAsync(PresenceSettings presence)
        {
            var upload = new PresenceObject
            {
                presence = new PresenceData
                {
                    from_date = presence.StartDate,
                    to_date = presence.EndDate,
                    daily = presence.Daily,
                    message = presence.AwayMessage,
                    escalation_user_id = presence.EscalationContactId > 0 ? presence.EscalationContactId : (int?)null,
                    escalation_group_id = presence.EscalationGroupId > 0 ? presence.EscalationGroupId : (int?)null
                }
            };
            var root = await _netService.PutServerStringGetObjectAsync<PresenceObject>(ChatConstants.PresenceUrl, ToJson(upload));
            return root == null ? null : root.presence;
        }

        #endregion

        #region Calls from outside the app

        public void PlayRingtoneForCallFromExternalSource(bool stopRinging = false)
        {
            // true stops ringing; false plays the incoming ring.
            Mvx.Resolve<ISoundService>().SetRinging(stopRinging ? RingingAction.StopRinging : RingingAction.PlayIncomingRing, false);
        }

        /// <summary>
        /// Marks the call as pre-accepted and records its group as pending activation. The session
        /// is only logged.
        /// </summary>
        public void AcceptIncomingCallRequestFromExternalSource(string encoded_sesssion, int groupId)
        {
            Mvx.TaggedTrace(Tag, "AcceptIncomingCall group {0}, session {1}", groupId, encoded_sesssion);
            Mvx.Resolve<ICallService>().CallPreAccepted = true;
            Mvx.Resolve<IActivationService>().PendingCallToActivate = groupId;
        }

        public void DeclineIncomingCallRequestFromExternalSource(string encoded_sesssion, int groupId, string messageId, string pushType)
        {
            Mvx.TaggedTrace(Tag, "DeclineIncomingCall group {0}, message {1}, push {2}", groupId, messageId, pushType);
            var activation = Mvx.Resolve<IActivationService>();
            // Clears the pending activation only when it belongs to this group, so a different
            // pending call is kept.
            if (activation.PendingCallToActivate == groupId)
            {
                activation.PendingCallToActivate = null;
            }
            // The session is decrypted with the group's key, or passed unchanged when the group is
            // unknown, and the end-call request is not awaited.
            Mvx.Resolve<ICallService>().RequestEndCall(DecryptStringFromGroupID(encoded_sesssion, groupId), messageId).NoWarning();
        }

        #endregion

        #region Directory and logs

        public Task<DirectoryContactListRootobject> LoadDirectoryContactListAsync(long groupId, string searchString, int page)
        {
            var url = ChatConstants.DirectoryContactListUrl.FormatEx(page, ChatConstants.DownloadedDirectoryEntriesPerPage);
            return _netService.GetServerObject<DirectoryContactListRootobject>(AddDirectoryFilter(url, groupId, searchString));
        }

        public Task<DirectoryGroupRootobject> LoadDirectoryGroupsAsync(long groupId, string searchString, int page)
        {
            var url = ChatConstants.DirectoryGroupListUrl.FormatEx(page, ChatConstants.DownloadedDirectoryEntriesPerPage);
            return _netService.GetServerObject<DirectoryGroupRootobject>(AddDirectoryFilter(url, groupId, searchString));
        }

        public Task<DirectoryContact> LoadDirectoryContactAsync(long contactId)
        {
            return _netService.GetServerObject<DirectoryContact>(ChatConstants.DirectoryContactUrl.FormatEx(contactId));
        }

        /// <summary>
        /// Appends with "&amp;" because the base URLs already carry page parameters. For example,
        /// groupId 7 and search "a b" add "&amp;group_id=7&amp;q=a%20b". A groupId of 0 or below
        /// and an empty search add nothing.
        /// </summary>
        private static string AddDirectoryFilter(string url, long groupId, string searchString)
        {
            if (groupId > 0)
            {
                url += "&group_id=" + groupId;
            }
            if (StringHelper.HasValue(searchString))
            {
                url += "&q=" + Uri.EscapeDataString(searchString);
            }
            return url;
        }

        public Task<LogResponseRootobject> UploadLog(UploadLogReason uploadLogReason)
        {
            // The log body has two entries: the reason line and the last crash data.
            var log = new LogRootobject { logs = new[] { "reason: " + uploadLogReason, GetLog() } };
            // No log URL among the ChatConstants; "logs" on the API server is taken from the model's name.
            return _netService.PostServerStringGetObjectAsync<LogResponseRootobject>("https://{0}/logs".FormatEx(Settings.ServerAddress), ToJson(log));
        }

        /// <summary>
        /// Returns the data service's last crash data, which UploadLog sends as the log.
        /// </summary>
        public string GetLog()
        {
            return _dataService.GetLastCrashData();
        }

        #endregion
    }
}
