/*
 * Keeps an in-memory index of cached file keys in front of a file store, so repeated existence
 * checks can skip the file system, and hands downloads to a fetch service whose completion arrives
 * as a FetchTaskFinished message. Contains fills the index lazily from the store. DeleteCacheEntry
 * marks a key as busted so it reads as missing until a successful fetch clears it. The message
 * handler records successful downloads and sends the task's callbacks to the main thread; both
 * dictionaries are only touched under CacheRegistryLock.
 */
namespace Chat.Core.Services
{
	using System;
	using Cirrious.MvvmCross.Plugins.File;
	using Chat.Core.Interfaces;
	using Cirrious.MvvmCross.Plugins.Messenger;
	using System.Collections.Generic;
	using Cirrious.CrossCore.Core;
	using System.Linq;
	using Cirrious.CrossCore.Platform;
	using Chat.Core.Messages;
	using System.Threading.Tasks;
	using Chat.Core.Helpers;
	using Chat.Core.Model;

	public class CacheService : MvxAllThreadDispatchingObject, ICacheService
	{
		/// <summary>
		/// Registry size above which Contains starts a background trim; adding the 1001st entry
		/// triggers it.
		/// </summary>
		public const int CacheSizeThreshold = 1000;

		private static readonly object CacheRegistryLock = new object();
		/// <summary>
		/// Public so other code can hold it around file operations; here it wraps only the delete
		/// and rename of a cache file.
		/// </summary>
		public static readonly object DownloadCheckLock = new object();

		private readonly Dictionary<string, DateTime> _cacheRegistry = new Dictionary<string, DateTime>();
		/// <summary>
		/// Keys removed through DeleteCacheEntry, mapped to the removal time; while a key is here,
		/// Contains reports it missing even if a file exists.
		/// </summary>
		private readonly Dictionary<string, DateTime> _bustedEntriesCache = new Dictionary<string, DateTime>();
		private readonly IRexService _fetchService;
		private readonly IMvxFileStore _fileStore;

		/// <summary>
		/// Static, so one pending trim stops any instance from scheduling another until it
		/// finishes.
		/// </summary>
		private static bool _cacheCleanupScheduled = false;

		private MvxSubscriptionToken _fetchTaskFinishedToken;

		public CacheService(IMvxFileStore fileStore, IRexService fetchService, IMvxMessenger messenger)
		{
			_fileStore = fileStore;
			_fetchService = fetchService;

			// Holding the token keeps the subscription alive; the handler runs on a thread-pool
			// thread.
			_fetchTaskFinishedToken = messenger.SubscribeOnThreadPoolThread<FetchTaskFinished>(OnFetchTaskFinishedMessage);
		}

