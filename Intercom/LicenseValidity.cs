namespace Intercom
{
    /// <summary>
    /// The validity of a radio licence as its feature status holds it; a licence of UNKNOWN
    /// validity is one that may be restored.
    /// </summary>
    public enum LicenseValidity
    {
        UNKNOWN
    }
}
