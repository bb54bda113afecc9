/*
 * Declares app-wide settings and session state: loading and saving user and app settings, server
 * and SSO addresses, AgoraAppId and AgoraAppCert, login details and the logged-in profile, plus
 * connection and busy flags and a service message.
 */
using System.Threading.Tasks;
using Chat.Core.Model;

namespace Chat.Core.Interfaces
{
    public interface ISettingsService
    {
        void Load(bool forceLoad);

        void Save();

        Task SaveAppSettingsAsync();

        UserSettings UserSettings { get; }

        AppSettings AppSettings { get; }

        /// <summary>
        /// Generating a device id is async and returns the new id as a string.
        /// </summary>
        Task<string> GenerateNewDeviceIdAsync();

        void Cleanup();

        string ServerAddress { get; }

        string SSOServerAddress { get; }

        string AgoraAppId { get; }

        string AgoraAppCert { get; }

        bool ShowSytaliaNetStat { get; set; }

        LoginScreenType LoginType { get; set; }

        string SSOLoginContext { get; set; }

        SSORequestData SSORequest { get; set; }

        Profile LoggedUser { get; set; }

        string LoginUsername { get; set; }

        bool Connecting { get; set; }

        bool Connected { get; set; }

        bool ChatConnected { get; set; }

        bool Busy { get; set; }

        string ServiceMessage { get; set; }
    }
}
