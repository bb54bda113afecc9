/*
 * Browses a hierarchical directory of groups and contacts page by page, and lets the user pick
 * contacts across levels to start a group chat. Each level is a DirectoryNavigationData that holds
 * its own entries, page, search text and loading state. _currentDnd is the level on screen,
 * visited levels are kept in _directoryCache by destination id, and a stack records group-to-group
 * moves for the back button. NewSearchCommand switches level or search text through ResetSearch,
 * which decides whether StartLoadingEntriesAtPage must fetch page 1; LoadMoreEntriesCommand
 * fetches the next page. Selected contact ids live in one set, so a selection survives navigation
 * and is re-applied to newly loaded entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Chat.Core.Resources;

namespace Chat.Core.ViewModels
{
    public class DirectoryViewModel : BaseViewModel
    {
        private readonly IChatService _chatService;
        /// <summary>
        /// Ids (SmId) of every contact the user has ticked, across all levels; its count drives
        /// SelectedUsersCount and the create-group command.
        /// </summary>
        private readonly HashSet<int> _selectedUsers;
        /// <summary>
        /// Earlier group levels, pushed only when moving from one group straight into another; any
        /// other kind of move clears the stack.
        /// </summary>
        private readonly Stack<DirectoryNavigationData> _groupStack;
        /// <summary>
        /// Visited levels keyed by Destination. A cached level keeps its entries, page and search
        /// text, so returning to it shows them without reloading.
        /// </summary>
        private readonly Dictionary<long, DirectoryNavigationData> _directoryCache;

        private ObservableCollectionEx<DirectoryEntry> _directoryEntries;

        private DirectoryNavigationData _currentDnd;

        private string _entryTitle;
        private string _parentEntryTitle;
        private object _extraInfoForLevel;

        private bool _createGroupInProgress;

        public DirectoryViewModel(IMvxMessenger messenger, IDataService dataService, ISettingsService settings, IDeviceService deviceService, IChatService chatService) : base(messenger, dataService, settings, deviceService)
        {
            _chatService = chatService;

            _selectedUsers = new HashSet<int>();
            _groupStack = new Stack<DirectoryNavigationData>();
            // Starts at DirectoryNavigationData.Empty; ResetSearch caches a level only when its
            // HasValue is true.
            _currentDnd = DirectoryNavigationData.Empty;

            DirectoryEntries = new ObservableCollectionEx<DirectoryEntry>();
            this._directoryCache = new Dictionary<long, DirectoryNavigationData>();

            _createGroupInProgress = false;
        }

        #region Public Interface

        #region Directory model
            /// <summary>
            /// ResetSearch and DoNewSearchCommand replace the whole collection when a level is
            /// switched or reset, and point the level's own DirectoryEntries at the same instance.
            /// </summary>
            public ObservableCollectionEx<DirectoryEntry> DirectoryEntries
            {
                get
                {
                    return this._directoryEntries;
                }
                private set
                {
                    this._directoryEntries = value; 
                    this.RaisePropertyChanged(() => this.DirectoryEntries);
                }
            }
        #endregion

        #region Header info

            public String EntryTitle
            {
                get { return this._entryTitle; }
                set
                {
                    this._entryTitle = value;
                    this.RaisePropertyChanged(() => this.EntryTitle);
                }
            }

            public String ParentEntryTitle
            {
                get { return this._parentEntryTitle; }
                set
                {
                    this._parentEntryTitle = value;
                    this.RaisePropertyChanged(() => this.ParentEntryTitle);
                }
            }

            public bool CreateGroupInProgress { 
                get
                {
                    return _createGroupInProgress;
                }
                set {
                    _createGroupInProgress = value;
                    RaisePropertyChanged(() => CreateGroupInProgress);
                }

            }
            
            public Object ExtraInfoForLevel
            {
                get { return _extraInfoForLevel; }
                set
                {
                    this._extraInfoForLevel = value;
                    this.RaisePropertyChanged(() => this.ExtraInfoForLevel);
                }
            }
        #endregion

        #region Search model

            private String _searchText;
            public String SearchText
            {
                get { return _searchText;}
                set
                {
                    _searchText = value;
                    this.RaisePropertyChanged(() => this.SearchText);
                }
            }

            private Int64 _currentGroupId;
            public Int64 CurrentGroupId
            {
                get { return _currentGroupId; }
                set
                {
                    _currentGroupId = value;
                    this.RaisePropertyChanged(() => this.CurrentGroupId);
                }
            }
        #endregion

        #region Misc
            /// <summary>
            /// Back is possible exactly when the group stack is non-empty; the argument passed to
            /// CanPopToLastGroupCommand is ignored.
            /// </summary>
            public Boolean CanGoBack { get { return CanPopToLastGroupCommand(null); } }
            public Boolean AnySelectedUsers { get { return SelectedUsersCount > 0; } }

            public int SelectedUsersCount
            {
                get { return this._selectedUsers.Count; }
                // The assigned value is ignored because the count always comes from
                // _selectedUsers; assigning anything only raises the dependent notifications, as
                // DoSelectionChangedCommand does after each toggle.
                set
                {
                    this.RaisePropertyChanged(() => this.SelectedUsersCount);
                    this.RaisePropertyChanged(() => this.SelectedUsersInfo);
                    this.RaisePropertyChanged(() => this.AnySelectedUsers);
                    // The can-execute change is raised on every change of the selected count.
                    _createGroupCommand?.RaiseCanExecuteChanged();
                }
            }

            public string SelectedUsersInfo
            {
                get
                {
                    // With nothing selected the info text is empty, so no formatted count of 0 is
                    // shown.
                    if (this.SelectedUsersCount <= 0)
                        return "";

                    return LocalizedResources.Directory_SelectedUsersInfo.FormatEx(SelectedUsersCount);
                }
            }
        #endregion

        #region Commands

            #region NewSearchCommand - User selected a directory entry
                MvxCommand<DirectoryNavigationData> _newSearchCommand;
                public ICommand NewSearchCommand
                {
                    get
                    {
                        _newSearchCommand = _newSearchCommand ?? new MvxCommand<DirectoryNavigationData>(DoNewSearchCommand);
                        return _newSearchCommand;
                    }
                }
            #endregion

            #region SelectionChangedCommand - User selected or unselected a user in the view
                private MvxCommand<int> _selectionChangedCommand;

                public ICommand SelectionChangedCommand
                {
                    get 
                    { 
                        _selectionChangedCommand = _selectionChangedCommand ?? new MvxCommand<int>(DoSelectionChangedCommand);
                        return _selectionChangedCommand;
                    }

                }
            #endregion

            #region CreateGroupCommand - User pressed on the Create Group button
                private MvxCommand _createGroupCommand;

                public ICommand CreateGroupCommand
                {
                    get
                    {
                        // Enabled only while at least one contact is selected; the
                        // SelectedUsersCount setter re-raises this check after each toggle.
                        _createGroupCommand = _createGroupCommand ?? new MvxCommand(DoCreateGroupCommand, () => SelectedUsersCount > 0);
                        return _createGroupCommand;
                    }
                }
            #endregion

            #region PopToLastGroupCommand - User pressed the hierarchy move back button
                private MvxCommand<Object> _popToLastGroupCommand;

                public ICommand PopToLastGroupCommand
                {
                    get
                    {
                        _popToLastGroupCommand = _popToLastGroupCommand ?? new MvxCommand<Object>(DoPopToLastGroupCommand, CanPopToLastGroupCommand);
                        return _popToLastGroupCommand;
                    }
                }
            #endregion

            #region LoadMoreEntriesCommand - The last item of list is instantiated so we load more
                private MvxCommand _loadMoreEntriesCommand;

                public ICommand LoadMoreEntriesCommand
                {
                    get
                    {
                        _loadMoreEntriesCommand = _loadMoreEntriesCommand ?? new MvxCommand(DoLoadMoreEntriesCommand);
                        return _loadMoreEntriesCommand;
                    }
                }
            #endregion

        #endregion

        #region Loading intro View

            public Boolean LoadingMore
            {
                // Reads the current level's flag, so switching levels switches the loading state
                // with it.
                get { return this._currentDnd != null ? _currentDnd.LoadingMore:false; }
                private set
                {
                    // This is not a plain flag. True adds one to the level's LoadingCount and
                    // false subtracts one, so each true must be paired with a false; for example,
                    // a page-1 load sets true at its start and false in its finally block.
                    _currentDnd.LoadingCount += value? +1: -1;
                    this.RaisePropertyChanged(() => this.LoadingMore);
                }
            }
        #endregion

        #region Directory Entry Selection

            private bool _showBackButton;
            public bool ShowBackButton
            {
                get { return _showBackButton; }
                set
                {
                    _showBackButton = value;
                    this.RaisePropertyChanged(() => this.ShowBackButton);
                }
            }

            private bool _allContactsTabSelected;
            public bool AllContactsTabSelected
            {
                get { return _allContactsTabSelected; }
                set
                {
                    _allContactsTabSelected = value;
                    this.RaisePropertyChanged(() => this.AllContactsTabSelected);
                }
            }

            private bool _groupsTabSelected;
            public bool GroupsTabSelected
            {
                get { return _groupsTabSelected; }
                set
                {
                    _groupsTabSelected = value;
                    this.RaisePropertyChanged(() => this.GroupsTabSelected);
                }
            }

            private bool _goBack;
            public bool GoBack
            {
                get { return _goBack; }
                set
                {
                    _goBack = value;
                    this.RaisePropertyChanged(() => this.GoBack);
                }
            }
        #endregion

        #region Start
        public override void Start()
        {
            base.Start();
            // -1 is below 1, so GetTitleForLevel returns the logged user's organization name or
            // the fallback title.
            EntryTitle = GetTitleForLevel(-1);
        }

        #endregion
        
        #region ShowDirectoryContactProfile Command
            private MvxCommand<long> _showDirectoryContactProfileCommand;

            public ICommand ShowDirectoryContactProfileCommand
            {
                get
                {
                    _showDirectoryContactProfileCommand =_showDirectoryContactProfileCommand ??
                                                      new MvxCommand<long>(DoShowDirectoryContactProfileCommand);
                    return _showDirectoryContactProfileCommand;
                }
            }

            protected void DoShowDirectoryContactProfileCommand(long contactId)
            {
                // The anonymous property name directoryContactId matches the parameter of
                // DirectoryProfileViewModel.Init, which is how the id reaches that view model.
                this.ShowViewModel<DirectoryProfileViewModel>(new { directoryContactId = contactId});
            }
        #endregion

        #endregion

        #region Private Interface

            /// <summary>
            /// Returns true when no cached entry is selected; otherwise it requires a selected
            /// entry among the entries currently shown.
            /// </summary>
            private bool CanCreateGroupCommand()
            {
                if (_directoryCache.Values.SelectMany(b => b.DirectoryEntries).Any(a => a.IsSelected))
                {
                   
                    return DirectoryEntries.Any(a => a.IsSelected);
                }

                return true;
            }

            private void DoCreateGroupCommand()
            {
                // Guards against re-entry while the flag is set; the flag is cleared both on the
                // over-limit path and after navigation.
                if (CreateGroupInProgress)
                {
                    return;
                }
                CreateGroupInProgress = true;

                // More than 50 selected ids shows a dialog whose task is not awaited, and no
                // navigation happens.
                if (_selectedUsers.Count > 50)
                {
                    Mvx.Resolve<IDialogService>().Show("Please select a maximum of 50 contacts in order to continue.", "Attention");     
                    CreateGroupInProgress = false;
                    return;
                }
                // Ids are passed as one semicolon-separated string in the set's enumeration order;
                // for example, selected ids 12 and 40 become "12;40".
                var directoryMemberNames = string.Join(";", _selectedUsers);

                ShowViewModel<ContactsPickerViewModel>(new
                    {
                        mode = ContactsPickerMode.GroupChat,
                        toAddToGroup = -1,
                        userList = directoryMemberNames,
                    });
                
                CreateGroupInProgress = false;
            }

            private void DoNewSearchCommand(DirectoryNavigationData dnd)
            {
                DebugEx.AssertIsMainThread();

                // Set before any early return, so even a repeated request for the current level
                // updates CurrentGroupId.
                this.CurrentGroupId = dnd.Destination;

                // For the level already shown, an unchanged search text does nothing, while a new
                // text discards the level's entries and refetches from page 1 with that text.
                if (dnd == _currentDnd)
                {
                    if (dnd.SearchText == _currentDnd.SearchText)
                    {
                        return;
                    }

                    //same DND but need to reset its content case user typed something
                    _currentDnd.SearchText = dnd.SearchText;
                    DirectoryEntries = new ObservableCollectionEx<DirectoryEntry>();
                    _currentDnd.DirectoryEntries = DirectoryEntries;
                    _currentDnd.Page = 1;
                    _currentDnd.MorePagesOnServer = true;
                    _currentDnd.InternalLoadingMore = false;

                    StartLoadingEntriesAtPage().NoWarning();
                    return;
                }

                // Leaving a level while its first page is loading decrements that level's count
                // here, because the load's own finally block decrements only when its level is
                // still current.
                if (this.LoadingMore) this.LoadingMore = false;

                // The title of the level being left becomes the parent title. The new title is
                // looked up now because GetTitleForLevel searches the entries still shown, before
                // ResetSearch replaces them; ResetSearch then stores this new title on an uncached
                // level.
                dnd.ParentEntryTitle = this.EntryTitle;
                this.ParentEntryTitle = this.EntryTitle;
                this.EntryTitle = GetTitleForLevel(dnd.Destination);

                // A cached destination is shown as it was cached; only an uncached one needs page
                // 1 loaded.
                if (this.ResetSearch(dnd))
                {
                    this.StartLoadingEntriesAtPage().NoWarning();
                }
            }

            private void DoSelectionChangedCommand(int id)
            {
                // Ids below 1 are ignored and never enter the selection set.
                if (id < 1)
                {
                    return;
                }

                bool selected;
                // Toggles membership: an id already in the set is deselected, and a new one is
                // selected.
                if (_selectedUsers.Contains(id))
                {
                    selected = false;
                    _selectedUsers.Remove(id);
                }
                else
                {
                    selected = true;
                    _selectedUsers.Add(id);
                }

                //find user in navigation history and tag as Is Selected
                foreach (var dnd in _directoryCache.Values)
                {
                    // Marks only the first entry with that id in each cached level, which keeps
                    // visible check marks in step with the set.
                    foreach (var entry in dnd.DirectoryEntries.Where(entry => entry.SmId == id))
                    {
                        entry.IsSelected = selected;
                        break;
                    }
                }
                //find user in the current directory
                if (!_directoryCache.ContainsKey(_currentDnd.Destination))
                {
                    // The current level is checked here only when its destination is not a cache
                    // key; when it is a key, the loop above has already covered it.
                    foreach (var entry in _currentDnd.DirectoryEntries.Where(entry => entry.SmId == id))
                    {
                        entry.IsSelected = selected;
                        break;
                    }
                }

                //just to force an update on how many users are currently selected
                SelectedUsersCount = 1;
            }

            /// <summary>
            /// This is async void as a command body. The popped level is restored with
            /// comingFromPop true, so ResetSearch neither pushes onto the stack nor overwrites
            /// stored ExtraInfo.
            /// </summary>
            private async void DoPopToLastGroupCommand(Object extraInfo)
            {
                DebugEx.AssertIsMainThread();

                if (_groupStack.Count <= 0)
                {
                    return;
                }

                // Extra info from the view is kept on the level being left, so it can be handed
                // back if the user returns there.
                _currentDnd.ExtraInfo = extraInfo;

                var nextDnd = _groupStack.Pop();

                this.RaisePropertyChanged(() => this.CanGoBack);
                _popToLastGroupCommand.RaiseCanExecuteChanged();

                // Header properties are set only after any page-1 load has finished, using the
                // titles, extra info and search text saved on the popped level.
                if (this.ResetSearch(nextDnd, true))
                {
                    await StartLoadingEntriesAtPage();
                }

                this.EntryTitle = nextDnd.EntryTitle;
                this.ParentEntryTitle = nextDnd.ParentEntryTitle;
                this.ExtraInfoForLevel = nextDnd.ExtraInfo;
                this.SearchText = nextDnd.SearchText;
                this.CurrentGroupId = nextDnd.Destination;
            }

            private bool CanPopToLastGroupCommand(Object extraInfo)
            {
                return (_groupStack.Count > 0);
            }

            private void DoLoadMoreEntriesCommand()
            {
                DebugEx.AssertIsMainThread();

                // A running request blocks further pages. The page number is bumped before
                // loading, and StartLoadingEntriesAtPage rolls it back if the request throws.
                if (_currentDnd.InternalLoadingMore)
                {
                    return;
                }

                _currentDnd.Page ++;
                StartLoadingEntriesAtPage().NoWarning();
            }

            /// <summary>
            /// Switches _currentDnd to dnd and reports whether page 1 must be fetched. The current
            /// level is cached first, and the first instance stored for a destination is kept. The
            /// target then comes from the cache when present, or is reset to an empty page-1 state
            /// otherwise.
            /// </summary>
            private bool ResetSearch(DirectoryNavigationData dnd, Boolean comingFromPop = false)
            {
                var startLoadAtPage1 = false;

                //move back straight from group
                if (_currentDnd.IsGroup && dnd.IsGroup)
                {
                    // Only forward group-to-group moves are pushed; moving to or from a non-group
                    // level empties the history.
                    if (!comingFromPop)
                    {
                        this._groupStack.Push(_currentDnd);
                        this.RaisePropertyChanged(() => this.CanGoBack);
                        _popToLastGroupCommand?.RaiseCanExecuteChanged();
                    }
                }
                else
                {
                    this._groupStack.Clear();
                    this.RaisePropertyChanged(() => this.CanGoBack);
                    _popToLastGroupCommand?.RaiseCanExecuteChanged();
                }

                if (_currentDnd.HasValue)
                {
                    //save the current one before switching to another level
                    if (!this._directoryCache.ContainsKey(_currentDnd.Destination))
                    {
                        this._directoryCache[_currentDnd.Destination] = _currentDnd;
                    }
                }

                //save the object which allows us to go back to provide a little more information about the level we are coming
                if (!comingFromPop)
                {
                    // The target's ExtraInfo is stored on the level being left; on a pop, the
                    // caller has already stored it before calling.
                    _currentDnd.ExtraInfo = dnd.ExtraInfo;
                }

                if (this._directoryCache.ContainsKey(dnd.Destination))
                {
                    this._currentDnd = this._directoryCache[dnd.Destination];
                    DirectoryEntries = this._currentDnd.DirectoryEntries;
                    if (!comingFromPop)
                    {
                        // A cached level restores its saved extra info, except on a pop, where the
                        // caller sets ExtraInfoForLevel from the popped level afterwards.
                        this.ExtraInfoForLevel = this._currentDnd.ExtraInfo;
                    }

                }
                else
                {
                    //we don't hit the cache so we expect a full load again
                    this._currentDnd = dnd;
                    // EntryTitle is copied from the header, which DoNewSearchCommand has already
                    // set to the new level's title; the search text starts empty.
                    this._currentDnd.EntryTitle = this.EntryTitle;
                    this._currentDnd.SearchText = String.Empty;

                    DirectoryEntries = new ObservableCollectionEx<DirectoryEntry>();
                    this._currentDnd.DirectoryEntries = DirectoryEntries;
                    this._currentDnd.Page = 1;
                    this._currentDnd.MorePagesOnServer = true;
                    this._currentDnd.InternalLoadingMore = false;

                    startLoadAtPage1 = true;
                }

                // Cleared in both branches, so the level accepts new page requests right after
                // switching, even if an earlier request for it is still pending.
                this._currentDnd.InternalLoadingMore = false;

                this.SearchText = _currentDnd.SearchText;

                return startLoadAtPage1;
            }

            private async Task StartLoadingEntriesAtPage()
            {
                // Returns early when a request is already running for the current level or when
                // the last page has been reached.
                if (_currentDnd.InternalLoadingMore)
                {
                    return;
                }

                if (!_currentDnd.MorePagesOnServer)
                {
                    return;
                }

                // The level, search text, id and page are captured up front. After each await,
                // results go into this captured level even if the user has switched, and a stale
                // search is detected by comparing against the now-current level's text.
                var localDnd = _currentDnd;
                var searchString = _currentDnd.SearchText;
                var groupId = localDnd.Destination;
                var page = localDnd.Page;

                // Only a first page raises the loading indicator; a later page appends a
                // DirectoryLoading placeholder entry instead, which is removed once the response
                // arrives.
                if (page == 1) this.LoadingMore = true;
                localDnd.InternalLoadingMore = true;

                var sw = new Stopwatch();

                var loadingFlag = (DirectoryLoading)null;
                if (page > 1)
                {
                    loadingFlag = new DirectoryLoading();
                    localDnd.DirectoryEntries.Add(loadingFlag);
                }

                try
                {
                    // Ids of 0 and above are group levels, whose subgroups are loaded before their
                    // contacts; negative ids load contacts only.
                    if (groupId.IsGroup())
                    {
                        var resultGroups = await _chatService.LoadDirectoryGroupsAsync(groupId, _currentDnd.SearchText, page);

                        localDnd.DirectoryEntries.Remove(loadingFlag);
                        if (searchString != _currentDnd.SearchText)
                        {
                            //we should abort current search after that
                            return;
                        }

                        // A response for a page other than the one requested is dropped rather
                        // than appended.
                        if (resultGroups.meta.page == page)
                        {
                            foreach (var entry in resultGroups.groups)
                            {
                                localDnd.DirectoryEntries.Add(entry);
                            }
                        }

                        //if it's the root we only have groups, no users
                        //on groups we need to refresh so let's reset our pagination on users too
                        if (groupId == 0)
                        {
                            // The root (id 0) holds only groups, so paging follows the groups'
                            // meta and the contact request is skipped.
                            localDnd.MorePagesOnServer = (resultGroups.meta.page < resultGroups.meta.total_pages);
                            return;
                        }

                        // A fresh placeholder covers the contact request that follows the group
                        // request.
                        if (page > 1)
                        {
                            loadingFlag = new DirectoryLoading();
                            localDnd.DirectoryEntries.Add(loadingFlag);
                        }
                    }

                    var resultList = await _chatService.LoadDirectoryContactListAsync(groupId, _currentDnd.SearchText, page);

                    localDnd.DirectoryEntries.Remove(loadingFlag);
                    if (searchString != _currentDnd.SearchText)
                    {
                        //we should abort the ongoing search
                        return;
                    }

                    if (resultList.meta.page == page)
                    {
                        var addedEntries = new List<DirectoryEntry>();
                        // Entries are added with notifications silenced and then announced in one
                        // Add event starting at the old count; for example, 20 existing entries
                        // and 10 new ones give one event of 10 items at index 20.
                        var initialStart = localDnd.DirectoryEntries.Count;
                        try
                        {
                            localDnd.DirectoryEntries.GoSilent();

                            foreach (var entry in resultList.contact)
                            {
                                entry.IsSelected = this._selectedUsers.Contains(entry.SmId);
                                localDnd.DirectoryEntries.Add(entry);
                                addedEntries.Add(entry);
                            }
                        }
                        finally
                        {

                            if (addedEntries.Count > 0)
                            {
                                localDnd.DirectoryEntries.PublishChanges(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, (System.Collections.IList)addedEntries, initialStart));
                            }
                            else
                            {
                                // With nothing added, silence is simply lifted and no event is
                                // published.
                                localDnd.DirectoryEntries.StopSilence();
                            }
                        }
                    }

                    // More pages remain while the returned page is below total_pages; page 3 of 3
                    // ends paging and appends a DirectoryEndOfData marker.
                    localDnd.MorePagesOnServer = (resultList.meta.page < resultList.meta.total_pages);

                    if (!localDnd.MorePagesOnServer)
                    {
                        localDnd.DirectoryEntries.Add(new DirectoryEndOfData());
                    }

                    Mvx.TaggedTrace("[DVM]", "StartLoadingEntriesAtPage {0} took {1}ms", page, sw.ElapsedMilliseconds);
                }
                catch (Exception ex)
                {
                    Mvx.TaggedTrace("[DVM]", "StartLoadingEntriesAtPage {0} failed with '{1}' after {2}ms", page, ex, sw.ElapsedMilliseconds);
                    localDnd.DirectoryEntries.Remove(loadingFlag);
                    // A failed later page rolls Page back; for example, a failure on page 2 resets
                    // it to 1, so the next load-more asks for page 2 again.
                    if (page > 1) localDnd.Page = page - 1;
                }
                finally
                {
                    // LoadingMore acts on _currentDnd, so the count is decremented only when the
                    // level that incremented it is still current and this was its first page.
                    if (localDnd == _currentDnd && page == 1)
                    {
                        LoadingMore = false;
                    }

                    // Released on the captured level in every outcome, so later requests for that
                    // level can proceed.
                    localDnd.InternalLoadingMore = false;
                }
            }

            private String GetTitleForLevel(Int64 groupId)
            {
                String title = String.Empty;
                
                // Ids below 1, including the -1 used at start, take the logged user's organization
                // name.
                if (groupId < 1) 
                {
                    if (Settings.LoggedUser != null) 
                    {
                        title = Settings.LoggedUser.DefaultOrganizationName;
                    } 
                    else 
                    {
                        Mvx.TaggedTrace("[DVM]", "Unable to obtain the DefaultOrganizationName");
                    }
                    
                } 
                else 
                {
                    // Otherwise the title is the name of the matching entry among the entries
                    // currently shown, so this must run before they are replaced.
                    var entry = DirectoryEntries.FirstOrDefault(e => e.Id == groupId);
                
                    if (entry != null) 
                    {
                        title = entry.Name;
                    }
                }
                
                // An empty or missing name falls back to a fixed title.
                if (title.IsNullOrEmpty())
                {
                    title = "Directory Browsing";
                }
                
                return title;
            }

        #endregion
    }

    internal static class DirectoryExtensions
    {
        /// <summary>
        /// Treats every non-negative id as a group level, with 0 as the root; negative ids are not
        /// groups.
        /// </summary>
        internal static bool IsGroup(this long group)
        {
            return (group >= 0);
        }
    }
}
