namespace ASK.Interface
{
    /// <summary>
    /// ID of an ASK access element that a CPS field maps to (the ID attribute of a FieldMap in the
    /// ASK field map). Only Undefined, the value of an entry without an ID, is named by the code.
    /// </summary>
    public enum AccessElementIDType
    {
        Undefined,
    }
}
