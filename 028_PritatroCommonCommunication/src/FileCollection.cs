namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Body of the device's "fileCollection" and "packageFile" replies: the file it made.
    /// </summary>
    public class FileCollection
    {
        public FileCollectionItem fileCollection { get; set; }
    }

    public class FileCollectionItem
    {
        public string fileName { get; set; }
    }
}
