/*
 * Holds field validators for two kinds of keys, AES keys and OTAP authentication keys, with each
 * class bound to its own constraint setting. Every method follows the same pattern: cast the node
 * to its string or integer field, pass the value to the matching PcrKeyCommonUtil check, send that
 * field's error code when the check fails, and return the check's result unchanged. All six
 * validators are registered with EnabledInRMMode set to false. Only the AES key value check is
 * skipped while the context is in CPS upgrade mode.
 */
using BL.Core.Interface;
using CommonUtility;

using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.RASKeys
{
    #region AESKeys Internal ConstraintClass
    [ConstraintSettingClass("AESKeys", ConstraintLevel.Internal)]
    public static class AESKeys_Internal
    {
        #region Valid
        /// <summary>
        /// Validates the AES Key Value.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "AESPRI_PKEY", EnabledInRMMode = false)]
        public static bool AESKeysValue_Valid(INode self)
        {
            // In upgrade mode the key value is accepted without any check, so no error is sent;
            // the alias and ID are still checked.
            if (BLLContext.DefaultContext.IsCpsUpgradeMode()) {
                return true;
            }

            var strField = self as IStrField;

            // Whether the key text is acceptable is decided entirely by IsSymmetricKeyValueValid;
            // this method only reports that outcome.
            var bRet = CommonUtility.PcrKeyCommonUtil.IsSymmetricKeyValueValid(strField.Value);   

            if (!bRet) {
                self.SendInvalidError(CPSErrorCodes.CP_AESKEYS_VALID_INVALID);
            }

            return bRet;
        }

        /// <summary>
        /// Validates the AES Key Alias.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "AESPRI_PKEYALIAS", EnabledInRMMode = false)]
        public static bool AESKeysAlias_Valid(INode self)
        {
            var strField = self as IStrField;

            var bRet = CommonUtility.PcrKeyCommonUtil.IsSymmetricKeyAliasValid(strField.Value); 

            if (!bRet) {
                self.SendInvalidError(CPSErrorCodes.CP_AESKEYS_ALIAS_INVALID);
            }

            return bRet;
        }

        /// <summary>
        /// Validates the AES Key ID.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "AESPRI_PKEYID", EnabledInRMMode = false)]
        public static bool AESKeysID_Valid(INode self)
        {
            // IDs are checked as integers; the allowed range comes from CommonUtility.PcrKeyCommonUtil.
            var intf = self as IIntegerField;

            // The same result that is returned here also decides whether the ID error is sent, so
            // the returned flag and the error always agree.
            var bRet = CommonUtility.PcrKeyCommonUtil.IsSymmetricKeyIDValid(intf.Value);

            if (!bRet) {
                self.SendInvalidError(CPSErrorCodes.CP_AESKEYS_ID_INVALID);
            }
            return bRet;
        }
        #endregion Valid
    }
    #endregion AESKeys Internal Constraint Class

    #region OTAPAuthenticationKey Internal ConstraintClass
    /// <summary>
    /// OTAP authentication key fields go through the same cast, check and report steps, using the
    /// OTAP-specific checks and error codes.
    /// </summary>
    [ConstraintSettingClass("OTAPAuthenticationKey", ConstraintLevel.Internal)]
    public static class OTAPAuthenticationKey_Internal
    {
        /// <summary>
        /// Validates the OTAP Authentication Key Value.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "OC_OTAPCTMKEY", EnabledInRMMode = false)]
        public static bool OTAPAuthenticationKeyValue_Valid(INode self)
        {
            var strField = self as IStrField;

            // Unlike the AES key value, the OTAP key value is checked even in CPS upgrade mode.
            var bRet = CommonUtility.PcrKeyCommonUtil.IsOTAPAuthorizationKeyValueValid(strField.Value);

            if (!bRet) {
                self.SendInvalidError(CPSErrorCodes.CP_OTAPAUTHENTICATIONKEY_VALUE_INVALID);
            }

            return bRet;
        }

        /// <summary>
        /// Validates the OTAP Authentication Key Alias.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "OC_OTAPCTMKYALS", EnabledInRMMode = false)]
        public static bool OTAPAuthenticationKeyAlias_Valid(INode self)
        {
            var strField = self as IStrField;

            var bRet = CommonUtility.PcrKeyCommonUtil.IsOTAPAuthorizationKeyAliasValid(strField.Value); 

            if (!bRet) {
                self.SendInvalidError(CPSErrorCodes.CP_OTAPAUTHENTICATIONKEY_ALIAS_INVALID);
            }

            return bRet;
        }

        /// <summary>
        /// Validates the OTAP Authentication Key ID.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "OC_OTAPAUTHKEYID_CPS", EnabledInRMMode = false)]
        public static bool OTAPAuthenticationKeyID_CPS_Valid(INode self)
        {
            var intf = self as IIntegerField;

            // The ID is read as an integer, so the check receives the numeric value rather than
            // its text.
            var bRet = CommonUtility.PcrKeyCommonUtil.IsOtapAuthenticationKeyIDValid(intf.Value);

            if (!bRet) {
                self.SendInvalidError(CPSErrorCodes.CP_OTAPAUTHENTICATIONKEY_ID_INVALID);
            }

            return bRet;
        }
    }
    #endregion OTAPAuthenticationKey Internal Constraint Class
}
