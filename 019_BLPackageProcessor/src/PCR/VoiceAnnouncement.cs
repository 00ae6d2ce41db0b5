using System;
using System.IO;

namespace BL.PackageProcessor.PCR
{
    /// <summary>
    /// Checks that a voice announcement file is a WAV file a PCR device can play.
    /// </summary>
    internal static class VoiceAnnouncement
    {
        /// <summary>
        /// A RIFF/WAVE file whose format chunk names a known compression and which holds a data
        /// chunk; validatedFilePath is its full path.
        /// </summary>
        public static bool IsVAFileForDeviceValid(string filePath, out string validatedFilePath)
        {
            validatedFilePath = string.Empty;
            string fullPath = Path.GetFullPath(filePath);
            if (!File.Exists(fullPath))
            {
                return false;
            }

            using (var reader = new BinaryReader(File.OpenRead(fullPath)))
            {
                // "WAVE" after the RIFF header's size
                if (reader.BaseStream.Length < 12 || reader.ReadUInt32() != (uint)ChunkIDEnum.eRIFF)
                {
                    return false;
                }
                reader.ReadUInt32();
                if (reader.ReadUInt32() != 0x45564157)
                {
                    return false;
                }

                bool hasKnownFormat = false;
                while (reader.BaseStream.Length - reader.BaseStream.Position >= 8)
                {
                    uint chunkId = reader.ReadUInt32();
                    uint chunkSize = reader.ReadUInt32();
                    if (chunkId == (uint)ChunkIDEnum.eFormat && chunkSize >= 2)
                    {
                        var code = (WavCompressionCodeEnum)reader.ReadUInt16();
                        hasKnownFormat = Enum.IsDefined(typeof(WavCompressionCodeEnum), code)
                                         && code != WavCompressionCodeEnum.Unknown
                                         && code != WavCompressionCodeEnum.Experimental;
                        chunkSize -= 2;
                    }
                    else if (chunkId == (uint)ChunkIDEnum.eData)
                    {
                        if (hasKnownFormat)
                        {
                            validatedFilePath = fullPath;
                        }
                        return hasKnownFormat;
                    }

                    // chunks are word aligned
                    long next = reader.BaseStream.Position + chunkSize + (chunkSize % 2);
                    if (next > reader.BaseStream.Length)
                    {
                        return false;
                    }
                    reader.BaseStream.Position = next;
                }
            }
            return false;
        }
    }
}
