namespace BL.Compile.Core.Ish.Layouts
{
    /// <summary>
    /// The data area of a structure a field sits in; two bits of a field layout's id.
    /// </summary>
    public enum DataAreaType
    {
        Configuration = 0,
        Composite = Configuration,
        ListHeader = 1,
        HeaderDataArea = ListHeader,
        ListListlet = 2,
        ListEntry = ListListlet,
        ListEntriesDataArea = ListListlet
    }

    /// <summary>
    /// How a value sits in its field: a left (LSB) justified string is padded on the right with
    /// its terminator, a right (MSB) justified one on the left.
    /// </summary>
    public enum FieldJustification
    {
        None,
        Left,
        LsbJustified = Left,
        Right,
        MsbJustified = Right
    }

    /// <summary>
    /// What a reference field says about the item it names.
    /// </summary>
    public enum ReferenceRelationship
    {
        AssumedLink,
        Sync,
        Synchronised = Sync,
        SyncRef
    }

    public enum IPAddressType
    {
        IPv4,
        IPv6
    }

    /// <summary>
    /// Encodings of string fields. The names EncodingFactory keys its encodings by are aliases of
    /// the ones the layouts use: Unicode is big-endian, BCD is binary coded decimal, the
    /// little-endian (inverted) BCD is binary coded hex.
    /// </summary>
    public enum StringEncoding
    {
        Ascii,
        Unicode,
        BigEndianI18NUnicode = Unicode,
        LittleEndianUnicode,
        LittleEndianI18NUnicode = LittleEndianUnicode,
        UTF8,
        Utf8 = UTF8,
        BcdBigEndian,
        BinaryCodedCharacter = BcdBigEndian,
        Bcd = BcdBigEndian,
        BcdLittleEndian,
        InvertedBinaryCodedCharacter = BcdLittleEndian,
        Bch = BcdLittleEndian
    }

    public enum CharEncoding
    {
        Ascii,
        Unicode,
        BinaryCodedDecimal,
        BinaryCodedHex
    }

    /// <summary>
    /// A half byte, named by its top bit: Third is bits 0-3, Seventh bits 4-7. Least starts a BCD
    /// string in the high half of its first byte, as Unknown does.
    /// </summary>
    public enum Nibble
    {
        Unknown = 0,
        Least = 1,
        Third = 3,
        Low = Third,
        Seventh = 7,
        High = Seventh
    }

    public enum MaskApplication
    {
        Pack,
        Unpack
    }
}
