/*
 * Constraint checks at the External level for the PCRContacts set. One method checks that the
 * minimum pool of each call-type set holds, and two methods give the maximum length and the
 * validity of the contact name. MinPool_Valid tests five child sets in a fixed order and reports
 * only the first one that fails, each with its own error code. ContactName_TextSize picks a length
 * from the virtual radio model and from whether the sibling call sets hold entries.
 * ContactNameValid applies the alias rule only when the same IsAnyTonga model test passes.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using static TALVINOR.RadioFeatures.Utility.PcrContactsUtil;

namespace TALVINOR.RadioFeatures.Constraints.PCRContacts
{
    [ConstraintSettingClass("PCRContacts", ConstraintLevel.External)]
    public static class PcrContactsExternal
    {

        #region Constraint method for  recordset  'PCRContactsRecordSetField'
        [HostNode(ConstraintConsts.HostNodeId.VALID, "RecSet")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        public static bool MinPool_Valid(INode self)
        {
            // The host node is the record set itself; each IsMinPoolValid call below checks it
            // against one named child call set.
            IRecSet pcrContactsRecSet = self.Cast<IRecSet>();
            // Order matters: once a check fails, that set's error is sent and the remaining sets
            // are not evaluated, so at most one error is reported per run.
            if (!IsMinPoolValid(pcrContactsRecSet, "FiveToneCalls"))
            {
                self.SendInvalidError(CPSErrorCodes.Contacts_5Tone_MinPool);
                return false;
            }
            if (!IsMinPoolValid(pcrContactsRecSet, "CapacityPlusCalls"))
            {
                self.SendInvalidError(CPSErrorCodes.Contacts_CapacityPlus_MinPool);
                return false;
            }
            if (!IsMinPoolValid(pcrContactsRecSet, "DigitalCalls"))
            {
                self.SendInvalidError(CPSErrorCodes.Contacts_DMR_MinPool);
                return false;
            }
            if (!IsMinPoolValid(pcrContactsRecSet, "MDCCalls"))
            {
                self.SendInvalidError(CPSErrorCodes.Contacts_MDC_MinPool);
                return false;
            }
            if (!IsMinPoolValid(pcrContactsRecSet, "QuikCallIICalls"))
            {
                self.SendInvalidError(CPSErrorCodes.Contacts_QuikcallIi_MinPool);
                return false;
            }
            return true;
        }

        #endregion

        #region Constraint method for ContactName field
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ReferSet("VirtualRadioOptions", Optional = true)]
        [HostNode(ConstraintConsts.HostNodeId.MAX_LENGTH, "ContactName")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = PCProductCP.TongaLDomain)]
        public static int ContactName_TextSize(INode self)
        {
            // Both refer sets are optional for this method, so the model record may be null; a
            // null record falls through to the default length of 16.
            var virtualRadioModelSet = self.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (virtualRadioModelSet != null && DeviceRelatedUtil.IsAnyTonga(virtualRadioModelSet))
            {
                // Get sibling
                var contactParent = self.Parent;
                // The call sets are siblings of the contact, read from its parent; each one is
                // null-checked before use below.
                var mdcCalls = contactParent.GetChildNotNull<IRecSet>("MDCCalls");
                var dmrCalls = contactParent.GetChildNotNull<IRecSet>("DigitalCalls");
                var capacityPlus = contactParent.GetChildNotNull<IRecSet>("CapacityPlusCalls");
                var fiveToneCalls = contactParent.GetChildNotNull<IRecSet>("FiveToneCalls");
                // check optionRecord on condition
                var optionsCfsCapplus = self.GetRadioIdentityModelOptionRecord("VirtualRadioOptions")
                    ?.GetFieldNotNull<IBoolField>("OPTIONS_CFS_CAPPLUS");
                // Any non-empty MDC, digital or five-tone set forces the short limit of 4. The
                // CapacityPlus set only counts when the OPTIONS_CFS_CAPPLUS option exists and is
                // true. Example: empty MDC, digital and five-tone sets with three CapacityPlus
                // entries but the option false gives 12, not 4.
                if ((mdcCalls != null && mdcCalls.Any()) ||
                    (dmrCalls != null && dmrCalls.Any()) ||
                    (fiveToneCalls != null && fiveToneCalls.Any()) ||
                    (optionsCfsCapplus != null && optionsCfsCapplus.Value && capacityPlus != null && capacityPlus.Any()))
                {
                    return 4;
                }
                else
                {
                    return 12;
                }
            }
            else
            {
                return 16;
            }
        }

        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = PCProductCP.TongaLDomain)]
        [HostNode(ConstraintConsts.HostNodeId.VALID, "ContactName")]
        [ReferSet("VirtualRadioModel")]
        public static bool ContactNameValid(INode self)
        {
            // Unlike ContactName_TextSize, this reads the model through GetVirtualRadioModelSet.
            // For models that IsAnyTonga rejects, any name is accepted.
            if (DeviceRelatedUtil.IsAnyTonga(DeviceRelatedUtil.GetVirtualRadioModelSet(self)))
            {
                var contactName = self.Cast<IStrField>().Value;
                if (!DeviceRelatedUtil.IsTongaAliasValid(contactName))
                {
                    self.SendInvalidError(CPSErrorCodes.ContactNameInvalid);
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
