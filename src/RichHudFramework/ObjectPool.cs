using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace RichHudFramework
{
    using VRage;

    /// <summary>
    /// Default pool allocation policy for pooled lists
    /// </summary>
    public class ListPoolPolicy<T> : IPooledObjectPolicy<List<T>>
    {
        /// <summary>
        /// Returns a new list instance
        /// </summary>
        public List<T> GetNewObject()
        {
            return new List<T>();
        }

        /// <summary>
        /// Cleans list for reuse
        /// </summary>
        public void ResetObject(List<T> list)
        {
            // Clear keeps the list's capacity, so reused lists keep their grown buffer.
            list.Clear();
        }

        /// <summary>
        /// Cleans specified range of lists
        /// </summary>
        public void ResetRange(IReadOnlyList<List<T>> lists, int index, int count)
        {
            // The range is cut at the list end. For example, index 3 and count 10 over 5 lists
            // clears only entries 3 and 4.
            int endIndex = Math.Min(index + count, lists.Count);

            for (int i = index; i < endIndex; i++)
                lists[i].Clear();
        }

        /// <summary>
        /// Only Item1 of each tuple is cleared. Item2 is left as it was.
        /// </summary>
        public void ResetRange<T2>(IReadOnlyList<MyTuple<List<T>, T2>> lists, int index, int count)
        {
            int endIndex = Math.Min(index + count, lists.Count);

            for (int i = index; i < endIndex; i++)
                lists[i].Item1.Clear();
        }

        /// <summary>
        /// Each call builds a new pool that shares nothing with earlier ones.
        /// </summary>
        public static ObjectPool<List<T>> GetNewPool() =>
            new ObjectPool<List<T>>(new ListPoolPolicy<T>());
    }

    /// <summary>
    /// Default pool allocation policy for pooled StringBuilders
    /// </summary>
    public class StringBuilderPoolPolicy : IPooledObjectPolicy<StringBuilder>
    {
        /// <summary>
        /// Returns a new instance
        /// </summary>
        public StringBuilder GetNewObject()
        {
            return new StringBuilder();
        }

        /// <summary>
        /// Cleans objects for reuse
        /// </summary>
        public void ResetObject(StringBuilder sb)
        {
            // Clear keeps the builder's capacity for reuse.
            sb.Clear();
        }

        /// <summary>
        /// Cleans specified range of objects
        /// </summary>
        public void ResetRange(IReadOnlyList<StringBuilder> objects, int index, int count)
        {
            int endIndex = Math.Min(index + count, objects.Count);

            for (int i = index; i < endIndex; i++)
                objects[i].Clear();
        }

        /// <summary>
        /// Only the StringBuilder in Item1 is cleared. Item2 is left as it was.
        /// </summary>
        public void ResetRange<T2>(IReadOnlyList<MyTuple<StringBuilder, T2>> objects, int index, int count)
        {
            int endIndex = Math.Min(index + count, objects.Count);

            for (int i = index; i < endIndex; i++)
                objects[i].Item1.Clear();
        }

        public static ObjectPool<StringBuilder> GetNewPool() =>
            new ObjectPool<StringBuilder>(new StringBuilderPoolPolicy());
    }
}
