// Stand-in for the game's VRage.ObjectBuilders.MyObjectBuilderType: a block or entity type id, printed with its "MyObjectBuilder_" prefix.
using System;

namespace VRage.ObjectBuilders
{
    public struct MyObjectBuilderType : IEquatable<MyObjectBuilderType>
    {
        private const string Prefix = "MyObjectBuilder_";

        private readonly string _name;

        private MyObjectBuilderType(string name)
        {
            _name = name;
        }

        /// <summary>Takes the type with or without the prefix: "CubeBlock" and "MyObjectBuilder_CubeBlock" are the same type.</summary>
        public static MyObjectBuilderType Parse(string value)
        {
            return new MyObjectBuilderType(value.StartsWith(Prefix, StringComparison.Ordinal) ? value : Prefix + value);
        }

        public static bool operator ==(MyObjectBuilderType a, MyObjectBuilderType b) => a.Equals(b);
        public static bool operator !=(MyObjectBuilderType a, MyObjectBuilderType b) => !a.Equals(b);

        public bool Equals(MyObjectBuilderType other) => string.Equals(_name, other._name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is MyObjectBuilderType other && Equals(other);

        public override int GetHashCode() => _name == null ? 0 : _name.GetHashCode();

        public override string ToString() => _name ?? string.Empty;
    }
}
