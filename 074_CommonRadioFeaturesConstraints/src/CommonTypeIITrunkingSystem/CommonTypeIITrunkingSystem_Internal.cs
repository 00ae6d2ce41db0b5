/*
 * Constraint callbacks for a trunking system record, where each method reads one sibling field of
 * the same record to decide whether a field applies, is valid, is editable or must be forced to a
 * value. The applicability gates check that the in-call reset type is not manual, that the feature
 * and dynamic regrouping flags are enabled, and that secure clear strapping fields are not set to
 * CLEAR. The zone and channel validators reject NONE while dynamic regrouping is enabled. The
 * affiliation type pair ties both its editable state and its forced value to the TRKS_PPSPT flag.
 */
using System;
using Pritatro.CommonCPS.Server.EntityModel;
using ASTRO.RadioFeatures.Constraints;
using ASTRO.RadioFeatures.Consts;
using Common.RadioFeatures.Consts;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.CustomException;

namespace Common.RadioFeatures.Constraints.CommonTypeIITrunkingSystem
{
    [ConstraintSettingClass("CommonTypeIITrunkingSystem", ConstraintLevel.BindingReferRecord)]
    public static class CommonTypeIITrunkingSystem_Internal
    {
        [HostNode("Applicable", "TrkSysFeaturesICUAAutoResetTimesec_A7515")]
        public static bool ConTrkInCallRstTypeIsNotManual(INode self)
        {
            // The auto-reset time applies for any reset type key other than MANUAL.
            return (self.GetSibling("TrkSysFeaturesICUAReset_A8249") as IListField).Value != CommonTrkSysFeaturesICUAReset_A8249_Lov.ID_MANUAL.Key;
        }

        [HostNode("Applicable", "TrkSysFeaturesTxBaseTimeSec_A9512")]
        public static bool ConTrkSysTypeIIAndTrkRemoteMonTraceEn(INode self)
        {
            return (self.GetSibling("TrkSysFeaturesEnable_A7968") as IBoolField).Value;
        }

        /// <summary>
        /// This and the next two checks follow one pattern: the key select applies unless its
        /// matching strapping value is CLEAR.
        /// </summary>
        [HostNode("Applicable", "TrkSysSecureMultikeyFailsoftKeySelect_A8012")]
        [ProductCPVersion(Version = "17.00.00")]
        public static bool ConFailSoftSecureClearStrappingIsNotClear(INode self)
        {
            return (self.GetSibling("TrkSysSecureMultikeyFailsoftSecureClearStrapping_43479") as IListField).Value != TrkSysSecureMultikeyFailsoftSecureClearStrapping_43479_Lov.ID_CLEAR.Key;
        }

        [HostNode("Applicable", "TrkSysSecureMultikeyPrivateCallKeySelect_A8757")]
        [ProductCPVersion(Version = "17.00.00")]
        public static bool ConPrivateCallSecureClearStrappingIsNotClear(INode self)
        {
            return (self.GetSibling("TrkSysSecureMultikeyPrivateCallSecureClearStrapping_43477") as IListField).Value != TrkSysSecureMultikeyPrivateCallSecureClearStrapping_43477_Lov.ID_CLEAR.Key;
        }

        [HostNode("Applicable", "TrkSysSecureMultikeyInterconnectKeySelect_A8298")]
        [ProductCPVersion(Version = "17.00.00")]
        public static bool ConInterconnectSecureClearStrappingIsNotClear(INode self)
        {
            return (self.GetSibling("TrkSysSecureMultikeyInterconnectSecureClearStrapping_43478") as IListField).Value != TrkSysSecureMultikeyInterconnectSecureClearStrapping_43478_Lov.ID_CLEAR.Key;
        }

        /// <summary>
        /// Zone, channel and the two dynamic key selects depend on the dynamic regrouping flag. The
        /// two key selects are also hosted by ConDynamicSecureClearStrappingIsNotClear below.
        /// </summary>
        [HostNode("Applicable", "TrkSysFeaturesZone_A9717")]
        [HostNode("Applicable", "TrkSysFeaturesChannel_A7647")]
        [HostNode("Applicable", "TrkSysSecureMultikeyDynamicAGKeySelect_A7914")]
        [HostNode("Applicable", "TrkSysSecureMultikeyDynamicTalkgroupKeySelect_A7918")]
        public static bool ConTrkSysDynRegrIsEnabled(INode self)
        {
            return (self.GetSibling("TrkSysFeaturesDynamicRegroupingEnable_A7969") as IBoolField).Value;
        }

        [HostNode("Applicable", "TrkSysSecureMultikeyDynamicTalkgroupKeySelect_A7918")]
        [HostNode("Applicable", "TrkSysSecureMultikeyDynamicAGKeySelect_A7914")]
        [ProductCPVersion(Version = "17.00.00")]
        public static bool ConDynamicSecureClearStrappingIsNotClear(INode self)
        {
            return (self.GetSibling("TrkSysSecureMultikeyDynamicSecureClearStrapping_43489") as IListField).Value != TrkSysSecureMultikeyDynamicSecureClearStrapping_43489_Lov.ID_CLEAR.Key;
        }

        [HostNode("Valid_PrependValue", "TrkSysFeaturesZone_A9717")]
        public static bool ConTrkSysDynRegroupZoneIsValid(INode self, string value)
        {
            // Tests the value passed in rather than the stored one. Choosing NONE while regrouping
            // is enabled is rejected with DYNAMIC_REGROUPING_ZONE_CANNOTBE_NONE, and with
            // regrouping disabled NONE is accepted.
            if ((self.GetSibling("TrkSysFeaturesDynamicRegroupingEnable_A7969") as IBoolField).Value && value == TrkSysFeaturesZone_A9717_Lov.ID_NONE_1.Key)
            {
                self.SendInvalidError(CPSErrorCodes.DYNAMIC_REGROUPING_ZONE_CANNOTBE_NONE);
                return false;
            }

            return true;
        }

        [HostNode("Valid_PrependValue", "TrkSysFeaturesChannel_A7647")]
        public static bool ConTrkSysDynRegroupChannelIsValid(INode self, string value)
        {
            // Same rule as the zone check, using the channel list's NONE_1 key and its own error
            // code.
            if ((self.GetSibling("TrkSysFeaturesDynamicRegroupingEnable_A7969") as IBoolField).Value && value == TrkSysFeaturesChannel_A7647_Lov.ID_NONE_1.Key)
            {
                self.SendInvalidError(CPSErrorCodes.DYNAMIC_REGROUPING_CHANNEL_CANNOTBE_NONE);
                return false;
            }

            return true;
        }

        [HostNode("Editable", "TRKS_AFFTYPE")]
        public static bool AffiliationType_Editable(INode self)
        {
            return (self.GetSibling("TRKS_PPSPT") as IBoolField).Value;
        }

        [HostNode("PassiveValueSetter", "TRKS_AFFTYPE")]
        public static void AffiliationType_ValueSetter(INode self)
        {
            // Reuses the editable test so the forced value stays in step with it. When TRKS_PPSPT
            // is false the field is locked and set to AUTO; when it is true the current value is
            // left alone.
            if (!AffiliationType_Editable(self))
            {
                (self as IListField).Value = CommonTRKS_AFFTYPE_Lov.AUTO.Key;
            }
        }
    }
}
