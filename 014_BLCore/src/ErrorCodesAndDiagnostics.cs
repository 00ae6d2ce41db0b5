using System.Diagnostics;
using Pritatro.Common.LegacyCustomException;

namespace BL.Core
{
    /// <summary>
    /// The error a field's range definition raises when it cannot be read as defined (a range
    /// section together with Min/Max constraints): a constraint definition error.
    /// </summary>
    internal static class TransferCommonErrorCodes
    {
        internal const CommonErrorCode READ_ONLY_ATTRIBUTE = CommonErrorCode.ConsDefinitionError;
    }

    internal static class DiagnosticsHelper
    {
        /// <summary>
        /// The caller's call stack as text, for error reports.
        /// </summary>
        public static string OutputCallStack()
        {
            return new StackTrace(1, false).ToString();
        }
    }
}
