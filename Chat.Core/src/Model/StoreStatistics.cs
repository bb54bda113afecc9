/*
 * Read-only snapshot of cache counters: hits, misses, current and peak waits, and clean-ups done.
 * All five are set only through the constructor in that parameter order, so swapped arguments are
 * stored under the wrong names.
 */
using Cirrious.CrossCore;

namespace Chat.Core.Model
{
    public class StoreStatistics
    {
        public int CacheHits { get; private set; }

        public int CacheMisses { get; private set; }

        public int CacheWaitsCurrent { get; private set; }

        public int CacheWaitsMax { get; private set; }

        public int CleanUpsDone { get; private set; }

        public StoreStatistics(int cacheHits, int cacheMisses, int cacheWaitsCurrent, int cacheWaitsMax, int cleanUpsDone)
        {
            this.CacheHits = cacheHits;
            this.CacheMisses = cacheMisses;
            this.CacheWaitsCurrent = cacheWaitsCurrent;
            this.CacheWaitsMax = cacheWaitsMax;
            this.CleanUpsDone = cleanUpsDone;
        }
    }
}
