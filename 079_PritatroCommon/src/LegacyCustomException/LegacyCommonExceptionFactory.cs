using System;

namespace Pritatro.Common.LegacyCustomException
{
    /// <summary>
    /// Builds the legacy exceptions the compile logic throws (callers write
    /// <c>throw LegacyCommonException_ConvertFaild(...)</c> through a <c>using static</c>).
    /// </summary>
    public static class LegacyCommonExceptionFactory
    {
        /// <summary>
        /// A field value that could not be converted while the codeplug data was compiled; the
        /// message names the field and value, the inner exception is the parse failure.
        /// </summary>
        public static LegacyCommonException LegacyCommonException_ConvertFaild(string message, Exception innerException)
        {
            return new LegacyCommonException(CommonErrorCode.SpellCheckCodeplugDataErrorForCompile, message, innerException);
        }
    }
}
