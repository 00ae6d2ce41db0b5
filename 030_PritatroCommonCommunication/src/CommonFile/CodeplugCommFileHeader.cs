namespace Pritatro.Common.Communication.CommonFile
{
    /// <summary>
    /// Whether a codeplug file holds the whole codeplug or only what changed.
    /// </summary>
    public enum FullDeltaCodeplug : byte
    {
        FullCodeplug,
        DifferentialCodeplug,
    }

    /// <summary>
    /// How the items of a codeplug file are addressed.
    /// </summary>
    public enum InfoLevel : byte
    {
        PropertyNumber,
    }

    /// <summary>
    /// The first bytes of a codeplug file (PartitionCommonFile): format version, full or
    /// differential, addressing level.
    /// </summary>
    public class CodeplugCommFileHeader
    {
        public CodeplugCommFileHeader()
        {
            HeaderVer = 0x10;
            FullDelta = FullDeltaCodeplug.FullCodeplug;
            Level = InfoLevel.PropertyNumber;
        }

        public byte HeaderVer { get; set; }

        public FullDeltaCodeplug FullDelta { get; set; }

        public InfoLevel Level { get; set; }
    }
}
