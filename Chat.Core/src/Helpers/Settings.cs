/*
 * Holds process-wide static state for the chat core and passes most settings through to the
 * ISettingsService in Instance, which must be assigned before any of those members is read.
 * Persisted setters call Instance.Save unless _doingBatchUpdate is set, so Update and
 * EnforceClosedNetwork can change several values and save once. Services are resolved from the Mvx
 * container on first use and cached in static fields, and the RSA and SHA-256 providers are built
 * on first use and dropped whenever LoggedUser is assigned. The crypto wrappers log failures and
 * return a fallback value instead of throwing. LaunchCoreSetup lets only the first caller run
 * startup loading and authentication, while every caller waits until that run has finished.
 */
#region

using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Services;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;

#endregion

namespace Chat.Core.Helpers
{
    public static class Settings
    {
        public const string CoreVersion = "5.0.21";
        public const int MessagesDelay = 500;
        /// <summary>
        /// Backing service for nearly every property here. It is not resolved on demand, so it has
        /// to be assigned before any forwarding member is used, or those members throw
        /// NullReferenceException.
        /// </summary>
        public static ISettingsService Instance;

        private static IMvxMessenger _messenger;

        private static IDataService _dataService;
        private static IAuthenticationService _authenticationService;
        /// <summary>
        /// Set while HandleUnrecoverableOperation shows its dialog and logs out, so calls that
        /// arrive in the meantime only log. It is cleared at the end of that path and by
        /// CleanUpOnInit.
        /// </summary>
        private static bool _alreadyHasUnrecoverableOperationInProgress;
        /// <summary>
        /// Typed as object because the concrete provider comes from IDeviceService.
        /// RsaCryptoServiceProvider creates it on first use, and the LoggedUser setter disposes it
        /// and sets it to null.
        /// </summary>
        private static object _rsaCryptoServiceProvider;
        private static object _sha256CryptoServiceProvider;
        private static IDeviceService _deviceService;
        /// <summary>
        /// While true, setters that normally call Instance.Save skip it. Update and
        /// EnforceClosedNetwork set it inside try, clear it in finally, and save once themselves.
        /// </summary>
        private static bool _doingBatchUpdate;

        /// <summary>
        /// When true, DeviceId reads as null. Only HideDeviceId and RestoreDeviceId change it.
        /// </summary>
        private static bool _hidingDeviceId;
        private static bool _logoutInProgress;
        private static Group _lastActiveGroup;
        /// <summary>
        /// Stays 0 until the first LaunchCoreSetup caller swaps it to 1 with
        /// Interlocked.CompareExchange. Nothing resets it, so the setup body runs at most once per
        /// process.
        /// </summary>
        private static int _setupRunning;
        /// <summary>
        /// Starts unsignaled and is set once setup ends, whether it succeeded or failed. Because it
        /// is a ManualResetEvent it stays signaled, so later WaitOne calls return at once.
        /// </summary>
        private static readonly ManualResetEvent _backgroundSetupReady = new ManualResetEvent(false);

        public static UserSettings UserSettings
        {
            get { return Instance.UserSettings; }
        }

        public static string ServerAddress
        {
            get { return Instance.ServerAddress; }
        }

        public static string AgoraAppId
        {
            get { return Instance.AgoraAppId; }
        }

        public static string AgoraAppCert
        {
            get { return Instance.AgoraAppCert; }
        }

        public static bool Connected
        {
            get { return Instance.Connected; }
        }

        public static bool ChatConnected
        {
            get { return Instance.ChatConnected; }
        }

        public static bool ShowHiddenOptions { get; set; }

        public static QuickRegistrationAttempt QuickRegistration { get; set; }

        public static bool AppIsActive { get; set; }

        public static bool AppIsStartedInBackground { get; set; }

        public static bool AppIsInitialized { get; set; }

        public static bool AppStartedInBackground { get; set; }

        public static bool LogoutInProgress
        {
            get { return _logoutInProgress; }
            set
            {
                if (value == _logoutInProgress)
                {
                    return;
                }
                _logoutInProgress = value;
            }
        }

        /// <summary>
        /// Saves only when the value actually changes, and it ignores _doingBatchUpdate, so it also
        /// saves during a batch.
        /// </summary>
        public static bool ShowCallNetStat
        {
            get { return Instance.AppSettings.ShowCallNetStat; }
            set
            {
                if (Instance.AppSettings.ShowCallNetStat != value)
                {
                    Instance.AppSettings.ShowCallNetStat = value;
                    Instance.Save();
                }
            }
        }

