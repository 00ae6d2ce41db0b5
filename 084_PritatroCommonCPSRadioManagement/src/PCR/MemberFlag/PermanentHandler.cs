/*
 * Manages the Permanent flag. A valid member may take it when a flag summary exists, except that a
 * member with Priority2 in its new flags qualifies only while the Priority1 member is also
 * Permanent. Applying flags enforces the same rule by stripping Permanent from the Priority2
 * member. It then caps the number of permanent members at the configured field count.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    internal class PermanentHandler : MultipleFieldsHandler
    {
        public override MemberFlagTypes ActiveFlag { get; } = MemberFlagTypes.Permanent;

        protected override string XmlAttributeForCopyPaste { get; } = "permanent";
        protected override string CompareSuffix { get; } = "(Permanent)";

        public PermanentHandler(string[] fieldNames, IPcrMemberFlagExecutorService service)
            : base(fieldNames, service)
        {
            
        }
        public override bool CanExecute(MemberWithFlag member, MemberFlagSummary memberFlagSummary)
        {
            var canExecute =
                Applicable
                && member != null
                && member.Valid
                && memberFlagSummary != null;
            
            // A null summary already failed above, so Prioirty1Member is read only when the
            // summary exists.
            if (canExecute && member.HasAnyFlagInNew(MemberFlagTypes.Priority2))
            {
                var priority1Member = memberFlagSummary.Prioirty1Member;
                // Permanent is available only when Priority1 is selected
                canExecute = priority1Member != null && priority1Member.HasAnyFlagInNew(MemberFlagTypes.Permanent);
            }

            return canExecute;
        }


        public override bool ExecuteOnFlags(MemberFlagSummary memberFlagSummary)
        {
            var priority1Member = memberFlagSummary.Prioirty1Member;
            var priority2Member = memberFlagSummary.Prioirty2Member;

            // Removal needs both priority members; if either is missing, nothing is removed.
            if (priority2Member != null 
                && priority1Member != null 
                && priority2Member.HasAnyFlagInNew(MemberFlagTypes.Permanent) 
                && !priority1Member.HasAnyFlagInNew(MemberFlagTypes.Permanent))
            {
                // Only Priority1 can be permanent.
                priority2Member.NewFlags &= ~MemberFlagTypes.Permanent;
            }

            // Count how many members are permanent according to the new flags
            var count = memberFlagSummary.AllMembers.Count(m => m.HasAnyFlagInNew(MemberFlagTypes.Permanent));

            return CheckMemberCapacity(count);
        }

        private bool CheckMemberCapacity(int count)
        {
            // Unlike Affiliation there is no extra slot: with two field names, a third permanent
            // member shows the dialog and returns false.
            int max = BlFieldNames.Length; 
            if (count > max)
            {
                string errorMessage = String.Format(
                    System.Globalization.CultureInfo.CurrentCulture, 
                    Resources.RMC_AddPermanent_MaximumAreReached,
                    max);
                Service.Interaction.ShowNotificationDialog(
                    errorMessage,
                    Resources.RMC_Title_SetPermanent);
                return false;
            }
            return true;
        }
    }
}
