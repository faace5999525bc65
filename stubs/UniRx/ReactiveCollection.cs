// Replacement for UniRx (ReactiveCollection and its events), written for this project.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UniRx
{
    public struct CollectionAddEvent<T>
    {
        public int Index { get; }
        public T Value { get; }

        public CollectionAddEvent(int index, T value)
        {
            Index = index;
            Value = value;
        }

        public override string ToString() => "Index:" + Index + " Value:" + Value;
    }

    public struct CollectionRemoveEvent<T>
    {
        public int Index { get; }
        public T Value { get; }

        public CollectionRemoveEvent(int index, T value)
        {
            Index = index;
            Value = value;
        }

        public override string ToString() => "Index:" + Index + " Value:" + Value;
    }

    /// <summary>
    /// A list that notifies adds, removes and count changes. Clear notifies the count change only, not one remove per item.
    /// </summary>
    [Serializable]
    public class ReactiveCollection<T> : Collection<T>
    {
        [NonSerialized] Subject<CollectionAddEvent<T>> onAdd;
        [NonSerialized] Subject<CollectionRemoveEvent<T>> onRemove;
        [NonSerialized] Subject<int> onCountChanged;

        public ReactiveCollection() { }

        public ReactiveCollection(IEnumerable<T> collection)
        {
            if (collection == null) throw new ArgumentNullException(nameof(collection));
            foreach (var item in collection) Items.Add(item);
        }

        /// <summary>
        /// Only insert, remove and clear are overridden, so setting an item by index notifies
        /// nobody here, unlike UniRx, which sends a replace event.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            onAdd?.OnNext(new CollectionAddEvent<T>(index, item));
            onCountChanged?.OnNext(Count);
        }

        protected override void RemoveItem(int index)
        {
            var old = this[index];
            base.RemoveItem(index);
            onRemove?.OnNext(new CollectionRemoveEvent<T>(index, old));
            onCountChanged?.OnNext(Count);
        }

        protected override void ClearItems()
        {
            var before = Count;
            base.ClearItems();
            if (before > 0) onCountChanged?.OnNext(Count);
        }

        public IObservable<CollectionAddEvent<T>> ObserveAdd() => onAdd ??= new Subject<CollectionAddEvent<T>>();

        public IObservable<CollectionRemoveEvent<T>> ObserveRemove() => onRemove ??= new Subject<CollectionRemoveEvent<T>>();

        /// <summary>The count after each change; with <paramref name="notifyCurrentCount"/> the current count first.</summary>
        public IObservable<int> ObserveCountChanged(bool notifyCurrentCount = false)
        {
            var subject = onCountChanged ??= new Subject<int>();
            if (!notifyCurrentCount) return subject;
            return System.Reactive.Linq.Observable.Defer(() => System.Reactive.Linq.Observable.StartWith(subject, Count));
        }
    }

    public static class ReactiveCollectionExtensions
    {
        public static ReactiveCollection<T> ToReactiveCollection<T>(this IEnumerable<T> source) => new ReactiveCollection<T>(source);
    }
}
