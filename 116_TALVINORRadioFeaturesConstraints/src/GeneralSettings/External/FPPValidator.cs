/*
 * Checks that an FPP password is exactly eight digits and reports FPPInputInvalidLength otherwise;
 * the literal "∅" is let through as valid.
 */
using Pritatro.Common.LegacyCustomException;
using System.Text.RegularExpressions;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.GeneralSettings.External
{
    public static class FPPValidator
    {
        private static readonly Regex _reg8Digits = new Regex(@"^\d{8}$", RegexOptions.Compiled | RegexOptions.Singleline);

        public static bool Assert8Digits(string password, out CPSErrorCodes cpsErrorCode)
        {
            if (string.IsNullOrEmpty(password) || !_reg8Digits.IsMatch(password))
            {
                // Null or empty input also fails here, because only the exact string "∅" escapes
                // the error.
                if (password != "∅")
                {
                    cpsErrorCode = CPSErrorCodes.FPPInputInvalidLength;
                    return false;
                }
            }

            cpsErrorCode = CPSErrorCodes.CPSOk;
            return true;
        }
    }
}
