/*
 * Enforces equipment-level rules for the conventional personality that tie a group of fields to
 * the option-board trunking flag CP_OBTRUNKMODE and its prerequisite CP_OPBEN. Each public method
 * is tagged with HostNodeAttribute, which names a rule kind (Editable, Valid, Applicable,
 * PreCheck4SetValue, Valid_ItemValue) and the field it is registered for, and it receives that
 * field's node as self. Editable rules lock fields while trunking is on. Valid rules reject a true
 * or non-disabled value in the same state by sending an error code and returning false. The three
 * private extension helpers at the end hold the shared trunking tests, so changing one changes
 * every rule that calls it.
 */
using System.Linq;

using Pritatro.Common;
using Pritatro.Common.LegacyCustomException;

using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal;

using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
	[ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.EquipmentLevel)]
	public static class OptionBoardTrunking
	{
		#region Field OptionBoardTrunking CP_OBTRUNKMODE

		[HostNodeAttribute("Editable", "CP_OBTRUNKMODE")]
		public static bool OptionBoardTrunking_Editable(INode self)
		{
			// Trunking mode is editable only while the sibling CP_OPBEN passes the
			// IsBoolFieldNullOrEnabled check.
			return self.IsBoolFieldNullOrEnabled("CP_OPBEN");
		}

		[HostNodeAttribute("Valid", "CP_OBTRUNKMODE")]
		public static bool OptionBoardTrunking_Valid(INode self)
		{
		    // Rejects trunking set to true while the option board is disabled; a false trunking
		    // value passes whatever CP_OPBEN holds. Editable locks the field in this same state,
		    // but this rule still flags a stored true value.
		    if ((self.IsBoolFieldDisabled("CP_OPBEN"))
                && (self.Cast<IBoolField>().Value))
            {
                self.SendInvalidError(CPSErrorCodes.OptionBoardTrunkingRequiredOptionBoard);
                return false;
            }

            return true;
        }

        #endregion

        #region RAS Alias CP_RASDATAITEM

        [HostNodeAttribute("Applicable", "CP_RASDATAITEM")]
        public static bool RASAlias_Enable(INode self)
        {
            var field = self.Cast<IField>();
            // In a digital channel with both the option board and trunking enabled, the RAS alias
            // is not applicable. Otherwise applicability reduces to the AnalogConv channel test,
            // so a digital channel with trunking off still gets that test's result.
            if (field.IsInDigitalChannel() 
                && self.IsBoolFieldEnabled("CP_OPBEN")
                && self.IsBoolFieldEnabled("CP_OBTRUNKMODE"))
            {
                return false;
            }

            return field.IsInChannel(ChannelTypes.AnalogConv);
        }

        [HostNodeAttribute("Valid", "CP_OPBEN")]
	    [HostNodeAttribute("Valid", "CP_OBTRUNKMODE")]
		public static bool OptionBoard_Valid(INode self)
		{
		    // This rule is registered for both CP_OPBEN and CP_OBTRUNKMODE, so toggling either
		    // flag rechecks the RAS alias. RASAlias_Enable is called with the sibling node, not
		    // self, so its channel and flag checks run from the RAS alias field.
		    var rasAlias = self.GetSiblingNotNull<IRefField>("CP_RASDATAITEM");
            if (!RASAlias_Enable(rasAlias))
		    {
                // When the alias is not applicable it must hold the NONE key; any other selection
                // fails validation on whichever flag was changed.
                if (rasAlias.Value != CP_RASDATAITEM_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.OptionBoardConstraintValid);
                    return false;
                }
		    }

		    return true;
		}
        #endregion

        #region Addition for non lov fields
        [HostNodeAttribute("Editable", "CP_TRTEN")]
        public static bool EnhancedChannelAccess_Editable_Ob(INode self)
        {
            // Enhanced channel access is locked whenever trunking is on, in any channel type,
            // unlike the digital-only helper used further down.
            return self.NotOptionBoardTrunking();
        }

        [HostNodeAttribute("Editable", "CP_SCHGPSEN")]
        public static bool EnhancedGPS_M_Editable_Ob(INode self)
        {
            return self.NotOptionBoardTrunking();
        }

        [HostNodeAttribute("Editable", "CP_GPSRVRTPERSIT")]
        [HostNodeAttribute("Editable", "CP_GPSRVRTPERSIT_Zone")]
        public static bool GPSRevert_M_Editable_Ob(INode self)
        {
            // GPS revert needs both the IsRxTx check and trunking off, and the rule is shared by
            // the per-channel and zone variants of the field.
            return 
                self.IsRxTx() &&
                self.NotOptionBoardTrunking();
        }

        [HostNodeAttribute("Editable", "CP_SCNROAMLISTIT")]
        public static bool Scan_RoamList_Editable(INode self)
        {
            // These rules lock the field only when trunking is on and the channel is digital;
            // analog channels stay editable.
            return self.NotOptionBoardTrunkingInDigitalChannel();
        }

        [HostNodeAttribute("Editable", "CP_EMALRMINDEN")]
        [HostNodeAttribute("Editable", "CP_EMCALINDEN")]
        public static bool EmergencyAlarmIndication_Editable(INode self)
        {
            return self.NotOptionBoardTrunkingInDigitalChannel();
        }

        [HostNodeAttribute("Editable", "CP_EMSYSIT")]
        public static bool EmergencySystem_Editable_Ob(INode self)
        {
            return self.NotOptionBoardTrunkingInDigitalChannel();
        }

        [HostNodeAttribute("Editable", "CP_TGLISTIT")]
        public static bool GroupList_Editable(INode self)
        {
            return self.NotOptionBoardTrunkingInDigitalChannel();
        }

        [HostNodeAttribute("Editable", "CP_ARSPLUS")]
        public static bool ARS_Editable(INode self)
        {
            return self.NotOptionBoardTrunkingInDigitalChannel();
        }

        [HostNodeAttribute("Editable", "CP_UTOSCANEN")]
        [ProductCPVersion(Product = ProductFamily.Astro)]
        public static bool AutoScan_Editable(INode self)
        {
            // Applies the same digital-only lock, limited by ProductCPVersion to the Astro family.
            return self.NotOptionBoardTrunkingInDigitalChannel();
        }

        [HostNodeAttribute("Editable", "CP_VOXSTATE")]
        public static bool VOX_Editable_Ob(INode self)
        {
            return self.NotOptionBoardTrunking();
        }

        [HostNodeAttribute("Valid", "CP_TRTEN")]
        public static bool EnhancedChannelAccess_Valid_Ob(INode self)
        {
            // Reads the field's own boolean; a false value always passes, so the setting can be
            // cleared while trunking is on.
            if ((self.IsBoolFieldEnabled("CP_OBTRUNKMODE"))
                && (self.Cast<IBoolField>().Value))
            {
                self.SendInvalidError(CPSErrorCodes.EnhancedCallConstraintValid);
                return false;
            }

            return true;
        }

        [HostNodeAttribute("Valid", "CP_EMALRMINDEN")]
        public static bool EmergencyAlarmIndication_Valid(INode self)
        {
            // Fails only when trunking is enabled, the channel is digital and this indication is
            // true. The call and GPS Valid rules below reuse the same helper with their own error
            // codes.
            if (self.OptionBoardTrunkingInDigitalChannelWithSelfTrue())
            {
                self.SendInvalidError(CPSErrorCodes.EmergencyAlarmIndicationConstraintValid);
                return false;
            }

            return true;
        }

        [HostNodeAttribute("Valid", "CP_EMCALINDEN")]
        public static bool EmergencyCallIndication_Valid(INode self)
        {
            if (self.OptionBoardTrunkingInDigitalChannelWithSelfTrue())
            {
                self.SendInvalidError(CPSErrorCodes.EmergencyCallIndicationConstraintValid);
                return false;
            }

            return true;
        }

        [HostNodeAttribute("Valid", "CP_UTOSCANEN")]
        [ProductCPVersion(Product = ProductFamily.Astro)]
        public static bool AutoScan_Valid(INode self)
        {
            if (self.OptionBoardTrunkingInDigitalChannelWithSelfTrue())
            {
                self.SendInvalidError(CPSErrorCodes.AutoScanConstraintValid);
                return false;
            }

            return true;
        }

        [HostNodeAttribute("PreCheck4SetValue", "CP_EMALRMINDEN")]
        [HostNodeAttribute("PreCheck4SetValue", "CP_EMCALINDEN")]
        public static bool EmergencyAlarmIndication_Precheck(INode self, bool value)
        {
            // Runs before a value is set and posts a volatile message instead of an invalid error.
            // The test reads the incoming value argument, not the field's current value.
            if (self.IsBoolFieldEnabled("CP_OBTRUNKMODE")
                && self.Cast<IField>().IsInDigitalChannel() && value)
            {
                // Here the rejection posts a volatile error message instead of calling
                // SendInvalidError, and both emergency indication fields share one message code.
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.EmergencyIndicationConstraintPrecheck);
                return false;
            }

            return true;
        }

        [HostNodeAttribute("Valid", "CP_VOXSTATE")]
        public static bool VOX_Valid(INode self)
        {
            // Unlike the emergency rules, VOX set to true is rejected in any channel type once
            // trunking is on.
            if ((self.IsBoolFieldEnabled("CP_OBTRUNKMODE"))
                && (self.Cast<IBoolField>().Value))
            {
                self.SendInvalidError(CPSErrorCodes.VOXConstraintValid);
                return false;
            }

            return true;
        }

        [HostNodeAttribute("Valid", "CP_SCHGPSEN")]
        public static bool EnhancedGPS_Valid(INode self)
        {
            if (self.OptionBoardTrunkingInDigitalChannelWithSelfTrue())
            {
                self.SendInvalidError(CPSErrorCodes.EnhancedGPSConstraintValid);
                return false;
            }

            return true;
        }
        [HostNodeAttribute("Valid_ItemValue", "CP_ARSPLUS")]
        public static bool ARS_Valid(INode self, string value)
        {
            // Checks the proposed list item: in a digital channel with trunking on, only the
            // DISABLED key passes, while non-digital channels accept any ARS value.
            if (self.IsBoolFieldEnabled("CP_OBTRUNKMODE"))
            {
                if(value!=CP_ARSPLUS_Lov.DISABLED.Key && self.Cast<IField>().IsInDigitalChannel())
                {
                    self.SendInvalidError(CPSErrorCodes.OptionBoardARSPlusValid);
                    return false;
                }
            }

            return true;
        }
        #endregion

        private static bool NotOptionBoardTrunking(this INode self)
        {
            // A null trunking flag counts the same as a disabled one; the rules that lock in any
            // channel type use this helper.
            return self.IsBoolFieldNullOrDisabled("CP_OBTRUNKMODE");
        }

        private static bool NotOptionBoardTrunkingInDigitalChannel(this INode self)
        {
            // Returns true when trunking is off or null, or when the field is outside a digital
            // channel, so the lock applies only when both conditions fail.
            return self.IsBoolFieldNullOrDisabled("CP_OBTRUNKMODE") || 
                   !self.Cast<IField>().IsInDigitalChannel();                 
        }

        private static bool OptionBoardTrunkingInDigitalChannelWithSelfTrue(this INode self)
        {
            // Self must be a boolean field, because its own Value is the third condition; all
            // three conditions must hold for a true result.
            var boolField = self.Cast<IBoolField>();
            return self.IsBoolFieldEnabled("CP_OBTRUNKMODE")
                    && boolField.IsInDigitalChannel() && boolField.Value;
        }
    }
}
