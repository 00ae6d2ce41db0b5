/*
 * Manages the Priority2 flag with SingleFieldHandler's behavior plus two rules. A Priority1 member
 * must exist under a different name than the candidate, and a candidate with Permanent in its new
 * flags qualifies only if the Priority1 member is Permanent too.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    internal class Priority2Handler : SingleFieldHandler
    {
        public override MemberFlagTypes ActiveFlag { get; } = MemberFlagTypes.Priority2;

        protected override string XmlAttributeForCopyPaste { get; } = "secondPriority";
        protected override string CompareSuffix { get; } = "(Priority2)";

        public Priority2Handler(string[] fieldNames, IPcrMemberFlagExecutorService service)
            : base(fieldNames, service)
        {

        }

        public override bool CanExecute(MemberWithFlag member, MemberFlagSummary memberFlagSummary)
        {
            // The extra rules run only after the base check passes, and with no Priority1 member
            // at all Priority2 can't be set.
            var canExecute = base.CanExecute(member, memberFlagSummary);
            if (canExecute)
            {
                var priority1Member = memberFlagSummary.Prioirty1Member;
                // Never set Priority1 to Priority2
                canExecute &= priority1Member != null && !string.Equals(member.MemberName, priority1Member.MemberName, StringComparison.Ordinal);
                if (canExecute && member.HasAnyFlagInNew(MemberFlagTypes.Permanent))
                {
                    // Permanent member can only be promoted from priority 1 member.
                    canExecute &= priority1Member.HasAnyFlagInNew(MemberFlagTypes.Permanent);
                }
            }
            return canExecute;
        }
    }
}
