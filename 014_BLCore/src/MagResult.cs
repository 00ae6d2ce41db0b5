using Pritatro.Common.LegacyCustomException;

namespace BL.Core
{
    /// <summary>
    /// The answer of a record set check: a new result is a success with no error, and a check
    /// that refuses sets Success to false and names the error.
    /// </summary>
    public class MagResult
    {
        public bool Success { get; set; } = true;

        public CommonErrorCode ErrorID { get; set; } = CommonErrorCode.NoError;

        /// <summary>
        /// Raises the refusal as an exception carrying ErrorID.
        /// </summary>
        public void ThrowException()
        {
            throw new LegacyCommonException(ErrorID);
        }
    }
}
