namespace Pritatro.Common.CustomException
{
    /// <summary>
    /// Error codes of collecting a radio's configuration that callers test an exception's
    /// ErrorCode against. No caller, comment or data shows their numbers, so the members are
    /// numbered in order.
    /// </summary>
    public enum CollectRadioConfigCommonErrorCodeEnum
    {
        DuplicatedAssignment,
    }
}
