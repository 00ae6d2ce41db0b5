/*
 * Static passphrase checks used by the passphrase Valid rule. One recognizes a value that is
 * exactly the ∅ symbol; the other enforces the length and character rules.
 */
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.SignalingSystems
{
    public static class AuthenticatedPassphraseValidator
    {
        public static bool AssertHiddenSymbol(string passphrase)
        {
            if (!string.IsNullOrEmpty(passphrase) && passphrase == "∅")
            {
                return true;
            }

            return false;
        }

        public static bool AssertValidPassphrase(string passphrase, out CPSErrorCodes cpsErrorCode)
        {
            // A valid passphrase has 6 to 24 characters and no ∅. For example, "abc" fails with
            // the RC270 code, while "abcdef" passes and leaves the code at 0.
            if (string.IsNullOrEmpty(passphrase) ||
                passphrase.Length < 6 ||
                passphrase.Length > 24 ||
                passphrase.Contains("∅"))
            {
                cpsErrorCode = CPSErrorCodes.SignalingSystemsRadioAuthenPassphraseCheckRC270;
                return false;
            }
            cpsErrorCode = 0;
            return true;
        }
    }
}
