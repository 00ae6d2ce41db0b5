namespace IshUpgradeUtility
{
    /// <summary>
    /// Byte order of the ISH data of an image: little ("small") endian, or taken as it is.
    /// </summary>
    public enum EndianType
    {
        SmallEndian,
        NoConversion,
    }

    /// <summary>
    /// The kind of codeplug file of a product, chosen from its product UUID.
    /// </summary>
    public enum PcrCpFileType
    {
        NonSpirit,
        SPIRIT,
        PhoenixMNFamily,
    }

    /// <summary>
    /// Names of the default partitions of a codeplug package.
    /// </summary>
    public static class UpgradeConstants
    {
        public const string APP_DEFAULT = "APP_DEFAULT";

        public const string CFS_DEFAULT = "CFS_DEFAULT";
    }
}
