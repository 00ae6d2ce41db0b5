/*
 * Decides whether the DATAREVERT_SCHGPSWDSZ field of a CapacityPlusDataList record is visible and
 * applicable, with one rule for each product family named in ProductCPVersion. Both methods take
 * the node being evaluated and pass the GPS decision to DeviceRelatedUtil.GetGPSCapable. They
 * differ in the flags they pass, and the second family adds a device test before that call.
 */
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using PLATFORM = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusDataList
{
    #region CapacityPlusDataList Set
    [ConstraintSettingClass(CapacityPlusDataList.CONSTRL_CAPACITYPLUSDATALIST, ConstraintLevel.ReferenceField)]
    public class CapacityPlusDataList_External
    {
        [HostNode(CapacityPlusDataList.VISIBLE, DATAREVERT_SCHGPSWDSZ.Id)]
        [HostNode(CapacityPlusDataList.APPLICABLE, DATAREVERT_SCHGPSWDSZ.Id)]
        [ReferSet(CapacityPlusDataList.RADIOS_REF)]
        [ProductCPVersion(Product = PLATFORM.APX)]
        public static bool GPSOn_Mat_Visible(INode self)
        {
            return DeviceRelatedUtil.GetGPSCapable(self, true, false);
        }
                
        [HostNode(CapacityPlusDataList.VISIBLE, DATAREVERT_SCHGPSWDSZ.Id)]
        [HostNode(CapacityPlusDataList.APPLICABLE, DATAREVERT_SCHGPSWDSZ.Id)]
        [ReferSet(CapacityPlusDataList.RADIOS_REF)]
        [ReferSet(DeviceRelatedUtil.VIRTUAL_REF)]        
        [ProductCPVersion(Product = PLATFORM.XPR7550_TAHITIPLUS)]
        public static bool GPSOn_Par_Visible(INode self)
        {
            bool result = false;
            // Reads the first record of the VIRTUAL_REF top-level set, so that set must hold at
            // least one record. When IsParadiseNonTahitiPlus holds, the field is visible without
            // any GPS check.
            if (DeviceRelatedUtil.IsParadiseNonTahitiPlus(self.GetRecSetOfTopLevel(DeviceRelatedUtil.VIRTUAL_REF)[0]))
            {
                result = true;
            }
            else
            {
                // Otherwise the GPS check decides, with both flags false, while the APX rule above
                // passes true for the first flag.
                result = DeviceRelatedUtil.GetGPSCapable(self, false, false);
            }
            return result;
        }    
    }
    #endregion
}
