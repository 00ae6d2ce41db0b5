/*
 * Entity-level rules for the enhanced privacy key table under a security record. Whether the table
 * and its three columns can be changed depends on the owning record's privacy service type,
 * compared in one shared private check. A passive value setter forces the key value to a fixed
 * string when the service type is anything else. Validity of the key value, alias and ID is
 * delegated to shared key utilities, each sending its own error code on failure. The key-value
 * check is skipped entirely in upgrade mode.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using CommonUtility;

namespace TALVINOR.RadioFeatures.Constraints.EnhancedPrivacyKeys
{
	/// <summary>
	/// Internal constraint set
	/// </summary>
	[ConstraintSettingClass("EnhancedPrivacyKeys", ConstraintLevel.CONSTRAINTLEVEL_ENTITY)]
    public static class EnhancedPrivacyKeys_Internal
	{
        #region "Value setter"
        /// <summary>
        /// if the Security service type is not ENHPRVCY, set the value to "1"
        /// </summary>
        [HostNode("PassiveValueSetter", "ENHPRI_PKEY")]
        [ReferSet("Security")]
        public static void EnhancedPrivacyKeyValue_ValueSetter(INode self)
        {
            // Three parents up is the record holding the service type, the same record the column
            // editable rules reach by passing Parent.Parent into the shared check.
            IListField serviceTypeField = (self.Parent.Parent.Parent as IRecord).GetField("RC_PRVCYSVCTP") as IListField;
            string serviceType = serviceTypeField.Value;
            // Any service type other than enhanced privacy overwrites the key value with "1". With
            // enhanced privacy, the entered value is left alone.
            if (serviceType != RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                (self as IStrField).Value = "1";
            }
        }
        #endregion

        #region "Precheck"
        /// <summary>
        /// If the Security service type is not ENHPRVCY: disable add button.
        /// </summary>
        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("Security")]
        public static bool EnhancedPrivacyKeys_Precheck(INode self)
        {
            // Add and delete use the same check, so both are enabled or blocked together whenever
            // the service type changes.
            return EnhancedPrivacyKeys_enable(self);
        }

        /// <summary>
        /// If the Security service type is not ENHPRVCY: disable delete button.
        /// </summary>
        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("Security")]
        public static bool EnhancedPrivacyKeys_DelPrecheck(INode self, IRecord delRecord)
        {
            // The record to be deleted is not examined; only the service type decides.
            return EnhancedPrivacyKeys_enable(self);
        }

        /// <summary>
        /// Expects the key set itself, whose parent record holds the service type. Column rules
        /// pass the set two levels above the field.
        /// </summary>
        private static bool EnhancedPrivacyKeys_enable(INode self)
        {
            IListField serviceTypeField = (self.Parent as IRecord).GetField("RC_PRVCYSVCTP") as IListField;
            string serviceType = serviceTypeField.Value;
            if (serviceType != RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region "entity valid"
        /// <summary>
        /// 1. Enhanced Privacy Key Value between 0x0001-0xffff
        /// 2. should be unique in a set.
        /// </summary>
        [HostNode("Valid", "ENHPRI_PKEY", EnabledInRMMode = false)]
        public static bool EnhancedPrivacyKeyValue_Valid(INode self)
        {
            BLLContext blContext = BLLContext.DefaultContext;
            // In upgrade mode the value is accepted without any check and no error is sent. The
            // alias and ID checks have no such bypass.
            if (blContext.IsCpsUpgradeMode())
            {
                return true;
            }

            string pkeyValue = (self as IStrField).Value;
            // The range and uniqueness rules named in the summary live in the shared utility; this
            // method only forwards the string and reports the outcome.
            bool result = CommonUtility.PcrKeyCommonUtil.IsPrivacyKeyValueValid(pkeyValue);
            if (result == false)
            {
                // send error
                self.SendInvalidError(CPSErrorCodes.DB_ENHANCED_PRIVACY_KEYS_VALUE_ERR);
            }

            return result;
        }

        [HostNode("Valid", "ENHPRI_PKEYALIAS", EnabledInRMMode = false)]
        public static bool EnhancedPrivacyKeyAlias_Valid(INode self)
        {
            string pkeyAlias = (self as IStrField).Value;
            bool result = CommonUtility.PcrKeyCommonUtil.IsPrivacyKeyAliasValid(pkeyAlias);
            if (result == false)
            {
                // send error
                self.SendInvalidError(CPSErrorCodes.DB_ENHANCED_PRIVACY_KEYS_ALIAS_ERR);
            }

            return result;
        }

        [HostNode("Valid", "ENHPRI_PKEYID", EnabledInRMMode = false)]
        public static bool EnhancedPrivacyKeyID_Valid(INode self)
        {
            // The ID is nullable and is passed as is, so a missing ID is judged by the utility
            // rather than here.
            int? pkeyID = (self as IIntegerField).Value;
            bool result = CommonUtility.PcrKeyCommonUtil.IsPrivacyKeyIDValid(pkeyID);

            if (result == false)
            {
                // send error
                self.SendInvalidError(CPSErrorCodes.DB_ENHANCED_PRIVACY_KEYS_KEY_ID_ERR);
            }

            return result;
        }
        #endregion

        #region "entity editable"
        /// <summary>
        /// If the Security service type is not ENHPRVCY: disable columns.
        /// </summary>
        [HostNode("Editable", "ENHPRI_PKEY", EnabledInRMMode = false)]
        public static bool EnhancedPrivacyKeyValue_Editable(INode self)
        {
            // The columns are editable exactly when the add and delete buttons are enabled,
            // because all of them go through the same service-type check.
            return EnhancedPrivacyKeys_enable(self.Parent.Parent);
        }

        [HostNode("Editable", "ENHPRI_PKEYALIAS", EnabledInRMMode = false)]
        public static bool EnhancedPrivacyKeyAlias_Editable(INode self)
        {
            return EnhancedPrivacyKeys_enable(self.Parent.Parent);
        }

        [HostNode("Editable", "ENHPRI_PKEYID", EnabledInRMMode = false)]
        public static bool EnhancedPrivacyKeyID_Editable(INode self)
        {
            return EnhancedPrivacyKeys_enable(self.Parent.Parent);
        }
        #endregion
	}
}
