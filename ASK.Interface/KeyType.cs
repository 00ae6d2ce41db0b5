namespace ASK.Interface
{
    /// <summary>
    /// Type of a system key. No caller, comment or data shows their numbers, so the members are
    /// numbered in order.
    /// </summary>
    public enum KeyType
    {
        ASKKeyType,
        NoneKeyType,
        OTARKeyType,
        Advanced_Conv_System_Key,
        Advanced_System_Key,
        Advanced_WACN_Key,
        Undefined_Key,
        None,
    }
}
