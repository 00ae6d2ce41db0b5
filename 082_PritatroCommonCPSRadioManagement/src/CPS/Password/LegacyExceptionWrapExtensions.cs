using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Password
{
    /// <summary>
    /// Builds legacy exceptions whose message names the class that raises them.
    /// </summary>
    public static class LegacyExceptionWrapExtensions
    {
        /// <summary>
        /// A LegacyCommonException of <paramref name="errorCode"/> (its name is the error id) whose
        /// message is <paramref name="format"/> filled with the calling class's name ({0}) and then
        /// <paramref name="args"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LegacyCommonException CurrentClassWrapLegacyExceptionFactory(this string format, CpsCommonErrorCodes errorCode, params object[] args)
        {
            var currentClass = new StackFrame(1).GetMethod()?.DeclaringType;
            var message = string.Format(CultureInfo.InvariantCulture, format,
                new object[] { currentClass?.FullName }.Concat(args).ToArray());
            return new LegacyCommonException((int)errorCode, errorCode.ToString(), message, null);
        }
    }
}
