// Stand-in for the game's VRage.MyTuple: a plain pair of fields.
namespace VRage
{
    public struct MyTuple<T1, T2>
    {
        public T1 Item1;
        public T2 Item2;
    }
}
