/*
 * Rows of a directory list: contacts, groups, and two placeholder rows for a pending load and for
 * the end of data, all bindable through property-change notification. The base class decides name
 * ordering once per process from the device's sort setting, and its setter never stores a
 * selection. Contacts override selection so that only those linked to a registered chat account
 * can be selected. A contact's picture is served from the cache service, downloaded with the
 * contact's decrypted shared key, and announced by a property change once it arrives.
 */
using System.Diagnostics;
using Chat.Core.Interfaces;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;
using Chat.Core.Services;

namespace Chat.Core.Model
{
    [DebuggerDisplay("Name: {Name}, Selected? {IsSelected}")]
    public abstract class DirectoryEntry : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Static, so the device setting is read once for all entries and a later change to it is
        /// not picked up.
        /// </summary>
        private static bool? _sortByFirstName;
        protected bool _isSelected;

        protected static bool SortByFirstName
        {
            get
            {
                if (!_sortByFirstName.HasValue)
                {
                    var deviceService = Mvx.Resolve<IDeviceService>();
                    _sortByFirstName = deviceService.IsSystemSortByFirstName();
                }
                return _sortByFirstName.Value;
            }
        }

        public abstract long Id { get; }
        public abstract string Name { get; }

        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set            
            {
                // Stores false whatever value is assigned, so plain entries such as groups stay
                // unselected.
                _isSelected = false;
                RaisePropertyChanged("IsSelected");
            }
        }

        public virtual int SmId
        {
            get { return -1; }
        }

        public virtual bool IsContact()
        {
            return false;
        }

        public virtual bool IsGroup()
        {
            return false;
        }
    }

    public class DirectoryContact : DirectoryEntry
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        public long eb_contact_id { get; set; }
        public Additional_Attributes[] additional_attributes { get; set; }

        public ContactData sm_contact { get; set; }

        public override bool IsContact()
        {
            return true;
        }

        public override long Id { get { return eb_contact_id; } }

        public override int SmId
        {
            // Registered contacts report their chat id. Unregistered ones report -1, the same as
            // the base class.
            get { return IsRegisteredUser ? sm_contact.id : -1; }
        }

        public string FirstName { get { return first_name ?? string.Empty; } }
        public string LastName { get { return last_name ?? string.Empty; } }
        public override string Name
        {
            get
            {
                // With first name Ann and last name Lee, this gives "Ann Lee" under first-name
                // sorting and "Lee, Ann" otherwise.
                return
                    SortByFirstName
                        ? StringHelper.FormatEx("{0} {1}", first_name, last_name)
                        : StringHelper.FormatEx("{0}, {1}", last_name, first_name);
            }
        }

        private string _sharedKey;
        public string SharedKey
        {
            get
            {
                // Decrypted on first read and kept. An empty result is decrypted again on the next
                // read.
                if (StringHelper.IsNullOrEmpty(_sharedKey) && sm_contact != null)
                {
                    _sharedKey = Settings.RsaDecrypt(sm_contact.shared_key);
                }
                return _sharedKey;
            }
        }

        public bool IsRegisteredUser
        {
            get { return sm_contact != null; }
        }

        public override bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Only registered contacts can be selected; any other assignment stores false.
                if (value && IsRegisteredUser) _isSelected = value;
                else _isSelected = false;
                RaisePropertyChanged("IsSelected");
            }
        }

        private ICacheService _cacheService;

        public string CachedImageUrl
        {
            get
            {
                // Contacts without a linked account or without a picture URL get the no-picture
                // key and start no download.
                if (sm_contact == null || string.IsNullOrWhiteSpace(sm_contact.url)) 
                    return ChatConstants.ContactWithNoPictureImageKey;                

                if (CacheService.Contains(sm_contact.url))
                {
                    return sm_contact.url;
                }

                // Until the file is cached, every read starts a download and returns the
                // placeholder. Success raises CachedImageUrl so bindings read it again. No failure
                // callback is passed.
                CacheService.Download(sm_contact.url, ContentType.ImageEx, null, CryptKeyOwner.KeyProvided, SharedKey, () =>
                {
                    RaisePropertyChanged("CachedImageUrl");
                }, null);

                return ChatConstants.ContactWithNoPictureImageKey;
            }
        }

        public string OverlayImageResourcePath
        {
            get
            {
                if (sm_contact == null || string.IsNullOrWhiteSpace(sm_contact.app_name))
                {
                    return null;
                }

                // For example, app name "Chat" gives "chat_contact_indicator".
                var resourceName = sm_contact.app_name.ToLower() + "_contact_indicator";
                return resourceName;
            }
        }

        private ICacheService CacheService { get { return _cacheService ?? (_cacheService = Mvx.Resolve<ICacheService>()); } }
    }
    public class DirectoryGroup : DirectoryEntry {
        public long group_id { get; set; }
        public long group_parent_id { get; set; }
        public string group_name { get; set; }
        public override bool IsGroup() {
            return true;
        }
        public override long Id { get { return group_id; } }
        public override string Name { get { return group_name; } }
    }
    /// <summary>
    /// A placeholder row with fixed id -2 and display text. DirectoryEndOfData below works the same
    /// way with id -3.
    /// </summary>
    public class DirectoryLoading : DirectoryEntry
    {
        public override long Id
        {
            get { return -2; }
        }

        public override string Name
        {
            get { return "loading..."; }
        }
    }
    public class DirectoryEndOfData : DirectoryEntry
    {
        public override long Id
        {
            get { return -3; }
        }

        public override string Name
        {
            get { return "[-------the end------]"; }
        }
    }
}
