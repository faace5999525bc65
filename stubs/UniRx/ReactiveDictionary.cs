// Replacement for UniRx (ReactiveDictionary and its events), written for this project.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    public struct DictionaryAddEvent<TKey, TValue>
    {
        public TKey Key { get; }
        public TValue Value { get; }

        public DictionaryAddEvent(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString() => "Key:" + Key + " Value:" + Value;
    }

    public struct DictionaryRemoveEvent<TKey, TValue>
    {
        public TKey Key { get; }
        public TValue Value { get; }

        public DictionaryRemoveEvent(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString() => "Key:" + Key + " Value:" + Value;
    }

    public struct DictionaryReplaceEvent<TKey, TValue>
    {
        public TKey Key { get; }
        public TValue OldValue { get; }
        public TValue NewValue { get; }

        public DictionaryReplaceEvent(TKey key, TValue oldValue, TValue newValue)
        {
            Key = key;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public override string ToString() => "Key:" + Key + " OldValue:" + OldValue + " NewValue:" + NewValue;
    }

    /// <summary>
    /// A dictionary that notifies adds, removes and replaces. Setting the indexer on an existing key is a replace
    /// (even with an equal value), on a new key an add.
    /// </summary>
    [Serializable]
    public class ReactiveDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        readonly Dictionary<TKey, TValue> inner;
        [NonSerialized] Subject<DictionaryAddEvent<TKey, TValue>> onAdd;
        [NonSerialized] Subject<DictionaryRemoveEvent<TKey, TValue>> onRemove;
        [NonSerialized] Subject<DictionaryReplaceEvent<TKey, TValue>> onReplace;

        public ReactiveDictionary() => inner = new Dictionary<TKey, TValue>();

        public TValue this[TKey key]
        {
            get => inner[key];
            set
            {
                if (inner.TryGetValue(key, out var old))
                {
                    inner[key] = value;
                    onReplace?.OnNext(new DictionaryReplaceEvent<TKey, TValue>(key, old, value));
                }
                else
                {
                    inner[key] = value;
                    onAdd?.OnNext(new DictionaryAddEvent<TKey, TValue>(key, value));
                }
            }
        }

        public int Count => inner.Count;

        public Dictionary<TKey, TValue>.KeyCollection Keys => inner.Keys;

        public Dictionary<TKey, TValue>.ValueCollection Values => inner.Values;

        ICollection<TKey> IDictionary<TKey, TValue>.Keys => inner.Keys;

        ICollection<TValue> IDictionary<TKey, TValue>.Values => inner.Values;

        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly => false;

        public void Add(TKey key, TValue value)
        {
            inner.Add(key, value);
            onAdd?.OnNext(new DictionaryAddEvent<TKey, TValue>(key, value));
        }

        public bool Remove(TKey key)
        {
            if (!inner.TryGetValue(key, out var old)) return false;
            inner.Remove(key);
            onRemove?.OnNext(new DictionaryRemoveEvent<TKey, TValue>(key, old));
            return true;
        }

        /// <summary>
        /// Clear notifies nobody here, unlike UniRx, which sends a reset event and, when anything
        /// was removed, a count change.
        /// </summary>
        public void Clear() => inner.Clear();

        public bool ContainsKey(TKey key) => inner.ContainsKey(key);

        public bool TryGetValue(TKey key, out TValue value) => inner.TryGetValue(key, out value);

        IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator() => inner.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => inner.GetEnumerator();

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item) => Add(item.Key, item.Value);

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item) =>
            ((ICollection<KeyValuePair<TKey, TValue>>) inner).Contains(item);

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) =>
            ((ICollection<KeyValuePair<TKey, TValue>>) inner).CopyTo(array, arrayIndex);

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            if (!((ICollection<KeyValuePair<TKey, TValue>>) inner).Contains(item)) return false;
            return Remove(item.Key);
        }

        public IObservable<DictionaryAddEvent<TKey, TValue>> ObserveAdd() => onAdd ??= new Subject<DictionaryAddEvent<TKey, TValue>>();

        public IObservable<DictionaryRemoveEvent<TKey, TValue>> ObserveRemove() => onRemove ??= new Subject<DictionaryRemoveEvent<TKey, TValue>>();

        public IObservable<DictionaryReplaceEvent<TKey, TValue>> ObserveReplace() => onReplace ??= new Subject<DictionaryReplaceEvent<TKey, TValue>>();
    }
}
