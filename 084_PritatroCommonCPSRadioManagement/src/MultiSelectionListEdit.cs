/*
 * Backs an editor field that splits candidate list items between an "available" list (Items) and a
 * "selected" list (SelectedItems), with Add, Remove, Add All, Remove All and move-up/down commands
 * for the UI. Each command's can-execute check reads the two list boxes' current selections and
 * the top-level set's editability, and RefreshAllButton re-queries them whenever either selection
 * collection changes. Every move goes through lock-guarded helpers that take an item out of one
 * collection and put it into the other, so an item sits in only one of them. Subclasses fill both
 * lists through InitItems and narrow moves by overriding the CanMove and Refresh hooks. Copy and
 * paste turn the selected names into value elements and back.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using BL.Core.Interface;
using System.Xml.Linq;
using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;
using IConfigSpecialOperation = Pritatro.CommonCPS.RadioManagement.SharedServices.IConfigSpecialOperation;
using RadioFeatureOperationFactory = Pritatro.CommonCPS.RadioManagement.SharedServices.RadioFeatureOperationFactory;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using RefreshProperties = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public abstract class MultiSelectionListEdit : CollectionField, IMultiSelectionListEdit, IMultiSelectionList
    {
        /// <summary>
        /// Set around SelectedItems change notifications so the RaisePropertyChanged override runs
        /// a light Refresh instead of rebuilding both lists.
        /// </summary>
        protected bool isInternalEvent;
        /// <summary>
        /// True while RefreshItemList rebuilds the lists from RaisePropertyChanged; both collection
        /// handlers return early while it is set, so a rebuild triggers no per-item refresh or
        /// re-entrant notification.
        /// </summary>
        protected bool isLoadingEvent;
        /// <summary>
        /// Only stored from the constructor argument; the base logic here never reads it.
        /// </summary>
        protected bool isTeleport;
        /// <summary>
        /// Becomes true on the first RefreshItemList call; ValueForCompare checks it to load the
        /// selected list before reading it.
        /// </summary>
        protected bool isInitialized;

        /// <summary>
        /// Static, so this one lock serializes list changes across every instance of every
        /// subclass, not just one field. C# locks are re-entrant on the same thread, so ExecuteAdd
        /// can hold it while MoveItemsToSelectedList takes it again.
        /// </summary>
        private static readonly object LockObj = new object();

        private int selectedIndex;

        /// <summary>
        /// Holds the rows the user has highlighted in the "Selected" list box, as distinct from
        /// SelectedItems, which holds every member of that list.
        /// </summary>
        private readonly ObservableCollectionFast<ListFieldItem> selectedListBoxSelctedItems = new ObservableCollectionMT<ListFieldItem>(); // defect UNTUXW-14701

        /// <summary>
        /// Each command pairs an Execute method with its CanExecute method; RefreshAllButton makes
        /// the UI re-query all six.
        /// </summary>
        private readonly DelegateCommand addCommand;
        private readonly DelegateCommand removeCommand;
        private readonly DelegateCommand addAllCommand;
        private readonly DelegateCommand removeAllCommand;
        private readonly DelegateCommand moveItemUpCommand;
        private readonly DelegateCommand moveItemDownCommand;

        /// <summary>
        /// The collection properties are set up by their initializers before this body runs, so the
        /// handlers can be attached here. Changes to either list-box selection only refresh the
        /// buttons, while changes to Items and SelectedItems go through the refresh and
        /// notification handlers at the end of the class.
        /// </summary>
        public MultiSelectionListEdit(IRecSet recSetNode, bool isTeleport)
            : base(recSetNode)
        {
            this.addCommand = new DelegateCommand(this.ExecuteAdd, this.CanExecuteAdd);
            this.removeCommand = new DelegateCommand(this.ExecuteRemove, this.CanExecuteRemove);
            this.addAllCommand = new DelegateCommand(this.ExecuteAddAll, this.CanExecuteAddAll);
            this.removeAllCommand = new DelegateCommand(this.ExecuteRemoveAll, this.CanExecuteRemoveAll);
            this.moveItemUpCommand = new DelegateCommand(this.ExecuteMoveItemUp, this.CanExecuteMoveItemUp);
            this.moveItemDownCommand = new DelegateCommand(this.ExecuteMoveItemDown, this.CanExecuteMoveItemDown);

            this.Items.CollectionChanged += this.availableItems_CollectionChanged;
            this.SelectedItems.CollectionChanged += this.selectedItems_CollectionChanged;
            this.AvailableListBoxSelectedItems.CollectionChanged += this.availableListBoxSelectedItems_CollectionChanged;
            this.selectedListBoxSelctedItems.CollectionChanged += this.selectedListBoxSelctedItems_CollectionChanged;

            this.isTeleport = isTeleport;
        }

        #region Public Properties
        /// <summary>
        /// The "available" list: candidates the user can still add. Items leave it when they move
        /// into SelectedItems and return when removed.
        /// </summary>
        public ObservableCollectionFast<ListFieldItem> Items { get; } = new ObservableCollectionMT<ListFieldItem>();
        public ObservableCollectionFast<ListFieldItem> SelectedItems { get; } = new ObservableCollectionMT<ListFieldItem>();

        /// <summary>
        /// Gets the items currently selected in the "Available" list.
        /// </summary>
        public ObservableCollectionFast<ListFieldItem> AvailableListBoxSelectedItems { get; } = new ObservableCollectionMT<ListFieldItem>();

        /// <summary>
        /// Gets the items currently selected in the "Selected" list.
        /// </summary>
        public ObservableCollectionFast<ListFieldItem> SelectedListBoxSelctedItems
        {
            get
            {
                return this.selectedListBoxSelctedItems;
            }
        }

        /// <summary>
        /// The first highlighted row in the "Selected" list box, or null when nothing is
        /// highlighted.
        /// </summary>
        public ListFieldItem SelectedMemberItem
        {
            get
            {
                var selectedItems = this.SelectedListBoxSelctedItems;
                return selectedItems == null ? null : selectedItems.FirstOrDefault();
            }
        }

        public int SelectedMembersCount
        {
            get
            {
                if (this.SelectedListBoxSelctedItems != null)
                {
                    return this.SelectedListBoxSelctedItems.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// True only when exactly one row is highlighted; zero or several rows give false.
        /// </summary>
        public bool SelectedSingleMember
        {
            get
            {
                return this.SelectedListBoxSelctedItems?.Count == 1;
            }
        }

        /// <summary>
        /// The setter raises the change notification on every assignment, even when the value does
        /// not change.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }

            set
            {
                this.selectedIndex = value;
                this.RaisePropertyChanged("SelectedIndex");
            }
        }

        public bool IsInitialized
        {
            get
            {
                return this.isInitialized;
            }
        }

        public ICommand AddCommand
        {
            get
            {
                return this.addCommand;
            }
        }

        public ICommand RemoveCommand
        {
            get
            {
                return this.removeCommand;
            }
        }

        public ICommand AddAllCommand
        {
            get
            {
                return addAllCommand;
            }
        }

        public ICommand RemoveAllCommand
        {
            get
            {
                return removeAllCommand;
            }
        }

        /// <summary>
        /// Gets a ICOmmand to move selected items up in the SelectedItems list.
        /// </summary>
        public ICommand MoveItemUpCommand
        {
            get
            {
                return this.moveItemUpCommand;
            }
        }

        /// <summary>
        /// Gets a ICOmmand to move selected items down in the SelectedItems list.
        /// </summary>
        public ICommand MoveItemDownCommand
        {
            get
            {
                return this.moveItemDownCommand;
            }
        }
        #endregion Public Properties

        /// <summary>
        /// Asks the factory again on each access instead of caching the instance.
        /// </summary>
        protected IConfigSpecialOperation ConfigSpecialOperation
        {
            get
            {
                return RadioFeatureOperationFactory.GetSpecialOperationInstance();
            }
        }

        protected IConfigEditorService ConfigEditorService
        {
            get
            {
                return ConfigEditorServiceFactory.Instance;
            }
        }

        #region CompareItem Implement
        /// <summary>
        /// Joins the selected items' names in list order with "|", so a selection of A, B and C
        /// gives "A|B|C" and an empty selection gives an empty string.
        /// </summary>
        public override string ValueForCompare
        {
            get
            {

                // The first read before any RefreshItemList call loads the selected list (passing
                // true to InitItems), so the comparison does not see a list that was never filled.
                if (!this.IsInitialized)
                {
                    // defect UNTUXW-22620
                    RefreshItemList(true);
                }

                if (this.SelectedItems == null || !this.SelectedItems.Any())
                {
                    return string.Empty;
                }

                StringBuilder valueForCompare = new StringBuilder();
                foreach (ListFieldItem item in this.SelectedItems)
                {
                    if (valueForCompare.Length > 0)
                    {
                        valueForCompare.Append("|");
                    }

                    valueForCompare.Append(item.Name);
                }

                return valueForCompare.ToString();
            }
        }
        #endregion CompareItem Implement

        /// <summary>
        /// Exposes the map that the subclass supplies through the abstract property below.
        /// </summary>
        public Dictionary<string /*recset setuuid*/, string /*referred setuuid*/> ReferredSetUuidlToSetUuidMap
        {
            get
            {
                return this._referredSetUuidlToSetUuidMap;
            }
        }

        /// <summary>
        /// The _referredSetUuidlToSetUuidMap is to store a mapping between recset.setUuid and all referred entity's corresponding setUuid.
        /// Example:
        /// TrunkChannels which contain ChannelGroup may contain the 4 types of Channels(as members).
        /// But as the TrunkChannel's member(ChannelGroup), it can only contain one type of the 4 types channes(the GroupType).
        /// Eg: TrunkChannel 1 contains 'Channel Digital[0]'s setUuid(0x019A1500) as it's member.
        /// If we need to find the TrunkChannel's memebers's corresponding channel(correctly find 'Channel Digital[0]', not 'Channel Digital[1]'),
        /// we must search by the setUuuid(0x019A1500) sequential in the the Union of the four types's channelList.
        /// </summary>
        protected abstract Dictionary<string, string> _referredSetUuidlToSetUuidMap { get; }

        /// <summary>
        /// Subclasses fill Items and SelectedItems here; RefreshItemList passes the flag through
        /// unchanged.
        /// </summary>
        protected abstract void InitItems(bool isRefreshSelectedListOnly);

        /// <summary>
        /// Writes a "multifield" element named after Label with one "value" child per selected
        /// name, in list order. PasteFromOverride reads the same shape back.
        /// </summary>
        protected override XElement ToCopyOverride()
        {
            XElement xmlElement = new XElement("multifield", new XAttribute("name", this.Label));
            foreach (ListFieldItem item in SelectedItems)
            {
                XElement childEle = new XElement("value", item.Name);
                xmlElement.Add(childEle);
            }

            return xmlElement;
        }

        /// <summary>
        /// 1.Compare the xml's value and the current MultiSelectionListEdit's values.
        /// 1.1 If the xmls values are totally same as the current values, return without Paste.
        /// 1.2 else ,Move out the current values to AvailableItems List.
        /// 2.Compare if the xml's value are contained in the current MultiSelectionListEdit's SelectedItems.
        /// 2.1 If contained, Move the item from MultiSelectionListEdit's availableItems to SelectedItems.
        /// 2.2 else,add the value into the Error list NotExistingValuesInSelectedList.
        /// 2.3 Of course , as the Error list in front of can affect the paste result, so we must clear the error pasted.
        /// </summary>
        protected override PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext)
        {
            // Only direct "value" children are read; an element with none gives an empty list,
            // which clears the current selection unless the selection is already empty.
            List<XElement> xmlNodes = xmlElement.Elements("value").ToList();
            //1.Compare the xml's value and the current MultiSelectionListEdit's values.
            //1.1 If the xmls values are totally same as the current values, return without Paste.
            if (IsPasteValueEqualCurrent(xmlNodes))
            {
                // NOPASTE_SAME_VALUE
                return PasteResult.NO_PASTE;
            }

            //1.2 else ,Move out the current values to AvailableItems List.
            MoveItemsToAvailableListWithoutRefresh(SelectedItems.ToList());

            //2.Compare if the xml's value are contained in the current MultiSelectionListEdit's SelectedItems.
            foreach (XElement element in xmlNodes)
            {
                // Items are matched by exact, case-sensitive name. For example, with A and B
                // selected and a paste of B and C, both are first moved back to Items, then B and
                // C (if C is available) are moved into SelectedItems.
                ListFieldItem foundItem = this.Items.FirstOrDefault(x => string.Equals(x.Name, element.Value));

                //2.1 If contained, Move the item from MultiSelectionListEdit's availableItems to SelectedItems.
                if (foundItem != null)
                {
                    // The WithoutRefresh variant is used so that a subclass override of
                    // MoveOneItemToSelectedList does not run during paste.
                    MoveOneItemToSelectedListWithoutRefresh(foundItem);
                    //Clear the error because of Paste
                    pasteSetContext.PasteContext.Statuses.ClearErrors(this, element.Value);
                }
                //2.2 else,add the value into the Error list NotExistingValuesInSelectedList.
                else if (this.SelectedItems.All(itm => itm.Name != element.Value))
                {
                    // A name that is missing from Items but already in SelectedItems, such as a
                    // value repeated in the XML, is not reported as invalid.
                    pasteSetContext.PasteContext.Statuses.InvalidFieldValue(this, element.Value);
                }
            }

            // UNTUXW-12019
            List<ListFieldItem> noFoundSelectedItems = this.SelectedItems.Where(i => xmlNodes.FirstOrDefault(x => x.Value == i.Name) == null).ToList();
            // Any selected item whose name is not among the pasted values goes back to the
            // available list, so after the paste the selection holds only pasted names.
            if (noFoundSelectedItems.Any())
            {
                MoveItemsToAvailableListWithoutRefresh(noFoundSelectedItems);
            }

            // PASTE is returned even when some values were reported as invalid; those are recorded
            // only in the paste context statuses.
            return PasteResult.PASTE;
        }

        /// <summary>
        /// If the xmls values are totally same as the current values, the field should not be dirty.
        /// </summary>
        private bool IsPasteValueEqualCurrent(List<XElement> xmlNodes)
        {

            // Order is ignored: with A and B selected, a paste of B then A counts as the same
            // value and the field is not pasted or marked dirty.
            bool isSame = true;
            if (xmlNodes.Count != SelectedItems.Count)
            {
                isSame = false;
            }
            else if (xmlNodes.Select(
                                element => this.SelectedItems.FirstOrDefault(x => string.Equals(x.Name, element.Value))).Where(item => item == null).Any())
            {
                isSame = false;
            }

            return isSame;
        }

        /// <summary>
        /// Sets the flag before calling InitItems, so ValueForCompare does not try to load again,
        /// even if InitItems throws.
        /// </summary>
        public void RefreshItemList(bool isRefreshSelectedListOnly = false)
        {
            isInitialized = true;
            InitItems(isRefreshSelectedListOnly);
        }

        /// <summary>
        /// Runs the base notification first, then either refreshes item states and buttons (for a
        /// change from this field's own SelectedItems) or rebuilds both lists from the data.
        /// </summary>
        public override void RaisePropertyChanged(RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = 0)
        {
            base.RaisePropertyChanged(refreshPropertiesOperations);
            // Reset on every notification, whichever branch follows.
            IsSelfChangeOnly = false;
            if (isInternalEvent)
            {
                Refresh();
            }
            else
            {
                // Setting isLoadingEvent stops the collection handlers from reacting to each add
                // and remove that the rebuild makes. It is cleared afterwards, but not if
                // RefreshItemList throws.
                isLoadingEvent = true;
                this.RefreshItemList(false);
                isLoadingEvent = false;
            }
        }

        #region Accept
        /// <summary>
        /// Double dispatch: the visitor's VisitField overload for this type is chosen at compile
        /// time.
        /// </summary>
        public override void Accept(UIVisitor v, object context)
        {
            v.VisitField(this, context);
        }
        #endregion Accept

        /// <summary>
        /// This function will determine whether the given item can be moved into the selected list or not.
        /// </summary>
        protected virtual bool CanMoveItemToSelectedList(ListFieldItem item)
        {
            // The default allows every item; the Add and Add All checks and AddItems filter
            // through this hook.
            return true;
        }

        /// CanMoveItemToAvailableList
        protected virtual bool CanMoveItemToAvailableList(ListFieldItem item)
        {
            // The default allows every item; the Remove and Remove All checks and RemoveItems
            // filter through this hook.
            return true;
        }

        /// <summary>
        /// This function will move the given item from available list to selected list.
        /// </summary>
        protected virtual void MoveOneItemToSelectedList(ListFieldItem item)
        {
            // AddItems uses this method when exactly one item passes the filter, so subclasses can
            // override single-item adds separately from batch adds.
            MoveOneItemToSelecteds(item);
        }

        /// <summary>
        /// Paste uses this variant so that it bypasses overrides of MoveOneItemToSelectedList; the
        /// base version of both does the same move.
        /// </summary>
        protected virtual void MoveOneItemToSelectedListWithoutRefresh(ListFieldItem item)
        {
            MoveOneItemToSelecteds(item);
        }

        /// <summary>
        /// This function will move the given item from available list to selected list.
        /// </summary>
        private void MoveOneItemToSelecteds(ListFieldItem item)
        {
            // Removing from Items and adding to SelectedItems only when absent keeps each item in
            // at most one place and out of the selected list twice. An item in neither list is
            // simply added to SelectedItems.
            lock (LockObj)
            {
                if (this.Items.Contains(item))
                {
                    this.Items.Remove(item);
                }

                if (!this.SelectedItems.Contains(item))
                {
                    this.SelectedItems.Add(item);
                }
            }
        }

        /// <summary>
        /// This function will Move the given items from available list to selected list.
        /// </summary>
        public virtual void MoveItemsToSelectedList(IList<ListFieldItem> items)
        {
            // Same per-item rule as the single move, applied in the order given. Each item raises
            // its own change events, so the selected-list handler fires once per item added.
            lock (LockObj)
            {
                foreach (ListFieldItem item in items)
                {
                    if (this.Items.Contains(item))
                    {
                        this.Items.Remove(item);
                    }

                    if (!this.SelectedItems.Contains(item))
                    {
                        this.SelectedItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// This function will move the given item from selected list to available list.
        /// </summary>
        protected virtual void MoveOneItemToAvailableList(ListFieldItem item, string targetSetUUID = null)
        {
            // The mirror of the single add: the item is put into Items if missing and removed from
            // SelectedItems. The base version does not use targetSetUUID.
            lock (LockObj)
            {
                if (!this.Items.Contains(item))
                {
                    this.Items.Add(item);
                }
                if (this.SelectedItems.Contains(item))
                {
                    this.SelectedItems.Remove(item);
                }
            }
        }

        /// <summary>
        /// This function will Move the given items from selected list to available list.
        /// </summary>
        public virtual void MoveItemsToAvailableList(IList<ListFieldItem> items)
        {
            // RemoveItems calls this method for zero or several items; it and the WithoutRefresh
            // variant share MoveItemsToAvailables but can be overridden separately.
            MoveItemsToAvailables(items);
        }

        /// <summary>
        /// Paste calls this variant, so subclass overrides of MoveItemsToAvailableList do not run
        /// during a paste.
        /// </summary>
        public virtual void MoveItemsToAvailableListWithoutRefresh(IList<ListFieldItem> items)
        {
            MoveItemsToAvailables(items);
        }

        /// <summary>
        /// Callers pass a copy (paste uses ToList, RemoveItems builds a new list), which avoids
        /// changing SelectedItems while it is being enumerated.
        /// </summary>
        private void MoveItemsToAvailables(IList<ListFieldItem> items)
        {
            lock (LockObj)
            {
                foreach (ListFieldItem item in items)
                {
                    if (!this.Items.Contains(item))
                    {
                        this.Items.Add(item);
                    }

                    if (this.SelectedItems.Contains(item))
                    {
                        this.SelectedItems.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// A linear search that returns the first item whose BLStrValue equals combinedUUID
        /// exactly. It returns null for a null or empty list, an empty or null UUID, or no match.
        /// </summary>
        protected ListFieldItem GetSpecifiedListFieldItem(ObservableCollection<ListFieldItem> FieldItemList, string combinedUUID)
        {
            ListFieldItem item = null;
            if (FieldItemList != null
                && FieldItemList.Any()
                && !string.IsNullOrEmpty(combinedUUID))
            {
                foreach (ListFieldItem ele in FieldItemList)
                {
                    if (ele.BLStrValue == combinedUUID)
                    {
                        item = ele;
                        break;
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// This function will refresh the availability of the control buttons based on their own 'CanExecuteXxx' method.
        /// </summary>
        protected virtual void RefreshAllButton()
        {
            // Raising CanExecuteChanged makes bound buttons call the matching CanExecuteXxx method
            // again, so each button's enabled state follows the current selection.
            this.addCommand.RaiseCanExecuteChanged();
            this.removeCommand.RaiseCanExecuteChanged();
            this.addAllCommand.RaiseCanExecuteChanged();
            this.removeAllCommand.RaiseCanExecuteChanged();
            this.moveItemUpCommand.RaiseCanExecuteChanged();
            this.moveItemDownCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The default marks every selected item as valid, visible and applicable; Refresh calls it
        /// for each member of SelectedItems.
        /// </summary>
        protected virtual void RefreshSelectedItem(ListFieldItem item)
        {
            item.IsValid = true;
            item.IsVisible = true;
            item.IsApplicable = true;
        }

        /// <summary>
        /// This function refreshes the status of the given item in the available list.
        /// </summary>
        protected virtual void RefreshAvailableItem(ListFieldItem item)
        {
            // Runs for each item added to Items outside a rebuild, so newly available items start
            // as valid, visible and applicable unless a subclass decides otherwise.
            item.IsValid = true;
            item.IsVisible = true;
            item.IsApplicable = true;
        }

        /// <summary>
        /// This function is to do any task
        /// that is responding for the refreshing item status in the required order
        /// </summary>
        protected void Refresh()
        {
            // The buttons are refreshed first, before the lock is taken, and then each selected
            // item's state is recomputed under the lock so the list cannot change during the loop.
            this.RefreshAllButton();

            lock (LockObj)
            {
                // UNTUXW-10698 : Exception shows while edit "Channel Access control list" name
                foreach (ListFieldItem item in this.SelectedItems)
                {
                    this.RefreshSelectedItem(item);
                }
            }
        }

        #region Utility
        protected void ClearAvailableItems()
        {
            lock (LockObj)
            {
                // Clear is skipped when the list is already empty, so no change event is raised
                // for an empty list.
                if (this.Items.Any())
                {
                    this.Items.Clear();
                }
            }
        }

        protected void ClearSelectedItems()
        {
            lock (LockObj)
            {
                if (this.SelectedItems.Any())
                {
                    this.SelectedItems.Clear();
                }
            }
        }

        /// <summary>
        /// Unlike the Move methods, this checks neither list: the item can end up in SelectedItems
        /// twice or in both lists at once, so callers must ensure it is new.
        /// </summary>
        protected void AddOneItemIntoSelectedList(ListFieldItem item)
        {
            lock (LockObj)
            {
                this.SelectedItems.Add(item);
            }
        }

        protected void AddOneItemIntoAvailableList(ListFieldItem item)
        {
            lock (LockObj)
            {
                this.Items.Add(item);
            }
        }

        #endregion

        #region "AddCommand"

        /// <summary>
        /// Enabled only when the top-level set is editable and at least one highlighted available
        /// item passes CanMoveItemToSelectedList; a single movable item is enough.
        /// </summary>
        protected virtual bool CanExecuteAdd()
        {
            lock (LockObj)
            {
                Set recset = ConfigEditorUtility.GetTopLevelSet(this);
                if (!recset.IsEditable)
                {
                    return false;
                }

                // The null check covers a property that always returns its initialized collection;
                // in practice only an empty highlight disables Add.
                if (AvailableListBoxSelectedItems == null || !AvailableListBoxSelectedItems.Any())
                {
                    return false;
                }

                bool canAdd = false;
                for (int i = 0; i < AvailableListBoxSelectedItems.Count; i++)
                {
                    canAdd = CanMoveItemToSelectedList(AvailableListBoxSelectedItems[i]);
                    if (canAdd)
                    {
                        break;
                    }
                }

                return canAdd;
            }
        }

        /// <summary>
        /// Adds the highlighted available items. AddItems copies them into its own list before
        /// moving, so removing them from Items does not disturb the loop.
        /// </summary>
        protected virtual void ExecuteAdd()
        {
            lock (LockObj)
            {
                this.AddItems(this.AvailableListBoxSelectedItems); 
            }
        }

        #endregion

        #region "RemoveCommand"

        /// <summary>
        /// Stricter than Add: every highlighted row must pass. A single read-only row or a single
        /// row rejected by CanMoveItemToAvailableList disables Remove.
        /// </summary>
        protected virtual bool CanExecuteRemove()
        {
            lock (LockObj)
            {
                Set recset = ConfigEditorUtility.GetTopLevelSet(this);
                if (!recset.IsEditable)
                {
                    return false;
                }

                if (this.selectedListBoxSelctedItems == null || selectedListBoxSelctedItems.Any() == false)
                {
                    return false;
                }

                bool canRemove = false;
                for (int i = 0; i < this.selectedListBoxSelctedItems.Count; i++)
                {
                    // Read-only items are checked before the hook, so a subclass override cannot
                    // allow removing them through this button.
                    if (this.SelectedListBoxSelctedItems[i].ReadOnly == true)
                    {
                        canRemove = false;
                        break;
                    }

                    canRemove = CanMoveItemToAvailableList(this.selectedListBoxSelctedItems[i]);
                    if (!canRemove)
                    {
                        break;
                    }
                }

                return canRemove;
            }
        }

        protected virtual void ExecuteRemove()
        {
            lock (LockObj)
            {
                this.RemoveItems(this.selectedListBoxSelctedItems); 
            }
        }

        /// <summary>
        /// Enabled when the set is editable and at least one available item passes
        /// CanMoveItemToSelectedList; AddItems later skips the ones that do not.
        /// </summary>
        protected virtual bool CanExecuteAddAll()
        {
            lock (LockObj)
            {
                Set recset = ConfigEditorUtility.GetTopLevelSet(this);
                if (!recset.IsEditable)
                {
                    return false;
                }

                if (this.Items.Any() == false)
                {
                    return false;
                }

                // canAddAll ends as the result for the first movable item found, or false when
                // none of the items is movable.
                bool canAddAll = false;
                foreach (var item in this.Items)
                {
                    canAddAll = CanMoveItemToSelectedList(item);
                    if (canAddAll)
                    {
                        break;
                    }
                }

                return canAddAll;
            }
        }

        /// <summary>
        /// Executes AddAll action.
        /// </summary>
        protected virtual void ExecuteAddAll()
        {
            lock (LockObj)
            {
                this.AddItems(this.Items); 
            }
        }

        /// <summary>
        /// Determines whether the RemoveAll button can be executed or not.
        /// </summary>
        protected virtual bool CanExecuteRemoveAll()
        {
            // Unlike the single Remove, read-only members do not block this: one movable selected
            // item is enough, and RemoveItems applies only the hook to each item.
            lock (LockObj)
            {
                Set recset = ConfigEditorUtility.GetTopLevelSet(this);
                if (!recset.IsEditable)
                {
                    return false;
                }

                if (this.SelectedItems.Any() == false)
                {
                    return false;
                }

                bool canRemoveAll = false;
                foreach (var item in this.SelectedItems)
                {
                    canRemoveAll = CanMoveItemToAvailableList(item);
                    if (canRemoveAll)
                    {
                        break;
                    }
                }

                return canRemoveAll;
            }
        }

        /// <summary>
        /// Executes RemoveAll action.
        /// </summary>
        protected virtual void ExecuteRemoveAll()
        {
            lock (LockObj)
            {
                this.RemoveItems(this.SelectedItems);
            }
        }

        /// <summary>
        /// Reordering is off by default; subclasses that support ordering override both methods of
        /// each pair.
        /// </summary>
        protected virtual bool CanExecuteMoveItemUp()
        {
            return false;
        }

        protected virtual void ExecuteMoveItemUp()
        {
        }

        protected virtual bool CanExecuteMoveItemDown()
        {
            return false;
        }

        protected virtual void ExecuteMoveItemDown()
        {
        }
        #endregion

        #region "Add and Remove items"

        private void AddItems(ObservableCollection<ListFieldItem> targetItmes)
        {
            // The remaining number of additions allowed for this RecSet, taken from the editor
            // operations service. It caps how many items one Add can move: a value of zero or less
            // moves nothing.
            int remainNumOfAdd = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().GetNewNumThresOfRecSet(this.RecSet) ;
            int itemsCount = targetItmes.Count;
            List<ListFieldItem> itemsAfterFilter = new List<ListFieldItem>();
            foreach (ListFieldItem item in targetItmes)
            {
                // For example, with a limit of 2 and three movable items targeted, the first two
                // in list order are collected and the loop stops before the third.
                if (remainNumOfAdd <= 0)
                {
                    break;
                }
                if (this.CanMoveItemToSelectedList(item))
                {
                    itemsAfterFilter.Add(item);
                    remainNumOfAdd--;
                }
            }

            // One item goes through the overridable single-item path; zero or several go through
            // the batch path, which does nothing for an empty list.
            if (itemsAfterFilter.Count == 1)
            {
                MoveOneItemToSelectedList(itemsAfterFilter[0]);
            }
            else
            {
                MoveItemsToSelectedList(itemsAfterFilter);
            }

            // The notice appears whenever fewer items were moved than targeted, whether the limit
            // or CanMoveItemToSelectedList left them out. The message shows RecSet.MaxNum, not the
            // remaining count.
            if (itemsCount > itemsAfterFilter.Count)
            {
                string reachMaxString = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.RMC_AddSets_MaximumSetsAreReached, this.RecSet.MaxNum);
                InteractionFactory.GetInstance().ShowNotificationDialog(reachMaxString, Resources.RMC_Title_Add);
            }
        }

        /// <summary>
        /// Items are collected first so that removing them does not change targetItmes while it is
        /// being enumerated, including when it is SelectedItems itself (Remove All). Unlike
        /// AddItems, there is no count limit and no notice.
        /// </summary>
        private void RemoveItems(ObservableCollection<ListFieldItem> targetItmes)
        {
            List<ListFieldItem> itemsAfterFilter = new List<ListFieldItem>();
            foreach (ListFieldItem item in targetItmes)
            {
                if (this.CanMoveItemToAvailableList(item))
                {
                    itemsAfterFilter.Add(item);
                }
            }

            // Same single-or-batch split as AddItems. An empty filtered list goes to the batch
            // method and changes nothing.
            if (itemsAfterFilter.Count == 1)
            {
                MoveOneItemToAvailableList(itemsAfterFilter[0]);
            }
            else
            {
                MoveItemsToAvailableList(itemsAfterFilter);
            }
        }
        #endregion
        #region Object Overriden Methods
        /// <summary>
        /// Returns the same "|"-joined names, so reading ToString can also trigger the first load.
        /// </summary>
        public override string ToString()
        {
            return this.ValueForCompare;
        }
        #endregion Object Overriden Methods

        /// <summary>
        /// Only Add actions are handled. Each newly available item gets RefreshAvailableItem, while
        /// removals, moves and resets are ignored, and nothing runs during a rebuild.
        /// </summary>
        private void availableItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // for the affect of pasting new config value
            if (isLoadingEvent)
            {
                return;
            }
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (ListFieldItem newItem in e.NewItems)
                    {
                        this.RefreshAvailableItem(newItem);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Ignored during a rebuild. Otherwise a "SelectedItems" notification is raised unless the
        /// base reports IsLoading.
        /// </summary>
        private void selectedItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // for the affect of pasting new config value
            if (isLoadingEvent)
            {
                return;
            }
            // The flag is held only for the raise, which tells the RaisePropertyChanged override
            // that the change came from this list. If the raise throws, the flag stays set.
            isInternalEvent = true;
            if (!IsLoading)
                this.RaisePropertyChanged("SelectedItems");
            isInternalEvent = false;
        }

        /// <summary>
        /// Highlight changes in either list box only re-evaluate the command buttons; they do not
        /// touch Items or SelectedItems.
        /// </summary>
        private void selectedListBoxSelctedItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.RefreshAllButton();
        }

        private void availableListBoxSelectedItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.RefreshAllButton();
        }
    }
}
