/*
 * Extends CommonException with constructors that take a CommonErrorCode member and pass its
 * integer value as the code and its name as the error id. Further pass-through constructors accept
 * raw codes, messages and inner exceptions. Three static helpers classify codes by reflecting over
 * CommonErrorCode. IsError finds a member by value and reads ErrorCodeAttributes.Retriable, while
 * IsDBMigrationFatalError and IsBatchOpJobFatalError find a member by name and read the IsFatal
 * flag of DBMigrationErrorAttribute or BatchOperationErrorAttribute. For a value or name that is
 * not a member of CommonErrorCode, each helper returns false.
 */
using Pritatro.Common.CustomException;
using System;
using System.Linq;

namespace Pritatro.Common.LegacyCustomException
{
    [Serializable]
    public class LegacyCommonException : CommonException
    {
        public LegacyCommonException(CommonErrorCode errorEnum, Exception systemException)
            : base((int)errorEnum, errorEnum.ToString(), systemException)
        {
        }

        public LegacyCommonException(CommonErrorCode errorEnum)
            : base((int)errorEnum, errorEnum.ToString())
        {
        }

        public LegacyCommonException(CommonErrorCode errorEnum, string message)
            : base((int)errorEnum, errorEnum.ToString(), message)
        {
        }

        public LegacyCommonException(CommonErrorCode errorEnum, string message, Exception ex)
            : base((int)errorEnum, errorEnum.ToString(), message, ex)
        {
        }

        public LegacyCommonException() : base()
        {

        }

        /// <summary>
        /// A bare message is tagged as GenericError, whereas the message-and-inner-exception
        /// overload below passes no code or id to the base.
        /// </summary>
        public LegacyCommonException(string message) 
            : base((int) CommonErrorCode.GenericError, CommonErrorCode.GenericError.ToString(), message)
        {

        }

        public LegacyCommonException(string message, Exception ex)
            : base(message, ex)
        {

        }

        public LegacyCommonException(int errorEnum, string errorId)
            : base(errorEnum, errorId)
        {

        }

        public LegacyCommonException(int errorEnum, string errorId, Exception ex)
            : base(errorEnum, errorId, ex)
        {

        }

        public LegacyCommonException(int errorEnum, string errorId, string message, Exception ex)
            : base(errorEnum, errorId, message, ex)
        {

        }

        /// <summary>
        /// Copies the code and id and keeps the wrapped exception as the inner one; the overload
        /// that also takes a message copies code and id but drops the original.
        /// </summary>
        public LegacyCommonException(CommonException exception)
            : base(exception.ErrorCode, exception.ErrorId, exception)
        {

        }

        public LegacyCommonException(CommonException exception, string message): base(exception.ErrorCode, exception.ErrorId, message) { }

        public LegacyCommonException(CommonExceptionData commonExceptionData) : base(commonExceptionData)
        {

        }

        protected LegacyCommonException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// To determine if an object is error or not base on ErrorCode value
        /// If the ErrorId is not defined in CommonError, a False will be returned!
        /// </summary>
        public static bool IsError(int errorCode)
        {
            // Starts as true, so a defined code counts as an error unless its member carries
            // ErrorCodeAttributes with Retriable set.
            bool isError = true;

            Type typeOfCommonErrorCode = typeof(CommonErrorCode);
            string errorId = typeOfCommonErrorCode.GetEnumName(errorCode);

            // IsDefined with an int compares against member values; only in this branch is errorId
            // non-null and usable for GetMember.
            if (Enum.IsDefined(typeOfCommonErrorCode, errorCode))
            {
                var memberInfo = typeOfCommonErrorCode.GetMember(errorId);
                // Any failure while reading attributes is swallowed, leaving the result true.
                try
                {
                    if (memberInfo.Any())
                    {
                        // Only attributes declared directly on the member are read, and only the
                        // first one decides.
                        var attributes = (ErrorCodeAttributes[])memberInfo.FirstOrDefault().GetCustomAttributes(typeof(ErrorCodeAttributes), false);
                        if (null != attributes && attributes.Any())
                        {
                            if (attributes.FirstOrDefault().Retriable)
                            {
                                isError = false;
                            }
                        }
                    }
                }
                catch
                {
                    // Swallow the Exception
                }
            }
            else
            {
                // A value that no CommonErrorCode member carries is not treated as an error.
                isError = false;
            }

            return isError;
        }

        /// <summary>
        /// To determine an error is Fatal or Non-Fatal for a DBMigration
        /// </summary>
        /// <param name="errorId"></param>
        /// <returns>True if the error in the ErrorId is fatal if encountered in DBMigration, otherwise false</returns>
        public static bool IsDBMigrationFatalError(string errorId)
        {
            // GetMember matches the name exactly and returns an empty array for a name that is not
            // a member, which ends in false.
            var memberInfo = typeof(CommonErrorCode).GetMember(errorId);
            if(null != memberInfo && memberInfo.Length != 0)
            {
                var attributes = (DBMigrationErrorAttribute[])memberInfo[0].GetCustomAttributes(typeof(DBMigrationErrorAttribute), false);
                if (attributes != null && attributes.Length != 0)
                {
                    // Only the first DBMigrationErrorAttribute is read; its IsFatal comes from the
                    // constructor's required argument.
                    return attributes[0].IsFatal;
                }
            }
            return false;
        }

        /// <summary>
        /// To determine an error is Fatal for a BatchOp Job
        /// </summary>
        /// <param name="errorId"></param>
        /// <returns>True if the error in the ErrorId is fatal for a BatchOp Job, otherwise false</returns>
        public static bool IsBatchOpJobFatalError(string errorId)
        {
            var memberInfo = typeof(CommonErrorCode).GetMember(errorId);
            if (null != memberInfo && memberInfo.Length != 0)
            {
                // BatchOperationErrorAttribute sets IsFatal to false when applied without an
                // argument, so such members also give false.
                var attributes = (BatchOperationErrorAttribute[])memberInfo[0].GetCustomAttributes(typeof(BatchOperationErrorAttribute), false);
                if (attributes != null && attributes.Length != 0)
                {
                    return attributes[0].IsFatal;
                }
            }
            return false;
        }
    }
}
