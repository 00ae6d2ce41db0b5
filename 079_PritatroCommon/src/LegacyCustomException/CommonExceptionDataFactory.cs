/*
 * Builds CommonExceptionData either from a raw code and id, or from a CommonErrorCode member. The
 * enum overloads pass the member's integer value as the code and its name as the id.
 */
namespace Pritatro.Common.LegacyCustomException
{
    public static class CommonExceptionDataFactory
    {
        public static CustomException.CommonExceptionData Create(int errorCode, string errorId)
        {
            return new CustomException.CommonExceptionData(errorCode, errorId);
        }

        public static CustomException.CommonExceptionData Create(int errorCode, string errorId, params string[] parameters)
        {
            return new CustomException.CommonExceptionData(errorCode, errorId, parameters);
        }

        /// <summary>
        /// ToString gives the member name, but a value that matches no member yields its digits as
        /// the id instead.
        /// </summary>
        public static CustomException.CommonExceptionData Create(CommonErrorCode errorEnum)
        {
            return new CustomException.CommonExceptionData((int)errorEnum, errorEnum.ToString());
        }

        public static CustomException.CommonExceptionData Create(CommonErrorCode errorEnum, params string[] parameters)
        {
            return new CustomException.CommonExceptionData((int)errorEnum, errorEnum.ToString(), parameters);
        }
    }
}
