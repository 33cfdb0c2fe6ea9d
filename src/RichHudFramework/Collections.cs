using System;
using System.Collections.Generic;

namespace RichHudFramework
{
    /// <summary>
    /// Enumerable object that wraps a getter function to provide basic list functionality.
    /// </summary>
    public class ReadOnlyCollectionData<TValue> : IReadOnlyList<TValue>, IIndexedCollection<TValue>
    {
        /// <summary>
        /// Nothing is stored here. Every index and count read calls through to the supplied
        /// functions.
        /// </summary>
        public virtual TValue this[int index] { get { return Getter(index); } }
        public virtual int Count { get { return GetCountFunc(); } }

        protected readonly Func<int, TValue> Getter;
        protected readonly Func<int> GetCountFunc;
        protected readonly CollectionDataEnumerator<TValue> enumerator;

        public ReadOnlyCollectionData(Func<int, TValue> getter, Func<int> getCount)
        {
            Getter = getter;
            GetCountFunc = getCount;

            // The lambda goes through this[i], so a subclass indexer override is honoured.
            enumerator = new CollectionDataEnumerator<TValue>(i => this[i], getCount);
        }

        public ReadOnlyCollectionData(VRage.MyTuple<Func<int, TValue>, Func<int>> tuple) : this(tuple.Item1, tuple.Item2) { }

        // Each call gets its own enumerator, so passes over the collection never share a position.
        public virtual IEnumerator<TValue> GetEnumerator() => new CollectionDataEnumerator<TValue>(i => this[i], GetCountFunc);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Enumerator for data collections. Does not fully follow the interface because it
    /// does not handle modified lists or invalid indices well, but it provides basic
    /// functionality.
    /// </summary>
    public class CollectionDataEnumerator<T> : IEnumerator<T>
    {
        /// <summary>
        /// Before the first MoveNext the index is -1. Each read of Current calls the getter again.
        /// </summary>
        public T Current => Getter(index);
        object System.Collections.IEnumerator.Current => Current;

        private readonly Func<int, T> Getter;
        private readonly Func<int> CountFunc;
        private int index = -1;

        public CollectionDataEnumerator(Func<int, T> getter, Func<int> countFunc)
        {
            Getter = getter;
            CountFunc = countFunc;
        }

        public bool MoveNext()
        {
            index++;
            // The count is re-read on every step, so changes to the source move the end point
            // during enumeration.
            return index < CountFunc();
        }

        public void Reset() => index = -1;
        public void Dispose() { }
    }
}