        /// <summary>
        /// Unlike ShowCallNetStat, this writes and saves even when the value is unchanged, unless a
        /// batch update is running.
        /// </summary>
        public static bool OrganizationNetStateHasChanged
        {
            get { return Instance.UserSettings.OrganizationNetStateHasChanged; }
            set
            {
                Instance.UserSettings.OrganizationNetStateHasChanged = value;
                if (!_doingBatchUpdate)
                {
                    Instance.Save();
                }
            }
        }

        public static bool SytaliaExtendedLogsActive
        {
            get { return Instance.AppSettings.SytaliaExtendedLogsActive; }
            set
            {
                Instance.AppSettings.SytaliaExtendedLogsActive = value;
                if (!_doingBatchUpdate)
                {
                    Instance.Save();
                }
            }
        }

        public static LoginScreenType LoginType
        {
            get { return Instance.LoginType; }
            set
            {
                Instance.LoginType = value;

                // Choosing EBLogin clears the stored SSO context and request, so no SSO state from
                // an earlier login stays in the settings.
                if (value == LoginScreenType.EBLogin)
                {
                    Instance.SSOLoginContext = null;
                    Instance.SSORequest = null;
                }


                if (!_doingBatchUpdate)
                {
                    Instance.Save();
                }
            }
        }

        public static object MainViewStrongReference { get; set; }

        /// <summary>
        /// Connecting, Busy and ServiceMessage only pass through to Instance and never save.
        /// </summary>
        public static bool Connecting
        {
            get { return Instance.Connecting; }
            set { Instance.Connecting = value; }
        }

        public static bool Busy
        {
            get { return Instance.Busy; }
            set { Instance.Busy = value; }
        }

        public static string ServiceMessage
        {
            get { return Instance.ServiceMessage; }
            set { Instance.ServiceMessage = value; }
        }

        public static int Me
        {
            get { return Instance.UserSettings.Id; }
            // Writes the id both to the user settings and to the app-wide CurrentUserId, but does
            // not save. Update saves after calling it.
            set
            {
                Instance.UserSettings.Id = value;
                Instance.AppSettings.CurrentUserId = value;
            }
        }

        public static string Token
        {
            get { return Instance.UserSettings.Token; }
            set
            {
                Instance.UserSettings.Token = value;
                if (!_doingBatchUpdate)
                {
                    Instance.Save();
                }
            }
        }

        public static string DeviceId
        {
            get { return _hidingDeviceId ? null : Instance.AppSettings.DeviceId; }
        }

        public static string EnvironmentId
        {
            get { return Instance.AppSettings.EnvironmentId; }
        }

        public static void HideDeviceId()
        {
            _hidingDeviceId = true;
        }

        public static void RestoreDeviceId()
        {
            _hidingDeviceId = false;
        }

        public static string PushToken { get; set; }

        public static string HighPriorityPushToken { get; set; }

        public static bool ShowPhoneContactsAllowed
        {
            // Reads true whenever the logged-in profile has closed network enabled, whatever the
            // stored flag holds. The setter writes only the stored flag, and the getter needs
            // LoggedUser to be non-null.
            get { return LoggedUser.ClosedNetworkEnabled || Instance.UserSettings._showPhoneContactsAllowed; }
            set
            {
                Instance.UserSettings._showPhoneContactsAllowed = value;
                if (!_doingBatchUpdate)
                {
                    Instance.Save();
                }
            }
        }

        public static string PrivateKey
        {
            get { return Instance.UserSettings.PrivateKey; }
            set
            {
                Instance.UserSettings.PrivateKey = value;
                if (!_doingBatchUpdate)
                {
                    Instance.Save();
                }
            }
        }

        public static double LastDownloadTime
        {
            get { return Instance.UserSettings.LastDownloadTime; }
            set
            {
                Instance.UserSettings.LastDownloadTime = value;
                if (!_doingBatchUpdate)
                {
                    Instance.Save();
                }
            }
        }

        public static int? CurrentThreadGroupId { get; set; }

        public static Group LastActiveGroup
        {
            get { return _lastActiveGroup; }
            set
            {
                // The previous group is stopped only when the value really changes. Assigning the
                // same instance again does nothing, and assigning null stops the current group and
                // clears it.
                if (_lastActiveGroup != value)
                {
                    if (_lastActiveGroup != null)
                    {
                        _lastActiveGroup.StopGroup();
                    }
                    _lastActiveGroup = value;
                }
            }
        }

