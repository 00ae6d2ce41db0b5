namespace ASK.Interface
{
    /// <summary>
    /// Access level of an ASTRO system key: limited, unlimited, or unlimited without write
    /// protection. No caller shows their numbers, so they are numbered in order.
    /// </summary>
    public enum KeyAccessLevelType
    {
        Limited,
        Full,
        FullWithoutWP,
    }
}
