/*
 * Two constraint rules for roam list items, both found by the framework through their attributes.
 * An external record-level check requires a per-site entry to refer to a conventional personality
 * that has multi-site enabled. An internal editability rule ties the per-site RSSI threshold to
 * its enable flag.
 */
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.RoamItems
{
    /// <summary>
    /// External definition of constraints for node 'RoamListItems'.
    /// </summary>
    [ConstraintSettingClass("RoamListItems", ConstraintLevel._3_2_ArchitectureExternal)]
    public static class RoamItemsExternal
    {
        #region Self Constraint Definition : Field

        // The self node is 'SSP_CNVPERCOMP'.
        [HostNode("Valid_Record", "SSP_CNVPERCOMP")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        public static bool SSP_CNVPERCOMP_Valid(INode self, IRecord record)
        {
            // The zone item's ZP_PERSIT reference must point into the ConventionalPersonality set;
            // any other target fails with the no-multisite error before the personality is looked
            // up.
            if (record.GetFieldNotNull<IRefField>("ZP_PERSIT").GetRefSetNameOfRefField() != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.ERR_ZONE_NO_MULTISITE);
                return false;
            }

            // A reference that resolves to no record fails with its own error, so the three error
            // codes separate a wrong target set, a missing personality and multi-site being off.
            IRecord zPersonality = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(record);
            if (zPersonality == null)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_MULTI_SITE_WITHOUT_PERSONALITY);
                return false;
            }
            IBoolField MultiSiteEnabled = zPersonality.GetFieldNotNull<IBoolField>("CP_MLTSTPSNLTIND");

            if (MultiSiteEnabled == null || !MultiSiteEnabled.Value)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_MULTI_SITE_NOT_ENABLED);
                return false;

            }
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Internal definition of constraints for node 'RoamList'.
    /// </summary>
    [ConstraintSettingClass("RoamList", ConstraintLevel._1_0_NodeInternal)]
    public static class RoamItemsInternal
    {
        #region Constraint Definition        

        // The self node is 'SSP_RSSITHRFORROAM'.
        [HostNode("Editable", "SSP_RSSITHRFORROAM")]
        public static bool PerSiteRoamingRSSIThreshold_Editable(INode self)
        {
            IBoolField siblingBoolValue = self.GetSiblingNotNull<IBoolField>("SSP_PERSITEROAMINGRSSITHRESHOLDENABLE");
            // When the enable flag is hidden from the UI it places no limit, and the threshold
            // stays editable.
            if (!siblingBoolValue.UIVisible)
            {
                return true;
            }

            // Otherwise the threshold can be edited only while the enable flag is false.
            return !siblingBoolValue.Value;

        }

        #endregion
    }
}
