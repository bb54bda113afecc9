/*
 * Represents a chat contact stored in SQLite, with its lists of emails, phones and digests each
 * stored as one semicolon-joined string. Each list is split lazily and cached until its string
 * setter runs again. The display name and the image URL are worked out on read; the image lookup
 * goes through a cache service and may start a download that raises a change notification when it
 * finishes. The two UpdateLocalData overloads merge incoming data into this contact, while Update
 * copies every field across. The services are resolved from the MvvmCross container on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Services;
using Chat.Core.ViewModels;
using Newtonsoft.Json;

namespace Chat.Core.Model
{
    /// <summary>
    /// Equals compares field values, and Update copies fields from another instance.
    /// </summary>
    public class Contact : BaseNotifyPropertyChanged, IEquatable<Contact>, IUpdate<Contact>
    {
        /// <summary>
        /// These fields are filled lazily by CacheService and DeviceService, so creating a Contact
        /// never touches the IoC container.
        /// </summary>
        private ICacheService _cacheService;
        private IDeviceService _deviceService;
        private string _url;

        /// <summary>
        /// Builds a placeholder for a user id while its real data is loaded; it is flagged
        /// registered and temporary and uses the no-picture image key as its Url.
        /// </summary>
        public static Contact CreateTemp(int id)
        {
            return new Contact
            {
                UserId = id,
                IsRegisteredUser = true,
                FirstName = "loading...",
                Url = ChatConstants.ContactWithNoPictureImageKey,
                AppName = "WelreVo",
                TemporaryContact = true
            };
        }

        /// <summary>
        /// Local SQLite key. UserId holds the server id and stays 0 until a positive one is
        /// assigned, which Merge relies on.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int DbId { get; set; }

        [Indexed]
        public int UserId { get; set; }

        public bool IsRegisteredUser { get; set; }

        public string FirstName
        {
            get { return _firstNameInternal ?? string.Empty; }
            // Clearing _name makes Name rebuild on its next read; the change is raised for Name as
            // well as FirstName so the display name refreshes.
            set
            {
                _firstNameInternal = value;
                _name = null;
                RaiseChanges("Name;FirstName");
            }
        }

        public string LastName
        {
            get { return _lastNameInternal ?? string.Empty; }
            set
            {
                _lastNameInternal = value;
                _name = null;
                RaiseChanges("Name;LastName");
            }
        }

        public string Title { get; set; }

        public string Location { get; set; }

        public string EmailsInternal
        {
            get { return _emailsInternal ?? string.Empty; }
            // Setting this drops the split Emails list and the cached Name, since Name may fall
            // back to the first email, but it raises no change notification.
            set
            {
                _emailsInternal = value;
                _emails = null;
                _name = null;
            }
        }

        public string PhonesInternal
        {
            get { return _phonesInternal ?? string.Empty; }
            set
            {
                _phonesInternal = value;
                _phones = null;
                _name = null;
            }
        }

        public string DigestHashSet
        {
            get { return _digestHashSet ?? string.Empty; }
            // Drops the split Digests list so that it is split again from the new string.
            set
            {
                _digestHashSet = value;
                _digests = null;
            }
        }

        public string OrganizationsInternal
        {
            get { return _organizationsInternal ?? string.Empty; }
            set { _organizationsInternal = value; }
        }

        public string Url
        {
            get { return _url; }
            // Only CachedImageUrl is notified; listeners re-reading it may start a download for
            // the new address.
            set
            {
                _url = value;
                RaisePropertyChanged(() => CachedImageUrl);
            }
        }

        public string SharedKey { get; set; }

        public string AppName { get; set; }

        /// <summary>
        /// Cached in _name and rebuilt after FirstName, LastName, EmailsInternal or PhonesInternal
        /// is set.
        /// </summary>
        [Ignore]
        public string Name
        {
            get
            {
                // Example: "Ann" and "Lee" give "Ann Lee" when the device sorts by first name, and
                // "Lee, Ann" otherwise; "" and "Lee" give "Lee"; both names blank with phone "555"
                // and email "a@x" give "555;a@x". DeviceService is only consulted when both names
                // are present.
                if (_name == null)
                {
                    // if both first and last name is not there at least show the email and phones
                    if (string.IsNullOrWhiteSpace(FirstName) && string.IsNullOrWhiteSpace(LastName))
                    {
                        _name = EMailAndPhoneDisplay;
                    }
                    else if (string.IsNullOrWhiteSpace(FirstName))
                    {
                        _name = LastName;
                    }
                    else if (string.IsNullOrWhiteSpace(LastName))
                    {
                        _name = FirstName;
                    }

                    if (_name == null)
                    {
                        // if first name and last name exists
                        // @see http://developer.android.com/reference/android/provider/ContactsContract.ContactsColumns.html#DISPLAY_NAME_PRIMARY
                        // @see http://developer.android.com/reference/android/provider/ContactsContract.Contacts.html#DISPLAY_NAME_ALTERNATIVE
                        _name = DeviceService.IsSystemSortByFirstName()
                            ? "{0} {1}".FormatEx(FirstName, LastName)
                            : "{0}, {1}".FormatEx(LastName, FirstName);
                    }
                }

                return _name;
            }
        }

        [Ignore]
        public string EMailAndPhoneDisplay
        {
            get
            {
                // Yields the first phone and the first email joined by ';', whichever of them
                // exists, or an empty string when both lists are empty.
                var org = string.Empty;

                if (Phones.Count > 0)
                    org = Phones[0];
                if (Emails.Count > 0)
                {
                    if (!string.IsNullOrEmpty(org))
                        org += ";";
                    org += Emails[0];
                }

                return org;
            }
        }

        [Ignore]
        public List<string> Emails
        {
            // Cached until EmailsInternal is set again; editing the returned list in place does
            // not change EmailsInternal.
            get { return _emails ?? (_emails = new List<string>(EmailsInternal.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries))); }
        }

        [Ignore]
        public List<string> Phones
        {
            get { return _phones ?? (_phones = new List<string>(PhonesInternal.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries))); }
        }

        [Ignore]
        public List<string> Digests
        {
            get { return _digests ?? (_digests = new List<string>(DigestHashSet.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries))); }
        }

        [Ignore]
        public string CachedImageUrl
        {
            get
            {
                // A blank URL gives the placeholder, and a cached URL is returned as is. Otherwise
                // a download using SharedKey starts, the placeholder is returned for now, and the
                // callback raises CachedImageUrl so the next read finds the image cached. Every
                // read while the image is uncached calls Download again.
                if (string.IsNullOrWhiteSpace(_url))
                    return ChatConstants.ContactWithNoPictureImageKey;

                if (CacheService.Contains(_url))
                    return _url;

                CacheService.Download(_url, ContentType.ImageEx, null, CryptKeyOwner.KeyProvided, SharedKey, () => { RaisePropertyChanged(() => CachedImageUrl); });

                return ChatConstants.ContactWithNoPictureImageKey;
            }
        }

        public string OverlayImageResourcePath
        {
            get
            {
                // Example: AppName "Chat" gives "chat_contact_indicator"; no app name gives null.
                if (string.IsNullOrWhiteSpace(AppName))
                    return null;

                return AppName.ToLower() + "_contact_indicator";
            }
        }

        [Ignore]
        public OrganizationData[] Organizations
        {
            // Parsed from the raw field on every read; it is not cached like Emails.
            get { return _organizationsInternal.ToOrganizations(); }
        }

        [Ignore]
        public string DefaultOrganizationName
        {
            get
            {
                // Name of the first organization, or an empty string when there is none.
                var org = Organizations.FirstOrDefault();
                if (org == null) return string.Empty;

                return org.name;
            }
        }

        [Ignore]
        public string OrganizationsDisplay
        {
            get { return Organizations.ToOrganizationsDisplayString(); }
        }

        /// <summary>
        /// The Ignore attribute keeps this flag out of the table, so contacts read back from the
        /// database have it false.
        /// </summary>
        [Ignore]
        public bool TemporaryContact { get; set; }

        /// <summary>
        /// When registered, this contact keeps its non-blank names and unions its email, phone and
        /// digest lists with the incoming ones. Otherwise incoming non-blank names win and all
        /// three lists are replaced outright, even by empty strings. The override decision uses
        /// this contact's flag before the incoming one can set it, and IsRegisteredUser is only
        /// ever switched on here.
        /// </summary>
        public Contact UpdateLocalData(Contact contactUser, bool overrideValues = true)
        {
            // never override values if we have realtime contact
            if (IsRegisteredUser)
                overrideValues = false;

            FirstName = FirstName.UpdateValue(contactUser.FirstName, overrideValues);
            LastName = LastName.UpdateValue(contactUser.LastName, overrideValues);

            if (contactUser.IsRegisteredUser)
                IsRegisteredUser = true;

            if (overrideValues)
            {
                EmailsInternal = contactUser.EmailsInternal;
                PhonesInternal = contactUser.PhonesInternal;
                DigestHashSet = contactUser.DigestHashSet;
            }
            else
            {
                EmailsInternal = ContactExtensions.MergeItems(contactUser.Emails, Emails);
                PhonesInternal = ContactExtensions.MergeItems(contactUser.Phones, Phones);
                DigestHashSet = ContactExtensions.MergeItems(contactUser.Digests, Digests);
            }

            return this;
        }

        /// <summary>
        /// Title, Location and Url take any non-blank incoming value, and the three lists are
        /// always unioned whatever overrideValues says. A positive server id sets UserId, decrypts
        /// the shared key and marks the contact registered.
        /// </summary>
        public Contact UpdateLocalData(ContactData contactUser, bool overrideValues = true)
        {
            // never override values if we have realtime contact
            if (IsRegisteredUser)
                overrideValues = false;

            FirstName = FirstName.UpdateValue(contactUser.first_name, overrideValues);
            LastName = LastName.UpdateValue(contactUser.last_name, overrideValues);
            Title = Title.UpdateValue(contactUser.title);
            Location = Location.UpdateValue(contactUser.location);
            Url = Url.UpdateValue(contactUser.url);

            // if contact doesn't have app name, it is not registered user without pkey/skey 
            if (string.Compare(AppName, contactUser.app_name, StringComparison.InvariantCultureIgnoreCase) == 0 || string.IsNullOrEmpty(AppName))
                AppName = contactUser.app_name;

            if (contactUser.id > 0)
            {
                UserId = contactUser.id;
                SharedKey = Settings.RsaDecrypt(contactUser.shared_key);
                IsRegisteredUser = true;
            }

            // Each result is de-duplicated and sorted; for example, existing "b;a" plus incoming
            // ["a","c"] becomes "a;b;c".
            DigestHashSet = ContactExtensions.MergeItems(contactUser.digests, Digests);
            EmailsInternal = ContactExtensions.MergeItems(contactUser.emails, Emails);
            PhonesInternal = ContactExtensions.MergeItems(contactUser.phones, Phones);

            return this;
        }

        private List<string> _emails;
        private List<string> _phones;
        private List<string> _digests;
        private string _digestHashSet;
        private string _phonesInternal;

        /// <summary>
        /// Resolved from the MvvmCross container on first access and reused afterwards.
        /// </summary>
        private ICacheService CacheService
        {
            get { return _cacheService ?? (_cacheService = Mvx.Resolve<ICacheService>()); }
        }

        private IDeviceService DeviceService
        {
            get { return _deviceService ?? (_deviceService = Mvx.Resolve<IDeviceService>()); }
        }

        private string _emailsInternal;
        private string _organizationsInternal;
        private string _name;
        private string _firstNameInternal;
        private string _lastNameInternal;

        /// <summary>
        /// DbId, SharedKey and TemporaryContact are not compared, so a stored row and a fresh copy
        /// with the same content are equal; Merge's Contains check depends on this.
        /// </summary>
        public bool Equals(Contact other)
        {
            return string.Equals(UserId, other.UserId) &&
                   string.Equals(AppName, other.AppName) &&
                   string.Equals(IsRegisteredUser, other.IsRegisteredUser) &&
                   string.Equals(FirstName, other.FirstName) &&
                   string.Equals(LastName, other.LastName) &&
                   string.Equals(Title, other.Title) &&
                   string.Equals(Location, other.Location) &&
                   string.Equals(EmailsInternal, other.EmailsInternal) &&
                   string.Equals(PhonesInternal, other.PhonesInternal) &&
                   string.Equals(DigestHashSet, other.DigestHashSet) &&
                   string.Equals(OrganizationsInternal, other.OrganizationsInternal) &&
                   string.Equals(Url, other.Url);
        }

        /// <summary>
        /// Copies every stored field plus SharedKey and TemporaryContact through the setters, so
        /// the cached lists and Name reset and change notifications fire.
        /// </summary>
        public Contact Update(Contact newData)
        {
            DbId = newData.DbId;
            UserId = newData.UserId;
            IsRegisteredUser = newData.IsRegisteredUser;
            FirstName = newData.FirstName;
            LastName = newData.LastName;
            Title = newData.Title;
            Location = newData.Location;
            EmailsInternal = newData.EmailsInternal;
            PhonesInternal = newData.PhonesInternal;
            DigestHashSet = newData.DigestHashSet;
            OrganizationsInternal = newData.OrganizationsInternal;
            Url = newData.Url;
            SharedKey = newData.SharedKey;
            AppName = newData.AppName;
            TemporaryContact = newData.TemporaryContact;

            return this;
        }

        public override string ToString()
        {
            // Example: UserId 5, DbId 12 and Name "Ann Lee" give "c5.12 Ann Lee".
            return "c{0}.{1} {2}".FormatEx(UserId, DbId, Name);
        }
    }
}
