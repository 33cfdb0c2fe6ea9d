namespace PaintJob.App.Scheme {
    // Small deterministic hashes. Nothing here uses string.GetHashCode or Random, so every
    // client draws the same palette, picks and thinning from the same seed.
    public static class Hash {
        // FNV-1a over the UTF-16 code units, then mixed.
        public static uint FromString(string text) {
            uint h = 2166136261u;
            if (text != null) {
                for (int i = 0; i < text.Length; i++) {
                    h = (h ^ text[i]) * 16777619u;
                }
            }
            return Mix(h);
        }

        // Order matters: Combine(a, b) and Combine(b, a) differ.
        public static uint Combine(uint a, uint b) {
            return Mix(a ^ (b + 0x9E3779B9u + (a << 6) + (a >> 2)));
        }

        // A draw in [0, 1) from 24 bits of the mixed hash.
        public static float Unit(uint h) {
            return (Mix(h) >> 8) * (1f / 16777216f);
        }

        // A draw in [-1, 1).
        public static float Signed(uint h) {
            return Unit(h) * 2f - 1f;
        }

        // The murmur3 finalizer: every input bit reaches every output bit.
        private static uint Mix(uint h) {
            h ^= h >> 16;
            h *= 0x85EBCA6Bu;
            h ^= h >> 13;
            h *= 0xC2B2AE35u;
            h ^= h >> 16;
            return h;
        }
    }
}
