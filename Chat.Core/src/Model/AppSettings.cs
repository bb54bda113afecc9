/*
 * A single stored row of app settings for the SQLite plugin. The constructor pins the primary key
 * Id to 1, so every instance carries the same key. It also defaults the environment to "prod" and
 * gives each new instance a fresh hyphenated GUID as its device id.
 */
using System;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;

namespace Chat.Core.Model
{
    public class AppSettings
    {
        public AppSettings()
        {
            Id = 1;
            EnvironmentId = "prod";
            DeviceId = Guid.NewGuid().ToString("D");
        }

        [PrimaryKeyAttribute]
        public int Id { get; set; }
        public string EnvironmentId { get; set; }
        public string DeviceId { get; set; }
        public int CurrentUserId { get; set; }
        public LoginScreenType LoginScreenType { get; set; }
        public string SSOLoginContext { get; set; }
        public string SSOStartUrl { get; set; }
        public string SSOEndUrl { get; set; }
        public string LoginUsername { get; set; }
        public bool SytaliaExtendedLogsActive { get; set; }
        public bool ShowCallNetStat { get; set; }
    }
}
