using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// The environments of the embedded Assets/environments.json by id. The variables
    /// CHAT_SERVER and CHAT_SSO_SERVER (host[:port]) override the addresses of every environment;
    /// the SSO and Auth0 servers follow CHAT_SERVER when only that is set.
    /// </summary>
    public static class Environments
    {
        private const string ResourceName = "Chat.Core.Assets.environments.json";
        private const string DefaultEnvironmentId = "prod";

        private static Dictionary<string, AppEnvironment> _environments;

        /// <summary>
        /// An id that is not in the file gives the default environment.
        /// </summary>
        public static AppEnvironment GetEnvironment(string environmentId)
        {
            var environments = _environments ?? (_environments = Load());
            AppEnvironment environment;
            return environmentId != null && environments.TryGetValue(environmentId, out environment)
                ? environment
                : environments[DefaultEnvironmentId];
        }

        public static string GetEnvironmentServer(string environmentId)
        {
            return GetEnvironment(environmentId).Server;
        }

        public static string GetAgoraAppId(string environmentId)
        {
            return GetEnvironment(environmentId).AgoraAppId;
        }

        public static string GetAgoraAppCert(string environmentId)
        {
            return GetEnvironment(environmentId).AgoraAppCert;
        }

        private static Dictionary<string, AppEnvironment> Load()
        {
            var server = System.Environment.GetEnvironmentVariable("CHAT_SERVER");
            var ssoServer = System.Environment.GetEnvironmentVariable("CHAT_SSO_SERVER") ?? server;

            using (var stream = typeof(Environments).GetTypeInfo().Assembly.GetManifestResourceStream(ResourceName))
            using (var reader = new StreamReader(stream))
            {
                var environments = JsonConvert.DeserializeObject<List<AppEnvironment>>(reader.ReadToEnd());
                foreach (var environment in environments)
                {
                    environment.Server = server ?? environment.Server;
                    environment.SSOServer = ssoServer ?? environment.SSOServer;
                    environment.Auth0Server = ssoServer ?? environment.Auth0Server;
                }

                return environments.ToDictionary(e => e.Id);
            }
        }
    }

    /// <summary>
    /// One environment: the chat server and SSO server as host[:port], the call app id and
    /// certificate, and whether the login screen shows its hidden options.
    /// </summary>
    public class AppEnvironment
    {
        public string Id { get; set; }
        public string Server { get; set; }
        public string SSOServer { get; set; }
        public string Auth0Server { get; set; }
        public string AgoraAppId { get; set; }
        public string AgoraAppCert { get; set; }
        public bool ShowHiddenOptions { get; set; }

        public override string ToString()
        {
            return "{0} - {1}".FormatEx(Id, Server);
        }
    }
}
