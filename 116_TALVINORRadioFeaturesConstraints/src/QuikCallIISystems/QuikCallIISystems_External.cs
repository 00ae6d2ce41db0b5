/*
 * Validates the QuikCall II system alias for TETRA products. When the first VirtualRadioModel
 * record identifies a Tonga or TongaP device, the alias must pass that device's alias check, or an
 * out-of-bound error is sent and false returned. For other devices the check always passes.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.QuikCallIISystems
{
    [ConstraintSettingClass("QuikCallIISystems", ConstraintLevel.External)]
    public static class QuikCallIISystems_External
    {
        [HostNode("Valid", CommonUtil.QCIISYS_QCIISYSALIAS)]
        [ProductCPVersion(Product = ProductFamily.TETRA)]
        [ReferSet("VirtualRadioModel")]
        public static bool SystemNameValid(INode self)
        {
            // Indexing [0] requires the top-level set to hold at least one record.
            IRecord virtualRadioRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (DeviceRelatedUtil.IsTonga(virtualRadioRecord) || DeviceRelatedUtil.IsTongaP(virtualRadioRecord))
            {
                if (!DeviceRelatedUtil.IsTongaAliasValid(((self as IStrField).Value)))
                {
                    self.SendInvalidError(CPSErrorCodes.MTS_ERR_INPUT_OUT_OF_BOUND);
                    return false;
                }
            }

            return true;
        }
    }
}
