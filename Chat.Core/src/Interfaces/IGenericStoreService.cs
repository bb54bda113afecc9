/*
 * Declares a keyed cache whose values implement IUpdate and whose entries can be enumerated as key
 * and StoreData pairs. It offers blocking, cached-only and Task-returning reads, along with
 * add-or-update, touch, removal and clear-all, and it reports hit, miss, wait and cleanup
 * counters.
 */
using System.Threading.Tasks;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Model;

namespace Chat.Core.Interfaces
{
    public interface IGenericStoreService<TKey, TValue> : System.Collections.Generic.IEnumerable<
            System.Collections.Generic.KeyValuePair<TKey, StoreData<TValue>>>
            where TValue : IUpdate<TValue>
    {
        int CacheHits { get; }

        int CacheMisses { get; }

        int CacheWaitsCurrent { get; }

        int CacheWaitsMax { get; }

        int CleanUpsDone { get; }

        TValue GetStoreData(TKey id);

        TValue GetStoreDataCached(TKey id);

        Task<TValue> GetStoreDataAsync(TKey id, CTQContext ctqContext = null);

        void AddUpdateData(TKey id, TValue dataToAdd);

        void Touch(TKey key);

        void Remove(TKey key);

        void ClearAll();
    }
}
