namespace Pritatro.Common.CustomException
{
    /// <summary>
    /// Error codes that batch jobs record as a job's ErrorCode. Job error codes are read back as
    /// Pritatro.Common.LegacyCustomException.CommonErrorCode (BatchOpUtility logs them so, and the
    /// job grid looks up their text so), so UnknownError takes that enum's number for the same
    /// error.
    /// </summary>
    public enum CommonErrorCodeEnum
    {
        UnknownError = 935,
    }
}
