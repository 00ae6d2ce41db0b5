/*
 * Thin static pass-through to the FastLZ routines of Compression.CompressionWrapper: the caller
 * supplies the output buffer and reads the produced byte count back through outLen.
 */
namespace Pritatro.Common.Communication.CompressionWrapper
{
    public static class FastLZWrapper
    {
        /// <summary>
        ///     Compress a byte array buffer
        /// </summary>
        /// <param name="sourceData">the data will be compress</param>
        /// <param name="outData">the compressed data</param>
        public static void DataCompress(byte[] sourceData, byte[] outData, ref uint outLen)
        {
            // Arguments are passed unchanged and nothing is returned or checked here, so any
            // failure handling rests with the callee.
            Compression.CompressionWrapper.DataCompressFastLZ(sourceData, outData, ref outLen);
        }

        /// <summary>
        /// Forwards maxOut as an extra argument alongside outLen; the overload below omits it.
        /// </summary>
        public static void DataDecompress(byte[] sourceData, byte[] outData, ref uint outLen, int maxOut)
        {
            Compression.CompressionWrapper.DataDecompressFastLZ(sourceData, outData, ref outLen, maxOut);
        }

        public static void DataDecompress(byte[] sourceData, byte[] outData, ref uint outLen)
        {
            Compression.CompressionWrapper.DataDecompressFastLZ(sourceData, outData, ref outLen);
        }
    }
}
