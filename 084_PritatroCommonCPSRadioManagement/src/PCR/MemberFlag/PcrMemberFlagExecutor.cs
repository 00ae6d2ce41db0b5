/*
 * Keeps a MemberFlagSummary built from the service's member items and the handlers' view of which
 * members are active, and drives changes through the handlers. A flag action marks new flags on
 * one member, then Execute lets the handlers settle flags and, if all agree, apply field updates
 * per changed flag, otherwise rolls back. Paste normalizes the clipboard's value nodes, skips
 * identical content, moves items between the available and selected lists with refreshing
 * suppressed, rebuilds the summary, then lets handlers paste flags and runs Execute. A static
 * switch shared by all instances blocks RefreshMembers while list moves fire selection events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using RMCBLL;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    internal class PcrMemberFlagExecutor : IPcrMemberFlagExecutor
    {
        /// <summary>
        /// 1 means RefreshMembers may run, 0 suppresses it; static, so a paste in any instance
        /// suppresses refreshes in all of them, and read and written through Interlocked.
        /// </summary>
        private static long _refreshingEnabled = 1;
        private MemberFlagSummary _memberFlagSummary;

        /// <summary>
        /// Reading builds the summary on first access; it can still be null when the service has no
        /// member items.
        /// </summary>
        internal MemberFlagSummary MemberFlagSummary
        {
            get
            {
                RefreshMembers(forceRefresh: false);
                return _memberFlagSummary;
            }
            set
            {
                _memberFlagSummary = value;
            }
        }

        private readonly IPcrMemberFlagExecutorService _service;
        private readonly IHandlerFactory _handlers;
        private HashSet<string> ignoredFieldsForPaste;
        private ListFieldItem _lastSelectedMemberItem;

        /// <summary>
        /// Built once as the union of every handler's IgnoredFieldsForPaste and then cached, so
        /// handler changes after the first paste are not picked up.
        /// </summary>
        private HashSet<string> _ignoredFieldsForPaste
        {
            get
            {
                // Need to initialize ignoredFieldsForPaste when the paste is happened. Because the implementors of Multiselect handlers are not initialized in constructor.
                if (ignoredFieldsForPaste == null && _handlers != null)
                {
                    ignoredFieldsForPaste = new HashSet<string>();
                    _handlers.Items.ForEach(h => h.IgnoredFieldsForPaste.ForEach(i => ignoredFieldsForPaste.Add(i)));
                }

                return ignoredFieldsForPaste;
            }
        }

        /// <summary>
        /// Set in the constructor: true when at least one handler was Applicable at that moment.
        /// </summary>
        public bool MemberSelectedVisible { get; private set; }
        public string Priority1MemberName => _handlers[MemberFlagTypes.Priority1]?.GetActiveMemberName(this.MemberFlagSummary);
        public string Priority2MemberName => _handlers[MemberFlagTypes.Priority2]?.GetActiveMemberName(this.MemberFlagSummary);
        public HashSet<string> AffiliationMemberNames => _handlers[MemberFlagTypes.Affiliation]?.GetActiveMemberNames(this.MemberFlagSummary);
        public HashSet<string> PermanentMemberNames => _handlers[MemberFlagTypes.Permanent]?.GetActiveMemberNames(this.MemberFlagSummary);
        /// <summary>
        /// Priority columns are shown only when both the Priority1 and Priority2 handlers exist and
        /// are Applicable.
        /// </summary>
        public bool IsShowPriority => _handlers[MemberFlagTypes.Priority1] != null && _handlers[MemberFlagTypes.Priority1].Applicable && _handlers[MemberFlagTypes.Priority2] != null && _handlers[MemberFlagTypes.Priority2].Applicable;

        public bool IsShowAffiliation => _handlers[MemberFlagTypes.Affiliation] != null && _handlers[MemberFlagTypes.Affiliation].Applicable;
        public bool IsShowPermanent => _handlers[MemberFlagTypes.Permanent] != null && _handlers[MemberFlagTypes.Permanent].Applicable;

        public PcrMemberFlagExecutor(IPcrMemberFlagExecutorService service, IHandlerFactory handlers)
        {
            _service = service ?? throw new LegacyCommonException(CommonErrorCode.NullValue, "service");
            _handlers = handlers ?? throw new LegacyCommonException(CommonErrorCode.NullValue, "handlers");
            // The non-short-circuit |= asks every handler, so one Applicable handler is enough to
            // make the Selected entry visible.
            _handlers.Items.ForEach(h => MemberSelectedVisible |= h.Applicable);
        }

        /// <summary>
        /// True only when the service maps the member's BLStrValue to a different set uuid and the
        /// editor operations allow deleting that record from the service's record set.
        /// </summary>
        public bool CanMoveItemToAvailableList(ListFieldItem member)
        {
            var memberUuid = member.BLStrValue;
            var allRelatedMemberUuid = _service.GetSetUuidByReferredSetUuid(memberUuid);
            var display = !string.Equals(allRelatedMemberUuid, memberUuid, StringComparison.Ordinal) && RMCBLLFactory.Get_EditorOperations_SingleInstance().CanDeleteOneRecord(_service.RecordSet, allRelatedMemberUuid);
            return display;
        }

        /// <summary>
        /// Determine whether triggeredFlag of member can be executed.
        /// </summary>
        /// <param name="member">It's null if multiselect list is null.</param>
        /// <param name="triggeredFlag"></param>
        public bool CanExecute(ListFieldItem member, MemberFlagTypes triggeredFlag)
        {
            // False when there is no summary, when member is null, or when its name matches no
            // entry; otherwise the handler for triggeredFlag decides.
            if (this.MemberFlagSummary == null)
                return false;

            var memberWithFlag = this.MemberFlagSummary[member?.Name];
            return memberWithFlag != null
                && _handlers[triggeredFlag].CanExecute(memberWithFlag, this.MemberFlagSummary);
        }

        /// <summary>
        /// Execute flags for the corresponding logic.
        /// </summary>
        /// <param name="member"></param>
        /// <param name="triggeredFlag"></param>
        public bool SetOrClearFlag(ListFieldItem member, MemberFlagTypes triggeredFlag)
        {
            // Remembered so a later RefreshMembers can reselect this item; ClearAllFlags resets it
            // to null instead.
            _lastSelectedMemberItem = member ?? throw new LegacyCommonException(CommonErrorCode.NullValue, "member");

            UpdateMemberFlags(member.Name, triggeredFlag, NewFlagSettingMethods.RevertSpecificFlag);
            return Execute();
        }

        public bool ClearAllFlags(ListFieldItem member)
        {
            if (member == null) throw new LegacyCommonException(CommonErrorCode.NullValue, "member");

            _lastSelectedMemberItem = null;
            // MemberFlagTypes.All with ClearAllFlags marks every flag of this member for clearing
            // in one Execute pass.
            UpdateMemberFlags(member.Name, MemberFlagTypes.All, NewFlagSettingMethods.ClearAllFlags);
            return Execute();
        }

        /// <summary>
        /// Two phases: every handler except the Priority2 one settles flags on the summary, then,
        /// only if all returned true, each changed flag's handler updates fields of its members.
        /// Returns true only if at least one member had pending changes and the flag phase
        /// succeeded.
        /// </summary>
        private bool Execute()
        {
            if (this.MemberFlagSummary == null)
                return false;

            var updated = false;
            var executed = true;
            foreach (var h in _handlers.Items)
            {
                if (MemberFlagTypes.Priority2 != h.ActiveFlag)
                    executed &= h.ExecuteOnFlags(this.MemberFlagSummary);
            }

            if (executed)
            {
                // UpdatingMembers is read after the flag phase, so it reflects any new flags the
                // handlers set there, not just the triggered member.
                foreach (var kv in this.MemberFlagSummary.UpdatingMembers)
                {
                    updated = true;

                    MemberFlagTypes flag = kv.Key;
                    var members = kv.Value;
                    var handler = _handlers[flag];
                    if (handler != null)
                    {
                        // Members arrive ordered with clears before sets for this flag; a flag
                        // with no registered handler is skipped.
                        members.ForEach(m => handler.ExecuteOnFields(m));
                    }
                }
            }
            else
                this.MemberFlagSummary.RollBack();

            return updated;
        }

        public void UpdateClipboard(XElement clipboard)
        {
            // Each handler writes its own flag data into the same clipboard element.
            _handlers.Items.ForEach(h => h.UpdateClipboard(clipboard, this.MemberFlagSummary));
        }

        /// <summary>
        /// Returns PerformPaste when list items were moved or flag updates were applied, and
        /// NoChange otherwise or when the clipboard already matches the current members and flags.
        /// </summary>
        public PasteResult Paste(XElement clipboard, PasteContext pasteContext)
        {
            pasteContext.IgnoredFields = _ignoredFieldsForPaste;

            var xmlNodesInClipboard = GenerateXmlNodesInClipboard(clipboard);
            if (IsEqualityForPaste(xmlNodesInClipboard))
                return PasteResult.NoChange;
            bool moved = PrepareToPaste(xmlNodesInClipboard, pasteContext, out var xmlNodesToPaste);
            // |= always evaluates Paste, so flags are pasted even when items were already moved.
            moved |= Paste(xmlNodesToPaste);
            if (!moved)
                return PasteResult.NoChange;
            return PasteResult.PerformPaste;
        }

        /// <summary>
        /// Takes the clipboard's value children and makes the Selected entry match visibility: [A,
        /// B] becomes [A, B, Selected] when visible, and [A, Selected, B] becomes [A, B] when
        /// hidden.
        /// </summary>
        private IList<XElement> GenerateXmlNodesInClipboard(XElement clipboard)
        {
            var xmlNodesInClipboard = clipboard.Elements("value").ToList();
            var selectElement = xmlNodesInClipboard.FirstOrDefault(x => Utility.IsFieldValueSelectedUi(x.Value));

            if (MemberSelectedVisible)
            {
                if (selectElement == null)
                    xmlNodesInClipboard.Add(new XElement("value", "Selected"));
            }
            else
            {
                // Only the first matching entry is removed.
                if (selectElement != null)
                    xmlNodesInClipboard.Remove(selectElement);
            }

            return xmlNodesInClipboard;
        }

        /// <summary>
        /// Splits clipboard names into known items (kept for pasting, and queued to move into the
        /// selected list if not already there) and unknown names (reported as invalid). Current
        /// members absent from the clipboard are queued to move out. Returns true when any move
        /// happened.
        /// </summary>
        private bool PrepareToPaste(IList<XElement> xmlNodesInClipboard, PasteContext pasteContext, out IList<XElement> xmlNodesToPaste)
        {
            xmlNodesToPaste = new List<XElement>();
            var itemsToMoveToSelectedList = new List<ListFieldItem>();
            var invalidFieldValues = new List<string>();
            foreach (var xmlNode in xmlNodesInClipboard)
            {
                var name = xmlNode.Value;
                var fieldItem = _service.GetFieldItemByName(name, out bool isInSelectedList);
                if (fieldItem != null)
                {
                    xmlNodesToPaste.Add(xmlNode);
                    if (!isInSelectedList)
                        itemsToMoveToSelectedList.Add(fieldItem);
                    continue;
                }

                invalidFieldValues.Add(name);
            }

            //move msentries out of selectedMemberEntries
            var itemsToMoveToAvaiableList = _service.MemberItems
                                                    .Where(m => !xmlNodesInClipboard.Any(x => string.Equals(x.Value, m.Name, StringComparison.Ordinal)))
                                                    .ToList();

            bool moved = false;
            if (!(_service.MultiSelectionList is FieldBase field))
                return moved;

            xmlNodesToPaste.ForEach(x => pasteContext.Statuses.ClearErrors(field, x.Value));
            invalidFieldValues.ForEach(x => pasteContext.Statuses.InvalidFieldValue(field, x));
            // After moving items in the View, the listviews and comboboxs get selection changed event,
            // then the model will fire PropertyChanged in Multiselect handler and get refreshed if not refresh silence.
            SetRefreshing(false);
            // The finally re-enables refreshing even if a move throws, otherwise every instance
            // would stay suppressed.
            try
            {
                if (itemsToMoveToSelectedList.Any())
                {
                    moved = true;
                    _service.MultiSelectionList.MoveItemsToSelectedList(itemsToMoveToSelectedList);
                }
                if (itemsToMoveToAvaiableList.Any())
                {
                    moved = true;
                    _service.MultiSelectionList.MoveItemsToAvailableList(itemsToMoveToAvaiableList);
                }
            }
            finally
            {
                SetRefreshing(true);
            }

            // One refresh after both moves rebuilds the summary from the new member list, runs
            // Execute and reselects the last item.
            RefreshMembers();
            return moved;
        }

        /// <summary>
        /// Each node is offered to every handler so it can set new flags in the summary, then a
        /// single Execute applies them; with no summary or no nodes nothing runs and false is
        /// returned.
        /// </summary>
        private bool Paste(IList<XElement> xmlNodesToPaste)
        {
            if (this.MemberFlagSummary == null || xmlNodesToPaste == null || !xmlNodesToPaste.Any())
            {
                return false;
            }
            foreach (XElement xmlNode in xmlNodesToPaste)
            {
                _handlers.Items.ForEach(h => h.Paste(xmlNode, this.MemberFlagSummary));
            }
            bool updated = Execute();
            return updated;
        }

        private bool IsEqualityForPaste(IList<XElement> xmlNodes)
        {
            // Set comparison ignores order and duplicates: [B, A] and [A, A, B] both equal members
            // {A, B}.
            var xmlMembers = new HashSet<string>(xmlNodes.Select(x => x.Value));
            var currentMembers = new HashSet<string>(_service.MemberItems.Select(x => x.Name));
            // only contain names and order(is irrelevant).
            bool equal = xmlMembers.SetEquals(currentMembers);
            if (equal)
            {
                // Rebuilt from the current state so handlers compare against fresh flags rather
                // than a stale summary; stops at the first handler that reports a difference.
                RefreshMembers(forceRefresh: true);
                foreach (var h in _handlers.Items)
                {
                    equal &= h.IsEqualityForPaste(xmlNodes, this.MemberFlagSummary);
                    if (!equal) break;
                }
            }

            return equal;
        }

        public string UpdateValueForCompare(string original)
        {
            string updated = original;
            // Each handler receives the value returned by the previous one.
            _handlers.Items.ForEach(h => updated = h.UpdateValueForCompare(updated));
            return updated;
        }

        public ListFieldItem GenerateFieldItemWithPrependChoice()
        {
            // Value "Selected" is specific.
            // It means selecting the first”, displayed as --Selected--
            var selectItem = new ListFieldItem("Selected", Utility.PrependChoiceSelected, true, true, true, false, "", true);
            return selectItem;
        }

        public void RefreshMembers()
        {
            // Does nothing while a paste in any instance is moving list items.
            if (Interlocked.Read(ref _refreshingEnabled) == 1)
            {
                // After refreshing the channels, refresh member flags. Unconcerned with whether the member list updated or not.
                RefreshMembers(forceRefresh: true);
                // Execute the logic of each flag to sync member flags and controls.
                Execute();
                SelectTheLastSelectedItem();
            }
        }

        /// <summary>
        /// Keeps the existing summary unless forced. With no member items it returns early, leaving
        /// any previous summary in place or the field null.
        /// </summary>
        private void RefreshMembers(bool forceRefresh)
        {
            if (_memberFlagSummary != null && !forceRefresh)
            {
                return;
            }

            var members = _service.MemberItems;
            if (!members.Any())
                return;

            _memberFlagSummary = new MemberFlagSummary();
            var flags = GetCurrentFlagsForMembers(members);
            for (int i = 0; i < members.Count; i++)
            {
                var member = members[i];
                var flag = flags[i];
                // Current and new flags start equal, so a freshly built summary has no pending
                // changes; flags[i] lines up with members[i].
                var memberWithFlag = new MemberWithFlag(member, flag, flag);
                _memberFlagSummary.Add(memberWithFlag);
            }
        }

        private static void SetRefreshing(bool refreshingEnabled)
        {
            Interlocked.Exchange(ref _refreshingEnabled, refreshingEnabled ? 1 : 0);
        }

        /// <summary>
        /// Each handler gets the members' BLStrValue values in list order and returns a parallel
        /// array of booleans; its ActiveFlag is ORed into each active member's entry. A member
        /// active for both the Affiliation and Permanent handlers ends with Affiliation |
        /// Permanent.
        /// </summary>
        private MemberFlagTypes[] GetCurrentFlagsForMembers(IList<ListFieldItem> members)
        {
            if (!members.Any())
                return new MemberFlagTypes[0];

            var flags = new MemberFlagTypes[members.Count];
            var memberNames = new string[members.Count];
            for (int i = 0; i < members.Count; i++)
            {
                memberNames[i] = members[i].BLStrValue;
            }

            foreach (var h in _handlers.Items)
            {
                var actives = h.AreMembersActive(memberNames);
                for (int i = 0; i < members.Count; i++)
                {
                    if (actives[i])
                        flags[i] |= h.ActiveFlag;
                }
            }

            return flags;
        }

        private void UpdateMemberFlags(string memberName, MemberFlagTypes triggeredFlag, NewFlagSettingMethods newFlagSettingMethod)
        {
            // Unknown names are ignored, and no flag changes are made then.
            this.MemberFlagSummary[memberName]?.UpdateTriggeredMember(triggeredFlag, newFlagSettingMethod);
        }

        private void SelectTheLastSelectedItem()
        {
            // Because the selection was changed when the combobox was refreshed. Need to reselect the last selected item for triggering the event SelectionChanged.
            _service.SelectTheLastSelectedItem(_lastSelectedMemberItem);
        }

        /// <summary>
        /// Each member name is printed twice: once through the public property, which asks the
        /// handler with the summary, and once from the handler's own ActiveMemberName(s) when it is
        /// a SingleFieldHandler or MultipleFieldsHandler, printing empty otherwise.
        /// </summary>
        public override string ToString()
        {
            var str = new StringBuilder();
            str.AppendLine(FormattableString.Invariant($"[{nameof(MemberSelectedVisible)}]: {MemberSelectedVisible}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(IsShowPriority)}]: {IsShowPriority}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(Priority1MemberName)}]: {Priority1MemberName}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(Priority1MemberName)}]: {(_handlers[MemberFlagTypes.Priority1] as SingleFieldHandler)?.ActiveMemberName}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(Priority2MemberName)}]: {Priority2MemberName}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(Priority2MemberName)}]: {(_handlers[MemberFlagTypes.Priority2] as SingleFieldHandler)?.ActiveMemberName}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(IsShowAffiliation)}]: {IsShowAffiliation}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(AffiliationMemberNames)}]: {string.Join(", ", AffiliationMemberNames ?? Enumerable.Empty<string>())}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(AffiliationMemberNames)}]: {string.Join(", ", (_handlers[MemberFlagTypes.Affiliation] as MultipleFieldsHandler)?.ActiveMemberNames ?? Enumerable.Empty<string>())}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(IsShowPermanent)}]: {IsShowPermanent}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(PermanentMemberNames)}]: {string.Join(", ", PermanentMemberNames ?? Enumerable.Empty<string>())}"));
            str.AppendLine(FormattableString.Invariant($"[{nameof(PermanentMemberNames)}]: {string.Join(", ", (_handlers[MemberFlagTypes.Permanent] as MultipleFieldsHandler)?.ActiveMemberNames ?? Enumerable.Empty<string>())}"));
            // Reading MemberFlagSummary here can build the summary if it does not exist yet.
            str.AppendLine(FormattableString.Invariant($"[{nameof(MemberFlagSummary)}]: {this.MemberFlagSummary}"));
            return str.ToString();
        }
    }
}
