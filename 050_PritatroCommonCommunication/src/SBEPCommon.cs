using System;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Byte helpers of the SBEP frames.
    /// </summary>
    public static class SBEPCommon
    {
        /// <summary>
        /// Copies count bytes of source, from sourceOffset, into destination at destOffset in
        /// reverse order: the low bytes of a BitConverter (little-endian) value become a
        /// big-endian field, and a big-endian field becomes BitConverter bytes.
        /// </summary>
        public static TetraMsgOpResult ReverseBytesAndCopy(byte[] destination, int destOffset, byte[] source, int sourceOffset, int count)
        {
            if (destination == null || source == null || count < 0 || destOffset < 0 || sourceOffset < 0 ||
                destOffset + count > destination.Length || sourceOffset + count > source.Length)
            {
                return TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }

            for (int i = 0; i < count; i++)
            {
                destination[destOffset + i] = source[sourceOffset + count - 1 - i];
            }
            return TetraMsgOpResult.TETRA_SUCCESS;
        }

        /// <summary>
        /// Sets the last byte of the frame so that the sum of all its bytes, modulo 256, is 0xFF.
        /// </summary>
        public static TetraMsgOpResult AddCheckSum(byte[] buffer)
        {
            if (buffer == null || buffer.Length == 0)
            {
                return TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }

            int sum = 0;
            for (int i = 0; i < buffer.Length - 1; i++)
            {
                sum += buffer[i];
            }
            buffer[buffer.Length - 1] = (byte)(0xFF - (sum & 0xFF));
            return TetraMsgOpResult.TETRA_SUCCESS;
        }

        /// <summary>
        /// Reads the frame's first two bytes, big-endian, as its SBEPCommand value.
        /// </summary>
        public static TetraMsgOpResult Get_uOpCode(byte[] buffer, out UInt16 uOpCode)
        {
            uOpCode = 0;
            if (buffer == null || buffer.Length < 2)
            {
                return TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }

            uOpCode = (UInt16)(buffer[0] << 8 | buffer[1]);
            return TetraMsgOpResult.TETRA_SUCCESS;
        }
    }
}
