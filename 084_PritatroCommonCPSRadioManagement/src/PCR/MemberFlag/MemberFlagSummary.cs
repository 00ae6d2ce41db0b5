/*
 * Holds one MemberWithFlag per member, each with its current and pending new flags, and answers
 * queries over them: who holds each priority, which members have pending changes grouped by
 * changed flag, and lookup by name. RollBack discards every pending change by copying current
 * flags back over new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    internal class MemberFlagSummary
    {
        public List<MemberWithFlag> AllMembers = new List<MemberWithFlag>();
        public int Count => AllMembers.Count;

        /// <summary>
        /// SingleOrDefault throws if more than one member has Priority1 in its new flags and
        /// returns null if none does; Prioirty2Member behaves the same for Priority2.
        /// </summary>
        public MemberWithFlag Prioirty1Member => AllMembers.SingleOrDefault(m => m.HasAnyFlagInNew(MemberFlagTypes.Priority1));

        public MemberWithFlag Prioirty2Member => AllMembers.SingleOrDefault(m => m.HasAnyFlagInNew(MemberFlagTypes.Priority2));

        /// <summary>
        /// Rebuilt on every read; a member with several changed bits appears in the list of each of
        /// those flags.
        /// </summary>
        public Dictionary<MemberFlagTypes, List<MemberWithFlag>> UpdatingMembers
        {
            get
            {
                var membersByFlag = new Dictionary<MemberFlagTypes, List<MemberWithFlag>>();
                foreach (var member in AllMembers.Where(m => m.Updating))
                {
                    // Each changed bit is a flag whose handler has to update this member.
                    int changedBits = (int)member.CurrentFlags ^ (int)member.NewFlags;
                    while (changedBits > 0)
                    {
                        // Two's complement isolates the lowest set bit: for changedBits 6 (binary
                        // 110) it yields 2, the next pass yields 4, and the loop ends at 0.
                        int lowestBit = changedBits & -changedBits;
                        var changedFlag = (MemberFlagTypes)lowestBit;
                        if (!membersByFlag.TryGetValue(changedFlag, out var list))
                        {
                            list = new List<MemberWithFlag>();
                            membersByFlag[changedFlag] = list;
                        }
                        list.Add(member);
                        changedBits &= ~lowestBit;
                    }
                }

                var ordered = new Dictionary<MemberFlagTypes, List<MemberWithFlag>>();
                foreach (var kv in membersByFlag)
                {
                    MemberFlagTypes flag = kv.Key;
                    // Members whose new flags lack this flag key at 0 and sort before those that
                    // gain it, so clears are handled before sets; OrderBy keeps the original order
                    // inside each group.
                    ordered[flag] = kv.Value.OrderBy(m => flag & m.NewFlags).ToList();
                }

                return ordered;
            }
        }

        public bool HasUpdates => AllMembers.Any(m => m.Updating);

        /// <summary>
        /// Ordinal, case-sensitive match; returns null when no member has that name.
        /// </summary>
        public MemberWithFlag this[string memberName] => AllMembers?.FirstOrDefault(m => string.Equals(memberName, m.MemberName, StringComparison.Ordinal));

        public void Add(MemberWithFlag member)
        {
            AllMembers.Add(member);
        }

        public void RollBack()
        {
            AllMembers?.ForEach(m => m.NewFlags = m.CurrentFlags);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(FormattableString.Invariant($"Count: {Count}"));
            AllMembers.ForEach(m => sb.AppendLine(m.ToString()));
            return sb.ToString();
        }
    }
}
