namespace BL.Utility
{
    /// <summary>
    /// Kind of metadata a repository manager lists in its manifest (RepositoryManager.GetManifest):
    /// the configuration structure, the set instances, the codeplug layout partitions and the
    /// field attributes. Nothing shows their numbers, so they are numbered in order.
    /// </summary>
    public enum MetaDataType
    {
        Config,
        Instance,
        CPLayout,
        AttrMetadata,
    }
}
