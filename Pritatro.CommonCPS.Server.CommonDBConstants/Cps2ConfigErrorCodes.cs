namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Error codes of the configuration type (ErrorCodeType.Configuration) that callers test a
    /// Cps2Exception against. Numbered in order.
    /// </summary>
    public enum Cps2ConfigErrorCodes
    {
        UnknownFlashSegment
    }
}
