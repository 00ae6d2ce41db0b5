namespace BL.Compile.Interface
{
    /// <summary>
    /// The radio job a codeplug is handled for, as the BL operations and the product families'
    /// logic managers pass it (import, read, write). Nothing shows their numbers, so they are
    /// numbered in order.
    /// </summary>
    public enum OperationType
    {
        OP_IMPORT,
        OP_READ,
        READ,
        WRITE,
        Writing,
    }
}
