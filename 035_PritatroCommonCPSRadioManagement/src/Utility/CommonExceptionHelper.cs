namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    using System;
    using Pritatro.Common.LegacyCustomException;

    public static class CommonExceptionHelper
    {
        /// <summary>
        /// The exception to throw for a common error code; without a message the error id is the
        /// message, as for LegacyCommonException(errorCode).
        /// </summary>
        public static LegacyCommonException CreateCommonException(CommonErrorCode errorCode, string message = null, Exception innerException = null)
        {
            return new LegacyCommonException(errorCode, message ?? errorCode.ToString(), innerException);
        }
    }
}
