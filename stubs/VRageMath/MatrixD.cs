// Stand-in for the game's VRageMath.MatrixD: a row-vector 4x4 matrix (a point is v * M).
// Rows: 1 Right, 2 Up, 3 Backward (Forward is its negation), 4 the translation.
using System;

namespace VRageMath
{
    /// <summary>
    /// CreateWorld here gives zero Right and Up rows when forward is zero or parallel to up,
    /// because this stub's Vector3D.Normalize leaves a zero vector as zero; VRageMath's Normalize
    /// gives NaN there.
    /// </summary>
    public struct MatrixD
    {
        public double M11, M12, M13, M14;
        public double M21, M22, M23, M24;
        public double M31, M32, M33, M34;
        public double M41, M42, M43, M44;

        public static readonly MatrixD Identity = new MatrixD
        {
            M11 = 1, M22 = 1, M33 = 1, M44 = 1
        };

        public Vector3D Right
        {
            get => new Vector3D(M11, M12, M13);
            set { M11 = value.X; M12 = value.Y; M13 = value.Z; }
        }

        public Vector3D Up
        {
            get => new Vector3D(M21, M22, M23);
            set { M21 = value.X; M22 = value.Y; M23 = value.Z; }
        }

        public Vector3D Backward
        {
            get => new Vector3D(M31, M32, M33);
            set { M31 = value.X; M32 = value.Y; M33 = value.Z; }
        }

        public Vector3D Forward
        {
            get => -Backward;
            set => Backward = -value;
        }

        public Vector3D Translation
        {
            get => new Vector3D(M41, M42, M43);
            set { M41 = value.X; M42 = value.Y; M43 = value.Z; }
        }

        /// <summary>
        /// An orthonormal frame at the position: forward is kept, up is bent square to it.
        /// </summary>
        public static MatrixD CreateWorld(Vector3D position, Vector3D forward, Vector3D up)
        {
            Vector3D f = Vector3D.Normalize(forward);
            Vector3D r = Vector3D.Normalize(Vector3D.Cross(f, up));
            Vector3D u = Vector3D.Cross(r, f);
            MatrixD m = Identity;
            m.Right = r;
            m.Up = u;
            m.Forward = f;
            m.Translation = position;
            return m;
        }

        /// <summary>
        /// Turns about +Y by the angle in radians, counter-clockwise seen from above: Right goes towards Forward.
        /// </summary>
        public static MatrixD CreateRotationY(double radians)
        {
            double c = Math.Cos(radians);
            double s = Math.Sin(radians);
            MatrixD m = Identity;
            m.M11 = c;
            m.M13 = -s;
            m.M31 = s;
            m.M33 = c;
            return m;
        }

        public static MatrixD CreateTranslation(Vector3D position)
        {
            MatrixD m = Identity;
            m.Translation = position;
            return m;
        }

        public static MatrixD operator *(MatrixD a, MatrixD b)
        {
            MatrixD m;
            m.M11 = a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41;
            m.M12 = a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42;
            m.M13 = a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43;
            m.M14 = a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44;
            m.M21 = a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41;
            m.M22 = a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42;
            m.M23 = a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43;
            m.M24 = a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44;
            m.M31 = a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41;
            m.M32 = a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42;
            m.M33 = a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43;
            m.M34 = a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44;
            m.M41 = a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41;
            m.M42 = a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42;
            m.M43 = a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43;
            m.M44 = a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44;
            return m;
        }
    }
}
