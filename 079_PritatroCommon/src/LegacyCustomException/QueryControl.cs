namespace Pritatro.Common.LegacyCustomException
{
    /// <summary>
    /// The error codes of the data-mining query commands.
    /// </summary>
    public static class QueryControl
    {
        public const CommonErrorCode QUERY_LOAD_FAILED = CommonErrorCode.QUERY_LOAD_FAILED;

        public const CommonErrorCode QUERY_COLUMN_EDIT_FAILED = CommonErrorCode.QUERY_COLUMN_EDIT_FAILED;
    }
}
