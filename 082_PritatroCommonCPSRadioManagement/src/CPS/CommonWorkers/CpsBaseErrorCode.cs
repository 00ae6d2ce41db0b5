using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers
{
    /// <summary>
    /// Error codes of the CPS base workers, as the legacy codes they are raised with.
    /// </summary>
    public static class CpsBaseErrorCode
    {
        /// <summary>
        /// A fault with no code of its own: reported as GenericError, like a legacy message
        /// without a code.
        /// </summary>
        public const CommonErrorCode Unspecified = CommonErrorCode.GenericError;
    }
}
