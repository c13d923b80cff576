/*
 * Wraps an ordinary Dictionary and raises Changed after every successful mutation, while reads
 * pass straight through with no event. Add, the indexer setter and both Add overloads raise the
 * event for their key; the Remove overloads raise it only when something was actually removed;
 * Clear raises it once with default(TKey) as key. The event fires synchronously after the internal
 * dictionary is updated, so a handler already sees the new contents.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Intel.PerfTune.RemotingBoundary2
{

    /// <summary>
    /// Dictionary which raise event upon it's change
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    [Serializable]
    public class MonitoredDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// Carries the key that was touched; for Clear this is default(TKey), e.g. null for string
        /// keys or 0 for int keys.
        /// </summary>
        public class ChangeArgs : EventArgs
        {
            public TKey Key { get; private set; }

            public ChangeArgs(TKey key)
            {
                Key = key;
            }
        }

        /// <summary>
        /// Event raised upon state change (Key / Value updated)
        /// </summary>
        public event EventHandler<ChangeArgs> Changed;

        public MonitoredDictionary()
            : this(0, null)
        {
        }

        public MonitoredDictionary(IDictionary<TKey, TValue> dictionary)
            : this(dictionary, null)
        {
        }

        public MonitoredDictionary(IEqualityComparer<TKey> comparer)
            : this(0, comparer)
        {
        }

        public MonitoredDictionary(int capacity)
            : this(capacity, null)
        {
        }

        /// <summary>
        /// Every constructor ends in one of the two below, which replace this instance, so a null
        /// comparer simply means the default key comparer.
        /// </summary>
        private Dictionary<TKey, TValue> internalDictionary = new Dictionary<TKey, TValue>();

        public MonitoredDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer)
        {
            // Copies the entries up front, so later changes to the source dictionary are not seen
            // here and no event is raised for the copied entries.
            internalDictionary = new Dictionary<TKey, TValue>(dictionary, comparer);
        }

        public MonitoredDictionary(int capacity, IEqualityComparer<TKey> comparer)
        {
            internalDictionary = new Dictionary<TKey, TValue>(capacity, comparer);
        }

        /// <summary>
        /// Called only after the internal dictionary has changed, so a handler that throws
        /// propagates to the caller with the change already applied.
        /// </summary>
        private void OnChanged(TKey key) {
            if (Changed != null) {
                Changed(this, new ChangeArgs(key));
            }
        }

        #region IDictionary implementation
        public void Add(TKey key, TValue value)
        {
            // Throws on a duplicate key before OnChanged runs, so a failed Add raises no event.
            internalDictionary.Add(key, value);
            OnChanged(key);
        }

        public bool ContainsKey(TKey key)
        {
            return internalDictionary.ContainsKey(key);
        }

        public ICollection<TKey> Keys
        {
            get { return internalDictionary.Keys; }
        }

        public bool Remove(TKey key)
        {
            if (internalDictionary.Remove(key))
            {
                OnChanged(key);
                return true;
            }
            return false;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return internalDictionary.TryGetValue(key, out value);
        }

        public ICollection<TValue> Values
        {
            get { return internalDictionary.Values; }
        }

        public TValue this[TKey key]
        {
            get
            {
                return internalDictionary[key];
            }
            set
            {
                // Adds or overwrites, and raises Changed even when the new value equals the old
                // one.
                internalDictionary[key] = value;
                OnChanged(key);
            }
        }
        #endregion

        #region ICollection implementation
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            ((ICollection<KeyValuePair<TKey, TValue>>)internalDictionary).Add(item);
            OnChanged(item.Key);
        }

        public void Clear()
        {
            internalDictionary.Clear();
            // One event covers all removed keys; handlers get default(TKey) rather than each key.
            OnChanged(default(TKey));
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return ((ICollection<KeyValuePair<TKey, TValue>>)internalDictionary).Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, TValue>>)internalDictionary).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return internalDictionary.Count(); }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<KeyValuePair<TKey, TValue>>)internalDictionary).IsReadOnly; }
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Removes only when both key and value match the stored pair, so a matching key with
            // another value leaves the entry and raises nothing.
            if (((ICollection<KeyValuePair<TKey, TValue>>)internalDictionary).Remove(item))
            {
                OnChanged(item.Key);
                return true;
            }
            return false;
        }
        #endregion

        #region IEnumerable implementation
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return internalDictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return internalDictionary.GetEnumerator();
        }
        #endregion
    }
}
