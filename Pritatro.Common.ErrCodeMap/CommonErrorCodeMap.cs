using Pritatro.Common.LegacyCustomException;

namespace Pritatro.Common.ErrCodeMap
{
    /// <summary>
    /// The error codes that stand for a whole kind of failure.
    /// </summary>
    public static class CommonErrorCodeMap
    {
        /// <summary>
        /// The code of a failure while a codeplug is read into a document (decoded).
        /// </summary>
        public const CommonErrorCode CpsDecoderCode = CommonErrorCode.DecompileFailed;
    }
}
