/*
 * Wraps a generic Dictionary so that every lookup, count, indexer read or write and add runs under
 * the same private lock, letting several threads share one map.
 */
using System.Collections.Generic;

namespace FastJSON
{
    public sealed class SafeDictionary<TKey, TValue>
    {
        /// <summary>
        /// The single lock object guarding each access to the inner dictionary.
        /// </summary>
        readonly object _Padlock = new object();
        readonly Dictionary<TKey, TValue> _Dictionary;

        public SafeDictionary(int capacity)
        {
            _Dictionary = new Dictionary<TKey, TValue>(capacity);
        }
        public SafeDictionary()
        {
            _Dictionary = new Dictionary<TKey, TValue>();
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (_Padlock)
                return _Dictionary.TryGetValue(key, out value);
        }

        public int Count
        {
            get
            {
                lock (_Padlock)
                    return _Dictionary.Count;
            }
        }

        public TValue this[TKey key]
        {
            get
            {
                lock (_Padlock)
                    return _Dictionary[key];
            }
            set
            {
                lock (_Padlock)
                    _Dictionary[key] = value;
            }
        }

        /// <summary>
        /// Adds only when the key is absent, so a duplicate key keeps the first value and does not
        /// throw; the indexer setter, by contrast, overwrites.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            lock (_Padlock)
                if (!_Dictionary.ContainsKey(key))
                    _Dictionary.Add(key, value);
        }

    }
}
