namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusDataList
{
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// Both GPS visibility rules below drive the same node as Visible and Applicable, so hiding the
    /// setting also makes it not applicable.
    /// </summary>
    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_CAPACITYPLUSDATALIST, ConstraintLevel.External)]
    public static class CapacityPlusDataListExternal
    {
        /// <summary>
        ///   Check whether the Revert Contact has GPS enable tx packet setting visible in Matrix Radio.
        ///   Driven By : RadioCentral_Pod3, RadioCentral_Pod5 and VPM_RadioCentral_Pod3
        /// </summary>
        /// <param name="self">
        /// </param>
        /// <returns>
        /// </returns>
        [HostNode(NodeProperty.Visible, CommonConsDef.NODENAME_CAPACITYPLUSDATALIST_DATAREVERT_SCHGPSWDSZ)]
        [HostNode(NodeProperty.Applicable, CommonConsDef.NODENAME_CAPACITYPLUSDATALIST_DATAREVERT_SCHGPSWDSZ)]
        [ReferSet(CommonConsDef.RECSETNAME_RADIOS)]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBOR1)]
        public static bool GPSOn_Mat_Visible(INode self)
        {
            // The two flags differ from the Paradise rule, which passes false, false; keep each
            // product family's flags as they are.
            return DeviceRelatedUtil.GetGPSCapable(self, true, false);
        }

        /// <summary>
        ///   Check whether the Revert Contact has GPS enable tx packet setting visible in Paradise Radio.
        ///   Driven By : Paradise
        /// </summary>
        /// <param name="self">
        /// </param>
        /// <returns>
        /// </returns>
        [HostNode(NodeProperty.Visible, CommonConsDef.NODENAME_CAPACITYPLUSDATALIST_DATAREVERT_SCHGPSWDSZ)]
        [HostNode(NodeProperty.Applicable, CommonConsDef.NODENAME_CAPACITYPLUSDATALIST_DATAREVERT_SCHGPSWDSZ)]
        [ReferSet(CommonConsDef.RECSETNAME_RADIOS)]
        [ReferSet(CommonConsDef.RECSETNAME_VIRTUALRADIOMODEL)]
        [ProductCPVersion(Product = ProductFamily.MOTOTRBOR2 | ProductFamily.HUBBARDPARAD | ProductFamily.PARADISE2)]
        public static bool GPSOn_Par_Visible(INode self)
        {
            bool gpsprt = false;
            var virtualRadioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // These Paradise models always show the GPS setting without asking the device's GPS
            // capability.
            if (DeviceRelatedUtil.IsParadiseNonTahitiPlus(virtualRadioModel) || DeviceRelatedUtil.IsParadisePrime(virtualRadioModel))
            {
                gpsprt = true;
            }
            else
            {
                // For every other model the setting follows the radio's GPS capability.
                gpsprt = DeviceRelatedUtil.GetGPSCapable(self, false, false);
            }

            return gpsprt;
        }
    }
}
