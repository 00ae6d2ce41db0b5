namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    using System;
    using System.ServiceModel;
    using Pritatro.Common.CustomException;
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

        /// <summary>
        /// The error id (resource key) of a code a job reports: the name of the common error code
        /// with that value.
        /// </summary>
        public static string ConvertComponentErrorCodeToErrorId(int errorCode)
        {
            return ((CommonErrorCode)errorCode).ToString();
        }

        /// <summary>
        /// Throws a server fault that carries a common error as the client's common exception with
        /// that code and id; any other exception is left to the caller.
        /// </summary>
        public static void ConvertExceptiontAndThrow(Exception ex)
        {
            if (ex is FaultException<CommonExceptionData> fault && fault.Detail != null)
            {
                throw new LegacyCommonException(fault.Detail.ErrorCode, fault.Detail.ErrorId, ex);
            }
        }
    }
}
