// Stand-in for the game's VRageMath.Color: 8-bit RGBA, alpha 255 unless given.
using System;

namespace VRageMath
{
    /// <summary>
    /// Keeps four separate bytes with no PackedValue, unlike VRageMath's Color, which packs them
    /// into one uint, so this hash code differs from the library's.
    /// </summary>
    public struct Color : IEquatable<Color>
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public byte A { get; set; }

        public static readonly Color White = new Color(255, 255, 255);
        public static readonly Color Transparent = new Color(0, 0, 0, 0);

        // Each channel is clamped to 0..255.
        public Color(int r, int g, int b, int a)
        {
            R = ToByte(r);
            G = ToByte(g);
            B = ToByte(b);
            A = ToByte(a);
        }

        public Color(int r, int g, int b)
            : this(r, g, b, 255)
        {
        }

        // Channels in 0..1, rounded to the nearest step; alpha 255.
        public Color(Vector3 rgb)
            : this(FromUnit(rgb.X), FromUnit(rgb.Y), FromUnit(rgb.Z), 255)
        {
        }

        // Channels in 0..1.
        public Vector4 ToVector4() => new Vector4(R / 255f, G / 255f, B / 255f, A / 255f);

        public static implicit operator Vector4(Color color) => color.ToVector4();

        public static bool operator ==(Color a, Color b) => a.R == b.R && a.G == b.G && a.B == b.B && a.A == b.A;
        public static bool operator !=(Color a, Color b) => !(a == b);

        public bool Equals(Color other) => this == other;

        public override bool Equals(object obj) => obj is Color other && this == other;

        public override int GetHashCode() => (R << 24) | (G << 16) | (B << 8) | A;

        public override string ToString() => "{R:" + R + " G:" + G + " B:" + B + " A:" + A + "}";

        private static byte ToByte(int value) => (byte)Math.Max(0, Math.Min(255, value));

        private static int FromUnit(float value) => (int)Math.Round(value * 255f);
    }
}
