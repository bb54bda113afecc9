/*
 * Extends IDictionary with MergeSafe and RemoveSafe for merging and removing by key.
 */
using System.Collections.Generic;

namespace Chat.Core.Interfaces
{
    public interface IThreadSafeDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        void MergeSafe(TKey key, TValue newValue);

        void RemoveSafe(TKey key);
    }
}
