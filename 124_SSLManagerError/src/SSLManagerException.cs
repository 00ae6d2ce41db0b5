using Pritatro.Common.CustomException;
using System;

namespace SSLManagerError
{

    /// <summary>
    /// Publicly exposed exception for SSLManager 
    /// </summary>
    public sealed class SSLManagerException: CommonException
    {
        /// <summary>
        /// create SSLManager exception with error enum
        /// </summary>
        /// <param name="errorEnum">error enum</param>
        public SSLManagerException(SSLManagerErrorCode errorEnum) : base((int)errorEnum, errorEnum.ToString(), errorEnum.ToString()) { }
        /// <summary>
        /// create SSLManager exception with error enum and system exception
        /// </summary>
        /// <param name="errorEnum">error enum</param>
        /// <param name="systemException">system exception</param>
        public SSLManagerException(SSLManagerErrorCode errorEnum, Exception systemException) : base((int)errorEnum, errorEnum.ToString(), systemException.Message, systemException) { }

        /// <summary>
        /// whether the error is unretriable or not
        /// </summary>
        /// <param name="errorCode">SSLManager error code</param>
        /// <returns>false if the error code is undefined or marked retriable, true otherwise</returns>
        public static bool IsUnretriableSSLManagerError(int errorCode)
        {
            // Starts as true, so a defined code without a Retriable attribute, or whose lookup
            // throws, counts as unretriable. None of the shown members carry ErrorCodeAttributes,
            // so every defined code returns true.
            bool isUnretriable = true;
            System.Type t = typeof(SSLManagerErrorCode);
            // The name is null for undefined values, but it is used only inside the defined
            // branch.
            string enumName = t.GetEnumName(errorCode);
            if (Enum.IsDefined(t, errorCode))
            {
                System.Reflection.MemberInfo[] member = t.GetMember(enumName);

                // Any reflection failure is swallowed and leaves the result true.
                try
                {
                    if (member.Length > 0)
                    {
                        // Only the first ErrorCodeAttributes on the member is read. Inherited
                        // attributes are ignored.
                        ErrorCodeAttributes[] lst = (ErrorCodeAttributes[])member[0].GetCustomAttributes(typeof(ErrorCodeAttributes), false);
                        if (lst != null && lst.Length > 0 && lst[0].Retriable)
                        {
                            // retriable
                            isUnretriable = false;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Undefined codes, for example 1125 or 0, return false, unlike defined codes
                // without the attribute.
                isUnretriable = false;
            }
            return isUnretriable;
        }
    }
}
