/*
 * Packs the six cube faces into one byte, one bit per face, and counts how many face bits a mask
 * has set.
 */
namespace PaintJob.App.Scheme
{
    // The six cube faces as bits.
    public static class FaceBits
    {
        public const byte Right = 1;
        public const byte Left = 2;
        public const byte Up = 4;
        public const byte Down = 8;
        public const byte Fore = 16;
        public const byte Aft = 32;

        public const byte Side = Right | Left;
        public const byte Any = Right | Left | Up | Down | Fore | Aft;

        public static byte Of(Face face)
        {
            return (byte)(1 << (int)face);
        }

        public static int Count(byte faces)
        {
            int count = 0;

            while (faces != 0)
            {
                // Clearing the lowest set bit on each pass counts the set bits: 6 (Left|Up)
                // becomes 4, then 0, giving 2.
                faces &= (byte)(faces - 1);
                count++;
            }

            return count;
        }
    }
}
