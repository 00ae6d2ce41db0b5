/*
 * Validates the contact that a conventional channel references through CP_UKPPERS. GetECallType
 * first picks a call list from the channel type, finds the call for refRecord in that list and
 * derives its call-type flags. CapMax channels then go through VerifyCapMaxContactName, while all
 * other channels must carry only ChannelUnAware flags. Each failing step sends its own error code
 * before returning false, and no later step runs.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Record)]
    public static class Contact
    {
        [HostNode("Valid_Record", ChannelModel.CP_UKPPERS)]
        [ReferSet(SettingsModel.PCRContacts, Optional = true)]
        [ReferSet(DigitalCallsModel.DigitalCalls, Optional = true)]
        [ReferSet(SettingsModel.CapacityPlusCalls, Optional = true)]
        [ReferSet(GeneralSettingsModel.DMR3Systems, Optional = true)]
        public static bool ContactName_ValidRecord(INode self, IRecord refRecord)
        {
            INode call;
            DigitalOrCapacityPlusCallTypes eCallType;
            // GetECallType has already sent the error when it fails, so the caller only returns.
            if (!GetECallType(self, refRecord, out call, out eCallType))
            {
                return false;
            }

            if (ChannelTypeOfFieldIFieldExtensions.IsInCapmaxChannel(self.Cast<IField>()))
            {
                if (!VerifyCapMaxContactName(self, call, eCallType))
                {
                    return false;
                }
            }
            else
            {
                // eCallType is a flag set, and the mask test is true when any bit lies outside
                // ChannelUnAware. Example: with ChannelUnAware covering flags A and B, a call
                // typed A|C masks to A, which differs from A|C, so it is rejected. None is
                // rejected explicitly because it would pass the mask test.
                if (((eCallType == DigitalOrCapacityPlusCallTypes.None) || ((eCallType & DigitalOrCapacityPlusCallTypes.ChannelUnAware) != eCallType)))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidContactType);
                    return false;
                }
            }


            return true;
        }

        private static bool GetECallType(INode self, IRecord refRecord, out INode call,
            out DigitalOrCapacityPlusCallTypes eCallType)
        {
            // The outputs are set first, so every false return leaves call null and eCallType
            // None.
            call = null;
            eCallType = DigitalOrCapacityPlusCallTypes.None;

            var field = self.Cast<IField>();
            string refSetName = null;
            // Digital and CapMax channels use the digital call list, both Capacity Plus types the
            // Capacity Plus list.
            if (field.IsInChannel(ChannelTypes.P25_Phase1_Conv))
            {
                refSetName = DigitalCallsModel.DigitalCalls;
            }
            else if (field.IsInChannel(ChannelTypes.PlusConventional))
            {
                refSetName = SettingsModel.CapacityPlusCalls;
            }

            // A channel matching neither channel type has no list to search, and this is reported
            // as an invalid contact list rather than an invalid type.
            if (refSetName == null)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidContactList);
                return false;
            }

            // A call that cannot be found in the chosen list is reported as an invalid contact
            // type.
            call = refRecord.GetCallFromGlobalContact(refSetName);
            if (call == null)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidContactType);
                return false;
            }

            // Each list keeps its call type and route type under its own field names, so the
            // matching pair is passed for the list that was chosen.
            switch (refSetName)
            {
                case DigitalCallsModel.DigitalCalls:
                    eCallType = call.GetDigitalOrCapacityPlusCallType(DigitalCallsModel.DU_CALLTYPE,
                        DigitalCallsModel.DU_ROUTETYPE);
                    break;
                case SettingsModel.CapacityPlusCalls:
                    eCallType = call.GetDigitalOrCapacityPlusCallType(SettingsModel.CAPPLUSUCL_CALLTYPE,
                        SettingsModel.CAPPLUSUCL_ROUTETYPE);
                    break;
                default:
                    break;
            }

            return true;
        }

        private static bool VerifyCapMaxContactName(INode self, INode call, DigitalOrCapacityPlusCallTypes eCallType)
        {
            // The DMR3 test runs only when the channel's CP_DMR3SYSTEM reference is set; with no
            // system selected, only the flag test below applies.
            var dmr3SystemsRef = self.GetSiblingNotNull<IRefField>(ChannelModel.CP_DMR3SYSTEM);
            if (dmr3SystemsRef.SelRecord != null)
            {
                //the selrecord is dmr3Systems   
                var dmr3SysFneTypes = dmr3SystemsRef.SelRecord.GetChildNotNull<IListField>(DMR3SystemModel.DMR3SYS_FNETYPE);
                var callType = call.GetFieldNotNull<IListField>(DigitalCallsModel.DU_CALLTYPE).Value;
                var callId = call.GetFieldNotNull<IIntegerField>(DigitalCallsModel.DU_CALLLSTID).Value;
                // On a NONMSIDMR3 system, a MULTISITECALL contact is refused unless its call list
                // ID is exactly 0xFFFFFE.
                if (dmr3SysFneTypes.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key
                    && callType == DU_CALLTYPE_Lov.MULTISITECALL.Key
                    && callId != 0xFFFFFE)
                {
                    self.SendInvalidError(CPSErrorCodes.ContactTypeNotMatchDMR3ModeOrNetworkType);
                    return false;
                }
            }

            // This is the same subset test used for other channels, but against
            // CapMaxCompatibleType; None always fails.
            if (eCallType == DigitalOrCapacityPlusCallTypes.None
                || ((eCallType & DigitalOrCapacityPlusCallTypes.CapMaxCompatibleType) != eCallType))
            {
                self.SendInvalidError(CPSErrorCodes.InvalidContactType);
                return false;
            }

            return true;
        }

    }


}
