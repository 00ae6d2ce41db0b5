using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The error codes of the management server's answers, which the client reports as the
    /// CommonErrorCode of the same number.
    /// </summary>
    public enum RMServerErrors
    {
        ERR_INVALIDPARAMETER = CommonErrorCode.InvalidParameter,
    }
}
