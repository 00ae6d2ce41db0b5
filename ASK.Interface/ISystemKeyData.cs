namespace ASK.Interface
{
    /// <summary>
    /// A system key as the desktop lists it for a radio. SystemID 0 allows neither write protect
    /// nor update, 1 allows update only (UpdateRadioContext).
    /// </summary>
    public interface ISystemKeyData
    {
        int SystemID { get; }

        KeyType Type { get; }
    }
}
