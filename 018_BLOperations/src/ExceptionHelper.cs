using System;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;

namespace BL.Operations
{
    /// <summary>
    /// Wraps a failure of a BL operation in a common exception carrying the operation's own error
    /// code, the failure kept as its inner exception.
    /// </summary>
    public static class ExceptionHelper
    {
        public static CommonException ConvertToCommonException(CommonErrorCode errorCode, Exception ex)
        {
            return new LegacyCommonException(errorCode, ex);
        }
    }
}