        public static LastThread LastKnownThread { get; set; }

        public static DateTime LastUpdateWarning
        {
            get { return Instance.UserSettings.LastUpdateWarning; }
            set
            {
                // Saves only on change and ignores the batch flag, the same pattern as
                // LastAddressbookSync below.
                if (Instance.UserSettings.LastUpdateWarning != value)
                {
                    Instance.UserSettings.LastUpdateWarning = value;
                    Instance.Save();
                }
            }
        }

        public static DateTime LastAddressbookSync
        {
            get { return Instance.UserSettings.LastAddressbookSync; }
            set
            {
                if (Instance.UserSettings.LastAddressbookSync != value)
                {
                    Instance.UserSettings.LastAddressbookSync = value;
                    Instance.Save();
                }
            }
        }

        public static Profile LoggedUser
        {
            get { return Instance.LoggedUser; }
            set
            {
                Instance.LoggedUser = value;
                IdentifyUser();

                // The cached providers were built for the previous user's key. They are disposed
                // and cleared here, and the next access rebuilds them from the current MyKey.
                if (_rsaCryptoServiceProvider != null)
                {
                    ((IDisposable) _rsaCryptoServiceProvider).Dispose();
                }
                _rsaCryptoServiceProvider = null;

                if (_sha256CryptoServiceProvider != null)
                {
                    ((IDisposable) _sha256CryptoServiceProvider).Dispose();
                }
                _sha256CryptoServiceProvider = null;
            }
        }

        /// <summary>
        /// Returns the same stored value as PrivateKey, without a setter. It is the key passed in
        /// when the RSA provider is built.
        /// </summary>
        public static string MyKey
        {
            get { return Instance.UserSettings.PrivateKey; }
        }

        public static bool IsAdministrator
        {
            get { return Instance.UserSettings.IsAdministrator; }
        }

        public static IDeviceService DeviceService
        {
            // Resolved from the Mvx container on first access and then cached.
            // HandleUnrecoverableOperation checks it for null, but a failed resolve would throw
            // here instead.
            get { return _deviceService ?? (_deviceService = Mvx.Resolve<IDeviceService>()); }
        }

        public static object RsaCryptoServiceProvider
        {
            // Built on first use from MyKey through DeviceService and reused for every RSA call,
            // until LoggedUser is next assigned.
            get { return _rsaCryptoServiceProvider ?? (_rsaCryptoServiceProvider = DeviceService.InitializeRsaCryptoServiceProvider(MyKey)); }
        }

        public static object Sha256CryptoServiceProvider
        {
            get { return _sha256CryptoServiceProvider ?? (_sha256CryptoServiceProvider = DeviceService.InitializeSha256CryptoServiceProvider()); }
        }

        public static bool UnrecoverableOperationInProgress
        {
            get { return _alreadyHasUnrecoverableOperationInProgress; }
        }

        /// <summary>
        /// Update sets it to the new token and Cleanup clears it. Nothing else in this class reads
        /// it.
        /// </summary>
        public static string TokenBeingValidated { get; set; }

        public static IMvxMessenger Messenger
        {
            get { return _messenger ?? (_messenger = Mvx.Resolve<IMvxMessenger>()); }
        }

        private static IDataService DataService
        {
            get { return _dataService ?? (_dataService = Mvx.Resolve<IDataService>()); }
        }

        private static IAuthenticationService AuthenticationService
        {
            get { return _authenticationService ?? (_authenticationService = Mvx.Resolve<IAuthenticationService>()); }
        }

        /// <summary>
        /// Sets all credentials for a user under the batch flag, so the Token and PrivateKey
        /// setters skip their own saves and a single Save covers them all.
        /// </summary>
        public static void Update(string token, string email, int id, string privateKey)
        {
            try
            {
                _doingBatchUpdate = true;
                Instance.AppSettings.CurrentUserId = id;
                // CurrentUserId is assigned before Instance.Load(true), so the load runs with the
                // new id already in AppSettings.
                Instance.Load(true);
                Me = id;
                UserSettings.EMail = email;
                Token = token;
                TokenBeingValidated = token;
                PrivateKey = privateKey;
                // This one save persists every value written above. IdentifyUser runs after it.
                Instance.Save();
                IdentifyUser();
            }
            finally
            {
                // Cleared in finally, so an exception from Load or Save cannot leave later setters
                // skipping their saves.
                _doingBatchUpdate = false;
            }
        }

