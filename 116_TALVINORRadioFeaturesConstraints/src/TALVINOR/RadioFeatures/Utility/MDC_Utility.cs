using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Utility
{
    internal static class MDC_Utility
    {
        /// <summary>
        /// Check if the selected conventional personality is valid as the revert channel of a MDC channel.
        /// </summary>
        /// <param name="self">The record list field node selecting the conventional personality.</param>
        /// <param name="record">The selected record of the <paramref name="self"/> list field.</param>
        /// <param name="checkSignalingSystemIsMDCSystems">Whether to check the personality's signaling system type is MDCSystems. This check is bypassed if false.</param>
        /// <returns>false if the selected record is an invalid revert channel. True otherwise.</returns>
        public static bool IsSelectedRevertChannelValid(INode self, IRecord record, bool checkSignalingSystemIsMDCSystems = false)
        {
            // The record is expected to carry a ZP_PERSIT reference field; the "as" cast yields
            // null otherwise, and the next line would then throw.
            var rf_persit = record.GetField("ZP_PERSIT") as IRefField;

            // A prepended value, or a reference into any set other than ConventionalPersonality,
            // is rejected before SelRecord is read.
            if (rf_persit.IsValuePrepend || rf_persit.CurReferSetType != "ConventionalPersonality")
            {
                // Value (pointing to nothing) is prepended, which means it's the only choice and invalid.
                self.SendInvalidError(CPSErrorCodes.E205100103);
                return false;
            }

            // An empty selection counts as valid here; only an actual selection is checked
            // further.
            if (rf_persit.SelRecord == null)
            {
                return true;
            }

            // Only analog conventional personalities may serve as a revert channel; any other
            // personality type fails.
            if ((rf_persit.SelRecord.GetField("CP_PERSTYPE") as IListField).Value != CP_PERSTYPE_Lov.ANLGCONV.Key)
            {
                // Select a digital conv personality.
                self.SendInvalidError(CPSErrorCodes.E205100104);
                return false;
            }

            // A revert channel has to be able to transmit, so receive-only personalities are
            // rejected.
            if ((rf_persit.SelRecord.GetField("CP_RXONLYEN") as IBoolField).Value == true)
            {
                // Select a RX-only personality.
                self.SendInvalidError(CPSErrorCodes.E205100105);
                return false;
            }

            // The checks run in a fixed order and stop at the first failure, so only one error is
            // sent per call.
            if (checkSignalingSystemIsMDCSystems)
            {
                var signalingSystemRef = rf_persit.SelRecord.GetField("CP_TXSIGSYSIT") as IRefField;

                if (signalingSystemRef.IsValuePrepend)
                {
                    // Referencing pointing to nothing.
                    self.SendInvalidError(CPSErrorCodes.E205100106);
                    return false;
                }


                // A prepended reference and a non-MDC signaling system both report the same error
                // code.
                if (signalingSystemRef.CurReferSetType != "MDCSystems")
                {
                    // Selecting a personality with non-MDC signaling system.
                    self.SendInvalidError(CPSErrorCodes.E205100106);
                    return false;
                }

                return true;
            }

            return true;
        }
    }
}
