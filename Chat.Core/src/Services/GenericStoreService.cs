/*
 * Keeps an in-memory cache of values per key in front of a loader function. A per-key event makes
 * concurrent misses for the same key trigger a single load while the other callers wait for it.
 * Hits are served by GetDataFromCache. Misses go through FetchData, which stores the result via
 * AddUpdateData; once the cache grows past the threshold, FetchData schedules CleanUpCache on a
 * background task to evict roughly a quarter of the threshold's worth of entries, those with the
 * oldest When. GenericStoreServiceMock offers the same interface but calls the loader on every
 * request and stores nothing.
 */
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Interfaces;
using Chat.Core.Model;
using Cirrious.CrossCore.Platform;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Chat.Core.Services
{
    public class GenericStoreService<TKey, TValue> : IGenericStoreService<TKey, TValue>
        where TValue : IUpdate<TValue>
    {
        private readonly int _cacheSizeThreshold;
        /// <summary>
        /// Wrapped values keyed by id; the wrapper's When value orders eviction in CleanUpCache.
        /// </summary>
        private readonly ThreadSafeDictionary<TKey, StoreData<TValue>> _cache = new ThreadSafeDictionary<TKey, StoreData<TValue>>();
        /// <summary>
        /// Holds one event per key whose load is in progress; the event is removed and then set
        /// when that load ends, whether it succeeds or throws.
        /// </summary>
        private readonly ThreadSafeDictionary<TKey, ManualResetEvent> _fetchingEvents = new ThreadSafeDictionary<TKey, ManualResetEvent>();

        /// <summary>
        /// Set while a cleanup task is pending, so a burst of misses above the threshold schedules
        /// only one cleanup.
        /// </summary>
        private bool _cacheCleanupScheduled = false;
        private readonly Func<TKey, TValue> _getOrDownloadFunc;
        /// <summary>
        /// Answers waiting callers when, after the load they waited on, the key is still not
        /// cached, for example because the load threw or returned null.
        /// </summary>
        private readonly Func<TKey, TValue> _getDefaultFunc;
        private readonly Action _cleanUpWillBeCalled;
        private readonly string _moduleName;

        public int CacheHits { get; private set; }
        public int CacheMisses { get; private set; }
        public int CacheWaitsCurrent { get; private set; }
        public int CacheWaitsMax { get; private set; }
        public int CleanUpsDone { get; private set; }

        public GenericStoreService(
            int cacheSizeThreshold, 
            Func<TKey, TValue> getOrDownload, 
            Func<TKey, TValue> getDefault, 
            Action cleanUpWillBeCalled = null)
        {
            _cacheSizeThreshold = cacheSizeThreshold;
            _getOrDownloadFunc = getOrDownload;
            _getDefaultFunc = getDefault;
            _cleanUpWillBeCalled = cleanUpWillBeCalled;
            // Example: a TValue whose full name is Ns.Item gives the trace tag [StS]<Item>.
            var name = typeof(TValue).ToString().Split('.');
            _moduleName = "{0}<{1}>".FormatEx("[StS]", name[name.Length - 1]);
        }

        public TValue GetStoreData(TKey id)
        {
            TValue dataValue;
            if (GetDataFromCache(id, out dataValue))
            {
                return dataValue;
            }

            // Blocks the caller while the loader runs, or while another caller loads the same key.
            return FetchData(id);
        }

        public TValue GetStoreDataCached(TKey id)
        {
            TValue dataValue;
            // Never loads anything; a miss returns default(TValue).
            return GetDataFromCache(id, out dataValue) ? dataValue : default(TValue);
        }

        public Task<TValue> GetStoreDataAsync(TKey id, CTQContext ctqContext = null)
        {
            TValue dataValue;
            // A hit completes synchronously. A miss runs FetchData on the thread pool, so the
            // caller does not block on the load.
            return GetDataFromCache(id, out dataValue, ctqContext) 
                ? TaskEx.FromResult(dataValue) 
                : TaskEx.Run(() => FetchData(id, ctqContext));
        }

        public void AddUpdateData(TKey id, TValue dataToAdd)
        {
            if (dataToAdd == null)
            {
                return;
            }

            // Null values are skipped, so a load that returns null leaves nothing cached. An
            // existing wrapper has Update called with the new value instead of a new wrapper being
            // stored.
            _cache.MergeSafe(id, new StoreData<TValue>(dataToAdd), found => found.Update(dataToAdd));
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return new Dictionary<TKey, StoreData<TValue>>().GetEnumerator();
        }

        public IEnumerator<KeyValuePair<TKey, StoreData<TValue>>> GetEnumerator()
        {
            // Enumerates the live cache, including entries added or removed by other threads.
            return _cache.GetEnumerator();
        }

        public void Touch(TKey key)
        {
            StoreData<TValue> dataWrapper;
            if (_cache.TryGetValue(key, out dataWrapper))
            {
                dataWrapper.Touch();
            }
        }

        public void Remove(TKey key)
        {
            _cache.RemoveSafe(key);
        }


        public void ClearAll()
        {
            // wipe clean
            _cache.Clear();

            CacheHits = 0;
            CacheMisses = 0;
            CacheWaitsCurrent = 0;
            CacheWaitsMax = 0;
            CleanUpsDone = 0;
        }

        /// <summary>
        /// Each hit is counted and touches its entry; misses are counted in FetchData, not here.
        /// </summary>
        private bool GetDataFromCache(TKey id, out TValue dataValue, CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage(string.Empty, "GetDataFromCache");
            StoreData<TValue> dataWrapper;
            if (_cache.TryGetValue(id, out dataWrapper))
            {
                CacheHits++;
                dataWrapper.Touch();

                dataValue = dataWrapper.Data;
                return true;
            }

            dataValue = default(TValue);
            return false;
        }

        private TValue FetchData(TKey id, CTQContext ctqContext = null)
        {
            // Passed to TryGetValueOrInsert by ref. When another caller's event is already stored,
            // evt ends up as that event, and the wait below blocks on it.
            var evt = new ManualResetEvent(false);

            //
            //  every 'id' has own MRE
            //  if MRE for particular 'id' does not exist we are first and issue a fetch and call set on MRE
            //  if MRE for particular 'id' exists another task started fetching. Simply wait for its completion
            //
            var first = false;

            // Every miss is counted, including callers that only wait for another caller's load.
            CacheMisses++;
            ctqContext.AddCTQStage(string.Empty, "FetchData");
            if (!_fetchingEvents.TryGetValueOrInsert(id, ref evt))
            {
                //
                //  We are the fetching thread
                //
                first = true;
            }

            if (first)
            {
                // If this throws, the event is removed and set before the exception propagates,
                // so waiting callers fall back to the default.
                TValue fetchedData;
                try
                {
                    fetchedData = _getOrDownloadFunc.Invoke(id);
                    AddUpdateData(id, fetchedData);
                }
                catch
                {
                    _fetchingEvents.Remove(id);
                    evt.Set();
                    throw;
                }

                var cacheNow = _cache.Count;
                // Checked after the new value is added. For example, with threshold 100 the fetch
                // that brings the count to 101 schedules a cleanup.
                if (cacheNow > _cacheSizeThreshold)
                {
                    if (!_cacheCleanupScheduled)
                    {
                        MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, _moduleName, "CacheSizeThreshold exceeded, will cleanup, count: {0}", cacheNow);

                        _cacheCleanupScheduled = true;
                        TaskEx.Run(() => CleanUpCache());
                    }
                }

                // release our fetching lock
                _fetchingEvents.Remove(id);

                // release all other tasks for this id
                evt.Set();

                return fetchedData;
            }

            //
            //  We are NOT the fetching thread. There was a MRE, wait
            //
            CacheWaitsCurrent++;
            // Keeps the largest waiter count seen so far.
            CacheWaitsMax = CacheWaitsCurrent > CacheWaitsMax ? CacheWaitsCurrent : CacheWaitsMax;

            evt.WaitOne();

            //
            //  Refetch the data - should be in cache... it may not be tho - so we need default
            //
            StoreData<TValue> dataWrapper;
            return _cache.TryGetValue(id, out dataWrapper) 
                ? dataWrapper.Data 
                : _getDefaultFunc.Invoke(id);
        }

        /// <summary>
        /// Runs on a pool task started by FetchData, concurrently with further cache reads and
        /// writes.
        /// </summary>
        private void CleanUpCache()
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, _moduleName, "CleanUpCache started, count:{0}", _cache.Count);

            //
            //  tell data sources to clean up themselves by removing as many references to us as possible
            //  this must be done from an async thread as some references may need to lock DataStore 
            //
            if (_cleanUpWillBeCalled != null)
            {
                _cleanUpWillBeCalled();
            }

            var keys = new List<TKey>();
            var removed = 0;
            //
            //  just remove the old entries... upto ~ 1/4 of the total in one go
            //
            foreach (var o in _cache.OrderBy(v => v.Value.When))
            {
                keys.Add(o.Key);
                removed++;
                // Stops once the count first exceeds a quarter of the threshold. Threshold 100
                // removes the 26 entries with the oldest When, and threshold 10 removes 3.
                if (removed > _cacheSizeThreshold * 0.25)
                {
                    break;
                }
            }

            foreach (var key in keys)
            {
                _cache.Remove(key);
            }

            // Cleared only after the removals, so misses during this run do not schedule a second
            // cleanup.
            _cacheCleanupScheduled = false;
            CleanUpsDone++;
            MvxTrace.TaggedTrace(MvxTraceLevel.Warning, _moduleName, "CleanUpCache finished, count:{0}", _cache.Count);
        }
    }

    /// <summary>
    /// Every request counts as a miss and goes straight to the loader. The constructor accepts
    /// cacheSizeThreshold and getDefault but does not use them.
    /// </summary>
    public class GenericStoreServiceMock<TKey, TValue> : IGenericStoreService<TKey, TValue>
        where TValue : IUpdate<TValue>
    {
        private readonly Func<TKey, TValue> _getOrDownloadFunc;

        public int CacheHits { get; private set; }
        public int CacheMisses { get; private set; }
        public int CacheWaitsCurrent { get; private set; }
        public int CacheWaitsMax { get; private set; }

        public int CleanUpsDone { get; private set; }

        public GenericStoreServiceMock(int cacheSizeThreshold, Func<TKey, TValue> getOrDownload, Func<TKey, TValue> getDefault)
        {
            _getOrDownloadFunc = getOrDownload;
        }

        public TValue GetStoreData(TKey id)
        {
            CacheMisses++;
            return _getOrDownloadFunc.Invoke(id);
        }

        public TValue GetStoreDataCached(TKey id)
        {
            CacheMisses++;
            // Nothing is ever stored, so a cache-only lookup always misses.
            return default(TValue);
        }

        public Task<TValue> GetStoreDataAsync(TKey id, CTQContext ctqContext = null)
        {
            CacheMisses++;
            return TaskEx.Run(() => _getOrDownloadFunc.Invoke(id));
        }


        public void AddUpdateData(TKey id, TValue dataToAdd)
        {
            //
            //  This version of the service does not cach anthing
            //
        }

        public void Touch(TKey key)
        {
        }

        public void Remove(TKey key)
        {
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new Dictionary<TKey, StoreData<TValue>>().GetEnumerator();
        }

        public IEnumerator<KeyValuePair<TKey, StoreData<TValue>>> GetEnumerator()
        {
            return new Dictionary<TKey, StoreData<TValue>>().GetEnumerator();
        }

        public void ClearAll()
        {
            // Only the miss counter changes here; the other counters are never set.
            CacheMisses = 0;
        }
    }
}
