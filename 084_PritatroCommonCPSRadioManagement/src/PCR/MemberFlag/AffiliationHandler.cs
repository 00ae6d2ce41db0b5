/*
 * Manages the Affiliation flag for members of a multi-selection list, as one of the flag handlers.
 * A member can have its Affiliation changed only when it has no Priority flag currently and its
 * value is not the selected value. When flags are applied, Affiliation follows Priority: members
 * that drop Priority lose Affiliation, and members holding Priority gain it. The total is then
 * checked against a limit of one more than the configured field count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    internal class AffiliationHandler : MultipleFieldsHandler
    {
        public override MemberFlagTypes ActiveFlag { get; } = MemberFlagTypes.Affiliation;

        protected override string XmlAttributeForCopyPaste { get; } = "affiliation";
        protected override string CompareSuffix { get; } = "(Affiliation)";

        public AffiliationHandler(string[] fieldNames, IPcrMemberFlagExecutorService service)
            : base(fieldNames, service)
        {

        }

        public override bool CanExecute(MemberWithFlag member, MemberFlagSummary memberFlagSummary)
        {
            return
                Applicable
                && member != null
                && member.Valid
                && !member.HasAnyFlagInCurrent(MemberFlagTypes.Priority)  
                && !Utility.IsFieldValueSelected(member.MemberValue); 
        }


        public override bool ExecuteOnFlags(MemberFlagSummary memberFlagSummary)
        {
            // Only groups of updating members whose key shares a bit with the Priority mask are
            // walked; a member in them that no longer has Priority in its new flags loses
            // Affiliation.
            foreach (KeyValuePair<MemberFlagTypes, List<MemberWithFlag>> updatingMember in memberFlagSummary.UpdatingMembers.Where(um => (um.Key & MemberFlagTypes.Priority) > 0))
            {
                foreach (MemberWithFlag item in updatingMember.Value)
                {
                    if (!item.HasAnyFlagInNew(MemberFlagTypes.Priority))
                    {
                        item.NewFlags &= ~MemberFlagTypes.Affiliation;
                    }
                }
            }

            // Every member with a Priority bit in its new flags is forced to Affiliation, so
            // priority members always count toward the limit below.
            foreach (var member in memberFlagSummary.AllMembers.Where(m => m.HasAnyFlagInNew(MemberFlagTypes.Priority)))
            {
                member.NewFlags |= MemberFlagTypes.Affiliation;
            }
            var count = memberFlagSummary.AllMembers.Count(m => m.HasAnyFlagInNew(MemberFlagTypes.Affiliation));
            
            return CheckMemberCapacity(count);
        }

        private bool CheckMemberCapacity(int count)
        {
            // For example, with three field names the limit is four: a count of five shows the
            // notification dialog and returns false.
            int max = BlFieldNames.Length + 1;
            if (count > max)
            {
                string errorMessage = String.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    Resources.RMC_AddAffiliation_MaximumAreReached,
                    max);
                Service.Interaction.ShowNotificationDialog(
                    errorMessage,
                    Resources.RMC_Title_SetAffiliation);
                return false;
            }
            return true;
        }

        protected override bool NeedMemberBeStored(string memberValue)
        {
            return !Utility.IsFieldValueSelected(memberValue);
        }

        public override bool[] AreMembersActive(string[] memberValues)
        {
            // A length mismatch between the base results and memberValues throws
            // FTInvalidEntitySchema, with both lengths in the message.
            var results = base.AreMembersActive(memberValues);
            if (results.Length != memberValues?.Length)
            {
                throw new LegacyCommonException(CommonErrorCode.FTInvalidEntitySchema, FormattableString.Invariant($"{results.Length} != {memberValues?.Length}"));
            }
            for (int i = 0; i < results.Length; ++i)
            {
                if (Utility.IsFieldValueSelected(memberValues[i]))
                {
                    results[i] = true; // Overwrite None member to Active (Selected)
                    break; // Note that there can be only one "Selected" (aka "None") member
                }
            }   

            return results;
        }
    }
}
