/*
 * Validates the record chosen as the emergency call ID of a DMR3 emergency system. The contact is
 * resolved to a DigitalCalls record and accepted only when its call type fits the
 * NotPublicOrAnalogCall flags.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

using TALVINOR.RadioFeatures.Utility;


namespace TALVINOR.RadioFeatures.Constraints.DMR3EmergencySystems
{
    [ConstraintSettingClass("DMR3EmergencySystems", ConstraintLevel.External)]
    public static class Dmr3EmergencySystemsExternal
    {
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("DigitalCalls", Optional = true)]
        [HostNode("Valid_Record", "DMR3ESCB_EMERGENCY_CALL_ID_ITEM")]
        public static bool DMR3ESCB_EMERGENCY_CALL_ID_ITEM_ValidRecord( INode self, IRecord refRecord )
        {
            return CallValidRecord(self, refRecord);          
        }

        /// <summary>
        /// Sends one error code when the contact resolves to no DigitalCalls record, and another
        /// when the call type fails the flag test.
        /// </summary>
        private static bool CallValidRecord( INode self, IRecord refRecord )
        {
            string digitalCalls = "DigitalCalls";
            INode refRecordById = FieldValueRelatedUtil.GetCallFromGlobalContact(refRecord, digitalCalls);

            if ( refRecordById == null)
            {
                self.SendInvalidError(CPSErrorCodes.DMR_PCRCONTACTS_INVALID_ERROR);
                return false;
            }

            DigitalOrCapacityPlusCallTypes callType = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(refRecordById, "DU_CALLTYPE", "DU_ROUTETYPE");
            // The masked value equals callType only when every set flag is in the mask; default is
            // excluded, since it would pass trivially.
            if ( callType != default && (callType & DigitalOrCapacityPlusCallTypes.NotPublicOrAnalogCall) == callType )
            {
                return true;
            }


            self.SendInvalidError(CPSErrorCodes.PCRCONTACTS_INVALID_ERROR);
            return false;          
        }
    }
}
