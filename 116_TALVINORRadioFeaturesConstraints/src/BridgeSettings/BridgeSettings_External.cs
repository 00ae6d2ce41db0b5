/*
 * Checks that the inbound VRC gateway voice port matches neither the MNIS voice listener UDP port
 * stored in the MNISNetwork settings nor the sibling XRT audio receive port. Both comparisons
 * always run, so a port equal to both values sends two errors before the method returns false.
 */
using BL.Core.Interface;

using Pritatro.Common.CustomException;

using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.BridgeSettings
{
    #region BridgeSettings External Constraint Class
    [ConstraintSettingClass("BridgeSettings", ConstraintLevel.External)]
    public static class BridgeSettings_External
    {
        /// <summary>
        /// Check if the Inbound VRC Gateway/Voice Port should not same with MNISNW_VOICE_LISTENER_UDP_PORT 
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "VRC_AUDIO_RECEIVE_PORT")]
        [ReferSet("MNISNetwork")]
        public static bool InboundVRCGatewayVoicePortE_Valid(INode self)
        {
            var bRet = true;
            var bridgeVoicePort = self as IIntegerField;
            var mnisPath = self as INodePath;
            // Reads the first record of the top-level MNISNetwork set, which is where the listener
            // port is taken from.
            var mnisSetting = mnisPath.GetRecSetOfTopLevel("MNISNetwork")[0];
            var mnisVoicePort = (mnisSetting.GetField("MNISNW_VOICE_LISTENER_UDP_PORT") as IIntegerField);
            if (bridgeVoicePort.Value == mnisVoicePort.Value)
            {
                bRet = false;
                self.SendInvalidError(CPSErrorCodes.CR_InboundVRCGateway_VoicePort_Same_MNISNW_VOICE_LISTENER_UDP_PORT);
            }
           
            var rasAudioReceivePort = self.GetSibling("XRT_AUDIO_RECEIVE_PORT") as IIntegerField;
            if(bridgeVoicePort.Value == rasAudioReceivePort.Value)
            {
                bRet = false;
                self.SendInvalidError(CPSErrorCodes.CR_InboundVRCGateway_VoicePort_Same_VRCAudioReceivePort);
            }

            // bRet collects the outcome of both checks. For example, port 5000 against an MNIS
            // port of 5000 and an XRT port of 6000 sends one error and returns false.
            if(bRet == false)
            {
                return false;
            }

            return true;
        }
    }
    #endregion BridgeSettings External Constraint Class
}