		public bool Contains(string key)
		{
			lock(CacheRegistryLock) {
				// Busted status wins over the registry and the file store.
				if (_bustedEntriesCache.ContainsKey (key)) {
					return false;
				}
				if (_cacheRegistry.ContainsKey (key)) {
					return true;
				}
			}
			
			// Checked outside the lock so file I/O does not block other cache users.
			var existsInIsolatedStorage = _fileStore.Exists(key);

			if (existsInIsolatedStorage) {
				lock(CacheRegistryLock) {
					_cacheRegistry[key] = DateTime.Now;
					int count = _cacheRegistry.Count;
					if (count > CacheSizeThreshold && !_cacheCleanupScheduled) {
						MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "[CACHE]", "CacheSizeThreshold exceeded, will cleanup, count is {0}", count);
						_cacheCleanupScheduled = true;
						TaskEx.Run (() => {
							CleanUpMemoryCache ();
						});
					}
				}
			} else {
				MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "[CACHE]", "key {0} DOES NOT exists", key);
			}
			return existsInIsolatedStorage;
		}
			
		private void CleanUpMemoryCache() {
			MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "[CACHE]", "CleanUpMemoryCache started with count {0}", _cacheRegistry.Count);
			var cleanupList = new List<string> ();
			lock(CacheRegistryLock) {
				var take = 250;
				int i = 0;
				// Walks entries oldest first; the break check comes after the add, so 251 keys are
				// collected. Only the index shrinks, and Contains re-registers files on their next
				// hit.
				foreach (var el in _cacheRegistry.OrderBy (v => v.Value)) {
					cleanupList.Add (el.Key);
					i++;
					if(i > take) {
						break;
					}
				}

				foreach (var el in cleanupList) {
					_cacheRegistry.Remove (el);
				}
				_cacheCleanupScheduled = false;
			}
			MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "[CACHE]", "CleanUpMemoryCache finished, new count is {0}", _cacheRegistry.Count);
		}

		public void ClearAll()
		{
			lock (CacheRegistryLock) {
				_bustedEntriesCache.Clear ();
				_cacheRegistry.Clear ();
			}
		}

		public void DeleteCacheEntry(string key)
		{
			// Runs as a background task, so the key may not be busted yet when the caller's next
			// Contains runs.
			TaskEx.Run (() => {

				lock(CacheRegistryLock) {
					_cacheRegistry.Remove (key);
					if (!_bustedEntriesCache.ContainsKey (key)) {
						_bustedEntriesCache.Add (key, DateTime.Now);
					}
				}
				bool success = true;
				try {
					lock (DownloadCheckLock) {
						_fileStore.DeleteFile(key);
						// The flag is cleared once DeleteFile returns, so the rename below runs
						// only when DeleteFile threw.
						success = false;
					}
				}
				catch (Exception ex) {
					MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "[CACHE]", "DeleteCacheEntry key {0}, FAILED with '{1}'", key, ex);
				}
				if (success) {
					try {
						lock (DownloadCheckLock) {
							_fileStore.TryMove (key, key + ".delete", false);
						}
					}
					catch (Exception ex) {
						MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "[CACHE]", "DeleteCacheEntry key {0}, FAILED with '{1}'", key, ex);
					}
				}
					
			});
		}

		public void Download(string url, ContentType contentType, object extraInfo, CryptKeyOwner cryptKeyOwner, object decryptId, Action callback, Action callbackError = null)
		{
			_fetchService.EnqueueDownload(url, contentType, extraInfo, cryptKeyOwner, decryptId, callback, callbackError);
		}

		private void OnFetchTaskFinishedMessage(FetchTaskFinished msg) {
			if (msg.Success) {
				lock(CacheRegistryLock) {
					if (_bustedEntriesCache.ContainsKey (msg.Url)) {
						MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "[CACHE]", "key {0} was busted, redownload succeeded", msg.Url);
						_bustedEntriesCache.Remove (msg.Url);
					}
					if (!_cacheRegistry.ContainsKey (msg.Url)) {
						_cacheRegistry.Add (msg.Url, DateTime.Now);
					}
				}
			} else if (msg.Task.IsDownload) {
				// Only failed downloads bust the key and drop the partial file; other failed tasks
				// leave the cache as is.
				DeleteCacheEntry (msg.Url); //delete just part for download
			}
			CallCallbacks (msg.Task);
		}

		private void CallCallbacks (FetchTask task)
		{
			MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "[CACHE]", "CallCallbacks {0}:{1}, calling callbacks", task.FilePath, task.Success);
			// Success selects the task's Callback list and failure selects its CallbackError list;
			// a dispatch error is logged and the loop moves on to the next callback.
			var callbacks = task.Success ? task.Callback : task.CallbackError;
			foreach (var callback in callbacks) {
				try {
					InvokeOnMainThread (callback);
				}
				catch (Exception ex) {
					MvxTrace.TaggedTrace (MvxTraceLevel.Diagnostic, "[CACHE]", "callback {0}:{1}, failed with '{2}'", task.FilePath, task.Success, ex);
				}
			}
		}
	}
}
