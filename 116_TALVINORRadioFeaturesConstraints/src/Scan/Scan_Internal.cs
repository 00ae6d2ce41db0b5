using BL.Core;
using BL.Core.Interface;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.Scan
{
    /// <summary>
    /// Constraint Internal setting class for Scan
    /// </summary>
    [ConstraintSettingClass("Scan", ConstraintLevel.Internal)]
    public static class Scan_Internal
    {
        /// <summary>
        /// Validate Fast Vote RSSI Threshold (dBm)
        /// </summary>
        /// <param name="self">The current node</param>
        /// <returns>Valid or not</returns>
        [HostNode("Valid", "SC_FSTVTRSSITHD")]
        public static bool FastVoteRSSIThreshold_dBm_Valid(INode self)
        {
            var current = self as IIntegerField;
            var startVote = self.GetSibling("SC_STVTRSSITHD") as IIntegerField;
            // Fast vote must be at least start vote, e.g. start -100 and fast -90 pass but fast
            // -110 fails; equal values pass.
            if (current.Value < startVote.Value)
            {
                self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_FSTVRSSITHDRANGEERROR_ID);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validate Start Vote RSSI Threshold (dBm)
        /// </summary>
        /// <param name="self">The current node</param>
        /// <returns>Valid or not</returns>
        [HostNode("Valid", "SC_STVTRSSITHD")]
        public static bool StartVoteRSSIThreshold_dBm_Valid(INode self)
        {
            var current = self as IIntegerField;
            var fastVote = self.GetSibling("SC_FSTVTRSSITHD") as IIntegerField;
            // The same rule checked from the start-vote field, with the same error code, so
            // changing either value marks it invalid.
            if (fastVote.Value < current.Value)
            {
                self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_FSTVRSSITHDRANGEERROR_ID);
                return false;
            }
            return true;
        }
    }
}
