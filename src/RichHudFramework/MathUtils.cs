using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RichHudFramework
{
    using VRage;

    /// <summary>
    /// Bit-level float conversion utilities
    /// </summary>
    public static class MathUtils
    {
        /// <summary>
        /// Converts a 32-bit float into its 32-bit binary float representation.
        /// By default, the floating-point number is converted in such a way that any negative
        /// value will have the sign bit set to 1 and any positive value will have the sign
        /// bit set to 0.
        /// </summary>
        /// <param name="value">float</param>
        /// <param name="invertSignBit">When set to true, positive values will have the sign
        /// .     bit set to 1 instead.
        /// .     </param>
        public static uint FloatToInt32Bits(float value, bool invertSignBit = false)
        {
            unchecked
            {
                // The float is widened to double and its 64-bit layout is read. The widening is
                // exact.
                ulong bits = (ulong)BitConverter.DoubleToInt64Bits(value);
                ulong signBit = bits >> 63; // isolate sign bit
                ulong exponent = (bits >> 52) & 0x7FF; // isolate exponent
                ulong mantissa = bits & 0xFFFFFFFFFFFFF; // isolate 52 bits of the mantissa
                int expOffset = (int)exponent - 1023; // subtract the 64 bit exp bias of 1023
                // The exponent is rebiased from 1023 to 127 and held to the float range, where -127
                // stores 0, the exponent of zero and subnormals. For example, 1.0f has exponent
                // 1023, offset 0, and is stored as 127 << 23 = 0x3F800000, the IEEE float bits for 1.0.
                int clampedExp = Math.Max(-127, Math.Min(expOffset, 127)); // exponent fits into 8 bits, clamp at boundary if out of range

                if (invertSignBit) // invert sign bit using xor
                    signBit = (~signBit) & 1;

                ulong storedExp = (ulong)(clampedExp + 127) << 23; // move and replace exponent bit data, apply new bias
                // A widened float has zeros in the low 29 mantissa bits, so keeping the top 23
                // loses nothing for float input.
                ulong storedSignificand = mantissa >> 29; // move and replace mantissa with first 23 bits of significand
                if (expOffset < -126) // zero or a subnormal: the leading 1 moves into the significand, zero's shifts out
                    storedSignificand = (mantissa | (1UL << 52)) >> Math.Min(63, -97 - expOffset);

                return (uint)((signBit << 31) | storedExp | storedSignificand); // drop lower 29 bits of the mantissa
            }
        }

        /// <summary>
        /// Converts a 32-bit float binary representation into a float.
        /// This function assumes that the input only contains data for a 32-bit float representation.
        /// It will not remove invalid data from the most significant 32 bits.
        /// </summary>
        public static float Int32ToFloat(uint bits, bool isSignInverted = false)
        {
            unchecked
            {
                ulong signBit = bits >> 31; // isolate sign bit
                ulong exponent = (bits >> 23) & 0xFF; // isolate exponent
                ulong mantissa = bits & 0x7FFFFF; // isolate 23 bits of the mantissa

                if (isSignInverted) // flip the sign bit
                    signBit = (~signBit) & 1;

                if (exponent == 0) // zero or a subnormal: no leading 1, a fixed scale of 2^-149
                    return (float)((signBit == 0 ? 1.0 : -1.0) * mantissa * Math.Pow(2, -149));

                ulong double_sign = signBit << 63; // move sign bit to bit 64
                ulong double_mantissa = mantissa << 29; // extend significand data to bits belonging to the mantissa
                // The 8-bit exponent is rebiased from 127 to 1023, e.g. 0x3F800000 has exponent
                // field 127, which becomes 1023, giving 1.0.
                ulong double_exponent = (ulong)((uint)exponent - 127 + 1023) << 52; // move exponent to proper bits (52-64) and add in bias needed for 64 bit float

                // Narrowing back to float is exact for bits that came from a float.
                return ((float)BitConverter.Int64BitsToDouble((long)(double_sign | double_exponent | double_mantissa)));
            }
        }
    }
}
