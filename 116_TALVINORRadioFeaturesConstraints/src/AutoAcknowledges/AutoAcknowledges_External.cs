/*
 * Validates a revert-channel choice by accepting a referenced zone-item record only when it leads
 * to a personality in the ConventionalPersonality set that is of type SELECT5 and has receive-only
 * turned off. The host calls RevertChannel_ValidRecord once per candidate record. Each failing
 * check sends its own error code and returns at once, so at most one error is raised per record.
 */
using BL.Core.Interface;

using Pritatro.Common.CustomException;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.AutoAcknowledges
{
    #region AutoAcknowledges External Constraint Class
    [ConstraintSettingClass ("AutoAcknowledges", ConstraintLevel.External)]
    public static class AutoAcknowledges_External
    {
        /// <summary>
        /// To View Zone channels
        /// </summary>
        /// <param name="self"></param>
        /// <param name="refRecord"></param>
        /// <returns>true if conventional channel and RxOnlyEnabled not checked</returns>
        [HostNode("Valid_Record", "S5AUTOACK_RVTCHNLITEM")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        public static bool RevertChannel_ValidRecord(INode self, IRecord refRecord)
        {
            // Resolves the personality that the zone item points to; a null result is rejected the
            // same way as a personality outside the conventional set.
            var referedPersonality = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem (refRecord);
            if (referedPersonality == null || referedPersonality.Parent.Name != "ConventionalPersonality")
            {
                self.SendInvalidError (CPSErrorCodes.CR_ZONE_PERSONALITY_INVALID); //Invalid zone selection. Select conventional personality for which receive only is not enabled.
                return false;
            }
                
            var rxOnlyEnabledField = referedPersonality.GetChild ("CP_RXONLYEN") as IBoolField;
            // Passes only when both hold: SELECT5 type and receive-only false. For example, a
            // SELECT5 personality with receive-only checked fails here.
            if (!(ChannelTypeOfSetIRecordExtensions.IsChannelATypeOf (referedPersonality,
                    new [] { CP_PERSTYPE_Lov.SELECT5 })
            && !rxOnlyEnabledField.Value))
            {
                self.SendInvalidError( CPSErrorCodes.CR_ZONE_PERSONALITY_RECEIVE_ONLY_INVALID);
                return false;
            }
            return true;
        }
    }
    #endregion AutoAcknowlegdes External Constraint Class
}
