using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusRXGroupListItems
{
    [ConstraintSettingClass("CapacityPlusRXGroupListItems", ConstraintLevel.External)]
    public static class CapacityPlusRxGroupListItemsExternal
    {

        /// <summary>
        /// CAPPLUS_RXTG_UCLCOMP_Valid(self, record)
        /// When selecting "CPlusSystem>RXGroupLists>[RXGroupList]>CapacityPlusRXGroupListItems>[CapacityPlusRXGroupListItems]>CAPPLUS_RXTG_UCLCOMP"
        /// When adding an item to "CPlusSystem>RXGroupLists>[RXGroupList]>CapacityPlusRXGroupListItems>CapacityPlusRXGroupListItems."
        /// When moving an item Up or Down it"CPlusSystem>RXGroupLists>[RXGroupList]>CapacityPlusRXGroupListItems>CapacityPlusRXGroupListItems."
        /// </summary>
        /// <param name="self"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        [HostNode(ProgramModes.All, ConstraintType.Valid_Record, CONSTCONSTANTS.CAPPLUS_RXTG_UCLCOMP)]
        [ReferSet(Program.All, "PCRContacts", Optional = true)]
        [ReferSet(Program.All, "CapacityPlusCalls", Optional = true)]
        public static bool CAPPLUS_RXTG_UCLCOMP_Valid(INode self, IRecord record)
        {
            return CallValidRecord(self, record);
        }

        /// <summary>
        /// Shared by the RX group list items and the emergency systems, so any change applies to
        /// both.
        /// </summary>
        internal static bool CallValidRecord(INode self, IRecord refRecord)
        {
            // Get the referenced call from the global contacts
            var contact = refRecord.GetCallFromGlobalContact("CapacityPlusCalls");

            // A missing or broken reference is reported as "no calls" instead of being treated as
            // valid.
            if (contact == null) //reference not exist
            {
                self.SendInvalidError(CPSErrorCodes.CallIDManageNoCalls_21300001);
                return false;
            }

            DigitalOrCapacityPlusCallTypes digitalOrCapacityPlusCallType = contact.GetDigitalOrCapacityPlusCallType(CONSTCONSTANTS.CAPPLUSUCL_CALLTYPE, CONSTCONSTANTS.CAPPLUSUCL_ROUTETYPE);
            // The subset test fails if any flag falls outside the allowed set. For example, a
            // group call with an allowed route type passes, while a value that adds any other flag
            // fails.
            if (digitalOrCapacityPlusCallType == DigitalOrCapacityPlusCallTypes.None ||

                //Only group call width routeType in (TX or TXRX or Direct or Repeater) or all call are valid item
                (digitalOrCapacityPlusCallType & (DigitalOrCapacityPlusCallTypes.CPGroupCallTX | DigitalOrCapacityPlusCallTypes.CPGroupCallTXRX | DigitalOrCapacityPlusCallTypes.CPGroupCallDirect | DigitalOrCapacityPlusCallTypes.CPGroupCallRepeater | DigitalOrCapacityPlusCallTypes.CPAllCall)) != digitalOrCapacityPlusCallType)
            {
                self.SendInvalidError(CPSErrorCodes.DigitalAndCAPPLUSCallInRXTGError_21300002);
                return false;
            }

            return true;
        }
    }
}
