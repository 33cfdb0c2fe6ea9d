// Stand-in for the game's VRage.Utils.MyStringId: a material or text id interned under a number.
using System;
using System.Collections.Generic;

namespace VRage.Utils
{
    /// <summary>
    /// Unlike the game's MyStringId, this stub has no == or != operator, so ids compare only
    /// through Equals.
    /// </summary>
    public struct MyStringId : IEquatable<MyStringId>
    {
        private static readonly Dictionary<string, int> Ids = new Dictionary<string, int> { { "", 0 } };
        private static readonly List<string> Strings = new List<string> { "" };

        private readonly int _id;

        private MyStringId(int id)
        {
            _id = id;
        }

        public string String => Strings[_id];

        // Null reads as the empty string.
        public static MyStringId GetOrCompute(string str)
        {
            str = str ?? "";
            lock (Ids)
            {
                if (!Ids.TryGetValue(str, out int id))
                {
                    id = Strings.Count;
                    Strings.Add(str);
                    Ids[str] = id;
                }
                return new MyStringId(id);
            }
        }

        public bool Equals(MyStringId other) => _id == other._id;

        public override bool Equals(object obj) => obj is MyStringId other && _id == other._id;

        public override int GetHashCode() => _id;

        public override string ToString() => String;
    }
}
