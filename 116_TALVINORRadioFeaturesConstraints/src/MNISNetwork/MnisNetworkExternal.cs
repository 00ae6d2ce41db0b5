/*
 * Gates the network record set on FieldValueRelatedUtil.MNISEnable. It also checks that the voice
 * listener UDP port is not the same number as the audio receive port in the first BridgeSettings
 * record.
 */
using System.Linq;

using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;




namespace TALVINOR.RadioFeatures.Constraints.MNISNetwork
{
    [ConstraintSettingClass("MNISNetwork", ConstraintLevel.External)]
    public static class MnisNetworkExternal
    {
        #region MNIS_NETWORK_CONFIGURATION

        [HostNode("PackPBAUsed", "RecSet")]
        [ReferSet("MNISSystem",Optional = true)]
        [ProductCPVersion(Product = ProductFamily.DVM)]
        public static bool MNISNetwork_Applicable(INode self)
        {
            // The record set counts as used only when MNISEnable returns true for this node.
            return FieldValueRelatedUtil.MNISEnable(self);
        }

        #endregion


        #region Voice_Listener_UDP_Port

        [HostNode("Valid", "MNISNW_VOICE_LISTENER_UDP_PORT")]
        [ReferSet("BridgeSettings")]
        public static bool MNISNW_VOICE_LISTENER_UDP_PORT_Valid(INode self)
        {
            IIntegerField _intFldtemp = self.Cast<IIntegerField>();
            // Compares with the first BridgeSettings record only. For example, 5000 here and 5000
            // in VRC_AUDIO_RECEIVE_PORT sends the duplicated-UDP error and fails, while 5001
            // passes.
            if (_intFldtemp.Value == self.GetFirstRecordOfTopLevel("BridgeSettings")
                                         .GetFieldNotNull<IIntegerField>("VRC_AUDIO_RECEIVE_PORT").Value)
            {
                self.SendInvalidError(CPSErrorCodes.SSC_ERROR_DUPLICATED_UDP);
                return false;
            }
            return true;
        }

        #endregion
    }
}
