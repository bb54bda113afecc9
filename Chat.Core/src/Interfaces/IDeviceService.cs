/*
 * Declares the platform layer that shared code calls into: platform type and app and device info,
 * worker counts for the cache, download and fetch services, network and background state, phone
 * calls, address book, file transfer, sounds, error reporting and timing, cryptography, and Auth0
 * login. Crypto providers are returned as plain objects and passed back into the matching encrypt
 * or decrypt calls, so platform crypto types don't appear in this interface.
 */
using System;
using System.Collections.Generic;
using Auth0.SDK;
using Connection = Auth0.SDK.Connection;
using System.Threading.Tasks;
using Chat.Core.Model;

namespace Chat.Core.Interfaces
{
    /// <summary>
    /// Lists the platforms GetPlatform can report.
    /// </summary>
    public enum PlatformType { WP, Wpf, Touch, Droid }

    public interface IDeviceService
    {
        PlatformType GetPlatform();

        int CacheServiceMaxAsyncWorkers { get; }

        int DownloadServiceMaxAsyncWorkers { get; }

        int FetchServiceMaxAsyncWorkers { get; }

        bool IsBackgroundTransferSupported { get; }

        Version GetAppVersion();

        string GetAppVersionCode();

        string GetDeviceName();

        string GetDeviceOsVersion();

        string GetStackTrace();

        bool SupportsPhoneCall { get; }
        bool InitializePlatform();
        bool InitializePushPlatform();

        void WarnUserOfNonFatalState(string reason);

        void TerminateApp(string reason);

        void LaunchUrl(string url);

        void OpenFile(string url);

        bool IdleTimerDisabled { get; set; }

        bool HasNetwork { get; }

        event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;

        bool IsInBackground { get; }

        bool HasPendingBackgroundTasks { get; }

        void InitiateCall(string telephoneNumber, string extras);

        Task<List<ContactData>> GetFullAddressBookData();

        bool IsSystemSortByFirstName();

        string ValidatePhoneNumber(string phone, bool throwIfInvalid = true);

        Task<bool> UploadFile(string filePath, string url, int threadId);

        Task<bool> DownloadFile(string destFilePath, string url, int threadId);

        void PlayReceivedSound(bool vibrate = false);

        void PlaySentSound(bool vibrate = false);

        void Vibrate();

        void ReportError(Exception ex, UploadLogReason uploadLogReason, string[] tags = null);

        void Track(string identifier, double value);

        void Track(string identifier, string key, string value);

        void Track(string identifier, IDictionary<string, string> data);

        /// <summary>
        /// TrackTimeStart returns an opaque handle, which is passed to TrackTimeEnd to end the same
        /// timing.
        /// </summary>
        object TrackTimeStart(string key);

        void TrackTimeEnd(object handle);
        
        object InitializeRsaCryptoServiceProvider(string myKey);

        /// <summary>
        /// RsaDecrypt is overloaded: a string shared key returns a string, and a byte buffer
        /// returns bytes.
        /// </summary>
        string RsaDecrypt(object rsaCryptoServiceProvider, string sharedKey);
        
        byte[] RsaEncrypt(object rsaCryptoServiceProvider, byte[] buffer);

        byte[] RsaDecrypt(object rsaCryptoServiceProvider, byte[] buffer);

        /// <summary>
        /// Returns the cryptographer object that Sha256Encrypt takes as its first argument.
        /// </summary>
        object InitializeSha256CryptoServiceProvider();

        string Sha256Encrypt(object cryptographer, string text);

        /// <summary>
        /// Sha1Encrypt takes both key and data as byte arrays, whereas the AES calls take a string
        /// key.
        /// </summary>
        string Sha1Encrypt(byte[] key, byte[] buffer);

        string AesEncryptAsString(string buffer, string key);

        byte[] AesEncryptAsByteArray(byte[] buffer, string key);

        string AesDecryptAsString(string cipherText, string key);

        byte[] AesDecryptAsByteArray(byte[] encryptedBuffer, string key);

        Task<Auth0User> LoginWithAuth0(string login, string password, string connection);

        Task<List<Connection>> GetAuth0ADList();
    }
}
