/*
 * Decides, from the values of sibling fields, whether fields of a conventional personality are
 * editable, valid, tiered out or auto-set. Each static method is tied to one or more field keys by
 * a HostNode attribute that names the rule kind, and some are limited to a product family and
 * version by ProductCPVersion. Each method reads the current values of neighbouring fields through
 * GetSibling, or reads the parent node through FieldValueRelatedUtil. Valid rules report a numeric
 * error code on the node with SendInvalidError before they return false. No state is kept between
 * calls, so every answer reflects the sibling values at the time of the call.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_Internal
    {
        #region Conventional Slot Settings

        /// <summary>
        /// The slot 1 window size is editable only while the sibling CP_S1SCHGPSSLTEN is true. The
        /// sibling must exist as a bool field, because the result of the as-cast is read directly.
        /// </summary>
        [HostNode("Editable", "CP_S1SCHGPSWDSZ")]
        public static bool Slot1WindowsSize_Editable(INode self)
        {
            var CP_S1SCHGPSSLTEN = self.GetSibling("CP_S1SCHGPSSLTEN") as IBoolField;
            return CP_S1SCHGPSSLTEN.Value;
        }

        /// <summary>
        /// This mirrors the slot 1 rule, with CP_S2SCHGPSSLTEN gating the slot 2 window size.
        /// </summary>
        [HostNode("Editable", "CP_S2SCHGPSWDSZ")]
        public static bool Slot2WindowsSize_Editable(INode self)
        {
            var CP_S2SCHGPSSLTEN = self.GetSibling("CP_S2SCHGPSSLTEN") as IBoolField;
            return CP_S2SCHGPSSLTEN.Value;
        }

        #endregion
        #region Conventional PMR Settings

        /// <summary>
        /// Field need editable when Time Sensitive Position Report Enable
        /// </summary>
        [HostNode("Editable", "CP_SCHGPSWDSZ")]
        [ProductCPVersion(Product = ProductFamily.VHF_UHF_DIGITAL,
                            Version = "06.00")]
        public static bool WindowsSize_Par_V0600_Editable(INode self)
        {
            // Editable only when CP_SCHGPSEN is on and CP_625EDMEN is off. For example, with both
            // on the method returns false, and with both off it also returns false.
            bool ret = false;

            var CP_SCHGPSEN = self.GetSibling("CP_SCHGPSEN") as IBoolField;
            var CP_625EDMEN = self.GetSibling("CP_625EDMEN") as IBoolField;
            if (CP_SCHGPSEN.Value && (!CP_625EDMEN.Value))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Field need editable or valid when it's type is not 6.25 or ED feature &lt;&gt; on
        /// </summary>
        [HostNode("Editable", "CP_TRTEN")]
        [HostNode("Editable", "CP_TALKAROUNDEN")]
        [ProductCPVersion(Product = ProductFamily.XPR_CONVENTIONAL)]
        public static bool EnhancedChannelAccess_Par_Editable(INode self)
        {
            // The fields stay editable by default. Only the pair of personality type DGTLCONV6PT25
            // and CP_625EDMEN on locks them, so 6.25 enabled on any other type still returns true.
            bool ret = true;

            var CP_PERSTYPE = self.GetSibling("CP_PERSTYPE") as IListField;
            var CP_625EDMEN = self.GetSibling("CP_625EDMEN") as IBoolField;
            if (CP_PERSTYPE.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && CP_625EDMEN.Value)
            {
                ret = false;
            }
            return ret;
        }

        #endregion

        #region Conventional Personality Basic Information

        [HostNode("Editable", "CP_TRTEN")]
        [HostNode("Editable", "CP_SCHGPSEN")]
        [HostNode("Editable", "CP_GPSRVRTPERSIT")]
        [HostNode("Editable", "CP_GPSRVRTPERSIT_Zone")]
        [HostNode("Editable", "CP_VOICECALLINT")]
        [HostNode("Editable", "CP_OPONTICH")]
        [ProductCPVersion(Product = ProductFamily.VHF_UHF_DIGITAL, Version = "14.00")]
        [ProductCPVersion(Product = ProductFamily.UHF_SRGPS, Version = "11.00")]
        public static bool EnhancedChannelAccess_EnhancedGPS_GPSRevert_AllowInterruption_TXInterruptibleFrequencies_Editable(INode self)
        {
            var CP_DIGITALBACKHAULENABLED = self.GetSibling("CP_DIGITALBACKHAULENABLED") as IBoolField;
            return !CP_DIGITALBACKHAULENABLED.Value;
        }

        /// <summary>
        /// DigitalBackhaulEnabled has control with this field.
        /// </summary>
        [HostNode("Editable", "CP_SFRENABLE")]
        [ProductCPVersion(Product = ProductFamily.VHF_UHF_DIGITAL, Version = "14.00")]
        [ProductCPVersion(Product = ProductFamily.UHF_SRGPS, Version = "11.00")]
        public static bool CP_SFRENABLE_Editable(INode self)
        {
            // This is the same backhaul gate as the six-field rule above, applied to CP_SFRENABLE
            // under the same product versions.
            var CP_DIGITALBACKHAULENABLED = self.GetSibling("CP_DIGITALBACKHAULENABLED") as IBoolField;
            return !CP_DIGITALBACKHAULENABLED.Value;
        }

        /// <summary>
        /// Only when ED/6.25 feature &lt;&gt; On
        /// </summary>
        [HostNode("Valid", "CP_TALKAROUNDEN")]
        [ProductCPVersion(Product = ProductFamily.XPR_CONVENTIONAL)]
        public static bool AllowTalkaround_Par_valid(INode self)
        {
            // The field under test is the talkaround flag itself, so a value of false always
            // passes. Only true, combined with the 6.25 type and CP_625EDMEN on, is rejected.
            var field = self as IBoolField;
            bool ret = true;

            var CP_PERSTYPE = self.GetSibling("CP_PERSTYPE") as IListField;
            var CP_625EDMEN = self.GetSibling("CP_625EDMEN") as IBoolField;
            if (CP_PERSTYPE.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && CP_625EDMEN.Value && field.Value)
            {
                // The error is reported on this node before false is returned, so the caller gets
                // both the code and the result.
                self.SendInvalidError((CPSErrorCodes)202001404);
                ret = false;
            }
            return ret;
        }

        [HostNode("Editable", "CP_TRTEN")]
        public static bool EnhancedChannelAccess_Editable(INode self)
        {
            // The method returns early, so `enable` is only reached when none of the blocking
            // conditions hold.
            bool enable = true;

            var CP_SCHGPSEN = self.GetSibling("CP_SCHGPSEN") as IBoolField;
            var isRxOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            var CP_TXINHXPLEN = self.GetSibling("CP_TXINHXPLEN") as IListField;
            var CP_OBTRUNKMODE = self.GetSibling("CP_OBTRUNKMODE") as IListField;

            // Any one of three conditions locks the field: the parent personality is receive-only,
            // TX inhibit is set to ALWAYS, or enhanced GPS is on.
            if (isRxOnly
                || (CP_TXINHXPLEN.Value == CP_TXINHXPLEN_Lov.ALWAYS.Key)
                 || CP_SCHGPSEN.Value)
            {
                return false;
            }
            return enable;
        }

        [HostNode("Valid", "CP_TRTEN")]
        public static bool EnhancedChannelAccess_Valid(INode self)
        {
            var CP_SCHGPSEN = self.GetSibling("CP_SCHGPSEN") as IBoolField;

            // CP_TRTEN and CP_SCHGPSEN both true is invalid. This pairs with the editable rule,
            // which locks CP_TRTEN once GPS is on, but a value of true already saved is still
            // flagged here.
            if (CP_SCHGPSEN.Value && (self as IBoolField).Value)
            {
                self.SendInvalidError((CPSErrorCodes)202003703);
                return false;
            }
            return true;
        }

        [HostNode("WeakTypeTieredOut", "CP_TRTEN")]
        [HostNode("WeakTypeTieredOut", "CP_SYSTEMCONTROLLERMODE")]
        public static bool EnhancedChannelAccess_Visible(INode self, string channelType)
        {
            // Returns false only when channelType equals the DGTLCONV6PT25 key. Any other string,
            // including null, returns true.
            return !(new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }.Any(x => x.Key == channelType));
        }

        [HostNode("Valid", "CP_SYSTEMCONTROLLERMODE")]
        public static bool SystemControllerMode_valid(INode self)
        {
            var field = self as IBoolField;
            var CP_MLTSTSLTEN = self.GetSibling("CP_MLTSTSLTEN") as IListField;
            // When CP_MLTSTSLTEN is anything but NONE, this field must keep its DefaultOriginal
            // value. Any changed value is reported as invalid.
            if (CP_MLTSTSLTEN.Value != CP_MLTSTSLTEN_Lov.NONE.Key && field.Value!= field.DefaultOriginal)
            {
                self.SendInvalidError((CPSErrorCodes)202002501);
                return false;
            }
            return true;
        }
        [HostNode("Editable", "CP_SYSTEMCONTROLLERMODE")]
        public static bool SystemControllerMode_Editable(INode self)
        {
            bool enable = false;
            var CP_MLTSTSLTEN = self.GetSibling("CP_MLTSTSLTEN") as IListField;
            // Editable only when CP_MLTSTSLTEN is NONE, which matches the condition under which
            // the valid rule above allows non-default values.
            if (CP_MLTSTSLTEN.Value == CP_MLTSTSLTEN_Lov.NONE.Key)
            {
                enable = true;
            }
            return enable;
        }

        [HostNode("WeakTypeTieredOut", "CP_LCPRPTDRWACEN")]
        public static bool WideArea_Visible(INode self, string channelType)
        {
            // Returns false only for the LINKEDCAPPLUSDATACONV channel type.
            return !(new[] { CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV }.Any(x => x.Key == channelType));
        }

        [HostNode("WeakTypeTieredOut", "CP_SCHGPSEN")]
        public static bool EnhancedGPS_Visible(INode self, string channelType)
        {
            // Returns false for two channel types, DGTLCONV6PT25 and CAPPLUSDATACONV, and true for
            // every other type.
            return !(new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSDATACONV }.Any(x => x.Key == channelType));
        }

        [HostNode("Editable", "CP_SCHGPSEN")]
        [ProductCPVersion(Product = ProductFamily.XPR_CONVENTIONAL)]
        public static bool EnhancedGPS_Par_Editable(INode self)
        {
            // Uses the same 6.25 lock as the enhanced-channel-access rule, applied to CP_SCHGPSEN
            // for XPR_CONVENTIONAL.
            bool ret = true;

            var CP_PERSTYPE = self.GetSibling("CP_PERSTYPE") as IListField;
            var CP_625EDMEN = self.GetSibling("CP_625EDMEN") as IBoolField;
            if (CP_PERSTYPE.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && CP_625EDMEN.Value)
            {
                ret = false;
            }
            return ret;
        }

        [HostNode("WeakTypeTieredOut", "CP_LCPALATRM")]
        [HostNode("WeakTypeTieredOut", "CP_LCPSTLSTIT")]
        public static bool AutoRoam_Visible(INode self, string channelType)
        {
            // The auto-roam flag and the site list share this rule: both return false only for
            // LINKEDCAPPLUSSYSCONV.
            return !(new[] { CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV }.Any(x => x.Key == channelType));
        }


        [HostNode("Valid_PrependValue", "CP_LCPSTLSTIT")]
        public static bool SiteList_validPrepend(INode self, string item)
        {
            // NONE is rejected as a site-list prepend item only when the field applies to a
            // LINKEDCAPPLUSSYSCONV channel. For any other channel type, NONE is accepted.
            if (FieldValueRelatedUtil.ChannelField_Applicable(self,
                new[] { CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV })
                && item == CP_LCPSTLSTIT_Lov.NONE.Key)
            {
                self.SendInvalidError((CPSErrorCodes)202016001);
                return false;
            }
            return true;
        }

        [HostNode("WeakTypeTieredOut", "CP_RASDATAITEM")]
        [HostNode("WeakTypeTieredOut", "CP_ARSPLUS")]
        public static bool RASAlias_Visible(INode self, string channelType)
        {
            // Returns false for any of three types: DGTLCONV6PT25 and both CAPPLUS system
            // variants.
            return !(new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25,
                            CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                            CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV }.Any(x => x.Key == channelType));
        }

        [HostNode("WeakTypeTieredOut", "CP_CSBKDATAENABLE")]
        public static bool CSBKData_Visible(INode self, string channelType)
        {
            // This uses the same list as the RAS rule plus DMR3TRUNKING, so there are four types
            // for which it returns false.
            return !(new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25,
                                CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                                CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                                CP_PERSTYPE_Lov.DMR3TRUNKING }.Any(x => x.Key == channelType));
        }

        [HostNode("WeakTypeTieredOut", "CP_SELECT5CHAN")]
        public static bool IsSelect5Channel_Visible(INode self, string channelType)
        {
            // Returns false for ANLGCONV and SELECT5.
            return !(new[] { CP_PERSTYPE_Lov.ANLGCONV, CP_PERSTYPE_Lov.SELECT5 }.Any(x => x.Key == channelType));
        }

        [HostNode("Valid_ItemValue", "CP_ARSPLUS")]
        public static bool ARS_ValidItemValue(INode self, string value)
        {
            // There are two independent checks on the ARS_SYS_SITE_CHANGE value. On
            // LINKEDCAPPLUSSYSCONV it needs CP_LCPALATRM on, and on CAPPLUSSYSCONV it is always
            // rejected. For example, a linked channel with auto-roam on accepts it, while a
            // CAPPLUSSYSCONV channel never does.
            var CP_PERSTYPE = self.GetSibling("CP_PERSTYPE") as IListField;
            if (CP_PERSTYPE.Value == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key)
            {
                var CP_LCPALATRM = self.GetSibling("CP_LCPALATRM") as IBoolField;
                if (value == CP_ARSPLUS_Lov.ARS_SYS_SITE_CHANGE.Key && !CP_LCPALATRM.Value)
                {
                    self.SendInvalidError((CPSErrorCodes)202001001);
                    return false;
                }
            }
            if (value == CP_ARSPLUS_Lov.ARS_SYS_SITE_CHANGE.Key && CP_PERSTYPE.Value == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key)
            {
                self.SendInvalidError((CPSErrorCodes)202001004);
                return false;
            }
            return true;
        }

        [HostNode("PassiveValueSetter", "CP_SELECT5CHAN")]
        public static void IsSelect5Channel_ValueSetter(INode self)
        {
            // The flag is overwritten on every call so that it follows the channel type. It is
            // true only for SELECT5 and false otherwise, whatever value was stored before.
            var field = self as IBoolField;
            var channeltype = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (channeltype == CP_PERSTYPE_Lov.SELECT5.Key)
            {
                field.Value = true;
            }
            else
            {
                field.Value = false;
            }
        }
        #endregion

        #region Conventional Transmit
        [HostNode("Editable", "CP_CTOTTYPE")]
        public static bool TOTType_Editable(INode self)
        {
            // Editable only when the parent is not receive-only and CP_TOT is not the Infinite
            // value. With an infinite timeout, the timeout type cannot be edited.
            bool enable = false;

            var isRxOnly = FieldValueRelatedUtil.IsRxOnly(self.Parent);
            var CP_TOT = self.GetSibling("CP_TOT") as IIntegerField;

            if (!isRxOnly)
            {
                if (CP_TOT.Value != CP_TOT_CustomRangeLov.Infinite.Value)
                {
                    enable = true;
                }
            }
            return enable;
        }

        [HostNode("Editable", "CP_PTTKEYUPMODE")]
        public static bool PTTKeyupMode_Editable(INode self)
        {
            // Editable exactly when the parent personality is not receive-only.
            bool enable = false;

            if (!FieldValueRelatedUtil.IsRxOnly(self.Parent))
            {
                enable = true;
            }
            return enable;
        }

        #endregion

        #region Conventional Permitted Talkgroup tab

        [HostNode("Editable", "CP_AUTORESETDEAUTHOR")]
        public static bool AutoResetDeauthorization_Editable(INode self)
        {
            // Auto-reset of deauthorization is locked only when CP_AUTHORISATION is STR_DISABLED.
            // Every other authorisation value leaves it editable.
            bool enable = true;
            var CP_AUTHORISATION = self.GetSibling("CP_AUTHORISATION") as IListField;
            if (CP_AUTHORISATION.Value == CP_AUTHORISATION_Lov.STR_DISABLED.Key)
            {
                enable = false;
            }
            return enable;
        }

        /// <summary>
        /// weakTypeVisible
        /// </summary>
        /// <param name="self"></param>
        /// <param name="channelType"></param>
        /// <returns></returns>
        [HostNode("WeakTypeTieredOut", "CP_AUTORESETDEAUTHOR")]
        [HostNode("WeakTypeTieredOut", "CP_SQUELCHMODE")]
        [HostNode("WeakTypeTieredOut", "CP_PTTKEYUPTELITEM")]
        [HostNode("WeakTypeTieredOut", "CP_REPEATERACCESSANDRADIOIDTEL")]
        [HostNode("WeakTypeTieredOut", "CP_RADIOIDTEL")]
        [HostNode("WeakTypeTieredOut", "CP_PTTDEKEYTEL")]
        [HostNode("WeakTypeTieredOut", "CP_AUTHORISATION")]
        [HostNode("WeakTypeTieredOut", "CP_SIDETONE")]
        [HostNode("WeakTypeTieredOut", "CP_PTTKEYUPMODE")]
        [HostNode("WeakTypeTieredOut", "CP_CTOTTYPE")]
        [HostNode("WeakTypeTieredOut", "CP_SEL5DECODEREN")]
        public static bool AutoResetDeauthorization_Visible(INode self, string channelType)
        {
            // This one rule is bound to eleven field keys and returns false only for the SELECT5
            // channel type.
            return !(new[] { CP_PERSTYPE_Lov.SELECT5 }.Any(x => x.Key == channelType));
        }

        #endregion
    }
}
