/*
 * Password pattern checks. Each returns false with its own error code when the string is null,
 * empty or does not match, and returns CPSOk otherwise. AssertHiddenSymbol separately recognizes
 * the literal "∅"; unlike FPPValidator, the pattern checks here do not accept it.
 */
using Pritatro.Common.LegacyCustomException;
using System.Text.RegularExpressions;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.GeneralSettings.External
{
    public static class PasswordAndLockValidator
    {
        private static readonly Regex _reg4Digits = new Regex(@"^\d{4}$", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Any first digit followed by exactly three digits from 1 to 3: "0123" passes, "0124"
        /// fails.
        /// </summary>
        private static readonly Regex _reg1To3InLast3Digits = new Regex(@"^\d[1-3]{3,3}$", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// As above but with digits 1 to 2: "9121" passes, "9123" fails.
        /// </summary>
        private static readonly Regex _reg1To2InLast3Digits = new Regex(@"^\d[1-2]{3,3}$", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// All four digits from 1 to 3: "1231" passes, "0123" fails.
        /// </summary>
        private static readonly Regex _reg1To3In4Digits = new Regex(@"^[1-3]{4,4}$", RegexOptions.Compiled | RegexOptions.Singleline);

        public static bool Assert4Digits(string password, out CPSErrorCodes cpsErrorCode)
        {
            if (string.IsNullOrEmpty(password) || !_reg4Digits.IsMatch(password))
            {
                cpsErrorCode = CPSErrorCodes.SecurityPwdRegular4Digits;
                return false;
            }

            cpsErrorCode = CPSErrorCodes.CPSOk;
            return true;
        }

        public static bool Assert1To3InLast3Digits(string password, out CPSErrorCodes cpsErrorCode)
        {
            if (string.IsNullOrEmpty(password) || !_reg1To3InLast3Digits.IsMatch(password))
            {
                cpsErrorCode = CPSErrorCodes.SecurityPwdRegular1To3InLast3Digits;
                return false;
            }

            cpsErrorCode = CPSErrorCodes.CPSOk;
            return true;
        }

        public static bool Assert1To2InLast3Digits(string password, out CPSErrorCodes cpsErrorCode)
        {
            if (string.IsNullOrEmpty(password) || !_reg1To2InLast3Digits.IsMatch(password))
            {
                cpsErrorCode = CPSErrorCodes.SecurityPwdRegular1To2InLast3Digits;
                return false;
            }

            cpsErrorCode = CPSErrorCodes.CPSOk;
            return true;
        }

        public static bool Assert1To3In4Digits(string password, out CPSErrorCodes cpsErrorCode)
        {
            if (string.IsNullOrEmpty(password) || !_reg1To3In4Digits.IsMatch(password))
            {
                cpsErrorCode = CPSErrorCodes.SecurityPwdRegular1To3In4Digits;
                return false;
            }

            cpsErrorCode = CPSErrorCodes.CPSOk;
            return true;
        }

        public static bool AssertHiddenSymbol(string password)
        {
            // True only for the exact string "∅"; null and empty give false.
            if (!string.IsNullOrEmpty(password) && password == "∅")
            {
                return true;
            }

            return false;
        }
    }
}
