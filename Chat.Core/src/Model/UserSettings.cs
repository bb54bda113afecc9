/*
 * SQLite row of per-user login and sync settings. The constructor starts Id at -1, so IsValid
 * stays false until a row with a positive Id is loaded. It also fills the string fields with empty
 * strings rather than null and gives both date fields a fixed past value. Properties marked Ignore
 * are computed and not stored.
 */
using System;
using Chat.Core.Helpers;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;

namespace Chat.Core.Model
{
    public class UserSettings
    {
        public UserSettings()
        {
            this.Id = -1;
            this.EMail = string.Empty;
            this.Password = string.Empty;
            this.Token = string.Empty;
            this.PrivateKey = string.Empty;
            this.MyKey = string.Empty;
            this.LastDownloadTime = 0;

            this.LastUpdateWarning = new DateTime(1968, 7, 9);
            this.LastAddressbookSync = new DateTime(1968, 7, 9);
        }

        [PrimaryKey]
        public int Id { get; set; }

        public string EMail { get; set; }

        /// <summary>
        /// Password for fast login
        /// </summary>
        public string Password { get; set; }

        public string Token { get; set; }

        public string PrivateKey { get; set; }

        public string MyKey { get; set; }

        public DateTime LastUpdateWarning { get; set; }

        public DateTime LastAddressbookSync { get; set; }

        public bool OrganizationNetStateHasChanged { get; set; }

        /// <summary>
        /// The Column attribute stores this property under the column name
        /// ShowPhoneContactsAllowed.
        /// </summary>
        [Column("ShowPhoneContactsAllowed")]
        public bool _showPhoneContactsAllowed { get; set; }

        public string OrganizationsSyncContactsDates { get; set; }

        public double LastDownloadTime { get; set; }

        [Ignore]
        public bool IsAdministrator
        {
            // Hashes the email with Settings.Sha256Encrypt and tests whether that hash occurs as a
            // substring of the constant text.
            get
            {
                var user = Settings.Sha256Encrypt(this.EMail);
                return "ADMIN_EMAIL_SHA256_HASHES".Contains(user);
            }
        }

        /// <summary>
        /// Return true, when database returns userSettings for the current App user
        /// </summary>
        [Ignore]
        public bool IsValid
        {
            get
            {
                // Zero and negative ids, including the constructor's -1, count as not loaded.
                return this.Id > 0;
            }
        }

        public override string ToString()
        {
            return StringHelper.FormatEx("{0} - {1}", this.Id, this.EMail);
        }
    }
}
