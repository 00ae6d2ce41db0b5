/*
 * Converts big-endian wire values by hand. ToInt16 reads bytes[0] as the high byte and bytes[1] as
 * the low byte. Both ReverseEndianness overloads swap byte order regardless of host order, so
 * 0x1234 becomes 0x3412 and 0x11223344 becomes 0x44332211.
 */
using System;
using System.Runtime.CompilerServices;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    internal static class BitConverterRespectingEndianness
    {
        internal static short ToInt16(byte[] bytes)
        {
            return (short)(bytes[0] << 8 | bytes[1]);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [CLSCompliant(false)]
        public static ushort ReverseEndianness(ushort value)
        {
            return (ushort)((value >> 8) + (value << 8));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [CLSCompliant(false)]
        public static uint ReverseEndianness(uint value)
        {
            uint evenBytes = value & 0x00FF00FFu;
            uint oddBytes = value & 0xFF00FF00u;
            return (evenBytes >> 8 | evenBytes << 24) + (oddBytes << 8 | oddBytes >> 24);
        }
    }
}
