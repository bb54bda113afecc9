// The phone's device service on this machine: crypto through System.Security.Cryptography, the process's version and network, the console for what a device would open.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Auth0.SDK;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Newtonsoft.Json;

namespace Chat.Host
{
    /// <summary>
    /// Parts of the core's device interface are carried out on the machine (files, HTTP, network
    /// state, crypto); the rest is printed to the terminal or written as a trace.
    /// </summary>
    public class DeviceService : IDeviceService
    {
        private readonly Terminal _terminal;
        private readonly string _addressBook;
        /// <summary>
        /// The last state reported, so ConnectionChanged fires only when the state actually changes
        /// and not on every address event.
        /// </summary>
        private bool _hasNetwork;

        public DeviceService(Terminal terminal, string dataFolder)
        {
            _terminal = terminal;
            _addressBook = Path.Combine(dataFolder, "device", "addressbook.json");
            _hasNetwork = ReadNetwork();
            // NetworkChange raises this on its own thread; the handler only compares and stores
            // one bool before raising ConnectionChanged.
            NetworkChange.NetworkAddressChanged += (sender, e) =>
            {
                var now = ReadNetwork();
                if (now == _hasNetwork)
                    return;
                _hasNetwork = now;
                // The same value fills both arguments of the event.
                ConnectionChanged?.Invoke(this, new ConnectionChangedEventArgs(now, now));
            };
        }

        public event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;

        private static bool ReadNetwork()
        {
            // Any loopback interface counts whatever its status, so a machine with a loopback
            // adapter reports a network even when nothing else is up.
            return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
        }

        public PlatformType GetPlatform()
        {
            return PlatformType.Wpf;
        }

        /// <summary>
        /// With 8 processors the cache gets 8 workers and download and fetch get 4 each; with 2
        /// processors every pool gets 2, since 2 / 2 = 1 is raised to the minimum.
        /// </summary>
        public int CacheServiceMaxAsyncWorkers { get { return Math.Max(2, Environment.ProcessorCount); } }

        public int DownloadServiceMaxAsyncWorkers { get { return Math.Max(2, Environment.ProcessorCount / 2); } }

        public int FetchServiceMaxAsyncWorkers { get { return Math.Max(2, Environment.ProcessorCount / 2); } }

        public bool IsBackgroundTransferSupported { get { return false; } }

        public Version GetAppVersion()
        {
            return typeof(DeviceService).Assembly.GetName().Version;
        }

        public string GetAppVersionCode()
        {
            var version = GetAppVersion();
            // Version 1.2.3 gives 10203. Build is -1 when the assembly version has no build part,
            // and Math.Max turns that into 0.
            return (version.Major * 10000 + version.Minor * 100 + Math.Max(0, version.Build)).ToString();
        }

        public string GetDeviceName()
        {
            return Environment.MachineName;
        }

        public string GetDeviceOsVersion()
        {
            return Environment.OSVersion.VersionString;
        }

        public string GetStackTrace()
        {
            return Environment.StackTrace;
        }

        public bool SupportsPhoneCall { get { return false; } }

        public bool InitializePlatform()
        {
            return true;
        }

        // No push service reaches this machine.
        public bool InitializePushPlatform()
        {
            return false;
        }

        public void WarnUserOfNonFatalState(string reason)
        {
            _terminal.WriteLine("[Warning] " + reason);
        }

        public void TerminateApp(string reason)
        {
            _terminal.WriteLine("[App terminated] " + reason);
            // Exits the whole process with code 1 right after printing, so nothing after the call
            // runs.
            Environment.Exit(1);
        }

        public void LaunchUrl(string url)
        {
            _terminal.WriteLine("[would open url] " + url);
        }

        public void OpenFile(string url)
        {
            _terminal.WriteLine("[would open file] " + url);
        }

        public bool IdleTimerDisabled { get; set; }

        public bool HasNetwork { get { return _hasNetwork; } }

        public bool IsInBackground { get { return false; } }

        public bool HasPendingBackgroundTasks { get { return false; } }

        public void InitiateCall(string telephoneNumber, string extras)
        {
            _terminal.WriteLine(string.Format("[would dial] {0} {1}", telephoneNumber, extras));
        }

        // The address book is the file device/addressbook.json in the data folder, out of the app's files that a wipe deletes: [{"first_name","last_name","emails":[…],"phones":[…]}]; phones read as ValidatePhoneNumber writes them.
        public Task<List<ContactData>> GetFullAddressBookData()
        {
            // E-mails are trimmed and lowercased. Phones are normalised by ValidatePhoneNumber,
            // and one it rejects (an empty result) is kept exactly as stored.
            return Task.FromResult(ReadAddressBook().Select(e => new ContactData
            {
                first_name = e.first_name, last_name = e.last_name,
                emails = (e.emails ?? new string[0]).Select(m => m.Trim().ToLowerInvariant()).ToArray(),
                phones = (e.phones ?? new string[0]).Select(p => ValidatePhoneNumber(p, false) is var v && v.Length > 0 ? v : p).ToArray()
            }).ToList());
        }

