/*
 * Wraps a GeneralErrorCode in a CommonException: each constructor passes the code's integer value
 * as the error number and its member name as the error id, adding a message, an inner exception or
 * both. The protected constructor rebuilds an instance from serialized data.
 */
using System;
using Pritatro.Common.CustomException;

namespace GeneralError
{
    /// <summary>
    /// CommonException for a GeneralErrorCode; the member name of the code is the error id.
    /// </summary>
    [Serializable]
    public class GeneralException : CommonException
    {
        /// <summary>
        /// For example, GeneralErrorCode.INVALID_PARAMETER gives number 2 and id
        /// "INVALID_PARAMETER".
        /// </summary>
        public GeneralException(GeneralErrorCode errorCode)
            : base((int)errorCode, errorCode.ToString())
        {
        }

        public GeneralException(GeneralErrorCode errorCode, Exception ex)
            : base((int)errorCode, errorCode.ToString(), ex)
        {
        }

        public GeneralException(GeneralErrorCode errorCode, string message)
            : base((int)errorCode, errorCode.ToString(), message)
        {
        }

        public GeneralException(GeneralErrorCode errorCode, string message, Exception ex)
            : base((int)errorCode, errorCode.ToString(), message, ex)
        {
        }

        protected GeneralException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
