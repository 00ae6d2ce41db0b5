/*
 * Wraps the LZMA routines of Compression.CompressionWrapper and turns their false result into a
 * CommonCommunicationException with a compression or decompression error code.
 */
using CommonCommunicationError;

namespace Pritatro.Common.Communication.CompressionWrapper
{
    public static class LZMAWrapper
    {
        public static void DataCompress(byte[] sourceData, byte[] outData, ref ulong outLen, int dictSize)
        {
            if (!Compression.CompressionWrapper.DataCompressLZMA(sourceData, outData, ref outLen, dictSize))
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.CompessionError);
            }
        }

        /// <summary>
        /// Unlike compression, the callee provides outData through an out parameter, so the caller
        /// passes no buffer of its own.
        /// </summary>
        public static void DataDecompress(byte[] sourceData, out byte[] outData, ref ulong outLen)
        {
            if (!Compression.CompressionWrapper.DataDecompressLZMA(sourceData, out outData, ref outLen))
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.DeompessionError);
            }
        }
    }
}
