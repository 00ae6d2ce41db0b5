/*
 * Supplies per-field rules for a conventional personality, each bound to a field key by a HostNode
 * attribute and limited to product families and versions by ProductCPVersion or ReleaseVersion.
 * Most rules read the sibling CP_SFRENABLE list field. When it holds the SFR_ENHANCED key, they
 * make dependent fields read-only or reject a true or non-default value by calling
 * SendInvalidError and returning false. IsSFRModeEnable wraps that same check for reuse. The
 * COPY_BUTTON_ENABLE setters write their result straight into that bool field, and their R2.7.0
 * variants add the SFR check on top of the R2.6.0 logic. RASAlias_Enable serves as an
 * applicability rule and is also called directly on the RAS sibling node by OptionBoard_Valid.
 */
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_Internal
    {
        /// <param name="self">Multiple Store and Forward(CP_MLTSTSLTEN)</param>
        [HostNode("Valid_ItemValue", "CP_MLTSTSLTEN")]
        [ProductCPVersion(Version = "04.00", Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Impres_Family)]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_ValidItem(INode self, string item)
        {
            // The cast result is not null-checked, so the CP_SFRENABLE sibling must exist as an
            // IListField here or the next line throws.
            var enhancedChannelAccessMode = self.GetSibling("CP_SFRENABLE") as IListField;

            // Rejection needs both conditions. In enhanced mode only the NONE key passes, and in
            // any other mode every item passes.
            if(enhancedChannelAccessMode.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key) &&
                item != CP_MLTSTSLTEN_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.Customized_CPS_DEPLETED_TRUNKING_ERROR_011);
                return false;
            }

            return true;
        }

        [HostNode("Valid", "CP_TXFREQ")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "08.03")]
        public static bool TX_Frequency_MHz_Valid(INode self)
        {
            // rxField is dereferenced only inside the enhanced branch, so a missing RX sibling
            // matters only in that mode.
            var rxField = self.GetSibling("CP_RXFREQ") as IDecimalField;
            var enhancedChannelAccessMode = self.GetSibling("CP_SFRENABLE") as IListField;
            if (enhancedChannelAccessMode != null && enhancedChannelAccessMode.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                // In enhanced mode the TX value must equal the sibling RX value exactly. Any
                // difference, however small, fails.
                if ((self as IDecimalField).Value != rxField.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.Customized_CPS_Site_Frequency_And_Tx_Frequency_Values_Should_Be_Same_1);
                    return false;
                }
            }
            return true;
        }

        [HostNode("Editable", "CP_TALKAROUNDEN")]
        [HostNode("Editable", "CP_COLORCODE")]
        [HostNode("Editable", "CP_PHONESYSIT")]
        [HostNode("Editable", "CP_SLTASSGMNT")]
        [HostNode("Editable", "CP_TXFREQ")]
        [HostNode("Editable", "CP_625EDMEN")]
        [HostNode("Editable", "CP_SCHGPSEN")]
        [HostNode("Editable", "CP_MLTSTPSNLTIND")]
        [HostNode("Editable", "CP_GPSRVRTPERSIT_Zone")]
        [HostNode("Editable", "CP_GPSRVRTPERSIT")]
        [HostNode("Editable", "CP_OBTRUNKMODE")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "08.03")]
        public static bool AllowTalkaround_Editable(INode self)
        {
            // Shared by eleven fields, which all become read-only together in enhanced mode and
            // editable in every other mode. The sibling is not null-checked.
            var enhancedChannelAccessMode = self.GetSibling("CP_SFRENABLE") as IListField;
            if (enhancedChannelAccessMode.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                return false;
            }

            return true;
        }

        [HostNode("Valid", "CP_TALKAROUNDEN")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "08.03")]
        public static bool AllowTalkaround_ParParLgt_Valid(INode self)
        {
            // The null-conditional together with == true means a missing sibling and a
            // non-enhanced mode both leave the field valid.
            var enhancedChannelAccessMode = self.GetSibling<IListField>("CP_SFRENABLE");
            var allowTalkaround = true;

            if (enhancedChannelAccessMode?.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key) == true)
            {
                // Only a true value is rejected in enhanced mode. A false value passes.
                if ((self as IBoolField).Value)
                {
                    self.SendInvalidError(CPSErrorCodes.Customized_CPS_INVALID_FIELD_ERROR_007);
                    allowTalkaround = false;
                }
            }

            return allowTalkaround;
        }



        [HostNode("Editable", "CP_TRTEN")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "-14.00")]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "-11.00")]
        public static bool EnhancedChannelAccess_ParParLgt_Editable(INode self)
        {
            // This field is editable whenever the mode is anything other than SFR_ENHANCED. The
            // sibling is not null-checked.
            var enhancedChannelAccessMode = self.GetSibling<IListField>("CP_SFRENABLE");
            if (!enhancedChannelAccessMode.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                return true;
            }

            return false;
        }
        [HostNode("Editable", "CP_SFRECA")]
        [ProductCPVersion(Product = ProductFamily.Impres_Family, Version = "06.00")]
        public static bool EnhancedChannelAccess_ParRep_Editable(INode self)
        {
            var enhancedChannelAccessMode = self.GetSibling<IListField>("CP_SFRENABLE");
            // This comparison is against SFR_DISABLED, not SFR_ENHANCED. The field is editable for
            // every mode key except the disabled one.
            if (!enhancedChannelAccessMode.Value.Equals(CP_SFRENABLE_Lov.SFR_DISABLED.Key))
            {
                return true;
            }

            return false;
        }
        [HostNode("Valid", "CP_625EDMEN")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "08.03")]
        public static bool DualCapacityDirectMode_Valid(INode self)
        {
            // Same shape as the talkaround check, with an explicit null guard on the sibling. A
            // true value in enhanced mode is rejected with this field's own error code.
            var enhancedChannelAccessMode = self.GetSibling("CP_SFRENABLE") as IListField;
            if (enhancedChannelAccessMode != null && enhancedChannelAccessMode.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                if ((self as IBoolField).Value)
                {
                    self.SendInvalidError(CPSErrorCodes.Customized_CPS_Transmit_Window_Subchannel_Assignment_Should_Be_Selected_1);
                    return false;
                }
            }
            return true;
        }

        [HostNode("Valid", "CP_SCHGPSEN")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "12.05")]
        public static bool EnhancedGPS_Par_Valid(INode self)
        {
            var enhancedChannelAccessMode = self.GetSibling("CP_SFRENABLE") as IListField;
            // A missing sibling or a non-enhanced mode skips the check. Only a true value in
            // enhanced mode fails.
            if (enhancedChannelAccessMode != null && enhancedChannelAccessMode.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                if ((self as IBoolField).Value)
                {
                    self.SendInvalidError(CPSErrorCodes.Customized_CPS_Bond_Multiple_Trunking_Signaling_Mode_Should_Be_Selected_2);
                    return false;
                }
            }
            return true;
        }



        [HostNode("Valid", "CP_MLTSTPSNLTIND")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "08.03")]
        public static bool IPSiteConnect_ParParLgt_Valid(INode self)
        {
            var enhancedChannelAccessMode = self.GetSibling<IListField>("CP_SFRENABLE");
            var ipSiteConnectMode = true;

            // A null sibling yields null from the null-conditional, which is not equal to true, so
            // the field stays valid.
            if (enhancedChannelAccessMode?.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key) == true)
            {
                if ((self as IBoolField).Value)
                {
                    self.SendInvalidError(CPSErrorCodes.Customized_CPS_Transmit_Interference_Mitigation_Should_Be_Selected_2);
                    ipSiteConnectMode = false;
                }
            }

            return ipSiteConnectMode;
        }

        [HostNode("Valid", "CP_TRTEN")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "-14.00")]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "-11.00")]
        public static bool EnhancedChannelAccess_ParParLgt_Valid(INode self)
        {
            var enhancedChannelAccessMode = self.GetSibling<IListField>("CP_SFRENABLE");
            // Without a null guard the sibling must exist. A true value in enhanced mode is
            // rejected.
            if (enhancedChannelAccessMode.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                if ((self as IBoolField).Value)
                {
                    self.SendInvalidError(CPSErrorCodes.Customized_CPS_Transmit_Idle_Defaults_Should_Be_Selected_2);
                    return false;
                }
            }
            return true;
        }



        [HostNode("Valid_Record", "CP_GPSRVRTPERSIT")]
        [ProductCPVersion(Version = "11.00", Product = ProductFamily.IMPRES2)]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "12.05")]
        public static bool GPSRevert_Par_ValidRecord(INode self, IRecord refRecord)
        {
            // The whole record fails whenever enhanced mode is on, whatever the record holds.
            if (IsSFRModeEnable(self))
            {
                self.SendInvalidError(CPSErrorCodes.Customized_CPS_GPS_Revert_To_Conventional_Should_Be_Set_To_Selected_1);
                return false;
            }
            return true;
        }

        [HostNode("Valid_PrependValue", "CP_GPSRVRTPERSIT")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.SL_Family, Version = "12.05")]
        public static bool GPSRevert_Par_ValidPrepend(INode self, string itemValue)
        {
            // All three conditions must hold to fail: enhanced mode, a parent channel that is not
            // RX-only, and a value other than SELECTED. For example, an RX-only channel in
            // enhanced mode accepts any value.
            if (IsSFRModeEnable(self) && !FieldValueRelatedUtil.IsRxOnly(self.Parent) && itemValue != CP_GPSRVRTPERSIT_Lov.SELECTED.Key)
            {
                self.SendInvalidError(CPSErrorCodes.Customized_CPS_GPS_Revert_To_Conventional_Should_Be_Set_To_Selected_1);
                return false;
            }
            return true;
        }

        [HostNode("Valid", "CP_OBTRUNKMODE")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2, Version = "11.00")]
        public static bool OptionBoardTrunking_Par_Valid(INode self)
        {
            // The && short-circuits, so the IBoolField cast is read only when enhanced mode is on.
            if (IsSFRModeEnable(self) && (self as IBoolField).Value)
            {
                self.SendInvalidError(CPSErrorCodes.Customized_CPS_Bond_Option_Board_1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copy Button Enable
        /// </summary>
        private static bool COPY_BUTTON_ENABLE_Par_Editable(INode self)
        {
            // The checks run in order: channel type CBCHANNEL, then the RX-only flag, then
            // dual-capacity direct mode. The first one that holds writes false into the field and
            // returns false. If none holds, the method writes true and returns true, so the return
            // value always mirrors what was written.
            var channelType = (self.GetSibling("CP_CBCHANNEL") as IListField).Value;
            if (channelType == CP_CBCHANNEL_Lov.CBCHANNEL.Key)
            {
                (self as IBoolField).Value = false;
                return false;
            }
            else
            {
                // This reads the CP_RXONLYEN sibling directly, whereas the SL_Family setters ask
                // FieldValueRelatedUtil.IsRxOnly about the parent.
                var channelAccess = (self.GetSibling("CP_RXONLYEN") as IBoolField).Value;
                if (channelAccess)
                {
                    (self as IBoolField).Value = false;
                    return false;
                }
                else
                {
                    var dualCapacitydirectMode = (self.GetSibling("CP_625EDMEN") as IBoolField).Value;
                    if (dualCapacitydirectMode)
                    {
                        (self as IBoolField).Value = false;
                        return false;
                    }
                    else
                    {
                        (self as IBoolField).Value = true;
                        return true;
                    }
                }
            }
        }

        [HostNode("PassiveValueSetter", "COPY_BUTTON_ENABLE")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2)]
        [ReleaseVersion(Version = "R2.6.0")]
        public static void COPY_BUTTON_ENABLE_Par_Editable_R260(INode self)
        {
            // The return value is discarded, because the helper has already written the field.
            COPY_BUTTON_ENABLE_Par_Editable(self);
        }

        [HostNode("PassiveValueSetter", "COPY_BUTTON_ENABLE")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2)]
        [ReleaseVersion(Version = "R2.7.0")]
        public static void COPY_BUTTON_ENABLE_Par_Editable_R270(INode self)
        {
            // The helper runs first. Only when it has enabled the button can the SFR check turn it
            // off again. The net result is true only for a channel that is not CBCHANNEL, not
            // RX-only, not dual-capacity and not in enhanced mode.
            if (COPY_BUTTON_ENABLE_Par_Editable(self))
            {
                if (IsSFRModeEnable(self))
                {
                    (self as IBoolField).Value = false;
                }
                else
                {
                    (self as IBoolField).Value = true;
                }
            }
        }

        [HostNode("PassiveValueSetter", "COPY_BUTTON_ENABLE")]
        [ProductCPVersion(Product = ProductFamily.SL_Family)]
        [ReleaseVersion(Version = "R2.6.0")]
        public static void COPY_BUTTON_ENABLE_ParLgt_Editable_R260(INode self)
        {
            // For SL_Family R2.6.0 the button depends only on whether the parent channel is
            // RX-only.
            if (FieldValueRelatedUtil.IsRxOnly(self.Parent))
            {
                (self as IBoolField).Value = false;
            }
            else
            {
                (self as IBoolField).Value = true;
            }
        }

        [HostNode("PassiveValueSetter", "COPY_BUTTON_ENABLE")]
        [ProductCPVersion(Product = ProductFamily.SL_Family)]
        [ReleaseVersion(Version = "R2.7.0")]
        public static void COPY_BUTTON_ENABLE_ParLgt_Editable_R270(INode self)
        {
            // Either an RX-only channel or enhanced mode disables the button. RX-only is checked
            // first, so in that case IsSFRModeEnable is never called.
            if (FieldValueRelatedUtil.IsRxOnly(self.Parent))
            {
                (self as IBoolField).Value = false;
            }
            else if (IsSFRModeEnable(self))
            {
                (self as IBoolField).Value = false;
            }
            else
            {
                (self as IBoolField).Value = true;
            }
        }

        /// <summary>
        /// Shared enhanced-mode test used by the GPS revert, option-board and copy-button rules.
        /// </summary>
        public static bool IsSFRModeEnable(INode self)
        {
            // There is no null guard, so callers must sit beside a CP_SFRENABLE list field, or the
            // dereference below throws.
            var enhancedChannelAccessMode = self.GetSibling("CP_SFRENABLE") as IListField;
            // Only SFR_ENHANCED counts. SFR_DISABLED and any other key return false.
            if (enhancedChannelAccessMode.Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                return true;
            }

            return false;
        }

        [HostNode("WeakTypeTieredOut", "CP_FIXEDPRIVACYKEYDECRYPTIONENABLE")]
        [HostNode("WeakTypeTieredOut", "CP_IGNORERXCLEARVOICEANDPACKETDATAENABLE")]
        public static bool CP_FIXEDPRIVACYKEYDECRYPTIONENABLE_Visible(INode self, string channelType)
        {
            // Returns false when channelType matches any of the four listed personality keys, and
            // true for every other string.
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSSYSCONV, CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV, CP_PERSTYPE_Lov.DMR3TRUNKING }.Any(x => x.Key == channelType);
        }

        [HostNode("WeakTypeTieredOut", "CP_DIGITALBACKHAULENABLED")]
        public static bool DigitalBackhaul_Visible(INode self, string channelType)
        {
            // Returns false only for DGTLCONV6PT25 and true for any other type.
            return !new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }.Any(x => x.Key == channelType);
        }

        [HostNode("Editable", "CP_DIGITALBACKHAULENABLED")]
        public static bool DigitalBackhaul_Editable(INode self)
        {
            // Editable exactly when the sibling CP_MLTSTPSNLTIND flag is true. The cast is not
            // null-checked.
            var multipleStoreForward = self.GetSibling("CP_MLTSTPSNLTIND") as IBoolField;
            return multipleStoreForward.Value;
        }

        [HostNode("Valid", "CP_DIGITALBACKHAULENABLED")]
        public static bool DigitalBackhaul_Valid(INode self)
        {
            var multipleStoreForward = self.GetSibling<IBoolField>("CP_MLTSTPSNLTIND");
            var isValid = true;

            // Fails only for the pair true here and false on CP_MLTSTPSNLTIND. This catches a true
            // value kept after the other flag is cleared and the field becomes read-only.
            if ((self as IBoolField).Value && !multipleStoreForward.Value)
            {
                self.SendInvalidError(CPSErrorCodes.Customized_Custom_CPS_ERR_0001);
                isValid = false;
            }

            return isValid;
        }

        [HostNode("Applicable", "CP_RASDATAITEM")]
        public static bool RASAlias_Enable(INode self)
        {
            // Applicable only for the three personality types checked at the end. DGTLCONV6PT25 is
            // excluded again when both CP_OPBEN and CP_OBTRUNKMODE are true.
            var channelType = (self.GetSibling("CP_PERSTYPE") as IListField).Value;
            if (channelType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var ovcm = (self.GetSibling("CP_OPBEN") as IBoolField).Value;
                var boardTrunking = (self.GetSibling("CP_OBTRUNKMODE") as IBoolField).Value;
                // Example: DGTLCONV6PT25 with OPBEN true and OBTRUNKMODE false falls through to
                // the list check and returns true. With both true it returns false here.
                if (ovcm && boardTrunking)
                {
                    return false;
                }
            }
            // Any personality type outside these three, such as DMR3TRUNKING, is never applicable.
            return new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSSYSCONV, CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV }.Any(x => x.Key == channelType);
        }

        [HostNode("Valid", "CP_OPBEN")]
        [HostNode("Valid", "CP_OBTRUNKMODE")]
        public static bool OptionBoard_Valid(INode self)
        {
            // The rule is bound to both CP_OPBEN and CP_OBTRUNKMODE, so changing either flag
            // re-checks the RAS field.
            var RASDataItemAlias = self.GetSibling("CP_RASDATAITEM") as IRefField;
            // RASAlias_Enable is given the RAS node itself, so its GetSibling lookups resolve
            // among that node's siblings. The check fails when the alias is not applicable yet
            // still holds a non-NONE value, for example DGTLCONV6PT25 with both board flags true
            // and an alias chosen.
            if (!RASAlias_Enable(RASDataItemAlias) && RASDataItemAlias.Value != CP_RASDATAITEM_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.Customized_CPS_OVCM_Board_Trunking_1);
                return false;
            }
            return true;
        }

        [HostNode("WeakTypeTieredOut", "CP_DEFAULTCALLPRIORITYLEVEL")]
        public static bool CP_DEFAULTCALLPRIORITYLEVEL_Visible(INode self, string channelType)
        {
            // Returns false only for DMR3TRUNKING and true for any other type.
            return !new[] { CP_PERSTYPE_Lov.DMR3TRUNKING }.Any(x => x.Key == channelType);
        }


        [HostNode("Editable", "CP_625EDMEN")]
        public static bool DualCapacityDirectMode_Editable(INode self)
        {
            // Dual-capacity direct mode is editable only while digital backhaul is off. The cast
            // is not null-checked.
            var digitalBackhaul = (self.GetSibling("CP_DIGITALBACKHAULENABLED") as IBoolField).Value;
            return !digitalBackhaul;
        }

        [HostNode("WeakTypeTieredOut","CP_OVCMDECODEENABLE")]
        public static bool OVCMDecodeEnable_Visible(INode self, string channelType)
        {
            // This compares with Equals called on channelType, so a null channelType throws here,
            // unlike the == checks used by the other visibility rules.
            return !channelType.Equals(CP_PERSTYPE_Lov.DGTLCONV6PT25.Key);
        }

    }
}
