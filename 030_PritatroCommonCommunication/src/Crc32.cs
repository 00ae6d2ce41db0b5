using System.Security.Cryptography;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// CRC-32 (polynomial 0xEDB88320, the one of zip files) as a hash; the hash is the CRC's four
    /// bytes, high byte first.
    /// </summary>
    public sealed class Crc32 : HashAlgorithm
    {
        /// <summary>
        /// Built once for the type and shared by all instances.
        /// </summary>
        private static readonly uint[] Table = BuildTable();
        private uint crc;

        public Crc32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        public override void Initialize()
        {
            // Each hash starts with all bits set; HashFinal inverts them again.
            crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                crc = (crc >> 8) ^ Table[(crc ^ array[i]) & 0xFF];
            }
        }

        protected override byte[] HashFinal()
        {
            uint value = ~crc;
            // Final value inverted, then written high byte first: the nine ASCII bytes "123456789"
            // hash to CB F4 39 26.
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static uint[] BuildTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint entry = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    entry = (entry & 1) != 0 ? (entry >> 1) ^ 0xEDB88320 : entry >> 1;
                }
                table[i] = entry;
            }
            return table;
        }
    }
}
