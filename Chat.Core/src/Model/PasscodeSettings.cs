/*
 * SQLite row for passcode settings. The constructor sets the primary key Id to 1, so saved
 * instances share one row unless Id is changed.
 */
using Cirrious.MvvmCross.Community.Plugins.Sqlite;
using System;

namespace Chat.Core.Model
{
    public class PasscodeSettings
    {
        public PasscodeSettings()
        {
            this.Id = 1;
        }

        [PrimaryKey]
        public int Id { get; set; }

        public string Passcode { get; set; }
        
        public bool IsEnabled { get; set; }

        public DateTime DeactivatedTime { get; set; }
    }
}
