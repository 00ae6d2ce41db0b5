namespace TALVINOR.RadioFeatures.Constraints.AESKeys
{
    using BL.Core.Interface;
    using BL.Core.Interface.Enums;
    using CommonUtility;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_AESKEYS, ConstraintLevel.Internal)]
    public static class AesKeysInternal
    {
        #region AES keys

        /// <summary>
        /// Aes keys valid.
        /// </summary>
        /// <param name="self">The current node of constraint.</param>
        /// <returns>whether the validation is success.</returns>
        [HostNode(NodeProperty.Valid, CommonConsDef.NODENAME_AESKEYS_AESPRI_PKEY, ProgramModes.CPS)]
        public static bool AESKeysValue_Valid(INode self)
        {
            // Upgrade mode skips key validation, so keys carried over from an upgrade are not
            // rejected.
            if (BllContext.DefaultContext.IsCpsUpgradeMode())
            {
                return true;
            }

            var aesKeyValue = self.Cast<IStrField>().Value;
            // An invalid key sends the error and still returns the false result to the caller.
            var valid = PcrKeyCommonUtil.IsSymmetricKeyValueValid(aesKeyValue);
            if (!valid)
            {
                self.SendInvalidError(CPSErrorCodes.AESKeyInvalid);
            }

            return valid;
        }

        /// <summary>
        /// Aes keys alias valid.
        /// </summary>
        /// <param name="self">The current node of constraint.</param>
        /// <returns>whether the validation is success.</returns>
        [HostNode(NodeProperty.Valid, CommonConsDef.NODENAME_AESKEYS_AESPRI_PKEYALIAS, ProgramModes.CPS)]
        public static bool AESKeysAlias_Valid(INode self)
        {
            var aesAliasValue = self.Cast<IStrField>().Value;
            // The alias check sends the error when no alias is given.
            var valid = PcrKeyCommonUtil.IsSymmetricKeyAliasValid(aesAliasValue);
            if (!valid)
            {
                self.SendInvalidError(CPSErrorCodes.KeyAliasShouldBeSpecified);
            }

            return valid;
        }

        /// <summary>
        /// Aes keys ID valid.
        /// </summary>
        /// <param name="self">The current node of constraint.</param>
        /// <returns>whether the validation is success.</returns>
        [HostNode(NodeProperty.Valid, CommonConsDef.NODENAME_AESKEYS_AESPRI_PKEYID, ProgramModes.CPS)]
        public static bool AESKeysID_Valid(INode self)
        {
            var aesKeyID = self.Cast<IIntegerField>().Value;
            // The key ID is checked by the shared symmetric key rule.
            var valid = PcrKeyCommonUtil.IsSymmetricKeyIDValid(aesKeyID);
            if (!valid)
            {
                self.SendInvalidError(CPSErrorCodes.AESKeyIDShouldBeSpecified);
            }

            return valid;
        }

        /// <summary>
        /// Aes keys maximum number.
        /// </summary>
        /// <param name="self">The current node of constraint.</param>
        /// <returns>The maximum number of AES keys.</returns>
        [ProductCPVersion(Product = ProductFamily.MOTOTRBOR2, Version = "23.21.09-23.22.00")]
        [ProductCPVersion(Product = ProductFamily.PARADISE2, Version = "23.21.09-23.22.00")]
        [HostNode(NodeProperty.MaxNum, CommonConsDef.NODENAME_RECSET)]
        [ReferSet(CommonConsDef.RECSETNAME_SECURITY)]
        public static int AESKeys_MaxNum(INode self)
        {
            // For these version ranges the AES key list allows at most 32 entries.
            return 32;
        }
        #endregion
    }
}
