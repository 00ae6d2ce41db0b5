// Stands in for the native compression library "Compression" (Compression.CompressionWrapper):
// FastLZ level 1 buffers (the format a radio reads back) and LZMA buffers.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace Compression
{
    public static class CompressionWrapper
    {
        private const int MaxCopy = 32;
        private const int MaxLen = 264;
        private const int MaxDistance = 8192;
        private const int HashLog = 13;

        /// <summary>
        /// FastLZ level 1. outLen goes in as the room in outData and comes back as the compressed
        /// length (0 when it does not fit).
        /// </summary>
        public static void DataCompressFastLZ(byte[] sourceData, byte[] outData, ref uint outLen)
        {
            var output = new MemoryStream();
            int length = sourceData.Length;
            var table = new int[1 << HashLog];
            for (int i = 0; i < table.Length; i++)
            {
                table[i] = -1;
            }

            int anchor = 0;
            int ip = 0;
            while (ip + 2 < length)
            {
                uint sequence = (uint)((sourceData[ip] << 16) | (sourceData[ip + 1] << 8) | sourceData[ip + 2]);
                int hash = (int)((sequence * 2654435761u) >> (32 - HashLog));
                int candidate = table[hash];
                table[hash] = ip;
                if (candidate < 0 || ip - candidate > MaxDistance
                    || sourceData[candidate] != sourceData[ip] || sourceData[candidate + 1] != sourceData[ip + 1] || sourceData[candidate + 2] != sourceData[ip + 2])
                {
                    ip++;
                    continue;
                }

                int matchLength = 3;
                while (matchLength < MaxLen && ip + matchLength < length && sourceData[candidate + matchLength] == sourceData[ip + matchLength])
                {
                    matchLength++;
                }

                WriteLiterals(output, sourceData, anchor, ip - anchor);
                int distance = ip - candidate - 1;
                int len = matchLength - 2;
                if (len < 7)
                {
                    output.WriteByte((byte)((len << 5) + (distance >> 8)));
                }
                else
                {
                    output.WriteByte((byte)((7 << 5) + (distance >> 8)));
                    output.WriteByte((byte)(len - 7));
                }

                output.WriteByte((byte)(distance & 255));
                ip += matchLength;
                anchor = ip;
            }

            WriteLiterals(output, sourceData, anchor, length - anchor);
            if (output.Length > outLen || output.Length > outData.Length)
            {
                outLen = 0;
                return;
            }

            output.Position = 0;
            output.Read(outData, 0, (int)output.Length);
            outLen = (uint)output.Length;
        }

        public static void DataDecompressFastLZ(byte[] sourceData, byte[] outData, ref uint outLen)
        {
            DataDecompressFastLZ(sourceData, outData, ref outLen, outData.Length);
        }

        /// <summary>
        /// outLen comes back as the decompressed length, or 0 when the data is corrupt or would
        /// pass maxOut bytes.
        /// </summary>
        public static void DataDecompressFastLZ(byte[] sourceData, byte[] outData, ref uint outLen, int maxOut)
        {
            int limit = Math.Min(maxOut, outData.Length);
            int ip = 0;
            int op = 0;
            outLen = 0;
            while (ip < sourceData.Length)
            {
                int ctrl = sourceData[ip++];
                if (ctrl < 32)
                {
                    int count = ctrl + 1;
                    if (ip + count > sourceData.Length || op + count > limit)
                    {
                        return;
                    }

                    Array.Copy(sourceData, ip, outData, op, count);
                    ip += count;
                    op += count;
                    continue;
                }

                int len = (ctrl >> 5) - 1;
                if (len == 6)
                {
                    if (ip >= sourceData.Length)
                    {
                        return;
                    }

                    len += sourceData[ip++];
                }

                if (ip >= sourceData.Length)
                {
                    return;
                }

                int reference = op - ((ctrl & 31) << 8) - sourceData[ip++] - 1;
                len += 3;
                if (reference < 0 || op + len > limit)
                {
                    return;
                }

                while (len-- > 0)
                {
                    outData[op++] = outData[reference++];
                }
            }

            outLen = (uint)op;
        }

        /// <summary>
        /// LZMA: the 5 coder property bytes, the length as 8 bytes little-endian, then the coded
        /// data. outLen goes in as the room in outData; false when it does not fit.
        /// </summary>
        public static bool DataCompressLZMA(byte[] sourceData, byte[] outData, ref ulong outLen, int dictSize)
        {
            var coded = new MemoryStream();
            var properties = new LzmaEncoderProperties(false, dictSize);
            byte[] header;
            using (var lzma = new LzmaStream(properties, false, coded))
            {
                lzma.Write(sourceData, 0, sourceData.Length);
                header = lzma.Properties;
            }

            byte[] body = coded.ToArray();
            ulong total = (ulong)(header.Length + 8 + body.Length);
            if (total > outLen || total > (ulong)outData.Length)
            {
                return false;
            }

            Array.Copy(header, outData, header.Length);
            Array.Copy(BitConverter.GetBytes((long)sourceData.Length), 0, outData, header.Length, 8);
            Array.Copy(body, 0, outData, header.Length + 8, body.Length);
            outLen = total;
            return true;
        }

        public static bool DataDecompressLZMA(byte[] sourceData, out byte[] outData, ref ulong outLen)
        {
            outData = null;
            try
            {
                long size = BitConverter.ToInt64(sourceData, 5);
                var properties = new byte[5];
                Array.Copy(sourceData, properties, 5);
                var input = new MemoryStream(sourceData, 13, sourceData.Length - 13);
                var result = new byte[size];
                using (var lzma = new LzmaStream(properties, input, input.Length, size))
                {
                    int read = 0;
                    int n;
                    while (read < size && (n = lzma.Read(result, read, (int)(size - read))) > 0)
                    {
                        read += n;
                    }

                    if (read != size)
                    {
                        return false;
                    }
                }

                outData = result;
                outLen = (ulong)size;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void WriteLiterals(Stream output, byte[] data, int start, int count)
        {
            while (count > 0)
            {
                int run = Math.Min(count, MaxCopy);
                output.WriteByte((byte)(run - 1));
                output.Write(data, start, run);
                start += run;
                count -= run;
            }
        }
    }
}
