/*
 * Rejects a CCI_CAIDENTIFIER string containing any character that IsAcceptableAsciiCharacter
 * refuses, sending an error and returning false. An empty string has no characters and passes.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.CommonCertificate
{
    #region CommonCertificate Set
    [ConstraintSettingClass(CommonCertificateItems.CONSTRL_COMMONCERTIFICATEITEMS, ConstraintLevel.ApplicationField)]
    public static class CommonCertificateItems_Internal
    {
        [HostNode(CommonCertificateItems.VALID, CCI_CAIDENTIFIER.Id)]
        public static bool CAIdentifier_Valid(INode self)
        {
            if ((self as IStrField).Value.ToCharArray().Any(x => (!IsAcceptableAsciiCharacter(x))))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RF_CC_AUTHOR_NAME_HAVE_INVALID_CHARACTER);
                return false;
            }
            return true;
        }

        private static bool IsAcceptableAsciiCharacter(char ch)
        {
            // Accepts code points from space (0x20) through 0xFF, except DEL (0x7F). For example,
            // 'A' passes, tab (0x09) fails, 'é' (0xE9) passes and '€' (0x20AC) fails.
            if (ch == (char)0x7F)
                return false;
            if (ch >= ' ' && ch <= (char)0xFF)
                return true;
            return false;
        }
    }
    #endregion
}
