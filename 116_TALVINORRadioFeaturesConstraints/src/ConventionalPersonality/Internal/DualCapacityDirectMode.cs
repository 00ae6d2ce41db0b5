/*
 * Applies the rules tied to CP_625EDMEN across a conventional personality's fields. When that flag
 * is enabled, often only in a digital channel, the methods lock fields and narrow ranges (CP_TOT
 * to 15–60, CP_COLORCODE max 14). They also require the transmit frequency and reference frequency
 * to equal their receive siblings, and drop RoamList from the scan/roam reference list. Five
 * Editable rules share the private NotDigitalDualCapacityDirectModeEnabled helper. The
 * CP_DUALSLOTDATAOPERATION validator reuses its own Editable rule. The COPY_BUTTON_ENABLE setters
 * rely on a private check that both writes and returns the button flag.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Internal)]
    public static class DualCapacityDirectMode
    {
        /// <summary>
        /// This is the opposite gate from IPSiteConnect_Editable below: CP_625EDMPRFLD needs
        /// CP_625EDMEN enabled, while CP_MLTSTPSNLTIND needs it null or disabled.
        /// </summary>
        [HostNode("Editable", "CP_625EDMPRFLD")]
        public static bool TimingLeaderPreference_Editable(INode self)
        {
            return self.IsBoolFieldEnabled("CP_625EDMEN");
        }

        [HostNode("Editable", "CP_MLTSTPSNLTIND")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        public static bool IPSiteConnect_Editable(INode self)
        {
            return self.IsBoolFieldNullOrDisabled("CP_625EDMEN");
        }

        [HostNode("Valid", "CP_MLTSTPSNLTIND")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        public static bool IPSiteConnect_valid(INode self)
        {
            var ipSiteConnect = self.Cast<IBoolField>();
            var valid = true;
            // The value is compared against DefaultOriginal, not a fixed true or false. With
            // CP_625EDMEN enabled, the field is valid only while it still holds its original
            // default.
            if (self.IsBoolFieldEnabled("CP_625EDMEN") && ipSiteConnect.Value != ipSiteConnect.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.IPSiteConnectNotAllowedInDualCapacityDirectMode);
                valid = false;
            }

            return valid;
        }

        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        [HostNode("Valid_ItemValue", "CP_TXREFFREQ")]
        public static bool RefFrequency_MHz_CP_TXREFFREQ_Par_Valid(INode self, string value)
        {
            // Outside a digital channel no match is required.
            if (self.Cast<IField>().IsInDigitalChannel())
            {
                var isDualCapacityDirectModeEnabled = self.IsBoolFieldEnabled("CP_625EDMEN");
                var rsxRefFrequency = self.GetSiblingNotNull<IListField>("CP_RXREFFREQ");
                // The list keys are compared directly: with the mode on, any TX reference key
                // other than CP_RXREFFREQ's current key fails.
                if (isDualCapacityDirectModeEnabled && value != rsxRefFrequency.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.TxRefFrequencyMustMatchRxInDualCapacityDirectMode);
                    return false;
                }
            }

            return true;
        }

        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        [HostNode("Valid", "CP_TXFREQ")]
        public static bool Frequency_MHz_Par_Valid(INode self)
        {
            if (self.Cast<IField>().IsInDigitalChannel())
            {
                var isDualCapacityDirectModeEnabled = self.IsBoolFieldEnabled("CP_625EDMEN");
                var rxFrequency = self.GetSiblingNotNull<IDecimalField>("CP_RXFREQ");
                var txFrequency = self.Cast<IDecimalField>();
                // This is exact decimal equality. For example, a TX of 451.0250 against an RX of
                // 451.0250 passes, but against 456.0250 it fails.
                if (isDualCapacityDirectModeEnabled && txFrequency.Value != rxFrequency.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.TxFrequencyMustMatchRxInDualCapacityDirectMode);
                    return false;
                }
            }

            return true;
        }

        [HostNode("Editable", "CP_INTRPTMSGDLY")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        public static bool MessagingDelay_ms_par_Editable(INode self)
        {
            var enabled = true;
            if (self.Cast<IField>().IsInDigitalChannel())
            {
                // In a digital channel, editability follows the mode flag alone; DigitalBackhaul
                // holds a second Editable rule for the same CP_INTRPTMSGDLY key.
                enabled = self.IsBoolFieldNullOrDisabled("CP_625EDMEN");
            }

            return enabled;
        }

        [HostNode("Editable", "CP_PHONESYSIT")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_MAX)]
        public static bool PhoneSystem_Editable(INode self)
        {
            return NotDigitalDualCapacityDirectModeEnabled(self);
        }

        [HostNode("Editable", "CP_TRTEN")]
        [HostNode("Editable", "CP_TALKAROUNDEN")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        public static bool EnhancedChannelAccess_Par_Editable(INode self)
        {
            return NotDigitalDualCapacityDirectModeEnabled(self);
        }

        [HostNode("Editable", "CP_SCHGPSEN")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        public static bool EnhancedGPS_Par_Editable(INode self)
        {
            return NotDigitalDualCapacityDirectModeEnabled(self);
        }

        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        [HostNode("Editable", "CP_TXREFFREQ")]
        public static bool RefFrequency_MHz_CP_TXREFFREQ_Par_Editable(INode self)
        {
            return NotDigitalDualCapacityDirectModeEnabled(self);
        }

        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        [HostNode("Editable", "CP_TXFREQ")]
        public static bool Frequency_MHz_Par_Editable(INode self)
        {
            return NotDigitalDualCapacityDirectModeEnabled(self);
        }

        /// <summary>
        /// Returns true in any non-digital channel. In a digital channel it returns true only while
        /// CP_625EDMEN is null or disabled.
        /// </summary>
        private static bool NotDigitalDualCapacityDirectModeEnabled(this INode self)
        {
            return !self.Cast<IField>().IsInDigitalChannel() ||
                   self.IsBoolFieldNullOrDisabled("CP_625EDMEN");
        }

        [HostNode("Valid", "CP_TALKAROUNDEN")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        public static bool AllowTalkaround_Par_valid(INode self)
        {
            var talkAroundState = self.Cast<IBoolField>();
            var valid = true;
            // All three conditions must hold, so talkaround switched off stays valid even with the
            // mode on.
            if (talkAroundState.IsInDigitalChannel() &&
                self.IsBoolFieldEnabled("CP_625EDMEN") &&
                talkAroundState.Value)
            {
                self.SendInvalidError(CPSErrorCodes.TalkaroundNotAllowedInDualCapacityDirectMode);
                valid = false;
            }

            return valid;
        }

        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        [HostNode("Min", "CP_TOT")]
        public static int TOT_sec_Par_min(INode self)
        {
            var channelTime = self.Cast<IIntegerField>();
            // Either the mode flag or a CHANNEL_NXDN_CAPMAX channel raises the minimum to 15.
            // Together with the cap of 60 in TOT_sec_Par_max, the mode gives a range of 15 to 60.
            // Otherwise the field's MinOriginal applies.
            if (self.IsBoolFieldEnabled("CP_625EDMEN") ||
                channelTime.IsInChannel(ChannelTypes.CHANNEL_NXDN_CAPMAX))
            {
                return 15;
            }

            return channelTime.MinOriginal;
        }

        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        [HostNode("Max", "CP_TOT")]
        public static int TOT_sec_Par_max(INode self)
        {
            // Unlike the minimum, the maximum ignores the channel type.
            if (self.IsBoolFieldEnabled("CP_625EDMEN"))
            {
                return 60;
            }

            return self.Cast<IIntegerField>().MaxOriginal;
        }

        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        [HostNode("Max", "CP_COLORCODE")]
        public static int ColorCode_Max(INode self)
        {
            var colorCode = self.Cast<IIntegerField>();
            // Only a digital channel with the mode on drops the bound to 14; every other case
            // keeps MaxOriginal.
            if (colorCode.IsInDigitalChannel() &&
                self.IsBoolFieldEnabled("CP_625EDMEN"))
            {
                return 14;
            }

            return colorCode.MaxOriginal;
        }

        [HostNode("RefeSetTypeList", "CP_SCNROAMLISTIT")]
        public static IList<string> ReferSetTypeList_Scan_RoamList(INode self)
        {
            var refeField = self.Cast<IRefField>();
            // ToList makes a new list, so the removal below leaves AvaiRefSetTypeLstOriginal
            // unchanged.
            var list = refeField.AvaiRefSetTypeLstOriginal.ToList();
            if (refeField.IsInChannel(ChannelTypes.CHANNEL_NXDN))
            {
                // List.Remove simply returns false when RoamList is absent, so a list without it
                // passes through unchanged.
                list.Remove("RoamList");
            }

            return list;
        }

        [HostNode("RefeSetTypeList", "CP_SCNROAMLISTIT")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_MAX)]
        public static IList<string> ReferSetTypeList_Scan_RoamList_DualCapacityDirectMode(INode self)
        {
            // A second rule for CP_SCNROAMLISTIT, declared for ASTRO25 and CAPACITY_MAX. It starts
            // from the NXDN-filtered list above and also removes RoamList in a digital channel
            // with the mode on.
            var list = ReferSetTypeList_Scan_RoamList(self);
            if (self.Cast<IRefField>().IsInDigitalChannel() &&
                self.IsBoolFieldEnabled("CP_625EDMEN") &&
                list.Contains("RoamList"))
            {
                list.Remove("RoamList");
            }

            return list;
        }

        [HostNode("Editable", "CP_SCHGPSWDSZ")]
        [ProductCPVersion(Version = "06.00", Product = ProductFamily.ASTRO25)]
        [ProductCPVersion(Product = ProductFamily.CAPACITY_MAX)]
        public static bool WindowsSize_Par_V0600_Editable(INode self)
        {
            // CP_SCHGPSEN must be strictly enabled here, whereas CP_DUALSLOTDATAOPERATION_Editable
            // below also accepts it null.
            var scanEnabled = self.IsBoolFieldEnabled("CP_SCHGPSEN");
            var dualCapacityDirectModeDisabled = self.IsBoolFieldNullOrDisabled("CP_625EDMEN");
            return scanEnabled && dualCapacityDirectModeDisabled;
        }

        [HostNode("Editable", "CP_DUALSLOTDATAOPERATION")]
        public static bool CP_DUALSLOTDATAOPERATION_Editable(INode self)
        {
            var scanNullOrEnabled = self.IsBoolFieldNullOrEnabled("CP_SCHGPSEN");
            var dualCapacityDirectModeDisabled = self.IsBoolFieldNullOrDisabled("CP_625EDMEN");
            return scanNullOrEnabled && HandlerExtension.IsRxTx(self) && dualCapacityDirectModeDisabled;
        }

        [HostNode("Valid_ItemValue", "CP_DUALSLOTDATAOPERATION")]
        public static bool CP_DUALSLOTDATAOPERATION_Valid(INode self, string value)
        {
            // Reuses the Editable rule: whenever the field is locked (scan disabled, node not
            // RxTx, or mode on), any value except NONE is rejected. For example, an RxOnly node
            // with a non-NONE value fails.
            if (!CP_DUALSLOTDATAOPERATION_Editable(self) &&
                value != CP_DUALSLOTDATAOPERATION_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.DualSlotDataOperationMustBeNone);
                return false;
            }

            return true;
        }

        [HostNode("Editable", "CP_PERSITEROAMINGRSSITHRESHOLD")]
        public static bool PerSiteRoamingRSSIThreshold_Editable(INode self)
        {
            // Editable only when CP_MLTSTPSNLTIND is null or enabled and CP_625EDMEN is null or
            // disabled.
            if (self.IsBoolFieldNullOrEnabled("CP_MLTSTPSNLTIND") &&
                self.IsBoolFieldNullOrDisabled("CP_625EDMEN"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both returns and stores the COPY_BUTTON_ENABLE value. The tests run in order:
        /// CP_CBCHANNEL equal to CBCHANNEL, then an RxOnly node, then the mode enabled. The first
        /// match stores false; true is stored only when none match.
        /// </summary>
        private static bool COPY_BUTTON_ENABLE_Par_Editable(INode self)
        {
            var boolField = self.Cast<IBoolField>();
            if (self.ListFieldEquals("CP_CBCHANNEL",
                    CP_CBCHANNEL_Lov.CBCHANNEL.Key))
            {
                boolField.Value = false;
                return false;
            }

            if (HandlerExtension.IsRxOnly(self))
            {
                boolField.Value = false;
                return false;
            }

            if (self.IsBoolFieldEnabled("CP_625EDMEN"))
            {
                boolField.Value = false;
                return false;
            }

            boolField.Value = true;
            return true;
        }

        [HostNode("PassiveValueSetter", "COPY_BUTTON_ENABLE")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_MAX)]
        [ReleaseVersion(Version = "R2.6.0")]
        public static void COPY_BUTTON_ENABLE_Par_Editable_R260(INode self)
        {
            // The returned flag is discarded because the value written inside the check is already
            // the result.
            COPY_BUTTON_ENABLE_Par_Editable(self);
        }

        [HostNode("PassiveValueSetter", "COPY_BUTTON_ENABLE")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_MAX)]
        [ReleaseVersion(Version = "R2.7.0")]
        public static void COPY_BUTTON_ENABLE_Par_Editable_R270(INode self)
        {
            // Adds one condition on top of the shared check. When it passes but SfrIsEnhanced
            // holds, the true it just wrote is overwritten with false. When the check fails, its
            // written false stays.
            if (COPY_BUTTON_ENABLE_Par_Editable(self))
            {
                if (HandlerExtension.SfrIsEnhanced(self))
                {
                    self.Cast<IBoolField>().Value = false;
                    return;
                }

                self.Cast<IBoolField>().Value = true;
            }
        }
    }
}
