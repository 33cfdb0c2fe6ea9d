// Stand-in for the game's VRageMath.Vector3D: a double world position or direction, right-handed, Forward = -Z.
using System;

namespace VRageMath
{
    /// <summary>
    /// Normalize here returns a zero vector unchanged, unlike VRageMath's Vector3D, which gives NaN
    /// components; callers such as MatrixD.CreateWorld then see zeros rather than NaN.
    /// </summary>
    public struct Vector3D : IEquatable<Vector3D>
    {
        public double X;
        public double Y;
        public double Z;

        public static readonly Vector3D Zero = new Vector3D(0, 0, 0);
        public static readonly Vector3D Up = new Vector3D(0, 1, 0);
        public static readonly Vector3D Down = new Vector3D(0, -1, 0);
        public static readonly Vector3D Right = new Vector3D(1, 0, 0);
        public static readonly Vector3D Left = new Vector3D(-1, 0, 0);
        public static readonly Vector3D Forward = new Vector3D(0, 0, -1);
        public static readonly Vector3D Backward = new Vector3D(0, 0, 1);

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double Length() => Math.Sqrt(X * X + Y * Y + Z * Z);

        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Vector3D Cross(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static double Distance(Vector3D a, Vector3D b) => (a - b).Length();

        /// <summary>
        /// A zero vector stays zero.
        /// </summary>
        public static Vector3D Normalize(Vector3D v)
        {
            double length = v.Length();
            return length > 0 ? v / length : v;
        }

        /// <summary>
        /// A point as a row vector times the matrix: rotated, scaled, then moved by the translation row.
        /// </summary>
        public static Vector3D Transform(Vector3D v, MatrixD m) => new Vector3D(
            v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + m.M41,
            v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + m.M42,
            v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + m.M43);

        /// <summary>
        /// A direction: as Transform without the translation row.
        /// </summary>
        public static Vector3D TransformNormal(Vector3D v, MatrixD m) => new Vector3D(
            v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31,
            v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32,
            v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33);

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3D operator -(Vector3D v) => new Vector3D(-v.X, -v.Y, -v.Z);
        public static Vector3D operator *(Vector3D v, double s) => new Vector3D(v.X * s, v.Y * s, v.Z * s);
        /// <summary>
        /// Divides each component directly, where VRageMath multiplies by the reciprocal, so
        /// results can differ from the library's in the last bit.
        /// </summary>
        public static Vector3D operator /(Vector3D v, double s) => new Vector3D(v.X / s, v.Y / s, v.Z / s);

        public static implicit operator Vector3D(Vector3 v) => new Vector3D(v.X, v.Y, v.Z);

        public bool Equals(Vector3D other) => X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);

        public override bool Equals(object obj) => obj is Vector3D other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(X, Y, Z);

        public override string ToString() => "{X:" + X + " Y:" + Y + " Z:" + Z + "}";
    }
}
