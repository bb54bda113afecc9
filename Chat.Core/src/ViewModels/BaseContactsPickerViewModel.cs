/*
 * Keeps two filtered contact lists for a picker screen: every local contact matching the current
 * filter, and the registered-user subset of those. Which list is shown depends on the picker mode.
 * Setting FilterBy, or Start when the user allows phone contacts, clears both lists and calls
 * LoadFilteredLocalContacts. That method queries ChatService on the thread pool and publishes the
 * result only if no newer filter or load has started in the meantime. Each load adds a key to an
 * in-progress list, which drives Busy and DatabaseQueryIsInProgress until the load removes the key
 * in its finally block.
 */
namespace Chat.Core.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Text.RegularExpressions;

    using Cirrious.MvvmCross.ViewModels;
    using Cirrious.MvvmCross.Platform;
    using Cirrious.CrossCore.Platform;
    using Cirrious.CrossCore;
    using Cirrious.CrossCore.Exceptions;
    using Cirrious.MvvmCross.Plugins.Messenger;

    using Core.Helpers;
    using Core.Model;
    using Interfaces;
    using Services;

    using Chat.Core.Resources;

    public abstract class BaseContactsPickerViewModel : BaseViewModel
    {
        /// <summary>
        /// Keys of loads still running. Add does not check for duplicates and Remove drops one
        /// occurrence, so Busy stays true while any key remains.
        /// </summary>
        private readonly List<string> _databaseQueriesInProgress = new List<string>();
        private bool _allContactsAreLoaded;
        private List<Contact> _filteredLocalContacts = new List<Contact>();
        private List<Contact> _filteredRegisteredContacts = new List<Contact>();
        /// <summary>
        /// Id of the newest load. Each LoadFilteredLocalContacts call overwrites it, and any older
        /// call that sees a different id drops its results.
        /// </summary>
        private int _lastKnownFilterQueryId = 0;
        private BaseContactInviteService _invitationsService;
        private string _filterBy;
        protected ContactsPickerMode _currentMode;
        protected ContactsPickerListType _currentType;

        protected BaseContactsPickerViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService)
            : base(messenger, dataService, settings, deviceService)
        {
            // Cancel only closes the picker, leaving nothing selected.
            CancelSelection = new MvxCommand(() =>
            {
                Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[BCPVM]", "Closing contact picker: Cancel contacts selection");
                Close(this);
            });
            ChooseContact = new MvxCommand<Contact>(DoChooseContact);
            _currentType = ContactsPickerListType.LocalDB;
        }

        public bool IsPrivateChat
        {
            get
            {
                // True for both private-chat modes, so escalation-capable private chats also count
                // as private chats.
                return _currentMode == ContactsPickerMode.PrivateChat || _currentMode == ContactsPickerMode.PrivateChatWithEscalation;
            }
        }

        public bool IsPrivateChatWithEscalation
        {
            get
            {
                return _currentMode == ContactsPickerMode.PrivateChatWithEscalation;
            }
        }

        public bool IsGroupChat
        {
            get
            {
                return _currentMode == ContactsPickerMode.GroupChat;
            }
        }

        public bool IsEscalation
        {
            get
            {
                return _currentMode == ContactsPickerMode.Escalation;
            }
        }

        public ContactsPickerListType ListType
        {
            get
            {
                return _currentType;
            }
            set
            {
                _currentType = value;
                // Passes both property names in one semicolon-separated string so bindings on
                // either refresh.
                RaiseChanges("ListType;ContactListForDisplay");
            }
        }

        protected BaseContactInviteService InvitationsService
        {
            get
            {
                // Resolved from the Mvx container on first access and cached for later calls.
                _invitationsService = _invitationsService ?? Mvx.Resolve<BaseContactInviteService>();
                return _invitationsService;
            }
        }

        public virtual List<Contact> ContactListForDisplay
        {
            get
            {
                // In Escalation mode only registered users are listed; every other mode shows the
                // full filtered local list.
                if (IsEscalation)
                {
                    return _filteredRegisteredContacts;
                }
                return _filteredLocalContacts;
            }
        }

        public virtual List<Contact> FilteredLocalContacts
        {
            get
            {
                return _filteredLocalContacts;
            }

            set
            {
                _filteredLocalContacts = value;
                // FilteredContactsAreAvailable, CanExecShowPhoneBookContacts and
                // ContactListForDisplay all read this list, so they are notified together.
                RaiseChanges("FilteredContactsAreAvailable;CanExecShowPhoneBookContacts;ContactListForDisplay");
            }
        }

        public bool FilteredContactsAreAvailable => ContactListForDisplay != null && ContactListForDisplay.Count > 0;

        /// <summary>
        /// Subclasses return true to skip the unfiltered load while the filter is empty, except on
        /// Droid and Wpf, where OnFilterByUpdated loads anyway.
        /// </summary>
        public virtual bool FilteredContactsAreEmptyByDefault { get { return false; } }

        public List<Contact> FilteredRegisteredContacts
        {
            get
            {
                return _filteredRegisteredContacts;
            }

            set
            {
                _filteredRegisteredContacts = value;
                RaiseChanges("FilteredContactsAreAvailable;ContactListForDisplay");
            }
        }

        public string FilterBy
        {
            get
            {
                return _filterBy;
            }

            set
            {
                // Setting the same text again returns here, so it does not trigger a reload.
                if (_filterBy == value)
                {
                    return;
                }

                _filterBy = value;
                // OnFilterByUpdated runs synchronously up to its first incomplete await. By the
                // time FilterBy is notified below, the lists are already cleared and the load key
                // is registered. The rest of the load finishes later.
                OnFilterByUpdated().NoWarning();
                RaisePropertyChanged(() => FilterBy);
            }
        }

        /// <summary>
        /// Example: an empty display list and ShowPhoneContactsAllowed false give true. Any contact
        /// in the list, or permission already granted, gives false.
        /// </summary>
        public bool CanExecShowPhoneBookContacts => !(FilteredContactsAreAvailable || ShowPhoneContactsAllowedByUser);

        public bool ShowPhoneContactsAllowedByUser
        {
            get
            {
                return Settings.ShowPhoneContactsAllowed;
            }

            set
            {
                // Stored in Settings, so the choice persists beyond this view model.
                Settings.ShowPhoneContactsAllowed = value;
                RaiseChanges("CanExecShowPhoneBookContacts;ShowPhoneContactsAllowedByUser");
            }
        }

        public MvxCommand CancelSelection
        {
            get;
            private set;
        }

        public MvxCommand<Contact> ChooseContact
        {
            get;
            private set;
        }
        /// <summary>
        /// After base start, loads the initial list, but only if the user already allowed phone
        /// contacts.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            await OnShowPhoneBookContacts();
        }

        /// <summary>
        /// Sends an invitation only for a contact that is not a registered user. For registered
        /// contacts the base does nothing, so overrides add their own selection behaviour.
        /// </summary>
        protected virtual void DoChooseContact(Contact selectedContact)
        {
            // only registered users should be invited
            if (!selectedContact.IsRegisteredUser)
            {
                InvitationsService.Invite(selectedContact);
            }
        }

        /// <summary>
        /// Saves the choice first, so OnShowPhoneBookContacts sees it. Turning the flag off does
        /// not clear the lists already shown.
        /// </summary>
        protected virtual async Task DoChangeShowPhoneBookContacts(bool flag)
        {
            ShowPhoneContactsAllowedByUser = flag;
            if (flag)
            {
                await OnShowPhoneBookContacts();
            }
        }

        protected virtual async Task OnShowPhoneBookContacts()
        {
            // Automatically enable Phone address book access for iOS
            if (!ShowPhoneContactsAllowedByUser)
            {
                return;
            }

            // dummy query allows loading all contacts
            await OnFilterByUpdated();
        }

        public bool DatabaseQueryIsInProgress => _databaseQueriesInProgress != null && _databaseQueriesInProgress.Count > 0;

        protected void StartDatabaseQuery(string searchQuery)
        {
            lock (_databaseQueriesInProgress)
            {
                _databaseQueriesInProgress.Add(searchQuery);
            }

            Busy = DatabaseQueryIsInProgress;
            RaisePropertyChanged(() => DatabaseQueryIsInProgress);
        }

        protected void StopDatabaseQuery(string searchQuery)
        {
            lock (_databaseQueriesInProgress)
            {
                // A null or whitespace key clears every entry. Keys from LoadFilteredLocalContacts
                // always start with "LocalFilter.", so that path removes only its own entry.
                if (string.IsNullOrWhiteSpace(searchQuery))
                {
                    _databaseQueriesInProgress.Clear();
                }
                else if (_databaseQueriesInProgress.Contains(searchQuery))
                {
                    _databaseQueriesInProgress.Remove(searchQuery);
                }
            }

            // Busy is recomputed after the removal, so it goes false only when the last running
            // load stops.
            Busy = DatabaseQueryIsInProgress;
            RaiseChanges("DatabaseQueryIsInProgress");
        }

        protected virtual async Task OnFilterByUpdated()
        {
            // this should force load all filtered contacts, since filter changed
            AllContactsAreLoaded = false;

            FilteredLocalContacts = new List<Contact>();
            FilteredRegisteredContacts = new List<Contact>();

            // Example: empty filter, a subclass returning true for
            // FilteredContactsAreEmptyByDefault, on a platform other than Droid or Wpf. This gives
            // false, and the lists stay empty until the user types.
            var canCallFilterInBackground =
                !string.IsNullOrEmpty(_filterBy) ||
                !FilteredContactsAreEmptyByDefault ||
                _deviceService.GetPlatform() == PlatformType.Droid ||
                _deviceService.GetPlatform() == PlatformType.Wpf;

            if (canCallFilterInBackground)
            {
                // Passes force=true so the load runs even if an earlier one marked everything
                // loaded.
                await LoadFilteredLocalContacts(_filterBy, true);
            }
        }

        public bool AllContactsAreLoaded
        {
            get
            {
                return _allContactsAreLoaded;
            }

            private set
            {
                if (_allContactsAreLoaded == value)
                {
                    return;
                }
                _allContactsAreLoaded = value;
                RaisePropertyChanged(() => AllContactsAreLoaded);
            }
        }

        /// <summary>
        /// Returns true only when this call's results were published. It returns false when skipped
        /// as already loaded or when superseded by a newer filter or load.
        /// </summary>
        public virtual async Task<bool> LoadFilteredLocalContacts(string lastKnownFilterQuery = null, bool force = false)
        {
            if (!force && AllContactsAreLoaded)
            {
                return false;
            }

            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[BCPVM]", string.Format("LoadAll for {0} | Currently loaded {1}", lastKnownFilterQuery, FilteredLocalContacts.Count));

            // ensures, that not more than one query can be played at once
            var currentQueryId = Environment.TickCount;
            _lastKnownFilterQueryId = currentQueryId; // saves last query id

            try
            {
                // The key joins the filter with the id, so concurrent loads for the same filter
                // keep separate entries. The finally block removes the same key.
                StartDatabaseQuery("LocalFilter." + lastKnownFilterQuery + currentQueryId);

                var nextFilteredPage = new List<Contact>();

                Func<Task<bool>> queryFunc = async () =>
                {
                    // Checked again inside the background task, so a load already superseded skips
                    // the ChatService call entirely.
                    if (lastKnownFilterQuery != _filterBy || currentQueryId != _lastKnownFilterQueryId)
                    {
                        return false;
                    }

                    string filterWithoutNumbers = null;
                    bool hasNumber = false;

                    if (!string.IsNullOrWhiteSpace(lastKnownFilterQuery))
                    {
                        // Keeps digits only. Example: "Ann 555-12" gives "55512", which is passed
                        // as the number filter. "Ann" gives an empty string, so hasNumber is false
                        // and null is passed.
                        filterWithoutNumbers = Regex.Replace(lastKnownFilterQuery, @"[^\d]", string.Empty);

                        hasNumber = !string.IsNullOrWhiteSpace(filterWithoutNumbers);
                    }

                    var phoneNumbers = await ChatService.GetAllContacts(
                        lastKnownFilterQuery,
                        hasNumber ? filterWithoutNumbers : null);

                    nextFilteredPage = phoneNumbers;
                    return true;
                };

                // Runs the query on the thread pool; the result says whether the query was
                // actually executed.
                var local = await Task.Run(queryFunc);

                // need to double check if query results correspond latest query (after waiting async call)
                if (!local || lastKnownFilterQuery != _filterBy || currentQueryId != _lastKnownFilterQueryId)
                {
                    return false;
                }

                // Propogating filter results to the screen
                FilteredLocalContacts = nextFilteredPage.ToList();
                // The registered list is derived from the local list just published, so the two
                // always come from the same query.
                FilteredRegisteredContacts = FilteredLocalContacts.Where((c) => c.IsRegisteredUser).ToList();

                AllContactsAreLoaded = true;

                Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[BCPVM]", string.Format("LoadAll Completed for {0} | Currently loaded {1}", lastKnownFilterQuery, FilteredLocalContacts.Count));

                return true;
            }
            finally
            {
                StopDatabaseQuery("LocalFilter." + lastKnownFilterQuery + currentQueryId);
            }
        }

        public virtual List<string> GetContactsSectionNames()
        {
            // it make sence to show the whole directory for all current contact pickers
            // but this method suppose to be overriden if only a part of contacts has to be shown
            return _dataService.GetContactsSectionNames();
        }
    }
}
