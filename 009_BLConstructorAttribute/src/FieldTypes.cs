namespace BL.Constructor.Attribute
{
    /// <summary>
    /// The field types that a field's attributes name (CPField.FieldType, compared by name). No
    /// data shows numbers, so they are numbered in order.
    /// </summary>
    public enum FieldTypes
    {
        Bool,
        Binary,
        Decimal,
        Integer,
        String,
        Ip,
        List,
        Formula,
        Lookup,
    }
}
