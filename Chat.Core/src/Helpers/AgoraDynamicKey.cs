using System;
using System.Linq;

using Cirrious.CrossCore;
using Chat.Core.Interfaces;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// Builder for all sorts of dynamic keys.
    /// We currently generate:
    /// - channel keys (url properties for successfully joining AgoraMedia channels)
    /// - recording keys (url properties for successfully capturing video or audio streams from remote sources)
    /// Use any of the public methods to generate the requested keys.
    /// - String ChannelKey(...)
    /// - String RecordingKey(...)
    /// </summary>
    public static class AgoraDynamicKey
    {
        /// <summary>
        /// Utilized internally as the protocol version for key-generation.
        /// </summary>
        private const string DynamicKeyVersion = "004";

        /// <summary>
        /// Utilized internally as the sub-protocol identifier for a recording dynamic key.
        /// </summary>
        private const string RecordingService = "ARS";

        /// <summary>
        /// Utilized internally as the sub-protocol identifier for a public sharing service using dynamic keys (local demos or webdemos).
        /// </summary>
        private const string PublicSharingService = "APSS";

        /// <summary>
        /// Utilized internally as the sub-protocol identifier for a media channel service using dynamic keys.
        /// </summary>
        private const string MediaChannelService = "ACS";

        /// <summary>
        /// Generates a dynamic channel key for the Agora Media Channel specified.
        /// 
        /// <param name="appID"> the App ID of the Agora project issued by Agora.io </param>
        /// <param name="appCertificate"> the App Certificate of the Agora project issued by Agora.io </param>
        /// <param name="channelName"> Unique channel name for the AgoraRTC session in the initRecordingService or initMediaChannel method of the Agora::Recording::AgoraRecordingDynamicKey namespace. Other clients that want to join this channel must use this channel name. The following strings are supported: 26 lowercase English letters a ~ z; 26 uppercase English letters A ~ Z; 10 numbers 0 ~ 9; Punctuation characters and other symbols, including: "! #$%&()+ -:;<=>.? @[]^_{|} ~ ,". </param>
        /// <param name="unixTs"> Current Unix Timestamp. A token can be used to join an AgoraRTC channel within 5 minutes after the Unix timestamp. </param>
        /// <param name="randomInt"> A 32-bit unsigned random integer, which is defined by the App. </param>
        /// <param name="uid"> User ID, a 32-bit unsigned integer. The value ranges from 1 to (2 ^ 32-1). The UID must be unique. If you set uid as 0, it means that the server generates a uid. </param>
        /// <param name="expiredTs"> Actual timestamp when the generated key expires. Same unit as unixTs. Example: calculate the expired time of Channel Key as: expiredTs = NowInSeconds() + 3600 * expiredHours; </param>
        /// </summary>
        public static string ChannelKey(string appID, string appCertificate, string channelName, long unixTs, int randomInt, long uid = 0, long expiredTs = 0)
        {
            // Channel keys use the media channel service id in the signed content.
            return GenerateKey(appID, appCertificate, channelName, unixTs, randomInt, uid, expiredTs, MediaChannelService);
        }

        /// <summary>
        /// Key layout is version "004", then the signature, app id, 10-digit timestamp, 8 hex
        /// digits of the random number and the 10-digit expiry. The uid and channel name are signed
        /// but never appended.
        /// </summary>
        private static string GenerateKey(string appID, string appCertificate, string channelName, long unixTs, int randomInt, long uid, long expiredTs, string service)
        {
            // D10 pads to ten digits, so 1446455472 stays as is and 5 becomes "0000000005"; values
            // longer than ten digits widen the key.
            var unixTsStr = unixTs.ToString("D10");
            var expiredTsStr = expiredTs.ToString("D10");
            // x8 always gives 8 hex digits, including for negative ints, where the two's
            // complement bits are written.
            var randomIntStr = randomInt.ToString("x8");
            // Keeps the low 32 bits, so the uid is read as an unsigned 32-bit number and fits in
            // ten digits.
            uid &= 0xFFFFFFFF;
            var uidStr = uid.ToString("D10");

            return DynamicKeyVersion + GenerateSignature(appID, appCertificate, channelName, unixTsStr, randomIntStr, uidStr, expiredTsStr, service) +
                        appID + unixTsStr + randomIntStr + expiredTsStr;
        }

        /// <summary>
        /// The signature covers service, app id, timestamp, random number, channel name, uid and
        /// expiry in this fixed order; changing the order changes every key.
        /// </summary>
        private static String GenerateSignature(String appID, String appCertificate, String channelName, String unixTsStr,
            String randomIntStr, String uidStr, String expiredTsStr, String service)
        {
            // Fields are joined with no separator, so the receiving side must rebuild exactly the
            // same string.
            var content = service + appID + unixTsStr + randomIntStr + channelName + uidStr + expiredTsStr;
            // Hashing is left to the platform device service, so a registration must exist when a
            // key is built.
            var deviceService = Mvx.Resolve<IDeviceService>();
            return deviceService.Sha1Encrypt(System.Text.Encoding.UTF8.GetBytes(appCertificate),
                                             System.Text.Encoding.UTF8.GetBytes(content));
        }

        /// <summary>
        /// Sample code on how to create a channel key but also to check its functionality.
        /// 
        /// You can use the valid signature below to validate your testing with the current set of parameters (certificate, appId, salt)
        /// Actual call in terms of method invocation:
        /// ChannelKey(appid, certificate, cname, now, salt, uid, expiredTs)
        /// </summary>
        public static void TestKeyCreation()
        {
            // Fixed inputs, so the result can be compared against one known key.
            var now = 1446455472;
            var salt = 58964981;
            // 2882341273 is above int.MaxValue but fits in 32 unsigned bits, so it survives the
            // mask unchanged.
            uint uid = 2882341273;
            var expiredTs = 1446455471;

            var key = ChannelKey("YOUR_AGORA_APP_ID", "YOUR_AGORA_APP_CERTIFICATE", "7d72365eb983485397e3e3f9d460bdda", now, salt, uid, expiredTs);
            DebugEx.Assert(key == ("YOUR_EXPECTED_CHANNEL_KEY"));
        }
    }
}
