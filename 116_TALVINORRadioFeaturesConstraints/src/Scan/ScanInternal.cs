using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.Scan
{
    using Constraints = BL.Core.Interface.Constraints;
    using CP = Consts.ConstFieldName;
    using Constraint = BL.Core.Interface.Constraints.Scan;

    [ConstraintSettingClass(ConstraintSettingNames.Scan, ConstraintLevel.Internal)]
    public static class ScanInternal
    {       
        #region FastVoteRSSIThreshold_dBm

        /// <summary>
        /// Checks the value. If it is valid, return true, otherwise return false.
        /// </summary>
        [HostNode(Operations.Valid, Constraints.Scan.FastVoteRSSIThreshold_dBm_Valid_Targets)]
        public static bool FastVoteRSSIThreshold_dBm_Valid(INode self)
        {
            // get Integer field,compare with StartVoteRSSIThreshold_dBm which's value is Integer. 
            // If its lower than StartVoteRSSIThreshold_dBm.its value,return false,otherwise return true.
            var targetSetAsInteger = self.Cast<IIntegerField>();
            // Fast vote threshold must be at least the start vote threshold; equal values pass,
            // e.g. start -110 and fast -110 is valid, fast -115 is not.
            var compareSetAsInteger = self.GetSiblingNotNull<IIntegerField>(CP.SC_STVTRSSITHD);
            if (targetSetAsInteger.Value < compareSetAsInteger.Value)
            {
                self.SendInvalidError(CPSErrorCodes.CommonPreferredChannelError);
                return false;
            }
            return true;
        }
        #endregion

        #region StartVoteRSSIThreshold_dBm

        /// <summary>
        /// Checks the value. If it is valid, return true, otherwise return false.
        /// </summary>
        [HostNode(Operations.Valid, Constraint.StartVoteRSSIThreshold_dBm_Valid_Targets)]
        public static bool StartVoteRSSIThreshold_dBm_Valid(INode self)
        {
            // get Integer field,compare with FastVoteRSSIThreshold_dBm which's value is Integer. 
            // If its higher than FastVoteRSSIThreshold_dBm.its value,return false,otherwise return true.
            var targetSetAsInteger = self.Cast<IIntegerField>();
            var compareSetAsInteger = self.GetSiblingNotNull<IIntegerField>(CP.SC_FSTVTRSSITHD);
            // Mirror of the fast-vote rule from the start side, so editing either field reports
            // the same ordering conflict.
            if (compareSetAsInteger.Value < targetSetAsInteger.Value)
            {
                self.SendInvalidError(CPSErrorCodes.CommonPreferredChannelError);
                return false;
            }
            return true;
        }
        #endregion
    }
}