        /// <summary>
        /// Resets the address-book sync date to DateTime.MinValue, drops the per-organization sync
        /// dates and clears OrganizationNetStateHasChanged, then saves once.
        /// </summary>
        public static void EnforceClosedNetwork()
        {
            try
            {
                _doingBatchUpdate = true;
                // Written on UserSettings directly rather than through LastAddressbookSync, whose
                // setter would save at once regardless of the batch flag.
                UserSettings.LastAddressbookSync = DateTime.MinValue;
                UserSettings.OrganizationsSyncContactsDates = null;
                OrganizationNetStateHasChanged = false;
                Instance.Save();
            }
            finally
            {
                _doingBatchUpdate = false;
            }
        }

        private static void IdentifyUser()
        {
        }

        public static async Task<string> GenerateNewDeviceId()
        {
            return await Instance.GenerateNewDeviceIdAsync();
        }

        /// <summary>
        /// Besides clearing the settings service's state, it clears TokenBeingValidated, which
        /// exists only in this class.
        /// </summary>
        public static void Cleanup()
        {
            Instance.Cleanup();
            TokenBeingValidated = null;
        }

        /// <summary>
        /// On any failure this logs and returns the input unchanged, so the result alone does not
        /// show whether decryption took place.
        /// </summary>
        public static string RsaDecrypt(string crypt)
        {
            try
            {
                return DeviceService.RsaDecrypt(RsaCryptoServiceProvider, crypt);
            }
            catch (Exception ex)
            {
                Mvx.Error("++ RsaDecrypt for string failed: {0}", ex.Message);
                return crypt;
            }
        }

        /// <summary>
        /// On failure it returns a fixed one-byte array instead of throwing, so callers always
        /// receive a non-null array.
        /// </summary>
        public static byte[] RsaEncrypt(byte[] buffer)
        {
            try
            {
                return DeviceService.RsaEncrypt(RsaCryptoServiceProvider, buffer);
            }
            catch (Exception ex)
            {
                Mvx.Error("++ RsaEncrypt failed: {0}", ex.Message);
                return new byte[] {0x44};
            }
        }

        /// <summary>
        /// Falls back to the original buffer on failure, in the same way as the string overload.
        /// </summary>
        public static byte[] RsaDecrypt(byte[] buffer)
        {
            try
            {
                return DeviceService.RsaDecrypt(RsaCryptoServiceProvider, buffer);
            }
            catch (Exception ex)
            {
                Mvx.Error("++ RsaDecrypt for byte[] failed: {0}", ex.Message);
                return buffer;
            }
        }

