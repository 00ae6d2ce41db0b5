namespace BL.Utility
{
    /// <summary>
    /// Kind of metadata a repository manager lists in its manifest (RepositoryManager.GetManifest):
    /// the configuration structure, the set instances, the codeplug layout partitions, the
    /// field attributes and the compile settings. Nothing shows their numbers, so they are
    /// numbered in order.
    /// </summary>
    public enum MetaDataType
    {
        Config,
        Instance,
        CPLayout,
        AttrMetadata,
        CompileSetting,
    }

    public static class MetaDataTypeExtension
    {
        /// <summary>
        /// The kind of metadata a set's structure is kept in: the configuration root "Configs" is
        /// configuration structure, every other set is a set instance.
        /// </summary>
        public static MetaDataType GetMetaDataType(this string setName)
        {
            return setName == "Configs" ? MetaDataType.Config : MetaDataType.Instance;
        }
    }
}
