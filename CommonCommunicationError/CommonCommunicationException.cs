/*
 * Wraps a CommonCommunicationErrorCode in a CommonException: each constructor passes the enum's
 * number as the code and its name as the id, so for a defined value
 * BackwardCompatibilityErrorCodeResolver turns the id back into the same number.
 */
using System;
using Pritatro.Common.CustomException;

namespace CommonCommunicationError
{
    /// <summary>
    /// A communication error: ErrorCode is the code's value and ErrorId its name.
    /// </summary>
    [Serializable]
    public class CommonCommunicationException : CommonException
    {
        public CommonCommunicationException(CommonCommunicationErrorCode errorCode)
            : base((int)errorCode, errorCode.ToString())
        {
        }

        public CommonCommunicationException(CommonCommunicationErrorCode errorCode, string message)
            : base((int)errorCode, errorCode.ToString(), message)
        {
        }

        /// <summary>
        /// A null inner exception still works: the message falls back to the code's name, and null
        /// is passed on as the inner exception.
        /// </summary>
        public CommonCommunicationException(CommonCommunicationErrorCode errorCode, Exception innerException)
            : base((int)errorCode, errorCode.ToString(), innerException?.Message ?? errorCode.ToString(), innerException)
        {
        }

        protected CommonCommunicationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
