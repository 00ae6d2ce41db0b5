/*
 * Constraint handlers that tie a security record's enhanced privacy key list to its RC_PRVCYSVCTP
 * field. Key records can be added, deleted and edited only while that field equals the ENHPRVCY
 * key. Passive value setters put key values back to their default whenever the field holds another
 * value. Validators check the key value, alias and ID through PcrKeyCommonUtil and post an error
 * code when a check fails. Field-level handlers reach the security record by climbing from the key
 * field to its key record, then the record set, then the security record.
 * EnhancedPrivacyKeys_enable expects a node one level below that record, so callers pass the
 * record set.
 */
using BL.Core.Interface;
using CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using System;
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface.Enums;

namespace TALVINOR.RadioFeatures.Constraints.EnhancedPrivacyKeys
{
    #region ENHANCED_KEYS
    [ConstraintSettingClass(nameof(EnhancedPrivacyKeys), ConstraintLevel.Mandatory)]
    public static class EnhancedPrivacyKeysInternal
    {
        #region PassiveValueSetter
        [HostNode(HostNodeConstraintType.PassiveValueSetter, "ENHPRI_PKEY", ProgramModes.ClarityShell)]
        [ReferSet(ReferSetNames.Security)]
        public static void EnhancedPrivacyKeyValue_ValueSetter(INode self)
        {
            // Three levels up: from the key field to its key record, to the record set, to the
            // security record that owns RC_PRVCYSVCTP.
            INode nodePath = self.Parent.Parent.Parent;
            IRecord parentRecord = nodePath.Cast<IRecord>();
            string privicySvcTp = parentRecord.GetFieldNotNull<IListField>("RC_PRVCYSVCTP").Value;
            // Any service type other than enhanced privacy returns the key to its default, so an
            // earlier key is not kept.
            if (privicySvcTp != RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                IStrField strField = self.Cast<IStrField>();
                strField.Value = strField.Default;
            }
        }

        [HostNode(HostNodeConstraintType.PassiveValueSetter, "ENHPRI_PKEY", ProgramModes.CPS)]
        [ReferSet(ReferSetNames.Security)]
        public static void EnhancedPrivacyKeyCpsValue_ValueSetter(INode self)
        {
            INode nodePath = self.Parent.Parent.Parent;
            IRecord parentRecord = nodePath.Cast<IRecord>();
            IListField securityTypeField = parentRecord.GetFieldNotNull<IListField>("RC_PRVCYSVCTP");

            IStrField strField = self.Cast<IStrField>();
            if (securityTypeField.Value != RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                strField.Value = strField.Default;
            }
            else
            {
                // With enhanced privacy selected, a key still holding the default is cleared to
                // empty, so the user must enter one; a key already entered is left as it is.
                if (strField.Value == strField.Default)
                {
                    strField.Value = string.Empty;
                }
            }
        }
        #endregion //PassiveValueSetter

        #region Hostnode_EnhancedPrivacyKeys
        [HostNode(HostNodeConstraintType.AddPrecheck, "RecSet")]
        [ReferSet(ReferSetNames.Security)]
        public static bool EnhancedPrivacyKeys_Precheck(INode self)
        {
            // A key record can be added only while the security record selects enhanced privacy.
            return EnhancedPrivacyKeys_enable(self);
        }

        [HostNode(HostNodeConstraintType.DelPrecheck, "RecSet")]
        [ReferSet(ReferSetNames.Security)]
        public static bool EnhancedPrivacyKeys_DelPrecheck(INode self, IRecord delRecord)
        {
            // Deletion follows the same rule as adding and does not look at delRecord.
            return EnhancedPrivacyKeys_enable(self);
        }

        /// <summary>
        /// Takes the record set node, whose parent is the security record, and returns true only
        /// when RC_PRVCYSVCTP equals the ENHPRVCY key.
        /// </summary>
        static bool EnhancedPrivacyKeys_enable(INode self)
        {
            INode parentNode = self.Parent;
            IRecord cppParaSet = parentNode.Cast<IRecord>();
            IListField privicySvcTpField = cppParaSet.GetFieldNotNull<IListField>("RC_PRVCYSVCTP");
            if (privicySvcTpField.Value != RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region EnhancedPrivacyKeys Validate
        [HostNode(HostNodeConstraintType.Valid, "ENHPRI_PKEY", ProgramModes.CPS)]
        [ProductCPVersion(Version = "-23.00.00")]
        public static bool EnhancedPrivacyKeyValue_ValidTo23(INode self)
        {
            // In CPS upgrade mode validation is skipped and any value is accepted.
            if (BllContext.DefaultContext.IsCpsUpgradeMode())
            {
                return true;
            }

            var strField = self.Cast<IStrField>();
            // In this version range the second argument is always false, whatever the service
            // type.
            bool result = PcrKeyCommonUtil.IsPrivacyKeyValueValid(strField.Value, false);
            if (result == false)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidPrivacyKey);
            }

            return result;
        }

