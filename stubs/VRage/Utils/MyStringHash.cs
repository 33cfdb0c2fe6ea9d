// Stand-in for the game's VRage.Utils.MyStringHash: a string interned under a number; equal strings give equal hashes.
using System;
using System.Collections.Generic;

namespace VRage.Utils
{
    public struct MyStringHash : IEquatable<MyStringHash>
    {
        private static readonly Dictionary<string, int> Ids = new Dictionary<string, int> { { "", 0 } };
        private static readonly List<string> Strings = new List<string> { "" };

        // Id 0 is the empty string, so a default MyStringHash is NullOrEmpty.
        public static readonly MyStringHash NullOrEmpty = default(MyStringHash);

        private readonly int _id;

        private MyStringHash(int id)
        {
            _id = id;
        }

        public string String => Strings[_id];

        // Null reads as the empty string.
        public static MyStringHash GetOrCompute(string str)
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
                return new MyStringHash(id);
            }
        }

        public static bool operator ==(MyStringHash a, MyStringHash b) => a._id == b._id;
        public static bool operator !=(MyStringHash a, MyStringHash b) => a._id != b._id;

        public bool Equals(MyStringHash other) => _id == other._id;

        public override bool Equals(object obj) => obj is MyStringHash other && _id == other._id;

        public override int GetHashCode() => _id;

        public override string ToString() => String;
    }
}
