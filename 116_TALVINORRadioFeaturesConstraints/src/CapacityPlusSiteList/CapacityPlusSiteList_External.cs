/*
 * Sets editing and visibility rules in the Capacity Plus site list for
 * LCPSTLST_GPSONREVERTCHANNELONLY and for the RSSI threshold, per product family and version as
 * given by ProductCPVersion. The external class reads the top-level GENERAL_SETTINGS_REF and
 * RADIOS_REF sets. The internal class looks only at a sibling flag of the same record.
 */
using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using PLATFORM = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusSiteList
{
    #region CapacityPlusSiteList Set
    [ConstraintSettingClass(CapacityPlusSiteList.CONSTRL_CAPPLUSSITELIST, ConstraintLevel.ReferenceField)]
    public static class CapacityPlusSiteList_External
    {
        [HostNode(CapacityPlusSiteList.EDITABLE, LCPSTLST_GPSONREVERTCHANNELONLY.Id)]
        [ReferSet(CapacityPlusSiteList.GENERAL_SETTINGS_REF)]
        [ProductCPVersion(Product = PLATFORM.XPR7550)]
        [ProductCPVersion(Product = PLATFORM.XPR7550_PARADISE, Version = VersionConstants.DI2000_FIRSTVERSION)]
        public static bool LCPSTLST_GPSONREVERTCHANNELONLY_Editable(INode self)
        {
            // Uses the first general settings record, so that set must not be empty. The field
            // stays locked while its GPS_GPSEN flag is false and becomes editable when it is true.
            if (!(((self.GetRecSetOfTopLevel(CapacityPlusSiteList.GENERAL_SETTINGS_REF)[0]).GetField(GPS_GPSEN.Id) as IBoolField).Value))
            {
                return false;
            }
            return true;
        }        

        [HostNode(CapacityPlusSiteList.VISIBLE, LCPSTLST_GPSONREVERTCHANNELONLY.Id)]
        [HostNode(CapacityPlusSiteList.APPLICABLE, LCPSTLST_GPSONREVERTCHANNELONLY.Id)]
        [ReferSet(CapacityPlusSiteList.RADIOS_REF)]
        [ProductCPVersion(Product = PLATFORM.XPR7550_TAHITIPLUS)]
        [ProductCPVersion(Product = PLATFORM.XPR7550_PARADISE, Version = VersionConstants.DI2000_FIRSTVERSION)]                
        public static bool LCPSTLST_GPSONREVERTCHANNELONLY_Visible(INode self)
        {
            // Visibility depends only on the radio's GPS capability, with both flags passed as
            // false. The editability rule above additionally requires GPS to be enabled in general
            // settings.
            return DeviceRelatedUtil.GetGPSCapable(self, false, false);
        }
    }
    #endregion

    #region CapacityPlusSiteList Set
    [ConstraintSettingClass(CapacityPlusSiteList.CONSTRL_CAPPLUSSITELIST, ConstraintLevel.ApplicationField)]
    internal class CapacityPlusSiteList_Internal
    {
        [HostNode(CapacityPlusSiteList.EDITABLE, LCPSTLST_GDSRRITHSHD.Id)]
        [ProductCPVersion(Version = VersionConstants.DI2000_VTA7000_FIRSTVERSION, Product = PLATFORM.XPR7550)]
        [ProductCPVersion(Version = VersionConstants.DI2000_FIRSTVERSION, Product = PLATFORM.XPR7550_PARADISE)]
        public static bool RSSIThreshold_dBm_edit(INode self)
        {
            // The flag is inverted here: LCPSTLST_GDSRRITHSHD is editable only while
            // LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE is false. This is the opposite of the
            // per-site threshold in CapacityPlusSiteListItems, which is editable when that same
            // flag is true.
            return !(self.GetSibling(LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE.Id) as IBoolField).Value;
        }
    }
    #endregion
}