        [HostNode(HostNodeConstraintType.Valid, "ENHPRI_PKEY", ProgramModes.CPS)]
        [ProductCPVersion(Version = "23.00.00-")]
        public static bool EnhancedPrivacyKeyValue_ValidFrom23(INode self)
        {
            if (BllContext.DefaultContext.IsCpsUpgradeMode())
            {
                return true;
            }

            IStrField strField = self.Cast<IStrField>();
            // In this range the security record is found through GetIntraTopSetRecord rather than
            // by walking parents, and the second argument is true whenever the service type is not
            // enhanced privacy.
            string privicySvcTp = self.GetIntraTopSetRecord(ReferSetNames.Security).GetFieldNotNull<IListField>("RC_PRVCYSVCTP").Value;
            bool isEnhancedPrivacy = privicySvcTp.Equals(RC_PRVCYSVCTP_Lov.ENHPRVCY.Key);
            bool result = PcrKeyCommonUtil.IsPrivacyKeyValueValid(strField.Value, !isEnhancedPrivacy);
            if (result == false)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidPrivacyKey);
            }

            return result;
        }

        [HostNode(HostNodeConstraintType.Valid, "ENHPRI_PKEYALIAS", ProgramModes.CPS)]
        public static bool EnhancedPrivacyKeyAlias_Valid(INode self)
        {
            var strField = self.Cast<IStrField>();
            bool result = PcrKeyCommonUtil.IsPrivacyKeyAliasValid(strField.Value);
            if (result == false)
            {
                self.SendInvalidError(CPSErrorCodes.PrivacyKeyInvalidAlias);
            }

            return result;
        }

        [HostNode(HostNodeConstraintType.Valid, "ENHPRI_PKEYID", ProgramModes.CPS)]
        public static bool EnhancedPrivacyKeyID_Valid(INode self)
        {
            var intField = self.Cast<IIntegerField>();
            bool result = PcrKeyCommonUtil.IsPrivacyKeyIDValid(intField.Value);
            if (result == false)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidPrivacyKeyID);
            }

            return result;
        }
        #endregion

        #region EnhancedPrivacyKeys Editable
        [HostNode(HostNodeConstraintType.Editable, "ENHPRI_PKEY", ProgramModes.CPS)]
        public static bool EnhancedPrivacyKeyValue_Editable(INode self)
        {
            // Passing the grandparent, which is the record set, makes EnhancedPrivacyKeys_enable
            // read the same security record the value setters reach.
            return EnhancedPrivacyKeys_enable(self.Parent.Parent);
        }

        [HostNode(HostNodeConstraintType.Editable, "ENHPRI_PKEYALIAS", ProgramModes.CPS)]
        public static bool EnhancedPrivacyKeyAlias_Editable(INode self)
        {
            return EnhancedPrivacyKeys_enable(self.Parent.Parent);
        }

        [HostNode(HostNodeConstraintType.Editable, "ENHPRI_PKEYID", ProgramModes.CPS)]
        public static bool EnhancedPrivacyKeyID_Editable(INode self)
        {
            return EnhancedPrivacyKeys_enable(self.Parent.Parent);
        }
        #endregion

        #region MaxNum of Keys
        [HostNode(HostNodeConstraintType.MaxNum, "RecSet")]
        [ReferSet(ReferSetNames.Security)]
        [ProductCPVersion(Product = ProductFamily.APX2500, Version = "23.21.09-23.22.00")]
        [ProductCPVersion(Product = ProductFamily.PCR, Version = "23.21.09-23.22.00")]
        public static int EnhancedPrivacyKeys_MaxNum(INode self)
        {
            // Fixed cap of 32 key records, applied only for the listed product families within the
            // given version range.
            return 32;
        }
        #endregion
    }
    #endregion
}
