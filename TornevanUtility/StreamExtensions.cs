using System.IO;

namespace TornevanUtility
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Reads exactly count bytes, looping over short reads (a CryptoStream may return fewer
        /// than asked); throws EndOfStreamException when the stream ends first.
        /// </summary>
        public static byte[] ReadRequestedBytes(this Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read == 0)
                {
                    throw new EndOfStreamException();
                }

                offset += read;
            }

            return buffer;
        }
    }
}
