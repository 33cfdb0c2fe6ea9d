using VRageMath;

namespace PaintJob.App.Scheme {
    // A colour as hue, saturation and value, each in 0..1 (hue wraps, the others clamp).
    public struct Hsv {
        public float H;
        public float S;
        public float V;

        public Hsv(float h, float s, float v) {
            H = h;
            S = s;
            V = v;
        }

        // Example: 1.47 wraps to 0.47 and -0.25 to 0.75.
        public static float Wrap01(float x) {
            return x - (float)System.Math.Floor(x);
        }

        public static float Clamp01(float x) {
            return x < 0f ? 0f : (x > 1f ? 1f : x);
        }

        // Perceived lightness (Rec. 601 weights) of the colour's RGB.
        public float Luma() {
            Vector3 rgb = ToRgb();
            return 0.299f * rgb.X + 0.587f * rgb.Y + 0.114f * rgb.Z;
        }

        // Rounded to the colour picker's steps: whole degrees of hue, whole percents of
        // saturation and value, so every client paints the same mask.
        public Hsv Quantized() {
            float h = (float)System.Math.Round(Wrap01(H) * 360f) / 360f;
            float s = (float)System.Math.Round(Clamp01(S) * 100f) / 100f;
            float v = (float)System.Math.Round(Clamp01(V) * 100f) / 100f;
            return new Hsv(Wrap01(h), s, v);
        }

        public Hsv WithValue(float v) {
            return new Hsv(H, S, v);
        }

        // RGB in 0..1.
        public Vector3 ToRgb() {
            float s = Clamp01(S);
            float v = Clamp01(V);
            float h = Wrap01(H) * 6f;
            int sector = (int)h;
            float f = h - sector;
            float p = v * (1f - s);
            float q = v * (1f - s * f);
            float t = v * (1f - s * (1f - f));
            switch (sector) {
                case 0:
                    return new Vector3(v, t, p);
                case 1:
                    return new Vector3(q, v, p);
                case 2:
                    return new Vector3(p, v, t);
                case 3:
                    return new Vector3(p, q, v);
                case 4:
                    return new Vector3(t, p, v);
                default:
                    return new Vector3(v, p, q);
            }
        }
    }
}
