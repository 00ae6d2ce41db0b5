namespace BL.Compile.Core
{
    /// <summary>
    /// CRC-16 of ISH item data: polynomial 0x1021, high bit first, starting from 0 (the checksum the
    /// communication layer checks on the same items).
    /// </summary>
    public class Crc16Generator
    {
        private const int Polynomial = 0x1021;

        public short Compute(byte[] buffer, int index, int count)
        {
            int crc = 0;
            for (int i = index; i < index + count; i++)
            {
                crc ^= buffer[i] << 8;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x8000) != 0 ? (crc << 1) ^ Polynomial : crc << 1;
                }

                crc &= 0xFFFF;
            }

            return (short)crc;
        }
    }
}
