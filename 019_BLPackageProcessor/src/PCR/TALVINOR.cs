/*
 * Declares two internal enums: WAVE format codes backed by a 16-bit ushort, and chunk identifiers
 * backed by a 32-bit uint.
 */
namespace BL.PackageProcessor.PCR
{
    internal enum WavCompressionCodeEnum : ushort
    {
        Unknown = 0x0000,
        PCM = 0x0001,
        MS_ADPCM = 0x0002,
        G711_ALaw = 0x0006,
        G711_MuLaw = 0x0007,
        IMA_ADPCM = 0x0011,
        ITU_G732_ADPCM = 0x0014,
        GSM610 = 0x0031,
        ITU_G721_ADPCM = 0x0040,
        MPEG = 0x0050,
        Experimental = 0xFFFF,
    }

    /// <summary>
    /// Each member holds a 32-bit chunk identifier, so a uint read from a file can be cast to this
    /// enum and compared directly.
    /// </summary>
    internal enum ChunkIDEnum : uint
    {
        eRIFF = 1179011410,
        eFormat = 544501094,
        eData = 1635017060,
        eFact = 1952670054,
        eWaveList = 1853251959,
        eSilent = 1953393779,
        eCue = 543520099,
        ePlayList = 1953721456,
        eList = 1953720684,
        eLable = 1818386796,
        eNote = 1702129518,
        eLabledText = 1954051180,
        eSampler = 1819307379,
        eInstrument = 1953721961
    }
}
