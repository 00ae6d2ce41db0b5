namespace BL.Compile.Core.Ish
{
    /// <summary>
    /// The kind of an ISH item. In 3.0 images it is the item's first data byte; the CRC over the
    /// item data includes it, and a composite's 0 leaves the CRC unchanged.
    /// </summary>
    public enum ItemStructureType
    {
        Composite = 0,
        ListHeader = 1,
        ListListlet = 2
    }

    /// <summary>
    /// State of the forward-only item readers.
    /// </summary>
    public enum ReadState
    {
        Initial,
        Interactive,
        Error,
        EndOfStream,
        Closed
    }

    /// <summary>
    /// Whether the radio lets a partition be written.
    /// </summary>
    public enum AccessRights
    {
        READWRITE,
        Normal = READWRITE,
        READONLY,
        ReadOnly = READONLY
    }
}
