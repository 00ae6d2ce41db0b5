namespace Pritatro.Common.LegacyCustomException
{
    /// <summary>
    /// Error codes of radio read/write operations (ErrorCodeType.MOTOERR). No caller shows the
    /// numbers, so they are numbered in order.
    /// </summary>
    public enum CommonReadWriteErrorCode
    {
        /// <summary>The operation succeeded on some devices only.</summary>
        PARTIALLY_DEVICE_SUCCESS,
    }
}
