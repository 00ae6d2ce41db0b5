/*
 * Validates the emergency call ID item of CapacityPlusEmergencySystems by reusing the call check
 * of CapacityPlusRXGroupListItems_External. Both features therefore accept the same call types and
 * report the same errors.
 */
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Constraints.ControlButtons;
using TALVINOR.RadioFeatures.Constraints.CapacityPlusRXGroupListItems;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusEmergencySystems
{
    [ConstraintSettingClass("CapacityPlusEmergencySystems", ConstraintLevel.ReferenceField)]
    public static class CapacityPlusEmergencySystems_External
    {
        #region other constraints for fields in CapacityPlusEmergencySystems
        [HostNode(CapacityPlusEmergencySystems.VALID_RECORD, CAPPLUSESS_CAPPLUSECALLIDITEM.Id)]
        [ReferSet(CapacityPlusRXGroupListItems.CapacityPlusRXGroupListItems.PCR_CONTACT_REF, Optional = true)]
        [ReferSet(CapacityPlusRXGroupListItems.CapacityPlusRXGroupListItems.CAPPLUS_CALL_REF)]
        public static bool CAPPLUS_RXTG_UCLCOMP_Valid(INode self, IRecord record)
        {
            // CallValidRecord is internal, so this delegation only compiles within the same
            // assembly. Unlike the receive group list, CAPPLUS_CALL_REF is declared here without
            // Optional.
            return CapacityPlusRXGroupListItems_External.CallValidRecord(self, record);
        }
        #endregion
    }
}
