namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// Kind of AuthenticationMaterials. The pre-shared key constructor leaves the type at 0, and
    /// key lookups ask for TYPE_0 or PSK, so both name that value; certificate materials are
    /// "Authentication Type 2".
    /// </summary>
    public enum AuthenticationType
    {
        TYPE_0 = 0,
        PSK = TYPE_0,
        CERTIFICATE = 2
    }

    /// <summary>
    /// Stream type of a certificate. No caller names a value.
    /// </summary>
    public enum StreamType
    {
    }
}
