/*
 * Batches group-message download requests into small mini-queues and drains them on a background
 * loader that downloads each group's messages page by page. Enqueue collects requests that arrive
 * within 100 ms, up to six at a time, into an open mini-queue. It pushes full or stale mini-queues
 * onto a stack, so the newest batch is processed first, and _queueLock guards the swaps of the
 * open batch and the pushes and pops of the stack. RunLoader waits on _mLoading, which Enqueue and
 * Unload signal, and hands each popped mini-queue to ProcessMiniQueue, where a semaphore caps
 * concurrent downloads. StoreLastDownloadTime arms a countdown so that Settings.LastDownloadTime
 * is saved only after a counted set of downloads ends without a recorded error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Interfaces;
using Chat.Core.Messages;


namespace Chat.Core.Services
{
    internal class DownloadService : MvxAllThreadDispatchingObject, IDownloadService
    {
        /// <summary>
        /// A batch is closed once it holds six items or has been open 100 ms, whichever Enqueue
        /// sees first. RunLoader uses half of each value (more than 3 items or older than 50 ms) to
        /// pull the open batch ahead.
        /// </summary>
        private const int MiniQueueLimitOperations = 6;
        private const int MiniQueueEnqueuedTimeOut = 100;

        private readonly INetService _netService;
        private readonly IDataService _dataService;
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// Wakes RunLoader. Enqueue and Unload set it, and an exiting loop sets it again so a newer
        /// loop still gets the signal.
        /// </summary>
        private readonly AutoResetEvent _mLoading = new AutoResetEvent(false);
        /// <summary>
        /// Closed mini-queues. Pop is last-in-first-out, so the most recently closed batch is
        /// downloaded first.
        /// </summary>
        private readonly Stack<Queue<GroupDownloader>> _stack = new Stack<Queue<GroupDownloader>>();
        /// <summary>
        /// Measures how long the open mini-queue has been collecting. When it is not running there
        /// is no open batch, so the next Enqueue starts one.
        /// </summary>
        private readonly Stopwatch _enqueueTime = new Stopwatch();
        private readonly object _queueLock = new object();

        private bool _mUnloadLoader = true;
        /// <summary>
        /// Incremented by each Load. A loop whose captured value no longer matches exits, so only
        /// the newest RunLoader keeps working after Unload and Load.
        /// </summary>
        private volatile int _loaderGeneration;
        private Queue<GroupDownloader> _queue;
        /// <summary>
        /// Holds the last request passed to Enqueue, and an equal request arriving right after it
        /// is dropped. StealMiniQueue clears it so the same group can be queued again.
        /// </summary>
        private GroupDownloader _lastGroupDownloaded;
        private IStoreService _storeService;

        /// <summary>
        /// Sized from DownloadServiceMaxAsyncWorkers. It is taken before each group download starts
        /// and released in that download's outermost finally.
        /// </summary>
        private readonly Semaphore _mCurrentOperations;
        private int _concurrentCount;

        /// <summary>
        /// Holds the pending Settings.LastDownloadTime value (-1 means none). The next two fields
        /// hold the remaining downloads of the counted set and whether any failed. The counter
        /// starts at -1 and only goes further negative until StoreLastDownloadTime sets it, so it
        /// cannot trigger the save on its own.
        /// </summary>
        private double _lastDownloadTimeToSet = -1;
        private int _downloadCounter = -1;
        private bool _noErrorWhileDownloading = true;

        public DownloadService(
            IDataService dataService, 
            IMvxMessenger messenger,
            INetService netService,
            IDeviceService deviceService)
        {
            _dataService = dataService;
            _messenger = messenger;
            _netService = netService;
            _mCurrentOperations = new Semaphore(deviceService.DownloadServiceMaxAsyncWorkers);

            Load();
        }

        public void Load()
        {
            Mvx.TaggedTrace("[DLS]", "Load()");
            // A loader is already active; only Unload makes Load start another one.
            if (!_mUnloadLoader)
            {
                return;
            }

            _mUnloadLoader = false;
            _loaderGeneration++;
            // The new loop captures the generation just incremented, so any older loop still
            // waiting exits on its next wake-up.
            TaskEx.Run(() => RunLoader());
        }

        public void Unload()
        {
            Mvx.TaggedTrace("[DLS]", "Unload()");
            _mUnloadLoader = true;
            // Wakes the loader so it sees the flag and exits. ProcessMiniQueue also checks the
            // flag before each group, so queued downloads that have not started are skipped.
            _mLoading.Set();
        }

        public void Enqueue(int groupid, Action<bool> callback = null)
        {
            var groupDownloader = new GroupDownloader(groupid, callback);
            // Relies on GroupDownloader.Equals against the previous request, so only back-to-back
            // duplicates are dropped.
            if (groupDownloader.Equals(_lastGroupDownloaded))
            {
                return;
            }

            _lastGroupDownloaded = groupDownloader;
            lock (_queueLock)
            {
                Mvx.TaggedTrace("[DLS]", "Check enqueue stopwatch");
                // Example: seven requests within 100 ms put the first six in the open batch. The
                // seventh finds Count 6, pushes that batch and opens a new one holding only
                // itself.
                if (!_enqueueTime.IsRunning)
                {
                    Mvx.TaggedTrace("[DLS]", "New miniqueue is created");
                    _enqueueTime.Reset();
                    _enqueueTime.Start();

                    _queue = new Queue<GroupDownloader>();
                    _queue.Enqueue(groupDownloader);
                }
                else
                {
                    Mvx.TaggedTrace("[DLS]", "Adding items to the queue");
                    if (_enqueueTime.ElapsedMilliseconds >= MiniQueueEnqueuedTimeOut || _queue.Count >= MiniQueueLimitOperations)
                    {
                        Mvx.TaggedTrace("[DLS]", "Queue time out and pushing a miniqueue with : " + _queue.Count + " mItems");
                        _stack.Push(_queue);
                        _queue = null;

                        _enqueueTime.Reset();
                        _enqueueTime.Start();

                        _queue = new Queue<GroupDownloader>();
                        _queue.Enqueue(groupDownloader);
                    }
                    else
                    {
                        _queue.Enqueue(groupDownloader);
                    }
                }
            }

            // Signals after the lock is released, so the loader can take the open batch
            // immediately if the stack is idle.
            _mLoading.Set();
        }

        public void StoreLastDownloadTime(double startTime, int count)
        {
            _lastDownloadTimeToSet = startTime;
            _downloadCounter = count;
            _noErrorWhileDownloading = true;
        }

        private void RunLoader()
        {
            // Captured once per loop, so a Load that follows an Unload makes this loop stop
            // instead of running alongside the new one.
            var generation = _loaderGeneration;
            while (true)
            {
                _mLoading.WaitOne();
                if (_mUnloadLoader || generation != _loaderGeneration)
                {
                    // Passes the signal on, so a newer loop started by Load is not left waiting.
                    _mLoading.Set();
                    return;
                }

                // Clears any Set that arrived before draining, because the loop below consumes
                // that work.
                _mLoading.Reset();

                // Runs until both the open batch and the stack are empty. When only the open batch
                // remains, it is moved onto the stack without waiting for its timeout.
                while (_queue != null || _stack.Count > 0)
                {
                    if (_stack.Count == 0)
                    {
                        lock (_queueLock)
                        {
                            if (_queue != null)
                            {
                                Mvx.TaggedTrace("[DLS]", "Stack is idle pushing a miniqueue with : " + _queue.Count + " mItems");
                                StealMiniQueue();
                            }
                        }
                    }
                    else
                    {
                        while (_stack.Count > 0)
                        {
                            Queue<GroupDownloader> miniQueue;
                            lock (_queueLock)
                            {
                                // Before the next closed batch is taken, an open batch with more
                                // than 3 items or older than 50 ms is pushed on top, so it is
                                // popped next, ahead of older closed batches.
                                if (_queue != null && (_enqueueTime.ElapsedMilliseconds > (MiniQueueEnqueuedTimeOut * .5) || _queue.Count > (MiniQueueLimitOperations * .5)))
                                {
                                    Mvx.TaggedTrace("[DLS]", "Last batch to be processed first with with : " + _queue.Count + " mItems");
                                    StealMiniQueue();
                                }
                                Mvx.TaggedTrace("[DLS]", "Miniqueue is processing: " + _stack.Count);
                                miniQueue = _stack.Pop();
                            }
                            Mvx.TaggedTrace("[DLS]", "Processing miniqueue with: " + miniQueue.Count);
                            // Checked after the pop, so a batch taken during Unload or a reload is
                            // dropped rather than downloaded.
                            if (_mUnloadLoader || generation != _loaderGeneration)
                            {
                                return;
                            }

                            // ProcessMiniQueue is async void and is not awaited. Control comes
                            // back here at its first pending await, so several mini-queues can be
                            // in flight while the semaphore bounds the actual downloads.
                            ProcessMiniQueue(miniQueue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must be called under _queueLock. Reset stops the stopwatch, so the next Enqueue opens a
        /// fresh batch, and clearing _lastGroupDownloaded lets that batch start with the same group
        /// again.
        /// </summary>
        private void StealMiniQueue()
        {
            _stack.Push(_queue);
            _queue = null;
            _lastGroupDownloaded = null;
            _enqueueTime.Reset();
        }

        /// <summary>
        /// Starts each group's download as its own task, in enqueue order. Awaiting StartNew with
        /// an async delegate only waits for the outer task, which completes when the delegate
        /// reaches its first await. The next group can therefore start while this one is still
        /// downloading, limited only by _mCurrentOperations.
        /// </summary>
        private async void ProcessMiniQueue(IEnumerable<GroupDownloader> miniQueue)
        {
            foreach (var gdr in miniQueue)
            {
                // After Unload the rest of this batch is dropped without callbacks.
                if (_mUnloadLoader) return;

                _mCurrentOperations.WaitOne();
                _concurrentCount++;
                Mvx.TaggedTrace("[DLS]", "will load groupid {0}, concurrent count {1}", gdr.GroupId, _concurrentCount);

                await Task.Factory.StartNew(async groupDownloader =>
                {
                    var gd = groupDownloader as GroupDownloader;
                    DebugEx.Assert(gd != null);
                    try
                    {
                        // Decremented when each download starts; the check in the final finally
                        // reads the shared value as it stands when this task ends.
                        _downloadCounter--;

                        Mvx.TaggedTrace("[DLS]", "loading STARTED: groupid {0}", gd.GroupId);
                        var group = StoreService.GetGroup(gd.GroupId);
                        if (group == null)
                        {
                            Mvx.Trace(MvxTraceLevel.Warning, "DS: loading groupid {0} not found on DB, ending load", gd.GroupId);
                            // The outer finally still releases the semaphore, but the
                            // LastDownloadTime check further down is skipped for this group.
                            return;
                        }

                        var finishedGracefully = true;
                        var hadMessages = false;
                        try
                        {
                            var groupUrl = ChatConstants.GroupMessagesUrl.FormatEx(gd.GroupId);
                            var page = 1;
                            var retryCount = 0;
                            while (true)
                            {
                                double newerThanDate = 0;
                                // With a retention setting, older messages are not requested. For
                                // example, 30 days gives the Unix time of now minus 30 days as the
                                // lower bound.
                                if (Settings.LoggedUser != null && Settings.LoggedUser.MessageRetentionInDays > 0)
                                {
                                    var retentionTimeStart = DateTime.UtcNow - TimeSpan.FromDays(Settings.LoggedUser.MessageRetentionInDays);
                                    newerThanDate = retentionTimeStart.ToUnixTime();
                                }

                                // The later of the last saved download time and the retention
                                // start becomes the after bound of every page request.
                                var initialTime = Math.Max(Settings.LastDownloadTime, newerThanDate);

                                // Pages cover the range from initialTime (after) up to the group's
                                // FirstDownloadedTime (before).
                                var downloadUrl = "{0}?before={1}&page={2}&per_page={3}&after={4}".FormatEx(groupUrl, group.FirstDownloadedTime,
                                    page, ChatConstants.DownloadedMessagesPerPage, initialTime);

                                Mvx.TaggedTrace("[DLS]", "downloading groupid {0} pg {1}", gd.GroupId, page);
                                var result = await _netService.GetServerObject<RootobjectMessageList>(downloadUrl);
                                if (result != null)
                                {
                                    // A non-empty page is stored first. The loop then stops early
                                    // if the group has LastDownloadedTime 0, if the page's last
                                    // message was sent at or before LastDownloadedTime, or if the
                                    // group had no more server messages. In those cases
                                    // MoreMessagesOnServer keeps its earlier value, because the
                                    // break comes before it is recomputed.
                                    if (result.messages.Length != 0)
                                    {
                                        Mvx.TaggedTrace("[DLS]", "groupid {0} success with {1} msgs and {2}/{3} pages", gd.GroupId, result.messages.Length,
                                            page, result.meta.total_pages);
                                        hadMessages = true;

                                        // update db
                                        _dataService.UpsertMessages(result.messages, group, 0);

                                        // some result checking
                                        if (group.LastDownloadedTime == 0 || result.messages[result.messages.Length - 1].sent_at <= group.LastDownloadedTime || !group.MoreMessagesOnServer)
                                        {
                                            // break when there is no more messages to download
                                            break;
                                        }
                                    }

                                    // Example: total_pages 3 on page 1 sets MoreMessagesOnServer
                                    // to true and page 2 follows; on page 3 it becomes false and
                                    // the loop ends. An empty page also lands here and moves on to
                                    // the next page.
                                    group.MoreMessagesOnServer = result.meta.total_pages > page;
                                    if (group.MoreMessagesOnServer)
                                    {
                                        Mvx.TaggedTrace("[DLS]", "groupid {0} has more {1} page(s) left", gd.GroupId, result.meta.total_pages - page);
                                    }

                                    page++;
                                    if (page <= result.meta.total_pages)
                                    {
                                        continue;
                                    }

                                    Mvx.TaggedTrace("[DLS]", "downloading groupid {0} finished: {1} pages", gd.GroupId, result.meta.total_pages);
                                    break;
                                }
                                else
                                {
                                    // download failed, try again
                                    retryCount++;
                                    // retryCount is never reset within a group, so three null
                                    // results in total end it. Failures 1 and 2 wait 1.5 s and
                                    // retry the same page; failure 3 gives up and flags the
                                    // counted set as failed.
                                    if (retryCount > 2)
                                    {
                                        finishedGracefully = false;
                                        _noErrorWhileDownloading = false;
                                        break;
                                    }

                                    Mvx.TaggedTrace("[DLS]", "downloading failed: groupid {0} {1}/3", gd.GroupId, retryCount);
                                    await TaskEx.Delay(1500);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            finishedGracefully = false;
                            // Only errors that happen within a counted batch mark the batch as
                            // failed.
                            if (_downloadCounter >= 0)
                            {
                                _noErrorWhileDownloading = false;
                            }
                            Mvx.TaggedError("[DLS]", "ERROR for group {0}: '{1}'", gd.GroupId, e);
                            // Subscribers are told of a connection error. Because
                            // finishedGracefully is now false, the group is not marked as
                            // downloaded and its callback does not run.
                            _messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.Error, new ChatServiceException("Connection error", e)));
                        }

                        try
                        {
                            if (finishedGracefully)
                            {
                                // Marks the range up to FirstDownloadedTime as downloaded; the
                                // next run's early-stop check compares page dates against this
                                // value.
                                group.LastDownloadedTime = group.FirstDownloadedTime;
                                _dataService.UpsertGroup(group);

                                if (gd.Callback != null)
                                {
                                    // The callback runs on the main thread and receives whether
                                    // the server reported more pages.
                                    InvokeOnMainThread(() => gd.Callback(group.MoreMessagesOnServer));
                                }
                            }

                            if (!hadMessages)
                            {
                                // A group with no new messages ends the AppActivation telemetry
                                // scenario. This also runs when the download failed.
                                CTQ.End(CTQ.Scenarios.AppActivation); // no messages nothing to download
                            }
                        }
                        catch (Exception e)
                        {
                            if (_downloadCounter >= 0)
                            {
                                _noErrorWhileDownloading = false;
                            }
                            Mvx.TaggedError("[DLS]", "ERROR updating group {0}: '{1}'", gd.GroupId, e);
                            _messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.Error, new ChatServiceException("Connection error", e)));
                        }
                        finally
                        {
                            // last download time is helper to filter only 'latest messages' based on conversation build time
                            if (_downloadCounter == 0 && _noErrorWhileDownloading && _lastDownloadTimeToSet > 0)
                            {
                                // Example: StoreLastDownloadTime(t, 3) followed by three downloads
                                // drives the counter to 2, 1 and 0. The first task to reach this
                                // check once it is 0, with no error recorded, saves t and resets
                                // it to -1, so the save happens once.
                                Settings.LastDownloadTime = _lastDownloadTimeToSet;
                                _lastDownloadTimeToSet = -1;
                            }
                        }
                    }
                    finally
                    {
                        Mvx.TaggedTrace("[DLS]", "loading FINISHED: groupid {0}, concurrent count {1}", gd.GroupId, _concurrentCount);
                        _concurrentCount--;
                        // Reached on every path, including a missing group or an error, so a
                        // waiting download can take the freed slot.
                        _mCurrentOperations.Release();
                    }
                }, gdr);
            }
        }

        private IStoreService StoreService
        {
            // Resolved from the Mvx container on first use rather than in the constructor.
            get { return _storeService ?? (_storeService = Mvx.Resolve<IStoreService>()); }
        }
    }
}
