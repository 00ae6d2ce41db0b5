/*
 * Validation and editability rules for RAS key records, split into an external-level class and a
 * node-internal-level class. The constraint framework finds both through their attributes and
 * calls each rule for the host node and event it names. Each rule reads the value of the node it
 * is attached to, sometimes together with the BR_RASMODE list field. It then either returns a flag
 * or reports an error code on the node through SendInvalidError before returning false. No state
 * is kept between calls, and the RAS mode field is reached either three parent levels up from a
 * key field or as a sibling of the record set.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using CommonUtility;

namespace TALVINOR.RadioFeatures.Constraints.RASKeys
{
    [ConstraintSettingClass("RASKeys", ConstraintLevel._3_2_ArchitectureExternal)]
    public static class RasKeysExternal
    {
        #region Constraint Definition
        // The self node is 'RASDATA_RASALIAS'.
        [ProductCPVersion(Product = ProductFamily.Tango)]
        [HostNode("Valid", "RASDATA_RASALIAS")]        
        [ReferSet("Security")]
        [ReferSet("VirtualRadioModel")]
        public static bool RASKeyAlias_Valid(INode self)
        {
            // The alias check runs only when the virtual radio model set matches IsAnyTonga; for
            // any other model the alias is accepted here without inspection.
            IRecord virtualModelset = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            if (DeviceRelatedUtil.IsAnyTonga(virtualModelset))
            {
                if (!DeviceRelatedUtil.IsTongaAliasValid(self.Cast<IStrField>().Value))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_RASKEY_ALIAS_INVALIDE);
                    return false;
                }
            }
            return true;
        }
        
        // The self node is 'RASDATA_RASKEY'.
        [HostNode("Valid", "RASDATA_RASKEY", ProgramModes.CpsRead)]
        [ReferSet("VirtualRadioModel")]
        public static bool RASKeyValue_Valid(INode self)
        {
            // In CPS upgrade mode the key value is accepted without any check.
            if(BllContext.DefaultContext.IsCpsUpgradeMode())
            {
                return true;
            }
            IStrField rasKeyValue = self.Cast<IStrField>();

            // Stays false unless the radio is a repeater whose BR_RASMODE equals the Disabled key,
            // so non-repeaters are always checked as if RAS were enabled.
            bool disabledMode = false;

            // For a repeater, the key value check depends on whether RAS mode is disabled.
            IRecord virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            if (DeviceRelatedUtil.IsRepeater(virtualRadioModelSet))
            {
                // Three parents up from the key field is where BR_RASMODE is looked up; a null
                // result leaves disabledMode false.
                IField rasMode = self.Parent.Parent.Parent.GetField("BR_RASMODE");

                if (rasMode != null)
                {
                    string rasModeValue = rasMode.Cast<IListField>().Value;
                    disabledMode = rasModeValue.Equals(BR_RASMODE_Lov.STR_DISABLED.Key);
                }
            }

            // The disabled flag is passed to the shared key-value check, so the same key string
            // can pass or fail depending on RAS mode.
            bool validKeyValue = PcrKeyCommonUtil.IsRASKeyValueValid(rasKeyValue.Value, disabledMode);

            if (!validKeyValue)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RASKEY_VALUE_INVALIDE);
            }
            return validKeyValue;
        }
        #endregion
    }

    [ConstraintSettingClass("RASKeys", ConstraintLevel._1_0_NodeInternal)]
    public static class RasKeysInternal
    {
        #region Constraint Definition

        // The RecSet must hold at least one RAS key.
        [ProductCPVersion(Product = ProductFamily.PremierPlusV49)]
        [HostNode("Valid", "RecSet")]
        [ReferSet("Security")]
        public static bool RASKeys_VALID(INode self)
        {
            // An empty record set fails with the no-RAS-key error.
            if (!self.Cast<IRecSet>().Any())
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RASKEY_NO_RAS_KEY);
                return false;
            }

            return true;
        }

        [ProductCPVersion(Product = ProductFamily.PremierPlusV49)]
        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("Security")]
        public static bool RASKeys_DelPrecheck(INode self, IRecord delRecord)
        {
            // GetSiblingNotNull is used here, so a BR_RASMODE field is required next to the record
            // set.
            string maintenanceRasmodeValue = self.GetSiblingNotNull<IListField>("BR_RASMODE").Value;

            // Valid events will not trigger when delete last record of recset, so move the code to DelPrecheck event
            if (maintenanceRasmodeValue == BR_RASMODE_Lov.STR_DISABLED.Key)
            {
                // With RAS mode Disabled the delete is refused, and no error is sent.
                return false;
            }

            // A count of 1 or less blocks the delete with the no-RAS-key error, so the set can
            // never be emptied through a delete.
            if (self.Cast<IRecSet>().Count() <= 1)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RASKEY_NO_RAS_KEY);
                return false;
            }

            return true;
        }

        // The self node is 'RASDATA_RASALIAS'.
        [HostNode("Valid", "RASDATA_RASALIAS", ProgramModes.CpsRead)]
        public static bool RASKeyAlias_Valid(INode self)
        {
            bool isValid = PcrKeyCommonUtil.IsRASKeyAliasValid(self.Cast<IStrField>().Value);

            if (!isValid)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RASKEY_ALIAS_INVALIDE_V49);
            }

            return isValid;
        }

        // The self node is 'RASDATA_RASKEY' and 'RASDATA_RASALIAS'.
        [ProductCPVersion(Product = ProductFamily.PremierPlusV49)]
        [HostNode("Editable", "RASDATA_RASKEY", ProgramModes.CpsRead)]
        [HostNode("Editable", "RASDATA_RASALIAS", ProgramModes.CpsRead)]
        public static bool RASKeyValue_KeyFields_Editable(INode self)
        {
            // Unlike the repeater-only check in the external class, this applies to every model;
            // if no BR_RASMODE field is found, the key fields stay editable.
            IField rasMode = self.Parent.Parent.Parent.GetField("BR_RASMODE");

            if (rasMode != null)
            {
                string rasModeValue = rasMode.Cast<IListField>().Value;

                // when rasmode is Disabled the key value alias are disabled
                if (rasModeValue == BR_RASMODE_Lov.STR_DISABLED.Key)
                {
                    return false;
                }
            }

            return true;
        }

        // The self node is 'RASDATA_RASALIAS'.
        [HostNode("Editable", "RASDATA_RASALIAS", ProgramModes.CpsRead)]
        public static bool RASKeyAlias_Editable(INode self)
        {
            // The alias field is reported as not editable in every case.
            return false;
        }
        #endregion
    }
}
