/*
 * Validates a record offered as the 5-tone emergency revert channel. The record's ZP_PERSIT
 * reference must point at a ConventionalPersonality record, not at a prepended value. When the
 * reference resolves, the channel must be 5-tone and must not be receive-only. Each failure sends
 * its own error code.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.SignalingSystems
{
	[ConstraintSettingClass("SignalingSystems", ConstraintLevel.External)]
    public static class SignalingSystemsExternal
    {
        [HostNode("Valid_Record", "RC_EMERGENCYREVERTCHAN")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        public static bool S_5ToneEmergencyRevertChannel_ValidRecord(INode self, IRecord record)
        {
            var iRefField = record.GetFieldNotNull<IRefField>("ZP_PERSIT");
            if (iRefField.IsValuePrepend || iRefField.CurReferSetType != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.SignalingSystems_InvalidChannelType);
                return false;
            }
            IRecord selRecord = iRefField.SelRecord;
            // An unresolved reference is accepted, so only the type checks above apply when no
            // channel record is selected.
            if (selRecord is not null)
            {
                if (!selRecord.Is5ToneChannel())
                {
                    self.SendInvalidError(CPSErrorCodes.SignalingSystems_Not5ToneChannel);
                    return false;
                }
                // A channel with CP_RXONLYEN set is rejected even when it is a 5-tone channel.
                if (selRecord.GetFieldNotNull<IBoolField>("CP_RXONLYEN").Value)
                {
                    self.SendInvalidError(CPSErrorCodes.SignalingSystems_Not5ToneChannelRevert);
                    return false;
                }
                return true;
            }
            return true;
        }
    }
}
