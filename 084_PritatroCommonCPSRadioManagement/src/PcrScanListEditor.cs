/*
 * Edits a scan list's selected members and lets the user mark a priority 1 and a priority 2
 * member. The list is built on the SP_CNVPERCOMP_Zone master and SP_CNVPERCOMP slave reference
 * fields. It follows the same pattern as the RX group editor: a factory-made executor holds the
 * flag state, and the overridden init, refresh, copy, paste and move hooks forward to it. Only the
 * two priority flags exist here, and priority visibility follows the digital variant. CapMax
 * priority, affiliation and permanent are fixed to false.
 */
using BL.Core.Interface;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using System.Collections.Generic;
using System.Windows.Input;
using System.Xml.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class PcrScanListEditor : MultiSelectionList_MasterRefField, IMemberFlagList, IEditorPrependData
    {
        /// <summary>
        /// Static and shared by all scan list editors, and it holds only the two priority kinds.
        /// </summary>
        private static readonly List<MemberFlagTypes> _flagsHandlingOrder =
            new List<MemberFlagTypes>()
            {
                MemberFlagTypes.Priority1,
                MemberFlagTypes.Priority2,
            };

        /// <summary>
        /// Each priority flag is stored in exactly one business-layer field, so each can name one
        /// member.
        /// </summary>
        private static readonly Dictionary<MemberFlagTypes, string[]> _blFieldNamesForMemberFlags =
            new Dictionary<MemberFlagTypes, string[]>()
            {
                    { MemberFlagTypes.Priority1, new string[] { "SP_PR1MEM" } },
                    { MemberFlagTypes.Priority2, new string[] { "SP_PR2MEM" } },
            };

        /// <summary>
        /// All flag state and rules live here, and the two commands below delegate to it.
        /// </summary>
        private readonly IPcrMemberFlagExecutor _executor;
        private readonly DelegateCommand _setOrClearPriority1Command;
        private readonly DelegateCommand _setOrClearPriority2Command;

        /// <summary>
        /// The display reference chain holds just ZP_PERSIT. The executor is created after the base
        /// constructor and before the first AddPrependChoice call, which needs it.
        /// </summary>
        public PcrScanListEditor(IRecSet recSet, bool isTelePort, IPcrMemberFlagExecutorFactory executorFactory)
            : base(recSet, isTelePort, "SP_CNVPERCOMP_Zone", "SP_CNVPERCOMP", new List<string>() { "ZP_PERSIT" })
        {
            // This editor fills two of the factory's parameters, as both the member-flag list and
            // the prepend-data source.
            _executor = executorFactory.GeneratePcrMemberFlagExecutor(recSet, this, this);
            if (_executor.MemberSelectedVisible)
            {
                AddPrependChoice();
            }

            _setOrClearPriority1Command = new DelegateCommand(ExecuteSetOrClearPriority1, CanExecuteSetOrClearPriority1);
            _setOrClearPriority2Command = new DelegateCommand(ExecuteSetOrClearPriority2, CanExecuteSetOrClearPriority2);
        }

        public List<MemberFlagTypes> FlagsHandlingOrder
        {
            get { return _flagsHandlingOrder; }
        }

        public Dictionary<MemberFlagTypes, string[]> BlFieldNamesForMemberFlags
        {
            get { return _blFieldNamesForMemberFlags; }
        }

        public string Priority1MemberName
        {
            get { return _executor.Priority1MemberName; }
        }

        public string Priority2MemberName
        {
            get { return _executor.Priority2MemberName; }
        }

        /// <summary>
        /// The only flags here are priorities, so the button shows exactly when priority does.
        /// </summary>
        public bool IsShowButton
        {
            get { return IsShowPriority; }
        }

        /// <summary>
        /// Here priority visibility maps to the digital variant, the reverse of the RX group
        /// editor.
        /// </summary>
        public bool IsShowPriority
        {
            get { return IsShowPriorityForDigital; }
        }

        public bool IsShowPriorityForDigital
        {
            get { return _executor.IsShowPriority; }
        }

        public bool IsShowPriorityForCapMax
        {
            get { return false; }
        }

        /// <summary>
        /// Fixed to false, because this editor has no affiliation or permanent commands.
        /// </summary>
        public bool IsShowAffiliation
        {
            get { return false; }
        }

        public bool IsShowPermanent
        {
            get { return false; }
        }

        public ICommand SetOrClearPriority1Command
        {
            get { return _setOrClearPriority1Command; }
        }

        public ICommand SetOrClearPriority2Command
        {
            get { return _setOrClearPriority2Command; }
        }

        /// <summary>
        /// The executor may change the base compare string, so flag state can change the compared
        /// value.
        /// </summary>
        public override string ValueForCompare
        {
            get
            {
                string valueForCompare = base.ValueForCompare;
                valueForCompare = _executor.UpdateValueForCompare(valueForCompare);
                return valueForCompare;
            }
        }

        /// <summary>
        /// The prepend item is inserted after the base rebuild, so it sits at index 0. The executor
        /// refreshes last, so it sees the finished list.
        /// </summary>
        protected override void InitItems(bool isRefreshSelectedListOnly)
        {
            base.InitItems(isRefreshSelectedListOnly);
            if (_executor.MemberSelectedVisible)
            {
                AddPrependChoice();
            }

            _executor.RefreshMembers();
        }

        /// <summary>
        /// The null-conditional calls allow this to run before the constructor has assigned the
        /// commands.
        /// </summary>
        protected override void RefreshAllButton()
        {
            base.RefreshAllButton();
            _setOrClearPriority1Command?.RaiseCanExecuteChanged();
            _setOrClearPriority2Command?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The executor adds its flag data to the base XML element before the element is returned.
        /// </summary>
        protected override XElement ToCopyOverride()
        {
            var xe = base.ToCopyOverride();
            _executor.UpdateClipboard(xe);
            return xe;
        }

        /// <summary>
        /// The executor handles the paste entirely, and only the PasteContext is passed on.
        /// </summary>
        protected override PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext)
        {
            return _executor.Paste(xmlElement, pasteSetContext.PasteContext);
        }

        protected override bool CanMoveItemToAvailableList(ListFieldItem item)
        {
            return _executor.CanMoveItemToAvailableList(item);
        }

        /// <summary>
        /// Both variants share one per-item loop, so their behaviour here is identical.
        /// </summary>
        public override void MoveItemsToAvailableList(IList<ListFieldItem> items)
        {
            MoveItemsToAvailables(items);
        }

        public override void MoveItemsToAvailableListWithoutRefresh(IList<ListFieldItem> items)
        {
            MoveItemsToAvailables(items);
        }

        /// <summary>
        /// Each item goes through MoveOneItemToAvailableList separately, with its own check and
        /// flag clearing.
        /// </summary>
        private void MoveItemsToAvailables(IList<ListFieldItem> items)
        {
            ToolsUtility.ForEach(items, a =>
            {
                MoveOneItemToAvailableList(a);
            });
        }

        /// <summary>
        /// Refused items are skipped with no error. For an allowed item, flags are cleared before
        /// the move, and the target set UUID always comes from BLStrValue instead of the
        /// targetSetUUID argument.
        /// </summary>
        protected override void MoveOneItemToAvailableList(ListFieldItem item, string targetSetUUID = null)
        {
            if (CanMoveItemToAvailableList(item))
            {
                _executor.ClearAllFlags(item);
                var setUuid = GetSetUUIDByCombinedUUID(item.BLStrValue);
                base.MoveOneItemToAvailableList(item, setUuid);
            }
        }

        /// <summary>
        /// Short-circuiting keeps index 0 from being read unless SelectedSingleMember is true.
        /// </summary>
        protected bool CanExecuteSetOrClearPriority1()
        {
            return SelectedSingleMember
                && _executor.CanExecute(SelectedListBoxSelctedItems[0], MemberFlagTypes.Priority1);
        }
        /// <summary>
        /// The toggle runs inside DoModifyBlValue and notifies Priority1MemberName only when the
        /// executor reports a change and no load is in progress.
        /// </summary>
        protected void ExecuteSetOrClearPriority1()
        {
            DoModifyBlValue(
                () =>
                {
                    if (_executor.SetOrClearFlag(SelectedMemberItem, MemberFlagTypes.Priority1))
                    {
                        // isInternalEvent is true only around the notice.
                        isInternalEvent = true;
                        if (!IsLoading)
                        {
                            RaisePropertyChanged("Priority1MemberName");
                        }

                        isInternalEvent = false;
                    }
                });
        }

        protected bool CanExecuteSetOrClearPriority2()
        {
            return SelectedSingleMember
                && _executor.CanExecute(SelectedListBoxSelctedItems[0], MemberFlagTypes.Priority2);
        }
        /// <summary>
        /// Same flow as priority 1, but it notifies Priority2MemberName.
        /// </summary>
        protected void ExecuteSetOrClearPriority2()
        {
            DoModifyBlValue(
                () =>
                {
                    if (_executor.SetOrClearFlag(SelectedMemberItem, MemberFlagTypes.Priority2))
                    {
                        isInternalEvent = true;
                        if (!IsLoading)
                        {
                            RaisePropertyChanged("Priority2MemberName");
                        }

                        isInternalEvent = false;
                    }
                });
        }

        /// <summary>
        /// isLoadingEvent brackets the insertion, and each call adds a new item at index 0.
        /// </summary>
        private void AddPrependChoice()
        {
            isLoadingEvent = true;
            var prependItem = _executor.GenerateFieldItemWithPrependChoice();
            SelectedItems.Insert(0, prependItem);
            isLoadingEvent = false;
        }
    }
}
