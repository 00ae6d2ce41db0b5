/*
 * Applies the editing and validation rules tied to CP_DIGITALBACKHAULENABLED in a conventional
 * personality. Each method carries HostNode attributes naming a rule kind (Editable, Valid,
 * Valid_ItemValue, PassiveValueSetter) and a field key, and reads sibling fields through the INode
 * it receives. Enabling backhaul locks several fields, forbids the ALWAYS admit criterion and
 * forces CP_MYCALLADCRTR to FOLLOW_ADMIT_CRITERIA. The backhaul flag itself depends on
 * CP_MLTSTPSNLTIND: it is editable only when that field is null or enabled, and it is invalid when
 * set while that field is disabled. The methods keep no state between calls.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Internal)]
    public static class DigitalBackhaul
    {
        /// <summary>
        /// One method serves six fields at once, so enabling CP_DIGITALBACKHAULENABLED locks all
        /// six together.
        /// </summary>
        [HostNode("Editable", "CP_TRTEN")]
        [HostNode("Editable", "CP_SCHGPSEN")]
        [HostNode("Editable", "CP_GPSRVRTPERSIT")]
        [HostNode("Editable", "CP_GPSRVRTPERSIT_Zone")]
        [HostNode("Editable", "CP_VOICECALLINT")]
        [HostNode("Editable", "CP_OPONTICH")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25, Version = "14.00")]
        [ProductCPVersion(Product = ProductFamily.CAPACITY_PLUS, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.CAPACITY_MAX)]
        public static bool EnhancedChannelAccess_EnhancedGPS_GPSRevert_AllowInterruption_TXInterruptibleFrequencies_Editable(INode self)
        {
            return self.IsBoolFieldNullOrDisabled("CP_DIGITALBACKHAULENABLED");
        }

        [HostNode("Editable", "CP_SFRENABLE")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25, Version = "14.00")]
        [ProductCPVersion(Product = ProductFamily.CAPACITY_PLUS, Version = "11.00")]
        [ProductCPVersion(Product = ProductFamily.CAPACITY_MAX)]
        public static bool CP_SFRENABLE_Editable(INode self)
        {
            return self.IsBoolFieldNullOrDisabled("CP_DIGITALBACKHAULENABLED");
        }

        /// <summary>
        /// Unlike the two rules above, this one declares no ProductCPVersion attribute.
        /// </summary>
        [HostNode("Editable", "CP_625EDMEN")]
        public static bool DualCapacityDirectMode_Editable(INode self)
        {
            return self.IsBoolFieldNullOrDisabled("CP_DIGITALBACKHAULENABLED");
        }

        [HostNode("Editable", "CP_DIGITALBACKHAULENABLED")]
        public static bool DigitalBackhaul_Editable(INode self)
        {
            return self.IsBoolFieldNullOrEnabled("CP_MLTSTPSNLTIND");
        }

        [HostNode("Valid", "CP_DIGITALBACKHAULENABLED")]
        public static bool DigitalBackhaul_Valid(INode self)
        {
            // Holds true when CP_MLTSTPSNLTIND is disabled. The check fails only if this field's
            // own value is also true, so backhaul switched off is always valid.
            var ipSiteConnect = self.IsBoolFieldDisabled("CP_MLTSTPSNLTIND");
            var valid = true;
            if (self.Cast<IBoolField>().Value && ipSiteConnect)
            {
                self.SendInvalidError(CPSErrorCodes.DigitalBackhaulRequiresIPSiteConnect);
                valid = false;
            }

            return valid;
        }

        [HostNode("Editable", "CP_INTRPTMSGDLY")]
        public static bool MessagingDelay_ms_Editable(INode self)
        {
            var enabled = true;
            // Outside a digital channel the field stays editable whatever the two flags hold.
            if (self.Cast<IField>().IsInDigitalChannel())
            {
                var ipSiteConnectDisabled = self.IsBoolFieldDisabled("CP_MLTSTPSNLTIND");
                var digitalBackhaulEnabled = self.IsBoolFieldEnabled("CP_DIGITALBACKHAULENABLED");
                // Either flag locks the field. For example, CP_MLTSTPSNLTIND enabled with backhaul
                // off leaves it editable, but then enabling backhaul locks it.
                if (ipSiteConnectDisabled || digitalBackhaulEnabled)
                {
                    enabled = false;
                }
                else
                {
                    enabled = true;
                }
            }

            return enabled;
        }

        [HostNode("Valid_ItemValue", "CP_TXINHXPLEN")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25 | ProductFamily.CAPACITY_PLUS | ProductFamily.CAPACITY_MAX)]
        public static bool AdmitCriteria_Par_ValidItem(INode self, string value)
        {
            // These five values are accepted only inside a five-tone channel; in any other
            // channel, choosing one raises AdmitCriteriaInvalidValue.
            if (!self.Cast<IField>().IsIn5ToneChannel() &&
                (value == CP_TXINHXPLEN_Lov.PASTTPLDPLLOCKOUT.Key ||
                 value == CP_TXINHXPLEN_Lov.CARRIERGONETIMEREXPIRED.Key ||
                 value == CP_TXINHXPLEN_Lov.TPLDPLNOTDETECTED.Key ||
                 value == CP_TXINHXPLEN_Lov.NOTPLDPLORPASTTPLDPL.Key ||
                 value == CP_TXINHXPLEN_Lov.CHNLFREEORNOTPLDPLBUTPASTTPLDPL.Key))
            {
                self.SendInvalidError(CPSErrorCodes.AdmitCriteriaInvalidValue);
                return false;
            }

            // This check runs after the five-tone rule: with backhaul enabled, ALWAYS is rejected
            // in every channel type.
            if (self.IsBoolFieldEnabled("CP_DIGITALBACKHAULENABLED") && value == CP_TXINHXPLEN_Lov.ALWAYS.Key)
            {
                self.SendInvalidError(CPSErrorCodes.AdmitCriteriaInvalidValue);
                return false;
            }

            return true;
        }

        [HostNode("Editable", "CP_MYCALLADCRTR")]
        [ProductCPVersion(Version = "14.00", Product = ProductFamily.ASTRO25)]
        [ProductCPVersion(Version = "11.00", Product = ProductFamily.CAPACITY_PLUS)]
        [ProductCPVersion(Product = ProductFamily.CAPACITY_MAX)]
        public static bool InCallCriteria_Editable(INode self)
        {
            // The field needs both an RxTx node, per HandlerExtension.IsRxTx, and backhaul null or
            // disabled.
            var digitalbackhaulDisabled = self.IsBoolFieldNullOrDisabled("CP_DIGITALBACKHAULENABLED");
            return HandlerExtension.IsRxTx(self) && digitalbackhaulDisabled;
        }

        [HostNode("PassiveValueSetter", "CP_MYCALLADCRTR", Enforced = false)]
        [ProductCPVersion(Version = "14.00", Product = ProductFamily.ASTRO25)]
        [ProductCPVersion(Version = "11.00", Product = ProductFamily.CAPACITY_PLUS)]
        [ProductCPVersion(Product = ProductFamily.CAPACITY_MAX)]
        public static void InCallCriteria_ValueSetter(INode self)
        {
            // Pairs with InCallCriteria_Editable: while backhaul locks the field, its value is
            // pinned to FOLLOW_ADMIT_CRITERIA. With backhaul off, the current value is left alone.
            if (self.IsBoolFieldEnabled("CP_DIGITALBACKHAULENABLED"))
            {
                self.Cast<IListField>().Value = CP_MYCALLADCRTR_Lov.FOLLOW_ADMIT_CRITERIA.Key;
            }
        }
    }
}
