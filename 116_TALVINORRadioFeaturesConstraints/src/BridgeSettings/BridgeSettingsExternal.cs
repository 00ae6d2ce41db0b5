/*
 * Validates the VRC audio receive port against two other ports: the voice listener UDP port of the
 * first MNIS network record and the sibling XRT audio receive port.
 */
namespace TALVINOR.RadioFeatures.Constraints.BridgeSettings
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_BRIDGESETTINGS, ConstraintLevel.External)]
    public static class BridgeSettingsExternal
    {
        /// <summary>
        /// Checks the VRC audio receive port.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns></returns>
        [HostNode(NodeProperty.Valid, CommonConsDef.NODENAME_BRIDGESETTINGS_VRC_AUDIO_RECEIVE_PORT)]
        [ReferSet(CommonConsDef.RECSETNAME_MNISNETWORK)]
        public static bool InboundVRCGatewayVoicePortE_Valid(INode self)
        {
            var valid = true;
            // Reads only the first MNIS network record, so that set must hold at least one record.
            if (self.Cast<IIntegerField>().Value == self.GetRecSetOfTopLevel(CommonConsDef.RECSETNAME_MNISNETWORK)[0].GetFieldNotNull<IIntegerField>(CommonConsDef.CONSTNAME_MNISNW_VOICE_LISTENER_UDP_PORT).Value)
            {
                valid = false;
                self.SendInvalidError(CPSErrorCodes.PcrSoftwareVRCAudioPortUepIsConflictWithInternalPort);
            }

            // This comparison runs even after the first one failed, so a value equal to both ports
            // sends two errors; valid only records whether any matched.
            if (self.Cast<IIntegerField>().Value == self.GetSiblingNotNull<IIntegerField>(CommonConsDef.CONSTNAME_XRT_AUDIO_RECEIVE_PORT).Value)
            {
                valid = false;
                self.SendInvalidError(CPSErrorCodes.PcrSoftwareVRCAudioPortUepIsSameToExternalPort);
            }

            // Example: port 5000 with listener 5000 and XRT 5001 sends the internal-port error and
            // returns false.
            if (!valid)
            {
                return false;
            }

            return true;
        }
    }
}
