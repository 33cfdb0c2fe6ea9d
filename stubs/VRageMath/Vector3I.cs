// Stand-in for the game's VRageMath.Vector3I: an integer grid cell position or axis.
using System;

namespace VRageMath
{
    /// <summary>
    /// Converts to Vector3 only through an explicit cast here, where VRageMath's Vector3I converts
    /// implicitly, so code built against this stub must write the cast.
    /// </summary>
    public struct Vector3I : IEquatable<Vector3I>
    {
        public int X;
        public int Y;
        public int Z;

        public static readonly Vector3I Zero = new Vector3I(0, 0, 0);
        public static readonly Vector3I One = new Vector3I(1, 1, 1);
        public static readonly Vector3I Up = new Vector3I(0, 1, 0);
        public static readonly Vector3I Right = new Vector3I(1, 0, 0);
        public static readonly Vector3I Left = new Vector3I(-1, 0, 0);
        public static readonly Vector3I Backward = new Vector3I(0, 0, 1);

        public Vector3I(int x, int y, int z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3I Min(Vector3I a, Vector3I b) =>
            new Vector3I(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));

        public static Vector3I Max(Vector3I a, Vector3I b) =>
            new Vector3I(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));

        public static Vector3I operator +(Vector3I a, Vector3I b) => new Vector3I(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3I operator -(Vector3I a, Vector3I b) => new Vector3I(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3I operator -(Vector3I v) => new Vector3I(-v.X, -v.Y, -v.Z);

        public static explicit operator Vector3(Vector3I v) => new Vector3(v.X, v.Y, v.Z);

        public static bool operator ==(Vector3I a, Vector3I b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(Vector3I a, Vector3I b) => !(a == b);

        public bool Equals(Vector3I other) => this == other;

        public override bool Equals(object obj) => obj is Vector3I other && this == other;

        public override int GetHashCode() => HashCode.Combine(X, Y, Z);

        public override string ToString() => "[X:" + X + ", Y:" + Y + ", Z:" + Z + "]";
    }
}
