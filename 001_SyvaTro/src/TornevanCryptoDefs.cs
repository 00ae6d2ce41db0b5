/*
 * Constants shared across the library: AES sizes, salt length bounds, byte offsets into the 9-byte
 * SmartNet header, the multiplier, increment and moduli of the linear congruential generator, and
 * the factor table used when deriving key indexes.
 */
namespace SyvaTro
{
    internal static class TornevanCryptoDefs
    {
        internal const int TORNEVAN_AES_KEY_LENGTH   = 256;
        internal const int TORNEVAN_AES_BLOCK_SIZE   = 128;
        internal const int TORNEVAN_AES_IV_LENGTH    = 16;
        internal const int TORNEVAN_MIN_SALT_LEN     = 4;
        internal const int TORNEVAN_MAX_SALT_LEN     = 128;
        /// <summary>
        /// Encoded data begins after 9 header bytes. Offsets 5, 6 and 8 hold the seed bytes, and
        /// offset 7 holds the header's total length.
        /// </summary>
        internal const int TORNEVAN_START_ENCRYPT    = 9;
        internal const int TORNEVAN_HDR_LEN_ADDR     = 7;
        internal const int TORNEVAN_HDR_KEY1_ADDR    = 5;
        internal const int TORNEVAN_HDR_KEY2_ADDR    = 6;
        internal const int TORNEVAN_HDR_KEY3_ADDR    = 8;
        internal const int TORNEVAN_RANDOM_GEN1      = 25173;
        internal const int TORNEVAN_RANDOM_GEN2      = 13849;
        internal const int TORNEVAN_RANDOM_MODULUS   = 256;
        internal const int TORNEVAN_PASSWD_MODULUS   = 1024;
        internal const int TORNEVAN_RANDOM_TIME_MODULUS = 65536;
        internal const int TORNEVAN_HASH_LENGTH      = 20;

        /// <summary>
        /// Has 20 entries, one for each index produced by TornevanKeyManager.GetIndexes, which
        /// reads randomFactors[i] for i from 0 to 19.
        /// </summary>
        internal static readonly int[] randomFactors = {
            47381, 11, 5443, 11927, 33289,
            3083, 5443, 21013, 6373, 997, 36929,
            557, 1231, 10211, 29587, 8831, 4133,
            16811, 12713, 21013
        };
    }
}
