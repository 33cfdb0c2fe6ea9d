// Stand-in for RichHudFramework's pool types: an object pool run by its policy, and the read-only indexed collection.
using System.Collections.Generic;
using VRage;

namespace RichHudFramework
{
    /// <summary>
    /// Creates and cleans the objects of an <see cref="ObjectPool{T}"/>.
    /// </summary>
    public interface IPooledObjectPolicy<T>
    {
        T GetNewObject();

        void ResetObject(T obj);

        void ResetRange(IReadOnlyList<T> objects, int index, int count);

        void ResetRange<T2>(IReadOnlyList<MyTuple<T, T2>> objects, int index, int count);
    }

    /// <summary>
    /// Hands out returned objects before making new ones; returned objects are reset by the policy.
    /// </summary>
    public class ObjectPool<T>
    {
        private readonly IPooledObjectPolicy<T> policy;
        private readonly Stack<T> free = new Stack<T>();

        public ObjectPool(IPooledObjectPolicy<T> policy)
        {
            this.policy = policy;
        }

        public T Get() => free.Count > 0 ? free.Pop() : policy.GetNewObject();

        public void Return(T obj)
        {
            policy.ResetObject(obj);
            free.Push(obj);
        }
    }

    /// <summary>
    /// Read-only indexed collection.
    /// </summary>
    public interface IIndexedCollection<T>
    {
        T this[int index] { get; }

        int Count { get; }
    }
}