        private List<AddressBookEntry> ReadAddressBook()
        {
            // A missing file gives an empty list; the file is read again on each call, so edits
            // made in between are seen.
            return File.Exists(_addressBook) ? JsonConvert.DeserializeObject<List<AddressBookEntry>>(File.ReadAllText(_addressBook)) : new List<AddressBookEntry>();
        }

        // "addressbook <first> <last> <e-mail or phone>…" adds an entry; "addressbook" lists them.
        public void AddressBookCommand(string[] words)
        {
            var entries = ReadAddressBook();
            if (words.Length > 1)
            {
                var values = words.Skip(3).ToList();
                // Any value containing "@" is taken as an e-mail and every other value as a phone;
                // with a single name word the last name is null.
                entries.Add(new AddressBookEntry { first_name = words[1], last_name = words.Length > 2 ? words[2] : null, emails = values.Where(v => v.Contains("@")).ToArray(), phones = values.Where(v => !v.Contains("@")).ToArray() });
                Directory.CreateDirectory(Path.GetDirectoryName(_addressBook));
                File.WriteAllText(_addressBook, JsonConvert.SerializeObject(entries, Formatting.Indented));
            }
            foreach (var e in entries)
                _terminal.WriteLine(string.Format("  {0} {1}: {2}", e.first_name, e.last_name, string.Join(", ", (e.emails ?? new string[0]).Concat(e.phones ?? new string[0]))));
        }

        /// <summary>
        /// The lowercase property names are the keys of the JSON file.
        /// </summary>
        private class AddressBookEntry
        {
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string[] emails { get; set; }
            public string[] phones { get; set; }
        }

        public bool IsSystemSortByFirstName()
        {
            return true;
        }

        public string ValidatePhoneNumber(string phone, bool throwIfInvalid = true)
        {
            // Spaces, hyphens, parentheses and dots are removed first, so "(202) 555-0100" becomes
            // "2025550100" and "+1 202 555 0100" becomes "+12025550100"; both then pass the check
            // of an optional plus and 7 to 15 digits.
            var number = Regex.Replace(phone ?? string.Empty, @"[\s\-\(\)\.]", string.Empty);
            if (Regex.IsMatch(number, @"^\+?[0-9]{7,15}$"))
                return number;
            // "12345" is too short: it throws by default, or gives an empty string when
            // throwIfInvalid is false.
            if (throwIfInvalid)
                throw new FormatException("Invalid phone number: " + phone);
            return string.Empty;
        }

        public async Task<bool> UploadFile(string filePath, string url, int threadId)
        {
            // The whole file is read into memory and sent with PUT; a non-success status gives
            // false, while a transport failure throws.
            using (var client = new HttpClient())
            using (var content = new ByteArrayContent(File.ReadAllBytes(filePath)))
                return (await client.PutAsync(url, content)).IsSuccessStatusCode;
        }

