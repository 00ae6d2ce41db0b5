/*
 * Applies contact-set limits that depend on the virtual radio model. The set validator runs the
 * shared minimum-pool check over five call-type subsets in a fixed order and reports the error of
 * the first that fails. For models that the Tonga or TongaP checks accept, contact names get a
 * length limit that shrinks when certain call lists have entries. A separate validator rejects
 * names that the shared alias check refuses.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.PCRContacts
{
    [ConstraintSettingClass("PCRContacts", ConstraintLevel.External)]
    public static class PCRContacts_External
    {
        [HostNode(NodeMission.Valid, "RecSet")]
        [ReferSet("VirtualRadioModel")]

        [ReferSet("VirtualRadioOptions")]
        public static bool MinPool_Valid(INode self)
        {
            var recset = self as IRecSet;

            // The order decides which error is shown: five-tone first, then Capacity Plus,
            // digital, MDC and QuikCall II. Later subsets are not checked once one fails.
            if (!PCRContactsUtility.IsMinPoolValid(recset, "FiveToneCalls"))
            {
                self.SendInvalidError(CPSErrorCodes.ValueOutOfRange_MinPoolValue_PCRFive);
                return false;
            }

            if (!PCRContactsUtility.IsMinPoolValid(recset, "CapacityPlusCalls"))
            {
                self.SendInvalidError(CPSErrorCodes.ValueOutOfRange_MinPoolValue_PCRCapP);
                return false;
            }

            if (!PCRContactsUtility.IsMinPoolValid(recset, "DigitalCalls"))
            {
                self.SendInvalidError(CPSErrorCodes.ValueOutOfRange_MinPoolValue_PCRD);
                return false;
            }

            if (!PCRContactsUtility.IsMinPoolValid(recset, "MDCCalls"))
            {
                self.SendInvalidError(CPSErrorCodes.ValueOutOfRange_MinPoolValue_PCRMDC);
                return false;
            }

            if (!PCRContactsUtility.IsMinPoolValid(recset, "QuikCallIICalls"))
            {
                self.SendInvalidError(CPSErrorCodes.ValueOutOfRange_MinPoolValue_PCRQuik);
                return false;
            }

            return true;
        }

        [HostNode(NodeMission.MaxLength, "ContactName")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ReferSet("VirtualRadioOptions", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.X)]
        public static Int32 ContactName_TextSize(INode self)
        {
            var recordModel = self.GetRadioIdentityModelOptionRecord(ReferSets.VirtualRadioModel) as IRecord;
            // The model reference is optional, so a missing model record falls through to the
            // general limit of 16.
            if (recordModel != null && (DeviceRelatedUtil.IsTonga(recordModel) || DeviceRelatedUtil.IsTongaP(recordModel)))
            {
                var siblings = self.Parent;
                var mdcCallsRecset = siblings.GetChild("MDCCalls") as IRecSet;
                var digitalCallsRecset = siblings.GetChild("DigitalCalls") as IRecSet;
                var capacityPlusCallsRecset = siblings.GetChild("CapacityPlusCalls") as IRecSet;
                var fiveToneCallsRecset = siblings.GetChild("FiveToneCalls") as IRecSet;
                var options = self.GetRadioIdentityModelOptionRecord(ReferSets.VirtualRadioOptions)?.GetField("OPTIONS_CFS_CAPPLUS") as IBoolField;
                // Capacity Plus calls count only when the Capacity Plus option flag is present and
                // true; any non-empty MDC, digital or five-tone list counts on its own.
                if ((mdcCallsRecset != null && mdcCallsRecset.Count() > 0) || 
                    (digitalCallsRecset != null && digitalCallsRecset.Count() > 0) ||
                    (fiveToneCallsRecset != null && fiveToneCallsRecset.Count() > 0) ||
                    ((options != null && options.Value) && (capacityPlusCallsRecset != null && capacityPlusCallsRecset.Count() > 0)))
                {
                    // For example, a Tonga model with one digital call gets a limit of 4, while
                    // the same model with all lists empty gets 12.
                    return 4;
                }
                return 12;
            }
            return 16;
        }

        [HostNode(NodeMission.Valid, "ContactName")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.X)]
        public static bool ContactNameValid(INode self)
        {
            // This hook reads the first model record directly because the model set is a required
            // reference here. Other models pass without an alias check.
            var record = self.GetRecSetOfTopLevel(ReferSets.VirtualRadioModel)[0];
            if ((DeviceRelatedUtil.IsTonga(record) || DeviceRelatedUtil.IsTongaP(record))
                    && !DeviceRelatedUtil.IsTongaAliasValid((self as IStrField).Value))
            {
                self.SendInvalidError(CPSErrorCodes.PCRAliasContextFivePlusTone_ValidFieldLength);
                return false;
            }
            return true;
        }
    }
}
