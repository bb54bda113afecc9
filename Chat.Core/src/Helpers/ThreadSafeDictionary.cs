/*
 * A dictionary whose every read and write takes one private monitor, so calls from several threads
 * don't corrupt it. Compound steps are each done under a single hold of the lock, such as
 * insert-if-missing or merge-or-add. Keys, Values and enumeration return copies taken under the
 * lock. Later changes never disturb a caller walking them, but those callers also don't see the
 * changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Chat.Core.Interfaces;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// Dictionary guarded by one lock; enumeration, Keys and Values work on a snapshot.
    /// </summary>
    public class ThreadSafeDictionary<TKey, TValue> : IThreadSafeDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _dictionary = new Dictionary<TKey, TValue>();
        private readonly object _sync = new object();

        /// <summary>
        /// With no updater, the value is always stored under the key, replacing any existing one.
        /// </summary>
        public void MergeSafe(TKey key, TValue newValue)
        {
            MergeSafe(key, newValue, null);
        }

        /// <summary>
        /// Adds newValue, or hands the stored value to updateExisting; without it the value is replaced.
        /// </summary>
        public void MergeSafe(TKey key, TValue newValue, Action<TValue> updateExisting)
        {
            lock (_sync)
            {
                TValue existing;
                // The lookup and the update or insert happen under one hold of the lock, so two
                // threads cannot both add the same key.
                if (updateExisting != null && _dictionary.TryGetValue(key, out existing))
                {
                    // The updater runs while the lock is held. It changes the stored object in
                    // place and can't replace it, and other callers wait until it returns.
                    updateExisting(existing);
                }
                else
                {
                    // Reached when the key is missing or no updater was given. The indexer adds or
                    // overwrites and never throws on a duplicate.
                    _dictionary[key] = newValue;
                }
            }
        }

        public void RemoveSafe(TKey key)
        {
            lock (_sync)
            {
                _dictionary.Remove(key);
            }
        }

        /// <summary>
        /// True with value set to the stored one when the key exists; otherwise stores value and returns false.
        /// </summary>
        public bool TryGetValueOrInsert(TKey key, ref TValue value)
        {
            lock (_sync)
            {
                TValue existing;
                if (_dictionary.TryGetValue(key, out existing))
                {
                    // On a hit, the caller's value is replaced by the stored one and nothing is
                    // inserted.
                    value = existing;
                    return true;
                }

                // Add cannot fail here, because the missing key was checked under the same lock.
                _dictionary.Add(key, value);
                return false;
            }
        }

        public TValue this[TKey key]
        {
            // A missing key throws KeyNotFoundException, as the plain Dictionary does.
            get { lock (_sync) { return _dictionary[key]; } }
            set { lock (_sync) { _dictionary[key] = value; } }
        }

        public ICollection<TKey> Keys
        {
            // ToList copies the keys, so the caller gets a snapshot unaffected by later changes.
            get { lock (_sync) { return _dictionary.Keys.ToList(); } }
        }

        public ICollection<TValue> Values
        {
            // A snapshot of the values. The value objects themselves are shared, not copied.
            get { lock (_sync) { return _dictionary.Values.ToList(); } }
        }

        public int Count
        {
            get { lock (_sync) { return _dictionary.Count; } }
        }

        public bool IsReadOnly
        {
            // Always false: every mutating member works.
            get { return false; }
        }

        public void Add(TKey key, TValue value)
        {
            lock (_sync)
            {
                // Unlike the indexer and MergeSafe, a duplicate key here throws ArgumentException.
                _dictionary.Add(key, value);
            }
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public bool ContainsKey(TKey key)
        {
            lock (_sync)
            {
                return _dictionary.ContainsKey(key);
            }
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            lock (_sync)
            {
                // The pair matches only if the key exists and its value equals the given one under
                // the default equality comparer.
                return ((ICollection<KeyValuePair<TKey, TValue>>)_dictionary).Contains(item);
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (_sync)
            {
                return _dictionary.TryGetValue(key, out value);
            }
        }

        public bool Remove(TKey key)
        {
            lock (_sync)
            {
                return _dictionary.Remove(key);
            }
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            lock (_sync)
            {
                // Removes only when both the key and the value match.
                return ((ICollection<KeyValuePair<TKey, TValue>>)_dictionary).Remove(item);
            }
        }

        public void Clear()
        {
            lock (_sync)
            {
                _dictionary.Clear();
            }
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            lock (_sync)
            {
                ((ICollection<KeyValuePair<TKey, TValue>>)_dictionary).CopyTo(array, arrayIndex);
            }
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            lock (_sync)
            {
                // The enumerator walks a list copied under the lock. The lock is released once
                // this returns, not held for the whole walk.
                return _dictionary.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