        public async Task<bool> DownloadFile(string destFilePath, string url, int threadId)
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(url);
                // The destination is written only after a success status, and only once the whole
                // body has been buffered.
                if (!response.IsSuccessStatusCode)
                    return false;
                File.WriteAllBytes(destFilePath, await response.Content.ReadAsByteArrayAsync());
                return true;
            }
        }

        public void PlayReceivedSound(bool vibrate = false)
        {
            // The sound and vibration calls only write traces.
            Mvx.TaggedTrace("[DEV]", "sound: received, vibrate {0}", vibrate);
        }

        public void PlaySentSound(bool vibrate = false)
        {
            Mvx.TaggedTrace("[DEV]", "sound: sent, vibrate {0}", vibrate);
        }

        public void Vibrate()
        {
            Mvx.TaggedTrace("[DEV]", "vibrate");
        }

        public void ReportError(Exception ex, UploadLogReason uploadLogReason, string[] tags = null)
        {
            Mvx.TaggedError("[DEV]", "error report {0} [{1}]: {2}", uploadLogReason, string.Join(",", tags ?? new string[0]), ex);
        }

        public void Track(string identifier, double value)
        {
            Mvx.TaggedTrace("[DEV]", "track {0} = {1}", identifier, value);
        }

        public void Track(string identifier, string key, string value)
        {
            Mvx.TaggedTrace("[DEV]", "track {0}: {1} = {2}", identifier, key, value);
        }

        public void Track(string identifier, IDictionary<string, string> data)
        {
            Mvx.TaggedTrace("[DEV]", "track {0}: {1}", identifier, string.Join(", ", data.Select(p => p.Key + " = " + p.Value)));
        }

        public object TrackTimeStart(string key)
        {
            // The handle is a name paired with a running stopwatch; TrackTimeEnd casts it back, so
            // it must come from TrackTimeStart.
            return Tuple.Create(key, Stopwatch.StartNew());
        }

        public void TrackTimeEnd(object handle)
        {
            var timing = (Tuple<string, Stopwatch>)handle;
            Mvx.TaggedTrace("[DEV]", "track time {0}: {1} ms", timing.Item1, timing.Item2.ElapsedMilliseconds);
        }

        // The user's private key comes as PEM (PKCS#1 or PKCS#8), or as base64 DER of either.
        public object InitializeRsaCryptoServiceProvider(string myKey)
        {
            var rsa = RSA.Create();
            // PEM text is recognised only by its BEGIN marker, and ImportFromPem reads the key
            // type from the label.
            if (myKey.Contains("-----BEGIN"))
            {
                rsa.ImportFromPem(myKey);
            }
            else
            {
                var der = Convert.FromBase64String(myKey);
                int read;
                try
                {
                    // Base64 DER is tried as PKCS#8 first; a CryptographicException means it is
                    // retried as PKCS#1.
                    rsa.ImportPkcs8PrivateKey(der, out read);
                }
                catch (CryptographicException)
                {
                    rsa.ImportRSAPrivateKey(der, out read);
                }
            }
            // Returned as object; RsaEncrypt and RsaDecrypt cast it back to RSA.
            return rsa;
        }

        // A base64 RSA (OAEP SHA-1) ciphertext of a UTF-8 text, such as a shared AES key.
        public string RsaDecrypt(object rsaCryptoServiceProvider, string sharedKey)
        {
            return Encoding.UTF8.GetString(RsaDecrypt(rsaCryptoServiceProvider, Convert.FromBase64String(sharedKey)));
        }

        public byte[] RsaEncrypt(object rsaCryptoServiceProvider, byte[] buffer)
        {
            // Encryption and decryption both use OAEP with SHA-1, so the two ends must agree on
            // this padding.
            return ((RSA)rsaCryptoServiceProvider).Encrypt(buffer, RSAEncryptionPadding.OaepSHA1);
        }

        public byte[] RsaDecrypt(object rsaCryptoServiceProvider, byte[] buffer)
        {
            return ((RSA)rsaCryptoServiceProvider).Decrypt(buffer, RSAEncryptionPadding.OaepSHA1);
        }

        public object InitializeSha256CryptoServiceProvider()
        {
            // The returned SHA256 is what Sha256Encrypt casts and uses.
            return SHA256.Create();
        }

        // Lowercase hex of the SHA-256 of the UTF-8 text.
        public string Sha256Encrypt(object cryptographer, string text)
        {
            // A null text is hashed as an empty one.
            return Convert.ToHexStringLower(((SHA256)cryptographer).ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
        }

        // Lowercase hex of the HMAC-SHA1 of the buffer under the key.
        public string Sha1Encrypt(byte[] key, byte[] buffer)
        {
            return Convert.ToHexStringLower(HMACSHA1.HashData(key, buffer));
        }

        public string AesEncryptAsString(string buffer, string key)
        {
            return Convert.ToBase64String(AesEncryptAsByteArray(Encoding.UTF8.GetBytes(buffer), key));
        }

        // AES-CBC with PKCS#7 padding under the base64 key; the random IV leads the result.
        public byte[] AesEncryptAsByteArray(byte[] buffer, string key)
        {
            using (var aes = Aes.Create())
            {
                // The base64 key must decode to 16, 24 or 32 bytes, otherwise setting Key throws.
                aes.Key = Convert.FromBase64String(key);
                aes.GenerateIV();
                // The 16-byte IV comes first; a 20-byte input pads to 32 bytes, so the result is
                // 48 bytes.
                return aes.IV.Concat(aes.EncryptCbc(buffer, aes.IV)).ToArray();
            }
        }

        public string AesDecryptAsString(string cipherText, string key)
        {
            return Encoding.UTF8.GetString(AesDecryptAsByteArray(Convert.FromBase64String(cipherText), key));
        }

        public byte[] AesDecryptAsByteArray(byte[] encryptedBuffer, string key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(key);
                // Mirrors AesEncryptAsByteArray: the first 16 bytes are the IV and the rest is the
                // ciphertext; wrong padding or a wrong key throws.
                return aes.DecryptCbc(encryptedBuffer.AsSpan(16), encryptedBuffer.AsSpan(0, 16));
            }
        }

        public Task<Auth0User> LoginWithAuth0(string login, string password, string connection)
        {
            // Both Auth0 calls go straight to the SDK's static Auth0Client.
            return Auth0Client.LoginAsync(login, password, connection);
        }

        public Task<List<Connection>> GetAuth0ADList()
        {
            return Auth0Client.GetConnectionsAsync();
        }
    }
}
