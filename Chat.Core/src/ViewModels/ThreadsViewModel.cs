/*
 * Shows the user's conversation threads and keeps them current. Every reload request goes through
 * RefreshThreads: from Start, from ThreadsChanged or GroupChanged view-model messages, and from
 * received-and-processed or downloaded message notifications. RefreshThreads serialises the
 * reloads. LoadThreadsAsync fetches the threads from the data service, swaps the whole Threads
 * collection on the main thread, and publishes the unread totals. A GroupDeleted message only
 * filters the current list and does not reload. Tapping a thread stores it in
 * Settings.LastKnownThread and opens the screen that matches its ThreadType.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.ViewModels
{
    /// <summary>
    /// Conversation list tab of the main screen; publishes the unread totals after each reload.
    /// </summary>
    public class ThreadsViewModel : BaseViewModel
    {
        #region instrumentation
        /// <summary>
        /// Static, so all instances share these counters; each LoadThreadsAsync adds one count,
        /// adds its stopwatch reading to the sum and raises the max if needed.
        /// </summary>
        public static int UnreadCountCount = 0;
        public static double UnreadCountSum = 0;
        public static double UnreadCountMax = 0;
        #endregion

        /// <summary>
        /// Guards _refreshing and _refreshPending, which Start and the thread-pool message handlers
        /// can touch at the same time.
        /// </summary>
        private readonly object _refreshLock = new object();
        private bool _refreshing;
        private bool _refreshPending;
        private ObservableCollection<LastThread> _threads = new ObservableCollection<LastThread>();
        /// <summary>
        /// The messenger keeps a subscription only while its token is referenced, so these fields
        /// hold the subscriptions for the view model's lifetime.
        /// </summary>
        private MvxSubscriptionToken _threadsChangedToken;
        private MvxSubscriptionToken _messageProcessedToken;
        private MvxSubscriptionToken _messageDownloadedToken;

        public ThreadsViewModel(IChatService chatService, IMvxMessenger messenger, IDataService dataService, IDeviceService deviceService,
                                ISettingsService settings, ISeenReceiptsService receiptsService, IStoreService storeService,
                                IAuthenticationService authenticationService)
            : base(messenger, dataService, settings, deviceService)
        {
            ShowThreadCommand = new MvxCommand<LastThread>(DoShowThread);

            // Handlers run on thread-pool threads, which is why every change to Threads is
            // marshalled with InvokeOnMainThread.
            _threadsChangedToken = _messenger.SubscribeOnThreadPoolThread<ViewModelMessage>(OnThreadsViewModelMessage);
            _messageProcessedToken = _messenger.SubscribeOnThreadPoolThread<MessageReceivedMessageAndProcessed>(msg => RefreshThreads());
            _messageDownloadedToken = _messenger.SubscribeOnThreadPoolThread<MessageDownloadedMessage>(msg => RefreshThreads());
        }

        public ObservableCollection<LastThread> Threads
        {
            get { return _threads; }
            // The list is replaced as a whole, never edited in place, so bound views rebind from
            // this notification.
            set
            {
                _threads = value;
                RaisePropertyChanged(() => Threads);
            }
        }

        public ICommand ShowThreadCommand { get; private set; }

        public override void Start()
        {
            Mvx.TaggedTrace("[TVM]", "Start()");
            base.Start();
            // The first load happens here; later loads come only from messages.
            RefreshThreads();
        }

        private void OnThreadsViewModelMessage(ViewModelMessage msg)
        {
            // Threads with no Group always survive the filter, because only a matching Group.Id
            // removes a thread.
            if (msg.MessageType == ViewModelMessageType.GroupDeleted)
            {
                // Sent before the group leaves the database: the list drops it right away.
                InvokeOnMainThread(() => Threads = new ObservableCollection<LastThread>(Threads.Where(t => t.Group == null || t.Group.Id != msg.GroupId)));
            }
            else if (msg.MessageType == ViewModelMessageType.ThreadsChanged
                || msg.MessageType == ViewModelMessageType.GroupChanged)
            {
                RefreshThreads();
            }
        }

        /// <summary>
        /// Reloads run one at a time; requests made during a reload are merged into one more reload.
        /// </summary>
        private async void RefreshThreads()
        {
            // Trace: call A sets pending, finds no reload running and takes _refreshing; while A
            // awaits a load, calls B and C only set pending and return; A's loop then clears
            // pending once and loads once more, so B and C cost one extra load between them.
            lock (_refreshLock)
            {
                _refreshPending = true;
                if (_refreshing)
                    return;
                _refreshing = true;
            }

            while (true)
            {
                lock (_refreshLock)
                {
                    // The pending check and the clearing of _refreshing sit in one lock, so a
                    // request arriving just after this point starts its own loop instead of being
                    // lost.
                    if (!_refreshPending)
                    {
                        _refreshing = false;
                        return;
                    }
                    _refreshPending = false;
                }

                // Without this catch a failing load would leave the method with _refreshing still
                // true, and every later request would return early and never reload.
                try
                {
                    await LoadThreadsAsync();
                }
                catch (Exception ex)
                {
                    Mvx.TaggedTrace("[TVM]", "RefreshThreads failed with {0}", ex);
                }
            }
        }

        private async Task LoadThreadsAsync()
        {
            var sw = new Stopwatch();
            var threads = await _dataService.GetThreadsAsync();
            // Example: three threads with Read false/true/false and UnreadCount 2/0/3 give
            // unreadThreads 2 and unreadMessages 5; the two totals come from different fields and
            // are counted separately.
            int unreadThreads = threads.Count(t => !t.Read);
            int unreadMessages = threads.Sum(t => t.UnreadCount);
            var ms = sw.ElapsedMilliseconds;
            UnreadCountCount++;
            UnreadCountSum += ms;
            if (ms > UnreadCountMax)
            {
                UnreadCountMax = ms;
            }

            // The message is published right after the UI swap is requested, without waiting for
            // it; both use the same fetched list.
            InvokeOnMainThread(() => Threads = threads);
            _messenger.Publish(new UnreadCountChangedMessage(unreadThreads, unreadMessages, this));
        }

        private void DoShowThread(LastThread thread)
        {
            // Every branch reads the group's Id and Name, so each thread is expected to carry a
            // Group.
            var group = thread.Group;
            // Stored before navigating, whatever the type, including types that have no screen.
            Settings.LastKnownThread = thread;
            switch (thread.ThreadType)
            {
                case ThreadType.Notification:
                    ShowViewModel<NotificationsViewModel>(new { groupid = group.Id, groupname = group.Name, clearBack = WhatToClearOnBackStack.None, ctqContextId = 0 });
                    break;
                case ThreadType.Private:
                    // Private chats also pass the group's RecipientId; the public branch passes 0
                    // instead.
                    ShowViewModel<ChatViewModel>(new { groupid = group.Id, recipientid = group.RecipientId, groupname = group.Name, clearBack = WhatToClearOnBackStack.None, ctqContextId = 0, groupCreateExecuteOperation = GroupCreateExecuteOperation.None });
                    break;
                case ThreadType.Public:
                    ShowViewModel<GroupChatViewModel>(new { groupid = group.Id, recipientid = 0, groupname = group.Name, clearBack = WhatToClearOnBackStack.None, ctqContextId = 0, groupCreateExecuteOperation = GroupCreateExecuteOperation.None });
                    break;
                default:
                    // Other thread types only trace and open nothing.
                    Mvx.TaggedTrace("[TVM]", "Thread {0} has no screen for type {1}", group.Id, thread.ThreadType);
                    break;
            }
        }
    }
}
