/*
 * Implements IDictionary<TKey, TValue> on a KeyedCollection that stores the pairs themselves and
 * takes each key from its pair. Entries keep insertion order, which is the order of enumeration
 * and of Keys and Values. Unlike Dictionary, reading the indexer with a missing key returns
 * default(TValue) instead of throwing, and setting an existing key moves it to the end.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;

namespace CalmeRex.Classes.Utils
{
    /// <summary>
    /// This implementation of IDictionary(TKey, TValue) takes the key value directly from the stored key/value pair
    /// </summary>
    public class HashList<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// KeyedCollection rejects a second pair with an existing key by throwing
        /// ArgumentException, so Add never stores duplicates.
        /// </summary>
        private KeyedValuePairCollection<TKey, TValue> keyPairs = new KeyedValuePairCollection<TKey, TValue>();

        #region IDictionary interface suport
        public bool ContainsKey(TKey key)
        {
            return keyPairs.Contains(key);
        }

        public void Add(TKey key, TValue value)
        {
            keyPairs.Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        /// <summary>
        /// The presence check first makes a missing key return false instead of relying on the
        /// collection.
        /// </summary>
        public bool Remove(TKey key)
        {
            if (!keyPairs.Contains(key))
                return false;

            keyPairs.Remove(key);

            return true;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            if (!keyPairs.Contains(key))
            {
                value = default(TValue);
                return false;
            }

            value = keyPairs[key].Value;

            return true;
        }

        public TValue this[TKey key]
        {

            get
            {
                if (!keyPairs.Contains(key))
                    return default(TValue);

                KeyValuePair<TKey, TValue> pair = keyPairs[key];

                return pair.Value;
            }

            set
            {
                // Updating removes and re-adds the pair: with keys a, b, c, setting a gives the
                // order b, c, a.
                if (keyPairs.Contains(key))
                    Remove(key);

                Add(key, value);
            }
        }

        /// <summary>
        /// Each call builds a new list, so the result is a snapshot and changing it does not affect
        /// the dictionary.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                ICollection<TKey> keyList = new List<TKey>();
                foreach (KeyValuePair<TKey, TValue> kvp in keyPairs)
                    keyList.Add(kvp.Key);

                return keyList;
            }

        }

        public ICollection<TValue> Values
        {
            get
            {
                ICollection<TValue> valueList = new List<TValue>();
                foreach (KeyValuePair<TKey, TValue> kvp in keyPairs)
                    valueList.Add(kvp.Value);

                return valueList;
            }
        }
        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            return keyPairs.GetEnumerator();
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            keyPairs.Add(item);
        }

        public void Clear()
        {
            keyPairs.Clear();
        }

        /// <summary>
        /// Compares the whole pair, so a matching key with a different value returns false.
        /// </summary>
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return keyPairs.Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            keyPairs.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes only a stored pair whose key and value are both equal to the given item.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return keyPairs.Remove(item);
        }

        public int Count
        {
            get { return keyPairs.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
        {
            return keyPairs.GetEnumerator();
        }
    }

    /// <summary>
    /// Provides the logic to return the key value directly from the item object
    /// </summary>
    internal class KeyedValuePairCollection<TKey, TValue> : KeyedCollection<TKey, KeyValuePair<TKey, TValue>>
    {
        /// <summary>
        /// KeyedCollection calls this for every key lookup and insert, which ties each pair's key
        /// to its stored Key.
        /// </summary>
        protected override TKey GetKeyForItem(KeyValuePair<TKey, TValue> item)
        {
            return item.Key;
        }
    }
}
