/*
 * Runs a pool of background workers that drain a keyed queue of media transfer jobs: uploads of
 * local files, including media attached to outgoing messages, and downloads of remote media into
 * the local file store. Enqueue methods add a FetchTask to _tasks under _serviceLock, start idle
 * workers and pulse _serviceSignal. Each woken worker in RunService repeatedly claims the oldest
 * unclaimed task, uploads first, and runs it through CheckAndExecuteTask and ExecuteTask.
 * Transfers get target URIs from the chat server, then move each encrypted part through the
 * device's background transfer or over HttpClient in the foreground, retrying failed parts.
 * Finished tasks are removed and announced through the messenger, MsgSender callbacks are run, and
 * counters are mirrored into the static RexServiceStatistics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Messages;
using Chat.Core.Model;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using System.Net.Http;

namespace Chat.Core.Services
{
    /// <summary>
    /// One instance is shared by all worker tasks and callers, so the queue is only changed while
    /// holding _serviceLock.
    /// </summary>
    internal class RexService : MvxAllThreadDispatchingObject, IRexService
    {
        #region Fields

        /// <summary>
        /// Holds pending and running jobs, keyed by download url, upload key or message media path.
        /// A key already present is merged for downloads and dropped for uploads, so one key is
        /// queued at most once.
        /// </summary>
        private readonly ThreadSafeDictionary<string, FetchTask> _tasks;
        private readonly IMvxMessenger _messenger;
        private readonly INetService _netService;
        private readonly IMvxFileStore _fileStore;
        private readonly IStoreService _storeService;
        private readonly IDeviceService _deviceService;
        /// <summary>
        /// Number of workers currently draining the queue; it is only reported to statistics.
        /// </summary>
        private volatile int _awakeTasks;
        /// <summary>
        /// Auto-reset: each Set releases at most one waiting worker, which is why callers call Set
        /// once per worker they want woken.
        /// </summary>
        private readonly AutoResetEvent _serviceSignal = new AutoResetEvent(false);
        /// <summary>
        /// Guards every read and write of _tasks and the selection and claim of a task, so two
        /// workers cannot take the same one.
        /// </summary>
        private readonly object _serviceLock = new object();
        /// <summary>
        /// One flag per worker slot, true while that slot's task loop runs. Clearing a flag asks
        /// that worker to exit the next time it wakes.
        /// </summary>
        private readonly bool[] _tasksRunning;

        #endregion

        #region Lifetime

        /// <summary>
        /// Creates the statistics, sizes the worker flags from the device limit and subscribes to
        /// connection changes so queued work resumes when the network returns. Then starts the
        /// workers straight away.
        /// </summary>
        public RexService(IMvxMessenger messenger, INetService netService, IMvxFileStore fileStore,
            IStoreService storeService, IDeviceService deviceService)
        {
            _messenger = messenger;
            _netService = netService;
            _fileStore = fileStore;
            _storeService = storeService;
            _deviceService = deviceService;

            // The property is static, so every new instance replaces the statistics object that
            // all readers see.
            RexServiceStatistics = new RexServiceStatistics();

            _tasks = new ThreadSafeDictionary<string, FetchTask>();
            // The array length fixes the number of slots; Load and Unload loop to
            // FetchServiceMaxAsyncWorkers and depend on it matching this length.
            _tasksRunning = new bool[_deviceService.FetchServiceMaxAsyncWorkers];

            Mvx.Resolve<IChatService>().ConnectionChanged += ConnectionStateChanged;

            Load();
        }

        #endregion

        #region IRexService - load handling

        /// <summary>
        /// Starts a background worker for every slot whose flag is clear. Worker ids are one-based,
        /// and the slot index is the id minus one.
        /// </summary>
        public void Load()
        {
            // ServiceRunning is true only when every slot is flagged, so a pool with some idle
            // slots falls through and restarts those slots.
            if (ServiceRunning) return;

            for (int i = 0; i < _deviceService.FetchServiceMaxAsyncWorkers; i++)
            {
                if (!_tasksRunning[i])
                {
                    // Copied into a per-iteration local so each lambda captures its own id; a for
                    // loop variable is a single variable shared by all lambdas.
                    int taskId = i + 1;

                    Mvx.TaggedTrace("[REX]", "Load() starting task {0}", taskId);

                    Task.Run(async () =>
                    {
                        int myTaskId = taskId;
                        try
                        {
                            // The flag is set inside the task, so it turns true only once the task
                            // has actually started.
                            _tasksRunning[myTaskId - 1] = true;
                            await RunService(myTaskId);
                        }
                        catch (Exception exx)
                        {
                            Mvx.TaggedTrace("[REX].{0}".FormatEx(myTaskId), "Task crashed with {0}", exx);
                        }

                        Mvx.TaggedTrace("[REX].{0}".FormatEx(myTaskId), "Task has exited");
                        // Cleared whether RunService returned or threw, so a later Load can
                        // restart this slot.
                        _tasksRunning[myTaskId - 1] = false;

                    }).NoWarning();
                }
            }
        }

        /// <summary>
        /// Clears every worker flag and pulses the signal once per slot. A waiting worker that
        /// takes a pulse sees its cleared flag and leaves its loop. A worker that is busy draining
        /// checks its flag only after it waits again.
        /// </summary>
        public void Unload()
        {
            for (int i = 0; i < _deviceService.FetchServiceMaxAsyncWorkers; i++)
            {
                Mvx.TaggedTrace("[REX]", "Unload() stopping task {0}", i + 1);

                _tasksRunning[i] = false;
                _serviceSignal.Set();
            }
        }

        #endregion

        #region IRexService - handling Downloads & Uploads

        /// <summary>
        /// Queues a download keyed by url. If the url is already queued, the callbacks are merged
        /// into the existing task, each one added only once, and the method returns without waking
        /// a worker. Otherwise it adds a new task, updates the count, starts idle workers and wakes
        /// one.
        /// </summary>
        public void EnqueueDownload(string url, ContentType contentType, object extraInfo,
            CryptKeyOwner cryptKeyOwner, object decryptId, Action callback, Action callbackError = null)
        {
            int count;

            lock (_serviceLock)
            {
                FetchTask existing;
                if (_tasks.TryGetValue(url, out existing))
                {
                    // The task's own lock guards its callback lists, because the task may already
                    // be claimed by a worker.
                    lock (existing.Lock)
                    {
                        if (callback != null)
                        {
                            if (!existing.Callback.Contains(callback))
                                existing.Callback.Add(callback);
                        }

                        if (callbackError != null)
                        {
                            if (!existing.CallbackError.Contains(callbackError))
                                existing.CallbackError.Add(callbackError);
                        }
                    }

                    return;
                }

                existing = new FetchTask(TaskType.Download, url, contentType, extraInfo, cryptKeyOwner,
                    decryptId, callback, callbackError);

                _tasks.Add(url, existing);
                // The count is read inside the lock so it matches the add, then published outside
                // the lock.
                count = _tasks.Count;
            }

            RexServiceStatistics.CurrentTaskCount = count;

            if (!ServiceRunning)
                Load();

            // A single new task needs only one worker, so the signal is set once.
            _serviceSignal.Set();
        }

        /// <summary>
        /// Queues an upload under key. A duplicate key is ignored completely, and this overload
        /// attaches no callbacks.
        /// </summary>
        public void EnqueueUpload(string key, ContentType contentType, CryptKeyOwner cryptKeyOwner, object decryptId,
            int groupId, string messageId, double sentAt)
        {
            int count;

            lock (_serviceLock)
            {
                FetchTask existing;
                if (_tasks.TryGetValue(key, out existing))
                    return;

                existing = new FetchTask(TaskType.Upload, contentType, key, cryptKeyOwner,
                    decryptId, groupId, messageId, sentAt);

                _tasks.Add(key, existing);
                count = _tasks.Count;
            }

            RexServiceStatistics.CurrentTaskCount = count;

            if (!ServiceRunning)
                Load();

            _serviceSignal.Set();
        }

        /// <summary>
        /// Decrypts mediaKey with the group's shared key, chooses the content type from the prefix
        /// of the result and queues a download of the decoded key, with the group as key owner. It
        /// runs on a thread-pool task, so the caller does not wait. An unknown group, an
        /// unrecognised prefix or any exception is only traced. Example: a decoded key beginning
        /// with "audio" is queued as AudioEx.
        /// </summary>
        public void StartDownloadFromEncodedPush(int groupId, string mediaKey)
        {
            Task.Run(() =>
            {
                try
                {
                    var group = _storeService.GetGroup(groupId);
                    if (group == null)
                    {
                        Mvx.TaggedTrace("[REX]", "StartDownloadFromEncodedPush FAILED, group {0} not found", groupId);
                        return;
                    }

                    ContentType contentType;
                    var decode = mediaKey.AesDecryptAsString(group.SharedKey);
                    if (decode.StartsWith("image"))
                        contentType = ContentType.ImageEx;
                    else if (decode.StartsWith("audio"))
                        contentType = ContentType.AudioEx;
                    else if (decode.StartsWith("video"))
                        contentType = ContentType.Video;
                    else
                    {
                        Mvx.TaggedTrace("[REX]", "StartDownloadFromEncodedPush FAILED for group {0}, contenty type not recognized for id {1}",
                            groupId, decode);
                        return;
                    }

                    // The decoded string is both the download url and the key used to merge
                    // duplicates. No callbacks are attached.
                    EnqueueDownload(decode, contentType, null, CryptKeyOwner.Group, groupId, null, null);
                }
                catch (Exception exx)
                {
                    Mvx.TaggedTrace("[REX]", "StartDownloadFromEncodedPush FAILED for group {0}, ex {1}", groupId, exx);
                }
            }).NoWarning();
        }

        #endregion

        #region IRexService - handling MsgSender tasks

        /// <summary>
        /// Queues the upload of a message's media, keyed by MediaBody.path. If that path is already
        /// queued the call is ignored and these callbacks are not attached. RunService calls
        /// callback or callbackError with the MsgSender once the task is finished.
        /// </summary>
        public void Enqueue(MsgSender msg, Action<MsgSender> callback, Action<MsgSender> callbackError)
        {
            int count;
            lock (_serviceLock)
            {
                FetchTask existing;
                if (_tasks.TryGetValue(msg.Message.MediaBody.path, out existing))
                    return;

                existing = new FetchTask(TaskType.Upload, msg, callback, callbackError);
                _tasks.Add(msg.Message.MediaBody.path, existing);

                count = _tasks.Count;
            }

            RexServiceStatistics.CurrentTaskCount = count;

            if (!ServiceRunning)
                Load();

            _serviceSignal.Set();
        }

        #endregion

        #region Internal state handling

        /// <summary>
        /// Stays true while any task is queued, in progress or waiting for a retry, because tasks
        /// are removed only when they finish or run out of retries.
        /// </summary>
        public bool HasPendingTasks
        {
            get
            {
                lock (_serviceLock)
                    return _tasks.Count > 0;
            }
        }

        /// <summary>
        /// True only when every slot flag is set. All on an empty array would also return true.
        /// </summary>
        public bool ServiceRunning
        {
            get { return _tasksRunning.All(b => b); }
        }

        /// <summary>
        /// Static, and written by workers and enqueue calls from several threads; readers see
        /// whichever values were set last.
        /// </summary>
        public static RexServiceStatistics RexServiceStatistics { get; private set; }

        /// <summary>
        /// Pairs a local part file name with the remote URI it is sent to or fetched from. There is
        /// one per part of a transfer.
        /// </summary>
        private class PartData
        {
            public PartData(string partName, string remoteUrl)
            {
                PartName = partName;
                RemoteUrl = remoteUrl;
            }
            public string PartName { get; }
            public string RemoteUrl { get; }
        }

        /// <summary>
        /// When the network comes back, pulses the signal once per queued task, capped at the
        /// worker count. Example: 2 tasks with 4 workers gives 2 pulses, and 10 tasks gives 4.
        /// </summary>
        private void ConnectionStateChanged(object sender, ConnectionChangedEventArgs e)
        {
            if (e.HasNetwork)
            {
                int count;
                lock (_serviceLock)
                    count = _tasks.Count;

                int min = Math.Min(count, _deviceService.FetchServiceMaxAsyncWorkers);

                for (int i = 0; i < min; i++)
                    _serviceSignal.Set();
            }
        }
        #endregion

        #region Main Processing

        /// <summary>
        /// Body of one worker. It blocks on the shared signal and stays blocked through network
        /// blackouts. It exits when its slot flag is cleared, and otherwise drains the queue before
        /// it waits again.
        /// </summary>
        private async Task RunService(int threadId)
        {
            while (true)
            {
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "Task waiting");
                do
                {
                    // WaitOne blocks a thread-pool thread until an enqueue, a reconnect or Unload
                    // sets the signal.
                    _serviceSignal.WaitOne();
                    // During a blackout the pulse is used up and the worker waits again; a
                    // reconnect pulses through ConnectionStateChanged.
                    if (!ChatService.NetworkBlackoutInProgress)
                        break;

                    Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "Waiting for network to be restored");
                } while (true);

                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "Task awake");

                // The flag is checked only right after waking, so Unload takes effect between
                // drain rounds and not during one.
                if (!_tasksRunning[threadId - 1]) // pending exit
                {
                    Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "Task asked to close");
                    break;
                }

                _awakeTasks++;
                RexServiceStatistics.AwakeWorkers = _awakeTasks;

                // loop until empty queue
                while (true)
                {
                    FetchTask task;
                    // Selection and claim happen under one lock. The oldest pending upload is
                    // taken first, otherwise the oldest pending download. InProgress is set before
                    // the lock is released so no other worker picks the same task.
                    lock (_serviceLock)
                    {
                        task = _tasks.Values.OrderBy(v => v.When).FirstOrDefault(v => v.IsUpload &&  // work on uploads 1st
                                                                             !v.IsFinished && !v.InProgress);
                        if(task == null)
                            task = _tasks.Values.OrderBy(v => v.When).FirstOrDefault(v => !v.IsFinished && !v.InProgress);

                        // Nothing is left to claim, which includes the case where the remaining
                        // tasks are running on other workers. The drain ends and the worker goes
                        // back to waiting.
                        if (task == null)
                            break;

                        task.InProgress = true;
                    }	
                    // record stats
                    double totalWaitTime = (DateTime.Now - task.When).TotalMilliseconds;
                    // Time from enqueue to start for this task. Each task overwrites the previous
                    // value.
                    RexServiceStatistics.TotalWaitTime = totalWaitTime;

                    // process the task
                    await CheckAndExecuteTask(task, threadId);                    

                    // after it is attempted check outcome
                    bool done = true;      
                    // On failure RetryCount is raised, and the task stays queued while the count
                    // is below 3. Example: counts 1 and 2 keep it, and 3 removes it as failed.
                    // ExecuteUploadTask and ExecuteDownloadTask also raise RetryCount during part
                    // retries, which uses up the same budget.
                    if (!task.Success)
                    {
                        RexServiceStatistics.FailedCount++;
                        // During a blackout the failed task stays in _tasks with InProgress
                        // already cleared and its RetryCount unchanged. The worker stops draining
                        // so it can wait for the network.
                        if (ChatService.NetworkBlackoutInProgress)
                            break;

                        task.RetryCount++;
                        if (task.RetryCount < 3)
                        {
                            // The task stays in _tasks with InProgress cleared, so the next
                            // selection pass, by this worker or another, can pick it again.
                            done = false;

                            // will try again
                            Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "task {0} error, retry {1}/3", task.FilePath,
                                task.RetryCount + 1);
                        }
                    }

                    if (done)
                    {
                        int count;
                        lock (_serviceLock)
                        {
                            // The task is removed under the lock before notification, so
                            // HasPendingTasks and the count already reflect it when subscribers
                            // hear of it.
                            _tasks.RemoveSafe(task.FilePath);
                            count = _tasks.Count;
                        }

                        // notify
                        _messenger.Publish(new FetchTaskFinished(this, task));
                        RexServiceStatistics.CurrentTaskCount = count;

                        // Only MsgSender tasks get callbacks here; other tasks are only traced.
                        if (task.IsMsgSenderTask)
                        {
                            if (task.Success)
                                task.MsgSenderCallback?.Invoke(task.MsgSender);
                            else
                                task.MsgSenderCallbackError?.Invoke(task.MsgSender);
                        }
                        else
                            Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "task {0} {1}, removed",
                                task.FilePath, task.Success ? "succeeded" : "failed");
                    }
                }

                // The worker is back to waiting, so it no longer counts as awake.
                _awakeTasks--;
                RexServiceStatistics.AwakeWorkers = _awakeTasks;
            }
        }

        /// <summary>
        /// Runs one task and records the outcome in task.Success, clearing InProgress on every
        /// path. Exceptions are caught here, so RunService sees a failed task rather than a thrown
        /// exception. A download whose target file already exists counts as a success and is
        /// skipped.
        /// </summary>
        private async Task CheckAndExecuteTask(FetchTask task,
            int threadId)
        {
            try
            {
                bool done = false;

                // verify if already exists
                if (task.IsDownload)
                {
                    // This is the same lock taken in this file around blob writes and the final
                    // rename. The existence check therefore does not run in the middle of those
                    // steps.
                    lock (CacheService.DownloadCheckLock)
                    {
                        if (_fileStore.Exists(task.FilePath))
                        {
                            task.Success = true;
                            task.InProgress = false;
                            RexServiceStatistics.SkippedCount++;
                            done = true;
                        }
                    }
                }

                if (!done)
                {
                    Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "will work on {0}", task.FilePath);

                    var success = await ExecuteTask(task, threadId);				
                    task.Success = success;
                    task.InProgress = false;
                }
            }
            catch (Exception ex)
            {
                task.InProgress = false;
                task.Success = false;
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "fetch task {0}, failed with '{1}'", task.FilePath, ex);
            }
        }

        /// <summary>
        /// Dispatches by direction and stores the stopwatch reading in statistics only when the
        /// transfer succeeds.
        /// </summary>
        private async Task<bool> ExecuteTask(FetchTask task, int threadId)
        {
            var sw = new Stopwatch();
            if (task.IsUpload)
            {
                var uploaded = await ExecuteUploadTask(task, threadId);
                if (uploaded)
                    RexServiceStatistics.TotalUploadTime = sw.ElapsedMilliseconds;

                return uploaded;
            }

            var downloaded = await ExecuteDownloadTask(task, threadId);
            if (downloaded)
                RexServiceStatistics.TotalDownloadTime = sw.ElapsedMilliseconds;

            return downloaded;
        }

        /// <summary>
        /// Uploads in three steps. It POSTs the key and part count to the chat server to get target
        /// URIs, writes encrypted copies of the file to local part files, then pushes every part
        /// and retries the ones that fail. It returns true only when all parts succeed. Each early
        /// return happens before any part is listed, and every later path, including an exception,
        /// deletes the part files at the end.
        /// </summary>
        private async Task<bool> ExecuteUploadTask(FetchTask task, int threadId)
        {
            bool uploadSucceeded = false;
            var partList = new List<PartData>();

            try
            {
                // CryptKey is needed to avoid changes to multi-user by Group SharedKey
                if (string.IsNullOrEmpty(task.CryptKey))
                {
                    Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "uploading key {0}, CryptKey not valid",
                        task.FilePath);
                    return false;
                }

                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "uploading key {0}, talking to chat server",
                    task.FilePath);

                // The source stream is read in order: the multipart path reads it chunk by chunk,
                // and the single-part path copies it whole.
                var fileStream = _fileStore.OpenRead(task.FilePath);

                var data = new MediaPostObject
                {
                    key = task.FilePath,
                    parts = task.NumberOfParts
                };

                // The body carries the key and the expected part count. For multipart, the reply
                // must hold at least NumberOfParts clips, because the loop below indexes into
                // them.
                var json = JsonConvert.SerializeObject(data, JsonSettings.DefaultSerializationSettings);

                var rootObjectUpload = await _netService.PostServerStringGetObjectAsync<MediaRootobject>(
                    task.UploadUrl,
                    json,
                    null,
                    "ExecuteUploadTask", null);

                if (rootObjectUpload == null)
                {
                    Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                        "uploading key {0}, server FAILED with rootObjectupload NULL",
                        task.FilePath);
                    return false;
                }

                // Debug-only check that the server echoed the same key.
                DebugEx.Assert(task.FilePath == rootObjectUpload.key);
                if (task.SupportsMultiPart)
                {
                    // Server part keys become local file names, so a rooted path or a ".." segment
                    // rejects the whole upload before any file is written.
                    if (rootObjectUpload.video_clips.Any(clip => !IsContainedPath(clip.key)))
                    {
                        Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                            "uploading key {0}, server FAILED with invalid part key", task.FilePath);
                        return false;
                    }

                    // Part i pairs with video_clips[i - 1] and takes the next 1 MB (1,048,576
                    // bytes) of the source stream; only the last part is shorter.
                    for (int i = 1; i <= task.NumberOfParts; i++)
                    {
                        var clip = rootObjectUpload.video_clips[i - 1];

                        //read in chunks of 1MB,
                        var buffer = new byte[ChatConstants.PartSize];
                        // With false, a short read at the end of the stream is allowed, so len
                        // falls below the buffer size only for the last part.
                        int len = fileStream.ReadAtLeast(buffer, ChatConstants.PartSize, false);

                        partList.Add(new PartData(clip.key, clip.uri));

                        Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "uploading {0}, saving blob part {1}/{2}",
                            task.RawFilePath, i, task.NumberOfParts);
                        // Each part is encrypted on its own with the task's CryptKey. This matches
                        // ExecuteDownloadTask, which decrypts each part file separately before
                        // appending it.
                        var encoded = buffer.Take(len).ToArray().AesEncryptAsByteArray(task.CryptKey);
                        _fileStore.WriteFile(clip.key, encoded);
                    }
                }
                else
                {
                    // Single-part: the remote URI and the .blob name are stored on the task, and
                    // the whole file is encrypted as one blob.
                    task.RemoteUrl = rootObjectUpload.uri;
                    task.RawFilePath = task.FilePath + ".blob";

                    var mem = new MemoryStream();
                    fileStream.CopyTo(mem);
                    var buffer = mem.ToArray();

                    partList.Add(new PartData(task.RawFilePath, task.RemoteUrl));
                    Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "uploading {0}, saving blob", task.RawFilePath);
                    var encoded = buffer.AesEncryptAsByteArray(task.CryptKey);
                    lock (CacheService.DownloadCheckLock)
                        _fileStore.WriteFile(task.RawFilePath, encoded);
                }

                // partList keeps every part for cleanup, while newPartList shrinks to the parts
                // that still need sending.
                var newPartList = new List<PartData>(partList);
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "uploading key {0}, talking to BG service",
                    task.FilePath);
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                    "uploading  {0}, talking to BG workers, multi:{1}, try {2}/3", task.FilePath,
                    task.SupportsMultiPart, task.RetryCount + 1);
                // Each round uploads all pending parts at the same time and keeps only the ones
                // that failed. Multipart tasks get another round while RetryCount is below 2;
                // single-part tasks stop after one failed round. Example: starting at RetryCount 0
                // with repeated failures, rounds run at counts 0, 1 and 2, so there are three
                // rounds at most.
                do
                {
                    // ReSharper disable once AccessToModifiedClosure
                    var taskList = newPartList.Select(p =>
                        (_deviceService.IsBackgroundTransferSupported
                            ? _deviceService.UploadFile(p.PartName, p.RemoteUrl, threadId)
                            : ExecuteUploadOnForeGround(p.PartName, p.RemoteUrl, threadId))).ToList();

                    await Task.WhenAll(taskList);

                    var moveOn = new List<PartData>();
                    for (int i = 0; i < taskList.Count; i++)
                    {
                        // Result does not block because WhenAll has completed. Index i lines up
                        // with newPartList because Select keeps order.
                        if (!taskList[i].Result) // after failed upload
                            moveOn.Add(newPartList[i]);
                    }

                    newPartList = new List<PartData>(moveOn);

                    if (newPartList.Count == 0)
                        uploadSucceeded = true;
                    else if (task.SupportsMultiPart && task.RetryCount < 2)
                    {
                        task.RetryCount++;
                        Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                            "uploading {0}, talking to BG workers, multi:{1}, try {2}/3", task.FilePath,
                            task.SupportsMultiPart, task.RetryCount + 1);
                    }
                    else
                        break;
                } while (!uploadSucceeded);
            }
            catch (Exception ex)
            {
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "uploading {0}, server FAILED with '{1}'",
                    task.FilePath, ex.InnerException ?? ex);
            }

            // Runs after success, failure or a caught exception; SafeDelete swallows any delete
            // error.
            foreach (var part in partList)
                SafeDelete(part.PartName);

            return uploadSucceeded;
        }
        
        /// <summary>
        /// Reads a part file and PUTs its bytes to remoteUrl with a one-minute timeout. It returns
        /// true only for a success status. A file that cannot be read returns false without sending
        /// a request, and exceptions are traced and return false.
        /// </summary>
        private async Task<bool> ExecuteUploadOnForeGround(string filePath, string remoteUrl, int threadId)
        {
            bool uploadSucceeded = false;
            Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "uploading on FG key {0}", filePath);

            try
            {
                byte[] buffer;
                if (_fileStore.TryReadBinaryFile(filePath, out buffer))
                {
                    using (var content = new ByteArrayContent(buffer))
                    using (var httpClient = HttpClientFactory.Instance.GetHttpClient())
                    {
                        httpClient.Timeout = TimeSpan.FromMinutes(1);

                        var response = await httpClient.PutAsync(remoteUrl, content);
                        if (response.IsSuccessStatusCode)
                        {
                            uploadSucceeded = true;
                        }
                        else
                        {
                            Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                                "uploading on FG key {0}, S3 FAILED with {1}", filePath, response.StatusCode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "uploading on FG key {0}, server FAILED with '{1}'",
                    filePath, ex.InnerException ?? ex);
            }
            
            Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "uploading on FG key {0} finished with {1}", 
                filePath, uploadSucceeded);

            return uploadSucceeded;
        }

        /// <summary>
        /// Downloads in stages. It fetches the media descriptor from the chat server and downloads
        /// each part to its own file, with retry rounds. It then decrypts the parts in order with
        /// the key of the task's owner, appends them to FilePath + ".temp" and renames that onto
        /// FilePath. The temp file and part files are deleted at the end whatever the outcome,
        /// except on early returns that happen before any part is listed.
        /// </summary>
        private async Task<bool> ExecuteDownloadTask(FetchTask task, int threadId)
        {
            bool downloadSucceeded = false;
            
            var partList = new List<PartData>();

            try
            {
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "downloading {0}, talking to chat server",
                    task.FilePath);
                
                var rootObjectDownload = await _netService.GetServerObject<MediaRootobject>(task.DownloadUrl,
                    null, true, "ExecuteDownloadTask", null, false);

                if (rootObjectDownload == null)
                {
                    Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                        "downloading {0}, server FAILED with rootObjectDownload NULL",
                        task.FilePath);
                    return false;
                }

                // A single uri means one blob saved as FilePath + ".blob". Otherwise the parts are
                // the listed video_clips in server order, which is also the order they are joined.
                if (rootObjectDownload.uri != null)
                    partList.Add(new PartData(task.FilePath + ".blob", rootObjectDownload.uri));
                else
                {
                    // Clip keys become local paths, so the same containment check as for uploads
                    // applies.
                    if (rootObjectDownload.video_clips.Any(clip => !IsContainedPath(clip.key)))
                    {
                        Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                            "downloading {0}, server FAILED with invalid part key", task.FilePath);
                        return false;
                    }

                    partList.AddRange(rootObjectDownload.video_clips.Select(clip =>
                        new PartData(clip.key, clip.uri)));
                }
				
                var newPartList = new List<PartData>(partList);
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                    "downloading {0}, talking to BG workers, multi:{1}, try {2}/3",
                    task.FilePath, task.SupportsMultiPart, task.RetryCount + 1);
                // Retry rounds follow the same rule as uploads: up to three rounds for multipart
                // starting from RetryCount 0, and one for single-part. Each round first deletes
                // the files of the parts it is about to fetch, so partial data from a failed
                // attempt is not kept.
                do
                {
					// ensure files are deleted
                    foreach (var part in newPartList)
						SafeDelete(part.PartName);

					// ReSharper disable once AccessToModifiedClosure
                    var taskList = newPartList.Select(p =>
                        (_deviceService.IsBackgroundTransferSupported
                            ? _deviceService.DownloadFile(p.PartName, p.RemoteUrl, threadId)
                            : ExecuteDownloadOnForeGround(p.PartName, p.RemoteUrl, threadId))).ToList();

                    await Task.WhenAll(taskList);

                    var moveOn = new List<PartData>();
                    for (int i = 0; i < taskList.Count; i++)
                    {
                        if (!taskList[i].Result)
                            moveOn.Add(newPartList[i]);
                    }

                    newPartList = new List<PartData>(moveOn);

                    if (newPartList.Count == 0)
                        downloadSucceeded = true;
                    else if (task.SupportsMultiPart && task.RetryCount < 2)
                    {
                        task.RetryCount++;
                        Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                            "downloading {0}, talking to BG workers, multi:{1}, try {2}/3", task.FilePath,
                            task.SupportsMultiPart, task.RetryCount + 1);
                    }
                    else
                        break;
                } while (!downloadSucceeded);

                // Joining stops at the first part that cannot be read or decrypted, and
                // downloadSucceeded being false then blocks the rename.
                if (downloadSucceeded)
                {
                    // read & decrypt and append all items of the list to a single file
                    byte[] fileData;
                    byte[] decodedData = null;
                    var destFile = _fileStore.OpenWrite(task.FilePath + ".temp");

                    foreach (var part in partList)
                    {  
                        if (_fileStore.TryReadBinaryFile(part.PartName, out fileData))
                        {
                            // The key depends on the owner. Contact and Group use the stored
                            // shared key looked up by OwnerId, and KeyProvided uses OwnerId itself
                            // as the key string. A missing contact or group fails the download.
                            switch (task.CryptKeyOwner)
                            {
                                case CryptKeyOwner.Contact:
                                    var contact = _storeService.GetContact((int) task.OwnerId);
                                    if (contact != null)
                                    {
                                        decodedData = fileData.AesDecryptAsByteArray(contact.SharedKey);
                                    }
                                    else
                                    {
                                        Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                                            "downloading {0}, FAILED, contact {1} not found", task.FilePath,
                                            task.OwnerId);
                                        downloadSucceeded = false;
                                    }
                                    break;
                                case CryptKeyOwner.Group:
                                    // ReSharper disable once PossibleInvalidOperationException
                                    var group = _storeService.GetGroup((int) task.OwnerId);
                                    if (group != null)
                                    {
                                        decodedData = fileData.AesDecryptAsByteArray(group.SharedKey);
                                    }
                                    else
                                    {
                                        Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                                            "downloading {0}, FAILED, group {1} not found", task.FilePath, task.OwnerId);
                                        downloadSucceeded = false;
                                    }
                                    break;
                                case CryptKeyOwner.KeyProvided:
                                    decodedData = fileData.AesDecryptAsByteArray((string) task.OwnerId);
                                    break;
                            }

                            // Output that is null, empty or the same length as the input is
                            // treated as failed decryption.
                            if (downloadSucceeded == false || decodedData == null || decodedData.Length == 0 ||
                                fileData.Length == decodedData.Length)
                            {
                                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId),
                                    "downloading {0}, decryption failed", task.FilePath);
                                downloadSucceeded = false;
                            }
                        }
                        else
                            downloadSucceeded = false;

                        if (!downloadSucceeded)
                            break;

                        // Reached only for a part that decrypted, so parts are appended in
                        // partList order.
                        destFile.Write(decodedData, 0, decodedData.Length);
                    }
                    // The temp file is closed before TryMove so the whole joined content is on
                    // disk when it is renamed.
                    destFile.Dispose();

                    Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "downloading {0}, renaming", task.FilePath);
                    lock (CacheService.DownloadCheckLock)
                        downloadSucceeded = downloadSucceeded && _fileStore.TryMove(task.FilePath + ".temp", task.FilePath, true);
                }
            }
            catch (Exception ex)
            {
                downloadSucceeded = false;
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "downloading {0}, server FAILED with '{1}'",
                    task.FilePath, ex.InnerException ?? ex);
            }
            
            // After a successful move the temp file is already gone; any error from deleting it is
            // swallowed.
            SafeDelete(task.FilePath + ".temp");

            foreach (var part in partList)
                SafeDelete(part.PartName);

            return downloadSucceeded;
        }

        /// <summary>
        /// Accepts only non-empty relative paths with no ".." segment, splitting on both slash
        /// kinds. Example: "media/a.part" passes, while "../a", "a\..\b" and "/a" fail.
        /// </summary>
        private static bool IsContainedPath(string path)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
                return false;

            return path.Split('/', '\\').All(segment => segment != "..");
        }

        /// <summary>
        /// Deletes a file and swallows any exception, so cleanup never turns a transfer result into
        /// a thrown exception.
        /// </summary>
        private void SafeDelete(string fileName)
        {
            try
            {
                _fileStore.DeleteFile(fileName);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// GETs remoteUrl and writes the body to filePath under DownloadCheckLock. It returns true
        /// only for a success status followed by a completed write; errors are traced, not thrown.
        /// </summary>
        private async Task<bool> ExecuteDownloadOnForeGround(string filePath, string remoteUrl, int threadId)
        {
            bool downloadSucceeded = false;
            try
            {
                using (var httpClient = HttpClientFactory.Instance.GetHttpClient())
                {
                    var response = await httpClient.GetAsync(remoteUrl);

                    if (response.IsSuccessStatusCode)
                    {
                        var buffer = await response.Content.ReadAsByteArrayAsync();
                        Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "downloaded {0}, saving blob length {1}", 
                            filePath, buffer.Length);

                        lock (CacheService.DownloadCheckLock)
                            _fileStore.WriteFile(filePath, buffer);

                        downloadSucceeded = true;
                    }
                    else
                    {
                        Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "downloading {0}, S3 FAILED with {1}",
                            filePath, response.StatusCode);
                    }
                }
            }
            catch (Exception ex)
            {
                Mvx.TaggedTrace("[REX].{0}".FormatEx(threadId), "downloading on FG key {0}, server FAILED with '{1}'",
                    filePath, ex.InnerException ?? ex);
            }

            return downloadSucceeded;
        }

        #endregion
    }
}
