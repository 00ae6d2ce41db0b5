/*
 * Keeps a member flag in step with one or more reference fields of a business-layer record, and
 * carries that flag through clipboard XML and '|'-separated compare strings. Utility supplies the
 * checks for sentinel field values, a compaction that moves filled values to the front of a field
 * list, and the parsing and rebuilding of compare strings. MultipleFieldsHandler stores one member
 * per field across an ordered list of fields, so several members can carry the flag, while
 * SingleFieldHandler stores at most one member in a single field and also settles
 * Priority1/Priority2 conflicts in a MemberFlagSummary. Both handlers read a field as a set uuid,
 * map it to a referred set uuid and then to a list item through the service, and write back the
 * other way through GetSetUuidByReferredSetUuid. ExecuteOnFields acts on what NeedUpdate reports
 * for a member, and Paste and UpdateClipboard move the flag between a summary and XML elements
 * matched by their text.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;
    using BL.Core;
    using BL.Core.Interface;
    using Global;
    using InteractionHelper;
    using Pritatro.Common.LegacyCustomException;
    using global::TALVINOR.RadioFeatures;
    using Consts = global::TALVINOR.RadioFeatures.Consts;
    using UIModels;
    using static System.FormattableString;

    internal static class Utility
    {
        /// <summary>
        /// Key for 'no valid selection'; IsFieldValueNoneOrEmpty treats it the same as the NONE
        /// key.
        /// </summary>
        public static readonly string PrependChoiceNull = BlElementsConst.NoValidSelection.Key;

        public static readonly string PrependChoiceNone = Consts.Selected_Member_Lov.NONE.Key;

        public static readonly string PrependChoiceSelected = Consts.Selected_Member_Lov.SELECTED.Key;

        /// <summary>
        /// UI display text, not a stored key, so it is compared only by IsFieldValueSelectedUi and
        /// never against field values.
        /// </summary>
        public const string PrependChoiceSelectedUi = "Selected";

        /// <summary>
        /// Char form of the separator, used by Split; it must match CompareSeperator, which Join
        /// uses, or rebuilt strings would not parse again.
        /// </summary>
        private static readonly char[] _compareSeperator = new[] { '|' };

        private const string CompareSeperator = "|";

        /// <summary>
        /// Captures the leading run of characters before the first '(' as the member name; the rest
        /// of the item is its suffix. For example, "Alpha(x)" gives name "Alpha". An item that
        /// starts with '(' fails to match, because the group needs at least one character.
        /// </summary>
        private static readonly Regex _regCompareItem = new Regex("^(?<memberName>[^\\(]+)(\\()?", RegexOptions.Compiled | RegexOptions.Singleline);

        public static bool IsFieldValueNoneOrEmpty(this string fieldValue)
        {
            // An unassigned slot is null, empty, the NONE key or the no-valid-selection key; the
            // constant is the receiver of Equals, so a null value is safe here.
            return string.IsNullOrEmpty(fieldValue) || PrependChoiceNone.Equals(fieldValue, StringComparison.Ordinal) || PrependChoiceNull.Equals(fieldValue, StringComparison.Ordinal);
        }

        public static bool IsFieldValueSelected(this string fieldValue)
        {
            return PrependChoiceSelected.Equals(fieldValue, StringComparison.Ordinal);
        }

        public static bool IsFieldValueNoneOrSelected(this string fieldValue)
        {
            // NONE and SELECTED are keys stored directly in a field, so callers pass them through
            // as they are instead of resolving them as set uuids.
            return PrependChoiceNone.Equals(fieldValue, StringComparison.Ordinal) || PrependChoiceSelected.Equals(fieldValue, StringComparison.Ordinal);
        }

        public static bool IsFieldValueSelectedUi(this string fieldValue)
        {
            return PrependChoiceSelectedUi.Equals(fieldValue, StringComparison.Ordinal);
        }

        /// <summary>
        /// Shifts non-empty values forward into earlier empty slots, keeping their order, and
        /// writes the NONE key into each slot a value left. Trace [A, -, -, B, C]: slot 1 pulls B
        /// from 3, slot 2 pulls C from 4, slot 3 finds nothing left, giving [A, B, C, NONE, NONE].
        /// </summary>
        public static void MakeContinuousList(this IList<IRefField> fields)
        {
            // With a null list the count is null; lifted comparisons against null are false, so
            // the loop body never runs.
            var numFields = fields?.Count();

            var firstNoneIndex = 0;
            for (var fromIndex = 0; fromIndex < numFields && firstNoneIndex < numFields; fromIndex++)
            {
                if (fields[fromIndex].Value.IsFieldValueNoneOrEmpty())
                {
                    // Max stops the scan pointer from moving backwards. Slots before it were
                    // already emptied, so each slot is scanned at most once over the whole pass.
                    firstNoneIndex = Math.Max(firstNoneIndex, fromIndex + 1);
                    while (firstNoneIndex < numFields &&
                        fields[firstNoneIndex].Value.IsFieldValueNoneOrEmpty())
                    {
                        firstNoneIndex++;
                    }

                    // Move fields[firstNoneIndex] into fields[fromIndex]
                    if (firstNoneIndex < numFields)
                    {
                        fields[fromIndex].Value = fields[firstNoneIndex].Value;
                        // The source slot becomes NONE, so later scans skip it as empty instead of
                        // moving the same value twice.
                        fields[firstNoneIndex].Value = PrependChoiceNone;
                    }
                }
            }
        }

        /// <summary>
        /// Splits on '|', dropping empty entries, and turns each item into a (name, suffix) pair.
        /// Null or empty input gives an empty array.
        /// </summary>
        public static Tuple<string, string>[] GetItemsToCompare(this string stringToCompare)
        {
            if (string.IsNullOrEmpty(stringToCompare))
            {
                return new Tuple<string, string>[0];
            }

            var items = stringToCompare.Split(_compareSeperator, StringSplitOptions.RemoveEmptyEntries);
            var itemsToCompare = new Tuple<string, string>[items.Length];
            for (var index = 0; index < items.Length; index++)
            {
                var item = items[index];
                var result = _regCompareItem.Match(item);
                if (result.Success)
                {
                    var name = result.Groups["memberName"].Value;
                    itemsToCompare[index] = new Tuple<string, string>(
                        name,
                        item.Substring(name.Length));
                }
                else
                {
                    // An item the regex rejects becomes an empty pair, which
                    // GenerateStringToCopmare later drops.
                    itemsToCompare[index] = new Tuple<string, string>(string.Empty, string.Empty);
                }
            }

            return itemsToCompare;
        }

        /// <summary>
        /// Prepends compareSuffix to the suffix of the first item whose name equals memberName
        /// ordinally, and only that item. For example, ("Alpha", "(x)") with "[P1]" becomes
        /// ("Alpha", "[P1](x)"). When nothing matches, including a null memberName, the array is
        /// left unchanged.
        /// </summary>
        public static void UpdateCompareSuffix(this Tuple<string, string>[] itemsToCompare, string memberName, string compareSuffix)
        {
            for (var index = 0; index < itemsToCompare.Length; index++)
            {
                var compareToItem = itemsToCompare[index];
                if (!string.Equals(memberName, compareToItem.Item1, StringComparison.Ordinal))
                {
                    continue;
                }

                // Tuples are immutable, so the array slot is replaced with a new pair.
                itemsToCompare[index] = new Tuple<string, string>(
                    memberName,
                    Invariant($"{compareSuffix}{compareToItem.Item2}"));
                return;
            }
        }

        /// <summary>
        /// Joins name plus suffix with '|', skipping pairs with an empty name. For example, ("A",
        /// "(1)"), ("", ""), ("B", "") gives "A(1)|B".
        /// </summary>
        public static string GenerateStringToCopmare(this Tuple<string, string>[] itemsToCompare)
        {
            var itemList = new List<string>();
            foreach (var item in itemsToCompare)
            {
                if (!string.IsNullOrEmpty(item.Item1))
                {
                    itemList.Add(item.Item1 + item.Item2);
                }
            }

            return string.Join(CompareSeperator, itemList);
        }
    }

    internal class MultipleFieldsHandler : IMemberFlagHandler
    {
        /// <summary>
        /// Holds only the names that resolved to an IRefField, in the same order as BlFieldNames.
        /// </summary>
        private readonly IList<IRefField> _blFields = new List<IRefField>();

        protected readonly IPcrMemberFlagExecutorService Service;

        public MultipleFieldsHandler(string[] fieldNames, IPcrMemberFlagExecutorService service)
        {
            if (fieldNames == null || !fieldNames.Any())
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidInputParameter, nameof(fieldNames));
            }

            this.BlFieldNames = fieldNames;
            this.Service = service;
            foreach (var fieldName in this.BlFieldNames)
            {
                if (this.Service.GetBlField(fieldName) is IRefField blField)
                {
                    this._blFields.Add(blField);
                }
            }

            // The count check requires every name to have resolved, which also keeps First() from
            // throwing; only the first field's Applicable and UIVisible are checked.
            this.Applicable = this._blFields.Count == this.BlFieldNames.Length && this._blFields.First().Applicable && this._blFields.First().UIVisible;
            this.IgnoredFieldsForPaste = new List<string>(this.BlFieldNames);
        }

        /// <summary>
        /// Takes the first element of a HashSet, whose order is not defined; the result is null
        /// when no member is active.
        /// </summary>
        public string GetActiveMemberName(MemberFlagSummary memberFlagSummary)
        {
            var activeMemberNames = this.GetActiveMemberNames(memberFlagSummary);
            return activeMemberNames?.FirstOrDefault();
        }

        /// <summary>
        /// With a summary, the names come from members whose new flags include ActiveFlag; without
        /// one, they are read from the fields. A handler that is not applicable, or a summary with
        /// null AllMembers, yields an empty set.
        /// </summary>
        public HashSet<string> GetActiveMemberNames(MemberFlagSummary memberFlagSummary)
        {
            var activeMemberNames = new HashSet<string>();
            if (this.Applicable)
            {
                if (memberFlagSummary == null)
                {
                    activeMemberNames = new HashSet<string>(this.ActiveMemberNames);
                }
                else
                {
                    var allMembers = memberFlagSummary.AllMembers;
                    if (allMembers == null)
                    {
                        return activeMemberNames;
                    }

                    allMembers.Where(m => m.HasAnyFlagInNew(this.ActiveFlag))
                        .ForEach(m => activeMemberNames.Add(m.MemberName));
                }
            }

            return activeMemberNames;
        }

        /// <summary>
        /// Names in field order; each read goes through ActiveMembers and so queries the service
        /// again.
        /// </summary>
        public IList<string> ActiveMemberNames
        {
            get
            {
                var memberNames = new List<string>();
                this.ActiveMembers.ForEach(m => memberNames.Add(m.Name));
                return memberNames;
            }
        }

        /// <summary>
        /// Resolves each non-empty field to a list item. The SELECTED key is looked up as it is,
        /// and other values are mapped from set uuid to referred set uuid first. Values the service
        /// cannot resolve are skipped.
        /// </summary>
        internal IList<ListFieldItem> ActiveMembers
        {
            get
            {
                var activeMembers = new List<ListFieldItem>();
                if (this.Applicable)
                {
                    // Always refresh the field value to lookup the name.
                    foreach (var @field in this._blFields)
                    {
                        var fieldValue = @field.StrValue();
                        if (fieldValue.IsFieldValueNoneOrEmpty())
                        {
                            continue;
                        }

                        var referredMemberValue = fieldValue.IsFieldValueSelected()
                            ? fieldValue
                            : this.Service.GetReferredSetUuidBySetUuid(fieldValue);
                        var listField = this.Service.GetFieldItemByReferredSetUuid(referredMemberValue);
                        if (listField != null)
                        {
                            activeMembers.Add(listField);
                        }
                    }
                }

                return activeMembers;
            }
        }

        protected string[] BlFieldNames { get; }

        /// <summary>
        /// Never assigned here, so it is null unless overridden; Paste, UpdateClipboard and
        /// IsEqualityForPaste use it as the XML attribute name.
        /// </summary>
        protected virtual string XmlAttributeForCopyPaste { get; }

        protected virtual string CompareSuffix { get; }

        public virtual MemberFlagTypes ActiveFlag { get; }

        public bool Applicable { get; }

        public IList<string> IgnoredFieldsForPaste { get; }

        /// <summary>
        /// The base accepts every member, whether or not the handler is applicable.
        /// </summary>
        public virtual bool CanExecute(MemberWithFlag member, MemberFlagSummary memberFlagSummary)
        {
            return true;
        }

        public virtual bool ExecuteOnFlags(MemberFlagSummary memberFlagSummary)
        {
            return true;
        }

        /// <summary>
        /// Any NeedUpdate result other than SetFlag or ClearFlag leaves the fields unchanged.
        /// </summary>
        public void ExecuteOnFields(MemberWithFlag memberWithFlag)
        {
            switch (memberWithFlag.NeedUpdate(this.ActiveFlag))
            {
                case ExecuteTypes.SetFlag:
                    this.UpdateFieldsForSettingFlag(memberWithFlag.Member);
                    break;

                case ExecuteTypes.ClearFlag:
                    this.UpdateFieldsForClearingFlag(memberWithFlag.Member);
                    break;
            }
        }

        /// <summary>
        /// Converts the member's referred uuid to a set uuid and walks the fields in order. It
        /// stops at a field that already holds the uuid, and otherwise writes the uuid into the
        /// first empty slot. When every slot is full, nothing is written. Returns true only when a
        /// field was written.
        /// </summary>
        internal bool UpdateFieldsForSettingFlag(ListFieldItem member)
        {
            if (!this.NeedMemberBeStored(member.BLStrValue))
            {
                return false;
            }

            var setUuidForField = this.Service.GetSetUuidByReferredSetUuid(member.BLStrValue);
            // An unmapped member returns early, so the fields are not compacted on this path.
            if (string.IsNullOrEmpty(setUuidForField))
            {
                return false;
            }

            var updateFieldValue = false;
            foreach (var field in this._blFields)
            {
                var fieldValue = field.StrValue();
                if (setUuidForField.Equals(fieldValue, StringComparison.Ordinal))
                {
                    break;
                }

                if (fieldValue.IsFieldValueNoneOrEmpty())
                {
                    field.Value = setUuidForField;
                    updateFieldValue = true;
                    break;
                }
            }

            // Compaction runs even when nothing was written, so slots emptied by earlier edits are
            // closed up.
            this._blFields.MakeContinuousList();

            return updateFieldValue;
        }

        /// <summary>
        /// Empties the first field whose resolved value equals the member's BLStrValue, then
        /// compacts the list. For example, [A, B, C] with B cleared becomes [A, NONE, C] and then
        /// [A, C, NONE].
        /// </summary>
        internal bool UpdateFieldsForClearingFlag(ListFieldItem member)
        {
            if (!this.NeedMemberBeStored(member.BLStrValue))
            {
                return false;
            }

            var updateFieldValue = false;
            foreach (var field in this._blFields)
            {
                var fieldValue = field.StrValue();
                if (fieldValue.IsFieldValueNoneOrEmpty())
                {
                    continue;
                }

                var referredMemberValue = fieldValue.IsFieldValueSelected()
                    ? fieldValue
                    : this.Service.GetReferredSetUuidBySetUuid(fieldValue);
                if (member.BLStrValue.Equals(referredMemberValue, StringComparison.Ordinal))
                {
                    field.Value = Utility.PrependChoiceNone;
                    updateFieldValue = true;
                    break;
                }
            }

            this._blFields.MakeContinuousList();
            return updateFieldValue;
        }

        /// <summary>
        /// A hook for leaving out members; the base stores every member. Both field updates and
        /// Paste consult it.
        /// </summary>
        protected virtual bool NeedMemberBeStored(string memberValue)
        {
            return true;
        }

        /// <summary>
        /// Marks the first child element whose text equals each active name by setting the
        /// attribute to true; names with no matching element are ignored.
        /// </summary>
        public void UpdateClipboard(XElement xmlElement, MemberFlagSummary memberFlagSummary)
        {
            var activeMemberNames = this.GetActiveMemberNames(memberFlagSummary);
            foreach (var memberName in activeMemberNames)
            {
                var node = xmlElement.Elements().FirstOrDefault(x => x.Value.Equals(memberName));
                node?.SetAttributeValue(this.XmlAttributeForCopyPaste, true);
            }
        }

        /// <summary>
        /// Sets or clears ActiveFlag in the new flags of the member named by the element text,
        /// depending only on whether the attribute is present. It does nothing when the handler is
        /// not applicable, the member is unknown, or the member is not stored.
        /// </summary>
        public void Paste(XElement xmlElement, MemberFlagSummary memberFlagSummary)
        {
            if (!this.Applicable)
            {
                return;
            }

            var member = memberFlagSummary[xmlElement.Value];
            if (member == null || !this.NeedMemberBeStored(member.MemberValue))
            {
                return;
            }

            if (xmlElement.Attribute(this.XmlAttributeForCopyPaste) != null)
            {
                member.NewFlags |= this.ActiveFlag;
            }
            else
            {
                member.NewFlags &= ~this.ActiveFlag;
            }
        }

        /// <summary>
        /// Reports true when not applicable; otherwise it compares the set of names marked in the
        /// clipboard with the current active names, ignoring order and duplicates.
        /// </summary>
        public bool IsEqualityForPaste(IList<XElement> xmlNodes, MemberFlagSummary memberFlagSummary)
        {
            // ReSharper disable once RedundantIfElseBlock
            if (!this.Applicable)
            {
                return true;
            }
            else
            {
                var activeMemberNames = this.GetActiveMemberNames(memberFlagSummary);
                var activeMemberNamesInClipboard = new HashSet<string>(
                    xmlNodes.Where(x => x.Attribute(this.XmlAttributeForCopyPaste) != null)
                        .Select(x => x.Value));

                var activeMemberNamesCopy = new HashSet<string>(activeMemberNames);

                return activeMemberNamesInClipboard.SetEquals(activeMemberNamesCopy);
            }
        }

        /// <summary>
        /// Active names here come from the fields, not from a summary. Items for members with no
        /// active field keep their suffix as it was, and empty or unparsable items are dropped from
        /// the result.
        /// </summary>
        public string UpdateValueForCompare(string original)
        {
            var items = original.GetItemsToCompare();

            foreach (var memberName in this.ActiveMemberNames)
            {
                items.UpdateCompareSuffix(memberName, this.CompareSuffix);
            }

            var stringToCompare = items.GenerateStringToCopmare();
            return stringToCompare;
        }

        public virtual bool[] AreMembersActive(string[] memberValues)
        {
            if (memberValues == null || !memberValues.Any())
            {
                return new bool[0];
            }

            var members = new bool[memberValues.Length];
            // Read once before the loop, because each read of ActiveMembers goes back to the
            // service.
            var activeMembers = this.ActiveMembers;
            for (var index = 0; index < memberValues.Length; index++)
            {
                members[index] = activeMembers.Any(a => string.Equals(a.BLStrValue, memberValues[index], StringComparison.Ordinal));
            }

            return members;
        }
    }

    /// <summary>
    /// Stores the flag in a single field, so at most one member is read back as active.
    /// </summary>
    internal class SingleFieldHandler : IMemberFlagHandler
    {
        private readonly IRefField _blField;

        private readonly IPcrMemberFlagExecutorService _service;

        public SingleFieldHandler(string[] fieldNames, IPcrMemberFlagExecutorService service)
        {
            if (fieldNames == null || !fieldNames.Any())
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidInputParameter, nameof(fieldNames));
            }

            // Only the first name is used; any further names are ignored.
            this.BlFieldName = fieldNames.First();
            this._service = service;
            this._blField = this._service.GetBlField(this.BlFieldName) as IRefField;
            // Unlike MultipleFieldsHandler, this also requires the field to be editable; a name
            // that did not resolve to an IRefField makes the handler not applicable.
            this.Applicable = this._blField != null && this._blField.Applicable && this._blField.UIVisible && this._blField.UIEditable;
            this.IgnoredFieldsForPaste = new List<string> { this.BlFieldName };
        }

        public string GetActiveMemberName(MemberFlagSummary memberFlagSummary)
        {
            if (!this.Applicable)
            {
                return null;
            }

            if (memberFlagSummary == null)
            {
                return this.ActiveMemberName;
            }

            var allMembers = memberFlagSummary.AllMembers;
            // SingleOrDefault throws InvalidOperationException when more than one member carries
            // ActiveFlag in its new flags.
            var member = allMembers?.SingleOrDefault(m => m.HasAnyFlagInNew(this.ActiveFlag));
            return member?.MemberName;
        }

        public HashSet<string> GetActiveMemberNames(MemberFlagSummary memberFlagSummary)
        {
            var activeMemberNames = new HashSet<string>();
            var memberName = this.GetActiveMemberName(memberFlagSummary);
            if (memberName != null)
            {
                activeMemberNames.Add(memberName);
            }

            return activeMemberNames;
        }

        public string ActiveMemberName
        {
            get
            {
                return this._service.GetFieldItemByReferredSetUuid(this.ActiveMemberReferredSetUuid)?.Name;
            }
        }

        /// <summary>
        /// NONE and SELECTED pass through unchanged, and any other value, empty included, is sent
        /// to GetReferredSetUuidBySetUuid; the result is null when the handler is not applicable.
        /// </summary>
        internal string ActiveMemberReferredSetUuid
        {
            get
            {
                if (this.Applicable)
                {
                    var fieldValue = this._blField.StrValue();
                    var referredSetUuid = fieldValue.IsFieldValueNoneOrSelected()
                        ? fieldValue
                        : this._service.GetReferredSetUuidBySetUuid(fieldValue);
                    return referredSetUuid;
                }

                return null;
            }
        }

        protected string BlFieldName { get; }

        protected virtual string XmlAttributeForCopyPaste { get; }

        protected virtual string CompareSuffix { get; }

        public virtual MemberFlagTypes ActiveFlag { get; }

        public bool Applicable { get; }

        public IList<string> IgnoredFieldsForPaste { get; }

        /// <summary>
        /// A member is allowed only when the handler is applicable and the member is valid.
        /// </summary>
        public virtual bool CanExecute(MemberWithFlag member, MemberFlagSummary memberFlagSummary)
        {
            return this.Applicable && member.Valid;
        }

        /// <summary>
        /// Works on Priority1/Priority2 for every member in the summary, whatever this handler's
        /// ActiveFlag is and whether or not it is applicable.
        /// </summary>
        public bool ExecuteOnFlags(MemberFlagSummary memberFlagSummary)
        {
            // A member flagged as both P1 and P2 keeps only P1.
            foreach (var member in memberFlagSummary.AllMembers.Where(m => m.HasAllFlagsInNew(MemberFlagTypes.Priority)))
            {
                member.NewFlags &= ~MemberFlagTypes.Priority2;
            }

            // If number of P1 is greater than 1, the current P1 must be one of the P1s on legacy
            var allP1 = memberFlagSummary.AllMembers
                .Where(m => m.HasAnyFlagInNew(MemberFlagTypes.Priority1)).ToList();
            var allP2 = memberFlagSummary.AllMembers
                .Where(m => m.HasAnyFlagInNew(MemberFlagTypes.Priority2)).ToList();
            if (allP1.Count > 1)
            {
                // Members that are not Triggered lose P1. For example, with three P1 members of
                // which one is Triggered, two lose P1; if several are Triggered, they all keep it.
                foreach (var member in allP1.Where(m => !m.Triggered))
                {
                    member.NewFlags &= ~MemberFlagTypes.Priority1;
                }

                // The list is recomputed so that the 'no P1' check below sees the result of the
                // reduction.
                allP1 = memberFlagSummary.AllMembers
                .Where(m => m.HasAnyFlagInNew(MemberFlagTypes.Priority1)).ToList();
            }

            // If number of P2 is greater than 1, the current P2 must be one of the P2s on legacy
            if (allP2.Count > 1)
            {
                foreach (var member in allP2.Where(m => !m.Triggered))
                {
                    member.NewFlags &= ~MemberFlagTypes.Priority2;
                }
            }

            // Without any P1, no member may keep P2
            if (!allP1.Any())
            {
                // allP2 was collected before P2 was reduced, so every member that held P2 at that
                // point is cleared.
                foreach (var member in allP2)
                {
                    member.NewFlags &= ~MemberFlagTypes.Priority2;
                }
            }

            return true;
        }

        /// <summary>
        /// Clearing does not depend on the member, because the single field is simply reset to
        /// NONE.
        /// </summary>
        public void ExecuteOnFields(MemberWithFlag memberWithFlag)
        {
            switch (memberWithFlag.NeedUpdate(this.ActiveFlag))
            {
                case ExecuteTypes.SetFlag:
                    this.UpdateFieldForSettingFlag(memberWithFlag.Member);
                    break;

                case ExecuteTypes.ClearFlag:
                    this.UpdateFieldForClearingFlag();
                    break;
            }
        }

        internal void UpdateFieldForSettingFlag(ListFieldItem member)
        {
            // NONE and SELECTED are written into the field as they are, with no uuid mapping.
            if (member.BLStrValue.IsFieldValueNoneOrSelected())
            {
                this._blField.Value = member.BLStrValue;
                return;
            }

            var referredMemberValue =
                this._service.GetReferredSetUuidBySetUuid(this._blField.StrValue());
            // The field is written only when it does not already refer to this member, so an
            // unchanged value is left untouched.
            if (!member.BLStrValue.Equals(referredMemberValue, StringComparison.Ordinal))
            {
                this._blField.Value = this._service.GetSetUuidByReferredSetUuid(member.BLStrValue);
            }
        }

        internal void UpdateFieldForClearingFlag()
        {
            this._blField.Value = Utility.PrependChoiceNone;
        }

        /// <summary>
        /// Nothing is marked when there is no active member, or when no child element's text equals
        /// its name.
        /// </summary>
        public void UpdateClipboard(XElement xmlElement, MemberFlagSummary memberFlagSummary)
        {
            var activeMemberName = this.GetActiveMemberName(memberFlagSummary);
            if (string.IsNullOrEmpty(activeMemberName))
            {
                return;
            }

            var node = xmlElement.Elements().FirstOrDefault(x => x.Value.Equals(activeMemberName));
            node?.SetAttributeValue(this.XmlAttributeForCopyPaste, true);
        }

        /// <summary>
        /// Same as the multi-field Paste but without the NeedMemberBeStored filter, so any known
        /// member can gain or lose the flag.
        /// </summary>
        public void Paste(XElement xmlElement, MemberFlagSummary memberFlagSummary)
        {
            if (!this.Applicable)
            {
                return;
            }

            var member = memberFlagSummary[xmlElement.Value];
            if (member == null)
            {
                return;
            }

            if (xmlElement.Attribute(this.XmlAttributeForCopyPaste) != null)
            {
                member.NewFlags |= this.ActiveFlag;
            }
            else
            {
                member.NewFlags &= ~this.ActiveFlag;
            }
        }

        public bool IsEqualityForPaste(IList<XElement> xmlNodes, MemberFlagSummary memberFlagSummary)
        {
            if (!this.Applicable)
            {
                return true;
            }

            var activeMemberName = this.GetActiveMemberName(memberFlagSummary);
            var xmlElement = xmlNodes.FirstOrDefault(x => x.Attribute(this.XmlAttributeForCopyPaste) != null);
            // When there is no active member and no element is marked, both sides are null and
            // string.Equals reports them equal.
            return string.Equals(activeMemberName, xmlElement?.Value, StringComparison.Ordinal);
        }

        public string UpdateValueForCompare(string original)
        {
            var items = original.GetItemsToCompare();

            // A null ActiveMemberName matches no item, so the string is only rebuilt, with empty
            // items dropped.
            items.UpdateCompareSuffix(this.ActiveMemberName, this.CompareSuffix);
            var stringToCompare = items.GenerateStringToCopmare();
            return stringToCompare;
        }

        public bool[] AreMembersActive(string[] memberValues)
        {
            if (memberValues == null || !memberValues.Any())
            {
                return new bool[0];
            }

            var members = new bool[memberValues.Length];
            var refSetUuid = this.ActiveMemberReferredSetUuid;
            for (var index = 0; index < memberValues.Length; index++)
            {
                // Compared against the referred uuid, which may be the NONE or SELECTED key
                // itself, rather than against a resolved list item.
                members[index] = string.Equals(refSetUuid, memberValues[index], StringComparison.Ordinal);
            }

            return members;
        }
    }
}
