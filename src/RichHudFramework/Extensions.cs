using System;
using System.Collections.Generic;
using System.Linq;
using VRage.Utils;
using VRageMath;

namespace RichHudFramework
{
    using VRage;

    public static class CollectionExtensions
    {
        /// <summary>
        /// Inserts the contents of a list at a specified index by appending the displaced
        /// tail of the destination list and shifting elements in place.
        /// 
        /// Preserves the order of items in both lists; the source list is not modified.
        /// .
        /// .     List<Item> Dst = { 0, 1, 2, 3, 4 };     // destination list
        /// .     List<Item> Src = { 5, 6, 7, 8, 9 };     // list with items to be inserted
        /// .
        /// .     Dst.InsertSpan(2, Src); // insert at index 2 on list Dst
        /// .
        /// .     => Dst = { 0, 1, 5, 6, 7, 8, 9, 2, 3, 4 }
        /// </summary>
        public static void InsertSpan<T>(this List<T> dst, int dstIndex, IReadOnlyList<T> src, int srcIndex = 0, int srcCount = -1)
        {
            // A srcCount of -1 means the rest of src from srcIndex. A count of zero or less leaves
            // dst unchanged.
            if (srcCount == -1)
                srcCount = src.Count - srcIndex; // default to entire src list starting from srcIndex

            if (srcCount <= 0)
                return;

            // Reserving the final size up front keeps the Adds below from reallocating.
            dst.EnsureCapacity(dst.Count + srcCount); // preallocate memory to avoid unnecessary reallocations

            // Worked example: dst {0,1,2,3,4}, src {5..9}, dstIndex 2. swapIndex = max(2,0) = 2,
            // overflow = 3, copyCount = 2. Step 1 appends 8,9, step 2 appends 2,3,4, step 3 does
            // nothing, and step 4 writes 5,6,7 at indices 2..4.
            int swapIndex = Math.Max(dstIndex, dst.Count - srcCount); // calculate where to begin performing swaps in dst
            int overflow = dst.Count - swapIndex; // number of items in dst that will be overwritten by an end-swap
            int copyCount = srcCount - overflow; // number of items from src that will be copied by normal indexing

            int srcEndIndex = srcIndex + srcCount - 1; // point where items from the src list will end up
            int srcCopyStart = srcEndIndex - copyCount + 1; // index where normal indexing and copies begins in src
            int dstCount = dst.Count; // original length of dst

            // Step 1: temporarily add src items from the end of dst
            for (int srcPos = srcCopyStart; srcPos <= srcEndIndex; srcPos++)
                dst.Add(src[srcPos]);

            // Step 2: copy overwritten dst elements to the end of dst
            for (int dstEnd = swapIndex; dstEnd < dstCount; dstEnd++)
                dst.Add(dst[dstEnd]);

            // Step 3: shift intermediate dst elements starting from swapIndex to align end with dst.Count
            for (int dstMove = swapIndex - 1; dstMove >= dstIndex; dstMove--)
                dst[dstMove + srcCount] = dst[dstMove];

            // Step 4: overwrite intermediate dst elements starting from dstIndex with remaining src elements
            for (int i = 0; i < srcCount - copyCount; i++)
                dst[i + dstIndex] = src[i + srcIndex];
        }
        
        /// <summary>
        /// Returns a subarray from start to the end of the array.
        /// </summary>
        public static T[] GetSubarray<T>(this T[] arr, int start)
        {
            // start is not clamped. It must be within 0..Length or the allocation or copy throws.
            T[] subrange = new T[arr.Length - start];
            Array.Copy(arr, start, subrange, 0, subrange.Length);
            
            return subrange;
        }

        /// <summary>
        /// Stop is clamped to the array length.
        /// Returns an empty array if start is >= stop after clamping.
        /// </summary>
        public static T[] GetSubarray<T>(this T[] arr, int start, int end)
        {
            // Only end is clamped, e.g. length 4 with (1, 10) returns 3 items. A negative start
            // still throws.
            end = MathHelper.Clamp(end, 0, arr.Length);

            if (end <= start)
                return Array.Empty<T>();

            T[] subrange = new T[end - start];
            Array.Copy(arr, start, subrange, 0, subrange.Length);

            return subrange;
        }
    }

    public static class MathExtensions
    {
        public static double Round(this double value, int digits = 0) =>
            Math.Round(value, digits);

        /// <summary>
        /// Rounding is done in double and uses Math.Round's default to-even mode, so 2.5f becomes
        /// 2.
        /// </summary>
        public static float Round(this float value, int digits = 0) =>
            (float)Math.Round(value, digits);

        /// <summary>
        /// Absolute value
        /// </summary>
        public static float Abs(this float value) => Math.Abs(value);

        /// <summary>
        /// Converts a value in radians to degrees
        /// </summary>
        public static float RadiansToDegrees(this float value) => value * 180f / (float)Math.PI;

        /// <summary>
        /// Converts a value in degrees to radians
        /// </summary>
        public static float DegreesToRadians(this float value) => value * (float)Math.PI / 180f;
    }
}
