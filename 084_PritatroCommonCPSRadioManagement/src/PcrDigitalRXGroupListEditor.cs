/*
 * Edits the selected-member list of a digital RX group and lets the user mark members with
 * priority 1, priority 2, affiliation and permanent flags. Almost all flag logic sits in an
 * executor that the constructor gets from a factory, passing this editor in twice as its flag-list
 * and prepend-data source. The base list calls the overridden hooks for init, refresh, copy, paste
 * and moving items out. Each hook forwards to the executor, re-adds the prepended selection item
 * when the executor asks for it, or requeries the four flag commands. Each flag command runs
 * inside DoModifyBlValue. It raises a change notice for the matching name property only when the
 * executor reports that something changed.
 */
using BL.Core.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using System.Collections.Generic;
using System.Windows.Input;
using System.Xml.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class PcrDigitalRXGroupListEditor : MultiSelectionList_SingleRefField, IPcrDigitalRXGroupListMemberFlagList, IEditorPrependData
    {
        /// <summary>
        /// Static, so every editor instance shares one list. FlagsHandlingOrder hands out this same
        /// instance, so a change made through it would affect all editors.
        /// </summary>
        private static readonly List<MemberFlagTypes> _flagsHandlingOrder =
            new List<MemberFlagTypes>()
            {
                MemberFlagTypes.Priority1,
                MemberFlagTypes.Priority2,
                MemberFlagTypes.Affiliation,
                MemberFlagTypes.Permanent,
            };

        /// <summary>
        /// Maps each flag kind to the business-layer field names that hold it. Each priority has
        /// one field, affiliation has six (base plus 1 to 5) and permanent has seventeen (base plus
        /// 1 to 16).
        /// </summary>
        private static readonly Dictionary<MemberFlagTypes, string[]> _blFieldNamesForMemberFlags =
            new Dictionary<MemberFlagTypes, string[]>()
            {
                    { MemberFlagTypes.Priority1, new string[] { "RXTG_FIRSTPRIORITYMEMBERITEM" } },
                    { MemberFlagTypes.Priority2, new string[] { "RXTG_SECONDPRIORITYMEMBERITEM" } },
                    { MemberFlagTypes.Affiliation, new string[] { "RXTG_AFFILIATIONMEMBERITEM", "RXTG_AFFILIATIONMEMBERITEM1", "RXTG_AFFILIATIONMEMBERITEM2", "RXTG_AFFILIATIONMEMBERITEM3", "RXTG_AFFILIATIONMEMBERITEM4", "RXTG_AFFILIATIONMEMBERITEM5" } },
                    { MemberFlagTypes.Permanent, new string[] { "RXTG_PERMANENTMEMBERITEM",
                        "RXTG_PERMANENTMEMBERITEM1", "RXTG_PERMANENTMEMBERITEM2", "RXTG_PERMANENTMEMBERITEM3", "RXTG_PERMANENTMEMBERITEM4", "RXTG_PERMANENTMEMBERITEM5", "RXTG_PERMANENTMEMBERITEM6",
                        "RXTG_PERMANENTMEMBERITEM7", "RXTG_PERMANENTMEMBERITEM8", "RXTG_PERMANENTMEMBERITEM9", "RXTG_PERMANENTMEMBERITEM10", "RXTG_PERMANENTMEMBERITEM11", "RXTG_PERMANENTMEMBERITEM12",
                        "RXTG_PERMANENTMEMBERITEM13", "RXTG_PERMANENTMEMBERITEM14", "RXTG_PERMANENTMEMBERITEM15", "RXTG_PERMANENTMEMBERITEM16", } },
            };

        /// <summary>
        /// Holds the flag state and rules. Every flag property, command check and hook below reads
        /// from it or delegates to it.
        /// </summary>
        private readonly IPcrMemberFlagExecutor _executor;
        /// <summary>
        /// Each command is created once in the constructor and requeried in RefreshAllButton.
        /// </summary>
        private readonly DelegateCommand _setOrClearPriority1Command;
        private readonly DelegateCommand _setOrClearPriority2Command;
        private readonly DelegateCommand _setOrClearAffiliationCommand;
        private readonly DelegateCommand _setOrClearPermanentCommand;

        /// <summary>
        /// The base list is built on the RXTG_DGUCLCOMP reference field before the executor exists.
        /// The executor must be assigned before AddPrependChoice runs, because that method calls
        /// into it.
        /// </summary>
        public PcrDigitalRXGroupListEditor(IRecSet recSet, bool isTelePort, IPcrMemberFlagExecutorFactory executorFactory)
            : base(recSet, isTelePort, "RXTG_DGUCLCOMP")
        {
            // This editor fills two of the factory's parameters, since it implements both the
            // member-flag-list interface and IEditorPrependData.
            _executor = executorFactory.GeneratePcrMemberFlagExecutor(recSet, this, this);
            // When the executor reports the member-selected entry as visible, an extra item goes
            // at the head of the selected list.
            if (_executor.MemberSelectedVisible)
            {
                AddPrependChoice();
            }

            _setOrClearPriority1Command = new DelegateCommand(ExecuteSetOrClearPriority1, CanExecuteSetOrClearPriority1);
            _setOrClearPriority2Command = new DelegateCommand(ExecuteSetOrClearPriority2, CanExecuteSetOrClearPriority2);
            _setOrClearAffiliationCommand = new DelegateCommand(ExecuteSetOrClearAffiliation, CanExecuteSetOrClearAffiliation);
            _setOrClearPermanentCommand = new DelegateCommand(ExecuteSetOrClearPermanent, CanExecuteSetOrClearPermanent);
        }

        public List<MemberFlagTypes> FlagsHandlingOrder
        {
            get { return _flagsHandlingOrder; }
        }

        public Dictionary<MemberFlagTypes, string[]> BlFieldNamesForMemberFlags
        {
            get { return _blFieldNamesForMemberFlags; }
        }

        /// <summary>
        /// The name properties read live from the executor. The Execute methods below raise
        /// PropertyChanged for them so that bindings read them again after a flag changes.
        /// </summary>
        public string Priority1MemberName
        {
            get { return _executor.Priority1MemberName; }
        }

        public string Priority2MemberName
        {
            get { return _executor.Priority2MemberName; }
        }

        public HashSet<string> AffiliationMemberNames
        {
            get { return _executor.AffiliationMemberNames; }
        }

        public HashSet<string> PermanentMemberNames
        {
            get { return _executor.PermanentMemberNames; }
        }

        /// <summary>
        /// True if any flag kind is shown. For example, with priority hidden but permanent shown,
        /// the button is still shown.
        /// </summary>
        public bool IsShowButton
        {
            get { return IsShowPriority || IsShowAffiliation || IsShowPermanent; }
        }

        /// <summary>
        /// In this editor, priority visibility follows the CapMax variant. The digital variant is
        /// fixed to false.
        /// </summary>
        public bool IsShowPriority
        {
            get { return IsShowPriorityForCapMax; }
        }

        public bool IsShowPriorityForDigital
        {
            get { return false; }
        }

        public bool IsShowPriorityForCapMax
        {
            get { return _executor.IsShowPriority; }
        }

        public bool IsShowAffiliation
        {
            get { return _executor.IsShowAffiliation; }
        }

        public bool IsShowPermanent
        {
            get { return _executor.IsShowPermanent; }
        }

        public ICommand SetOrClearPriority1Command
        {
            get { return _setOrClearPriority1Command; }
        }

        public ICommand SetOrClearPriority2Command
        {
            get { return _setOrClearPriority2Command; }
        }

        public ICommand SetOrClearAffiliationCommand
        {
            get { return _setOrClearAffiliationCommand; }
        }

        public ICommand SetOrClearPermanentCommand
        {
            get { return _setOrClearPermanentCommand; }
        }

        /// <summary>
        /// Starts from the base compare string and returns whatever the executor makes of it. Flag
        /// handling can therefore change the compared value.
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
        /// The prepend item is inserted only after the base rebuild, so it lands at index 0 of the
        /// rebuilt selected list. RefreshMembers runs last, so the executor sees the final list
        /// with that item in it.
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
        /// The null-conditional calls let this run even before the constructor has assigned the
        /// commands.
        /// </summary>
        protected override void RefreshAllButton()
        {
            base.RefreshAllButton();
            _setOrClearPriority1Command?.RaiseCanExecuteChanged();
            _setOrClearPriority2Command?.RaiseCanExecuteChanged();
            _setOrClearAffiliationCommand?.RaiseCanExecuteChanged();
            _setOrClearPermanentCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The executor writes its flag data into the same XML element the base produced, before
        /// that element is returned.
        /// </summary>
        protected override XElement ToCopyOverride()
        {
            var xe = base.ToCopyOverride();
            _executor.UpdateClipboard(xe);
            return xe;
        }

        /// <summary>
        /// The executor handles pasting entirely and base paste logic is not called. Only the
        /// PasteContext part of the set context is passed on.
        /// </summary>
        protected override PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext)
        {
            return _executor.Paste(xmlElement, pasteSetContext.PasteContext);
        }

        /// <summary>
        /// The executor alone decides whether a selected member may be moved back to the available
        /// list.
        /// </summary>
        protected override bool CanMoveItemToAvailableList(ListFieldItem item)
        {
            return _executor.CanMoveItemToAvailableList(item);
        }

        /// <summary>
        /// The refreshing variant and the WithoutRefresh variant both run the same per-item loop,
        /// so they behave alike at this level.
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
        /// Moves items one at a time, so each item gets its own permission check and flag clearing.
        /// </summary>
        private void MoveItemsToAvailables(IList<ListFieldItem> items)
        {
            ToolsUtility.ForEach(items, a =>
            {
                MoveOneItemToAvailableList(a);
            });
        }

        /// <summary>
        /// Items the executor refuses stay where they are, with no error. For an allowed item, all
        /// flags are cleared before the move, so no flag is left on a member that leaves the list.
        /// The target set UUID is always derived from the item's combined BLStrValue, and any
        /// targetSetUUID argument is ignored.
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
        /// The &amp;&amp; short-circuits, so SelectedListBoxSelctedItems[0] is read only when
        /// SelectedSingleMember is true. The executor then decides whether Priority1 can be toggled
        /// on that item.
        /// </summary>
        protected bool CanExecuteSetOrClearPriority1()
        {
            return SelectedSingleMember
                && _executor.CanExecute(SelectedListBoxSelctedItems[0], MemberFlagTypes.Priority1);
        }
        /// <summary>
        /// The toggle runs inside DoModifyBlValue. A notice goes out only if SetOrClearFlag returns
        /// true, and none goes out while IsLoading is set.
        /// </summary>
        protected void ExecuteSetOrClearPriority1()
        {
            DoModifyBlValue(
                () =>
                {
                    if (_executor.SetOrClearFlag(SelectedMemberItem, MemberFlagTypes.Priority1))
                    {
                        // isInternalEvent stays true only for the span of the notice and is reset
                        // straight after.
                        isInternalEvent = true;
                        if (!IsLoading)
                        {
                            RaisePropertyChanged("Priority1MemberName");
                        }

                        isInternalEvent = false;
                    }
                });
        }

        /// <summary>
        /// Same guard as priority 1, checked against the Priority2 flag.
        /// </summary>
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
        /// Same single-selection guard, with the executor checking the Affiliation flag.
        /// </summary>
        protected bool CanExecuteSetOrClearAffiliation()
        {
            return SelectedSingleMember
                && _executor.CanExecute(SelectedListBoxSelctedItems[0], MemberFlagTypes.Affiliation);
        }
        /// <summary>
        /// Affiliation can cover several members, so the change is announced on the set property
        /// AffiliationMemberNames.
        /// </summary>
        protected void ExecuteSetOrClearAffiliation()
        {
            DoModifyBlValue(
                () =>
                {
                    if (_executor.SetOrClearFlag(SelectedMemberItem, MemberFlagTypes.Affiliation))
                    {
                        isInternalEvent = true;
                        if (!IsLoading)
                        {
                            RaisePropertyChanged("AffiliationMemberNames");
                        }

                        isInternalEvent = false;
                    }
                });
        }

        /// <summary>
        /// Same single-selection guard, with the executor checking the Permanent flag.
        /// </summary>
        protected bool CanExecuteSetOrClearPermanent()
        {
            return SelectedSingleMember
                && _executor.CanExecute(SelectedListBoxSelctedItems[0], MemberFlagTypes.Permanent);
        }
        /// <summary>
        /// The change is announced on the set property PermanentMemberNames, which holds every
        /// member that carries the flag.
        /// </summary>
        protected void ExecuteSetOrClearPermanent()
        {
            DoModifyBlValue(
                () =>
                {
                    if (_executor.SetOrClearFlag(SelectedMemberItem, MemberFlagTypes.Permanent))
                    {
                        isInternalEvent = true;
                        if (!IsLoading)
                        {
                            RaisePropertyChanged("PermanentMemberNames");
                        }

                        isInternalEvent = false;
                    }
                });
        }

        /// <summary>
        /// isLoadingEvent brackets the insertion, so it is marked as a loading change. Each call
        /// inserts a new item at index 0.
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