        /// <summary>
        /// Uses the cached SHA-256 provider and returns string.Empty if hashing throws.
        /// </summary>
        public static string Sha256Encrypt(string message)
        {
            try
            {
                return DeviceService.Sha256Encrypt(Sha256CryptoServiceProvider, message);
            }
            catch (Exception ex)
            {
                Mvx.Error("++ Sha256Encrypt failed: {0}", ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns string.Empty on failure rather than the input. This differs from the decrypt
        /// wrappers, which hand back what they were given.
        /// </summary>
        public static string AesEncryptAsString(string buffer, string key)
        {
            try
            {
                return DeviceService.AesEncryptAsString(buffer, key);
            }
            catch (Exception ex)
            {
                Mvx.Error("++ AesEncryptAsString failed: {0}", ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Extension method on byte[]. It falls back to the same fixed one-byte array as
        /// RsaEncrypt.
        /// </summary>
        public static byte[] AesEncryptAsByteArray(this byte[] buffer, string key)
        {
            try
            {
                return DeviceService.AesEncryptAsByteArray(buffer, key);
            }
            catch (Exception ex)
            {
                Mvx.Error("++ AesEncryptAsByteArray failed: {0}", ex.Message);
                return new byte[] {0x44};
            }
        }

        /// <summary>
        /// Extension method on string. On failure it returns the cipher text unchanged.
        /// </summary>
        public static string AesDecryptAsString(this string cipherText, string key)
        {
            try
            {
                return DeviceService.AesDecryptAsString(cipherText, key);
            }
            catch (Exception ex)
            {
                Mvx.Error("++ AesDecryptAsString failed: {0}", ex.Message);
                return cipherText;
            }
        }

        /// <summary>
        /// Extension method on byte[]. On failure it returns the input buffer unchanged.
        /// </summary>
        public static byte[] AesDecryptAsByteArray(this byte[] buffer, string key)
        {
            try
            {
                return DeviceService.AesDecryptAsByteArray(buffer, key);
            }
            catch (Exception ex)
            {
                Mvx.Error("++ AesDecryptAsByteArray failed: {0}", ex.Message);
                return buffer;
            }
        }

        /// <summary>
        /// Copies an embedded resource to imageDestination only when that file does not exist yet,
        /// so an existing file is never overwritten. If the resource is missing, it returns without
        /// doing anything.
        /// </summary>
        public static void CopyFromBundleToStorage(string assetsSource, string imageDestination)
        {
            IMvxFileStore fileService = Mvx.Resolve<IMvxFileStore>();
            // The notification folder is ensured before the existence check, so it is created even
            // when no copy happens.
            fileService.EnsureFolderExists("notification");
            if (fileService.Exists(imageDestination))
            {
                return;
            }

            // Resources are looked up in the assembly that contains ChatService, so assetsSource
            // must be a manifest resource name from that assembly.
            Assembly assembly = typeof (ChatService).GetTypeInfo().Assembly;
            Stream srcStream = assembly.GetManifestResourceStream(assetsSource);

            if (srcStream != null)
            {
                fileService.EnsureFolderExists("image");
                fileService.EnsureFolderExists("audio");
                fileService.EnsureFolderExists("video_clip");

                // Copies in 4096-byte chunks. Read returns 0 at the end of the stream, which ends
                // the loop, and a partial last chunk is written with bytesRead, not with the
                // buffer length.
                Mvx.Resolve<IMvxFileStore>().WriteFile(imageDestination, fileStream =>
                {
                    const int bufferSize = 4096;
                    var buffer = new byte[bufferSize];
                    int bytesRead;

                    while ((bytesRead = srcStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fileStream.Write(buffer, 0, bytesRead);
                    }
                });
            }
        }

        /// <summary>
        /// Clears the unrecoverable-operation flag and the remembered thread and group, so a fresh
        /// start does not inherit them.
        /// </summary>
        public static void CleanUpOnInit()
        {
            _alreadyHasUnrecoverableOperationInProgress = false;

            CurrentThreadGroupId = null;
            LastKnownThread = null;
        }

        /// <summary>
        /// Fire-and-forget: callers cannot await it. CallerMemberName and CallerFilePath fill in
        /// the calling member and source path used in the log line.
        /// </summary>
        public static async void HandleUnrecoverableOperation(LogoutReason reason, string title, string userMessage, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
        {
            Mvx.TaggedError("[SS]", "HandleUnrecoverableOperation for {0}.{1}: '{2} {3}', in progress {4}", sourceFilePath, callerName, userMessage, title, _alreadyHasUnrecoverableOperationInProgress);

            if (DeviceService != null)
            {
                // The stack trace and error report are best effort. Any exception here is
                // swallowed, so the dialog and logout below still run.
                try
                {
                    var stackTrace = DeviceService.GetStackTrace();
                    if (stackTrace != null)
                    {
                        // force this to go to the log to give us the most info available. '\n' characters are treated correctly.
                        Mvx.TaggedError("[SS]", "Stack of unrecoverable Opearation is: \n {0} ", stackTrace);
                    }

                    // An extra error report is sent for the Unknown and NoThreads reasons.
                    if (reason == LogoutReason.Unknown || reason == LogoutReason.NoThreads)
                    {
                        // eliminate the situation of "caller didn't pass reason argument"
                        DeviceService.ReportError(new HandledException("HandleUnrecoverableOperation"), UploadLogReason.UnrecoverableError, new[] { "ignore" });
                    }
                }
                catch (Exception)
                {
                    // Don't die here, this is just extra support...
                }
            }

            // Only a call made while no other is in progress shows the dialog and logs out. Calls
            // during that window stop after the logging above.
            if (!_alreadyHasUnrecoverableOperationInProgress)
            {
                _alreadyHasUnrecoverableOperationInProgress = true;

                // The dialog is awaited first, so logout starts only after the user has dismissed
                // the message.
                await Mvx.Resolve<IDialogService>().Show(userMessage, title);

                try
                {
                    // A failed logout is logged and does not prevent the Wipe check or the flag
                    // reset.
                    await Mvx.Resolve<IChatService>().LogOutAsync(reason, "");
                }
                catch (Exception ex)
                {
                    Mvx.TaggedError("[SS]", "HandleUnrecoverableError failed step 2 with '{0}", ex);
                }

                // For Wipe, the app is terminated with the same user message after logout.
                if (reason == LogoutReason.Wipe)
                {
                    Mvx.Resolve<IDeviceService>().TerminateApp(userMessage);
                }

                _alreadyHasUnrecoverableOperationInProgress = false;
            }
        }


        /// <summary>
        /// Ensures the image folder exists and returns a new relative path such as
        /// image/3f2504e0-4f89-11d3-9a0c-0305e82c3301.jpg. No file is created.
        /// </summary>
        public static string GetImageId()
        {
            var fileSystem = Mvx.Resolve<IMvxFileStore>();
            fileSystem.EnsureFolderExists("image");
            return StringHelper.FormatEx("image/{0}.jpg", Guid.NewGuid().ToString("D"));
        }

        /// <summary>
        /// Same as GetImageId, but under audio with the .mp4 extension.
        /// </summary>
        public static string GetAudioId()
        {
            var fileSystem = Mvx.Resolve<IMvxFileStore>();
            fileSystem.EnsureFolderExists("audio");
            return StringHelper.FormatEx("audio/{0}.mp4", Guid.NewGuid().ToString("D"));
        }

        /// <summary>
        /// Same pattern under video_clip, also with the .mp4 extension.
        /// </summary>
        public static string GetVideoId()
        {
            var fileSystem = Mvx.Resolve<IMvxFileStore>();
            fileSystem.EnsureFolderExists("video_clip");
            return StringHelper.FormatEx("video_clip/{0}.mp4", Guid.NewGuid().ToString("D"));
        }

        public static async Task LaunchCoreSetup(string name)
        {
            Mvx.TaggedTrace("[SS]", $"LaunchCoreSetup for {name}: try work");

            // Only the caller that swaps 0 to 1 runs setup. Every other caller, including ones
            // arriving long after setup ended, goes straight to WaitOne.
            if (Interlocked.CompareExchange(ref _setupRunning, 1, 0) == 0)
            {
                try
                {
                    Mvx.TaggedTrace("[SS]", $"LaunchCoreSetup for {name}: got work");

                    AppStartedInBackground = true;

                    Instance.Load(false);

                    var versioning = Mvx.Resolve<IVersioningService>();
                    var installedVersion = versioning.GetPreviouslyInstalledVersion();
                    var currentVersion = versioning.GetNewlyInstalledVersion();
                    bool appWasUpdated = false;

                    // A null previous version, or one lower than the current version, counts as an
                    // update. It triggers OnApplicationUpdate and, if no login type was stored,
                    // EBLogin is set as the default.
                    if (installedVersion == null || installedVersion < currentVersion)
                    {
                        appWasUpdated = true;
                        versioning.OnApplicationUpdate(installedVersion, currentVersion);
                        if (LoginType == LoginScreenType.None)
                        {
                            // Goes through the LoginType setter, so it also clears the SSO state
                            // and saves, since no batch is running here.
                            LoginType = LoginScreenType.EBLogin;
                        }
                    }

                    bool userIsSweepingThisBuddy = await AuthenticationService.Authenticate(null);

                    // The profile is fetched and stored only when Authenticate returned true and
                    // the app was updated, and only if it has a value.
                    if (userIsSweepingThisBuddy && appWasUpdated)
                    {
                        var profile = await Mvx.Resolve<IChatService>().GetProfileAsync();
                        if (profile.HasValue())
                        {
                            await DataService.UpdateProfileAsync(profile);
                        }
                    }

                    // Published whatever the outcome of authentication, carrying the state the
                    // authentication service ended with.
                    Messenger.Publish(new AuthenticationStateChangedMessage(Messenger, AuthenticationService.AuthenticationState, true));
                }
                catch (Exception ex)
                {
                    // Exceptions are only traced. Execution still reaches Set below, so waiting
                    // callers are released even after a failed setup.
                    Mvx.TaggedTrace("[SS]", $"LaunchCoreSetup for {name}: crash {ex}");
                }
                Mvx.TaggedTrace("[SS]", $"LaunchCoreSetup for {name}: releasing all");
                _backgroundSetupReady.Set();
            }

            Mvx.TaggedTrace("[SS]", $"LaunchCoreSetup for {name}: will wait (if needed)");
            // The setup caller passes at once because the event is already set. Other callers
            // block their thread, not just the task, until setup finishes.
            _backgroundSetupReady.WaitOne();
            Mvx.TaggedTrace("[SS]", $"LaunchCoreSetup for {name}: released");
        }
    }
}
