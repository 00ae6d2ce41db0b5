/*
 * Registers the emergency call ID item as a record-validated reference. It reuses the RX group
 * list item rule: the record must resolve to a CapacityPlusCalls contact that is an all call or a
 * group call with one of the accepted route types.
 */
using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using TALVINOR.RadioFeatures.Constraints.CapacityPlusRXGroupListItems;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusEmergencySystems
{
    [ConstraintSettingClass("CapacityPlusEmergencySystems", ConstraintLevel.External)]
    public static class CapacityPlusEmergencySystemsExternal
    {
        [HostNode(ProgramModes.All, ConstraintType.Valid_Record, CONSTCONSTANTS.CAPPLUSESS_CAPPLUSECALLIDITEM)]
        [ReferSet(Program.All, "PCRContacts", Optional = true)]
        [ReferSet(Program.All, "CapacityPlusCalls")]
        public static bool CAPPLUS_RXTG_UCLCOMP_Valid(INode self, IRecord record)
        {
            return CapacityPlusRxGroupListItemsExternal.CallValidRecord(self, record);
        }
    }
}
