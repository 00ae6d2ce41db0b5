/*
 * Validates the record chosen as the emergency revert channel. The reference must be a record from
 * ConventionalPersonality, not a prepended value. The selected channel must be of type SELECT5 and
 * must not be receive-only.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.SignalingSystems
{
    [ConstraintSettingClass("SignalingSystems", ConstraintLevel.Children)]
    public class SignalingSystems_External
    {
        [HostNode("Valid_Record", ConDef.SignalingSystems.RC_EMERGENCYREVERTCHAN)]
        [ReferSet(ConDef.RPT_Template.ConventionalPersonality)]
        [ReferSet(ConDef.RPT_Template.Zone)]
        [ReferSet(ConDef.RPT_Template.ZoneItems)]
        public static bool S_5ToneEmergencyRevertChannel_ValidRecord(INode self, IRecord record)
        {
            var curZone = record.GetField(ConDef.ZoneItems.ZP_PERSIT) as IRefField;
            // A prepended value gets the same InvalidEmergencyRevertChannel error as a reference
            // into any set other than ConventionalPersonality.
            if (curZone.IsValuePrepend || curZone.CurReferSetType != ConDef.RPT_Template.ConventionalPersonality)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidEmergencyRevertChannel);
                return false;
            }

            if (curZone != null)
            {
                var revertChan = curZone.SelRecord;
                if (revertChan != null)
                {
                    if (!(revertChan.IsChannelATypeOf(new[] { CP_PERSTYPE_Lov.SELECT5 })))
                    {
                        self.SendInvalidError(CPSErrorCodes.InvalidEThisNeedRevertChan_CP_PERSTYPE);
                        return false;
                    }

                    // A SELECT5 channel that has CP_RXONLYEN set is still rejected.
                    if ((revertChan.GetField(ConDef.ConventionalPersonality.CP_RXONLYEN) as IBoolField).Value)
                    {
                        self.SendInvalidError(CPSErrorCodes.InvalidEThisNeedRevertChan_CP_RXONLYEN);
                        return false;
                    }

                    return true;
                }
            }

            // When no record is selected, the check passes.
            return true;
        }
    }
}
