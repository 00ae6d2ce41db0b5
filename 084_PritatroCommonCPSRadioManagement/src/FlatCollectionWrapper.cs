/*
 * Mirrors a collection of parent sets into one flat observable list of parent/child pairs, where
 * each parent holds a contiguous run with one row per child set, or one dummy row holding a
 * NullSet when it has none. A parent's child sets come from the Sets of its CollectionFields,
 * merged by the nested MultiObserCollectionWrapper, which also swaps in a placeholder when none is
 * visible. Parent changes reach an instance handler, and each parent's merged child collection
 * gets a lambda that edits that parent's run. Runs are found by parent ID or by counting parent
 * boundaries, so rows must stay grouped in parent order.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class FlatCollectionWrapper
    {
        /// <summary>
        /// The single flat list that every handler edits; it is typed as ObservableCollectionFast
        /// so range operations such as InsertRange, MoveRange, ResetRange and Reset are available,
        /// while FlatCollection exposes it as a plain ObservableCollection.
        /// </summary>
        private readonly ObservableCollectionFast<FlatParentChildSet> flatCollection = new ObservableCollectionFast<FlatParentChildSet>();
        public FlatCollectionWrapper(ObservableCollection<Set> parentSetsCollection)
        {
            var start = DateTime.Now;
            this.ParentSetsCollection = parentSetsCollection;
            // OnInit appends each current parent's run in order and hooks its child collection;
            // only after that does the wrapper start listening for parent-level changes.
            OnInit(parentSetsCollection);
            parentSetsCollection.CollectionChanged += OnParentSetCollectonChanged;
            var diff = DateTime.Now - start;
        }
        public ObservableCollection<FlatParentChildSet> FlatCollection
        {
            get
            {
                return this.flatCollection;
            }
        }
        public ObservableCollection<Set> ParentSetsCollection { get; private set; }

        /// <summary>
        /// Returns true whenever StayInSameActiveSetcategory finds no real child row, or finds that
        /// the first real child no longer matches the parent's current first embedded set.
        /// </summary>
        public bool NeedRenew()
        {
            return !this.StayInSameActiveSetcategory();
        }

        public void UnSubscribeEvent()
        {
            this.ParentSetsCollection.CollectionChanged -= this.OnParentSetCollectonChanged;
        }

        /// <summary>
        /// This function does not claim to handle canceling of set, because once user presses cancel then the control is reloaded
        /// </summary>
        /// <returns>false when user change set category</returns>
        public bool StayInSameActiveSetcategory()
        {
            // Only the first row holding a real child set is checked; rows whose child is a
            // NullSet, whether the dummy of an empty parent or the wrapper's placeholder, are
            // skipped, and if every row is skipped the method returns false.
            foreach (var item in this.FlatCollection)
            {
                var originalSet = item.ChildSet;
                if (originalSet is NullSet)
                {
                    continue;
                }
                // The parent's embedded sets are gathered again into a new collection, and the
                // stored child is compared with == against its first element; an empty result
                // counts as a category change.
                var embSets = GetEmbeddedSets(item.ParentSet);
                if (!embSets.Any()) { return false; }
                return originalSet == embSets[0];
            }
            return false;
        }

        /// <summary>
        /// Each child yields one pair in collection order, and an empty child list yields exactly
        /// one dummy pair, so a parent built here has at least one row.
        /// </summary>
        internal static List<FlatParentChildSet> CreateFlatSet(Set parentSet, IList<Set> childSetsCollection)
        {
            var sets = new List<FlatParentChildSet>();

            //if no child set then create a dummy set
            if (!childSetsCollection.Any())
            {
                var flatDummySet = MakeFlatDummySet(parentSet);
                sets.Add(flatDummySet);
            }
            else
            {
                for (var idx = 0; idx < childSetsCollection.Count; idx++)
                {
                    var flatChildSet = MakeFlatSets(parentSet, childSetsCollection[idx]);
                    sets.Add(flatChildSet);
                }
            }

            return sets;
        }

        /// <summary>
        /// Scans from the front for the first row with the given parent ID and removes rows while
        /// they keep matching; the index is not advanced after a removal because the next row
        /// shifts into place. Returns the index where the run started, or -1 when nothing matched.
        /// For rows A,A,B,B,C and parent B, rows 2 and 3 are removed and 2 is returned.
        /// </summary>
        private static int OnRemovedParentSet(Set set, ObservableCollection<FlatParentChildSet> flatCollection)
        {
            int startFlatIdx = -1;
            var itemIdx = 0;
            while (itemIdx < flatCollection.Count)
            {
                if (flatCollection[itemIdx].ParentSet.ID == set.ID)
                {
                    startFlatIdx = itemIdx;
                    flatCollection.RemoveAt(itemIdx);
                }
                else
                {
                    // Once the run has been removed, the first non-matching row ends the search,
                    // so only the first contiguous run of that ID is removed.
                    if (startFlatIdx != -1)
                    {
                        return startFlatIdx;
                    }

                    itemIdx++;
                }
            }

            return startFlatIdx;
        }

        /// <summary>
        /// Moves a parent's whole run: finds its start by ID, converts the parent-level offset
        /// newSetIndex - oldSetIndex into a flat target, counts the run length and hands all three
        /// to MoveRange. For rows A,A,B,C,C,C with A moved from 0 to 2, the start is 0,
        /// GetNewStartIndex returns 6, the run length is 2, the target becomes 4, and the result is
        /// B,C,C,C,A,A.
        /// </summary>
        private static void OnMovePareentSet(Set set, int oldSetIndex, int newSetIndex, ObservableCollectionFast<FlatParentChildSet> flatCollection)
        {
            var internalFlatCollection = flatCollection;
            // set.ID.Value is a Guid, so this calls the ID-based overload, not the one that counts
            // parent positions.
            var startFlatIdx = GetStartIndexInFlatCollection(internalFlatCollection, set.ID.Value);

            var newStartFlatIdx = GetNewStartIndex(flatCollection, startFlatIdx, newSetIndex - oldSetIndex);
            var count = 0;
            // Counts consecutive rows from the run start that still belong to the moved parent;
            // the bound check stops the count at the end of the list.
            while (flatCollection.Count > startFlatIdx + count && flatCollection[startFlatIdx + count].ParentSet.ID == set.ID)
            {
                count++;
            }

            // A forward target counts the run itself, which MoveRange takes out before inserting.
            if (newStartFlatIdx > startFlatIdx)
            {
                newStartFlatIdx -= count;
            }

            flatCollection.MoveRange(startFlatIdx, newStartFlatIdx, count);
        }

        /// <summary>
        /// A replacement by the same instance changes nothing; otherwise the old parent's run is
        /// removed, the new parent's rows are inserted where that run began, and its child
        /// collection is hooked.
        /// </summary>
        private static void OnReplaceParentSet(Set oldSet, Set newSet, ObservableCollectionFast<FlatParentChildSet> flatCollection)
        {
            if (oldSet != newSet)
            {
                var startFlatIdx = OnRemovedParentSet(oldSet, flatCollection);
                AddParentSetConfigMode(newSet, flatCollection, startFlatIdx);
            }
        }

        /// <summary>
        /// The child collection is flattened first and hooked afterwards, and the handler is
        /// attached to the same collection instance that was flattened, so its later changes line
        /// up with the inserted rows.
        /// </summary>
        private static void AddParentSetConfigMode(Set parentSet, ObservableCollectionFast<FlatParentChildSet> flatCollection, int startFlatIdx)
        {
            var embeddedSets = GetEmbeddedSets(parentSet);
            AddAllChildSets(parentSet, flatCollection, startFlatIdx, embeddedSets);
            SetChildSetCollectionEvent(parentSet, flatCollection, embeddedSets);
        }

        //Assume it's a map
        private static void SetChildSetCollectionEvent(Set parentSet, ObservableCollectionFast<FlatParentChildSet> flatCollection, ObservableCollection<Set> childSetsCollection)
        {
            // The handler captures parentSet and the flat list and finds the parent's run by ID on
            // every event instead of keeping an index, so it stays correct after runs before it
            // have moved or changed length.
            childSetsCollection.CollectionChanged += new NotifyCollectionChangedEventHandler((sender, e) =>
            {
                var col = (ObservableCollection<Set>)sender;
                var internalFlatCollection = flatCollection;
                // Child indexes from the event are added to this run start to get flat positions,
                // which holds only while the run has exactly one row per child in collection
                // order.
                var startFlatIdx = GetStartIndexInFlatCollection(internalFlatCollection, parentSet.ID.Value);
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        // When the parent was showing its dummy row, that row is dropped and the
                        // new children start at the run start; otherwise they start at the run
                        // start plus the event's index, so a run at 4 with an add at child index 2
                        // inserts at 6.
                        if (IsDummaySet(flatCollection[startFlatIdx]))
                        {
                            flatCollection.RemoveAt(startFlatIdx);
                        }
                        else
                        {
                            startFlatIdx += e.NewStartingIndex;
                        }

                        foreach (Set item in e.NewItems)
                        {
                            var flatSet = MakeFlatSets(parentSet, item);
                            flatCollection.Insert(startFlatIdx++, flatSet);
                        }
                        break;
                    // Moves one child: if its row is still at the old flat position it is moved
                    // directly; if it already sits at the new position nothing is done; otherwise
                    // the whole run is removed and rebuilt from the current child collection.
                    case NotifyCollectionChangedAction.Move:
                        {
                            var oldStartIdx = startFlatIdx + e.OldStartingIndex;
                            var newStartIdx = startFlatIdx + e.NewStartingIndex;
                            if (flatCollection[oldStartIdx].ChildSet.ID == (e.OldItems[0] as Set).ID)
                            {
                                flatCollection.Move(oldStartIdx, newStartIdx);
                                break;
                            }

                            if (flatCollection[newStartIdx].ChildSet.ID == (e.OldItems[0] as Set).ID)
                            {
                                break;
                            }

                            // The rebuild removes rows from the run start while they belong to
                            // this parent, then inserts fresh pairs for every child in col, which
                            // gives a dummy row if col is empty.
                            while (startFlatIdx < flatCollection.Count)
                            {
                                if (flatCollection[startFlatIdx].ParentSet.ID == parentSet.ID)
                                {
                                    flatCollection.RemoveAt(startFlatIdx);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            AddAllChildSets(parentSet, flatCollection, startFlatIdx, col);
                        }

                        break;
                    case NotifyCollectionChangedAction.Remove:
                        {
                            // The removal has already been applied to col, so an empty col means
                            // the last child is gone; its row is overwritten with a dummy instead
                            // of removed, keeping one row for the parent.
                            if (!col.Any())
                            {
                                // after the last child set is removed, create a dummy set
                                flatCollection[startFlatIdx] = MakeFlatDummySet(flatCollection[startFlatIdx].ParentSet);
                            }
                            else
                            {
                                // For a run starting at 3 and a removed child at index 1, flat row
                                // 4 is removed.
                                flatCollection.RemoveAt(startFlatIdx + e.OldStartingIndex);
                            }
                        }

                        break;
                    case NotifyCollectionChangedAction.Replace:
                        {
                            // The replaced row keeps its ParentSet and takes the first new item,
                            // so a run at 5 with a replace at child index 2 rewrites row 7.
                            var flatStartIdx = startFlatIdx + e.OldStartingIndex;
                            flatCollection[flatStartIdx] = MakeFlatSets(flatCollection[flatStartIdx].ParentSet, (Set)e.NewItems[0]);
                        }

                        break;
                    case NotifyCollectionChangedAction.Reset:
                        {
                            // emb_CollectionChanged and the visibility hook of
                            // MultiObserCollectionWrapper raise only Reset, so this is the path
                            // most merged child changes take.
                            var resetCol = (ObservableCollection<Set>)sender;
                            OnChildSetsReset(flatCollection, startFlatIdx, parentSet, resetCol);
                        }

                        break;
                }
            });
        }

        /// <summary>
        /// Rebuilds one parent's run after its child collection was reset: existing pairs are kept
        /// for children still present, new pairs are made for the rest, and ResetRange receives the
        /// run start, the old run length and the rebuilt rows. A run start of -1 means the parent
        /// has no rows and the event is ignored.
        /// </summary>
        private static void OnChildSetsReset(ObservableCollectionFast<FlatParentChildSet> flatCollection, int parentSetStartFlatIdx, Set parentSet, ObservableCollection<Set> newCollection)
        {
            if (parentSetStartFlatIdx < 0)
            {
                return;
            }

            //can not modify when enumerat
            var idx = 0;
            // Maps each child currently in the run to its flat index; Dictionary.Add throws if the
            // same child key occurs twice in one run. When the loop ends, idx holds the old run
            // length.
            var dict = new Dictionary<Set, int>();
            while (parentSetStartFlatIdx + idx < flatCollection.Count)
            {
                var i = parentSetStartFlatIdx + idx;
                if (flatCollection[i].ParentSet.ID != parentSet.ID)
                {
                    break;
                }

                var child = flatCollection[i].ChildSet;
                dict.Add(child, i);
                idx++;
            }

            var newSubList = new ObservableCollection<FlatParentChildSet>();

            // In dummy case , make a dummy new set
            if (!newCollection.Any())
            {
                var flatDummySet = MakeFlatDummySet(parentSet);
                newSubList.Add(flatDummySet);
            }
            else
            {
                foreach (var set in newCollection)
                {
                    FlatParentChildSet flatSet;
                    // Reusing the existing pair keeps the same FlatParentChildSet object for a
                    // child that survives the reset; the lookup uses Set's own equality.
                    if (dict.ContainsKey(set))
                    {
                        flatSet = flatCollection[dict[set]];
                    }
                    else
                    {
                        flatSet = MakeFlatSets(parentSet, set);
                    }

                    newSubList.Add(flatSet);
                }
            }

            flatCollection.ResetRange(parentSetStartFlatIdx, idx, newSubList);
        }

        /// <summary>
        /// Flattens the children with CreateFlatSet, so an empty list inserts a dummy row, and
        /// inserts all rows at startFlatIdx in one range call.
        /// </summary>
        private static void AddAllChildSets(Set parentSet, ObservableCollectionFast<FlatParentChildSet> flatCollection, int startFlatIdx, IList<Set> childSetsCollection)
        {
            var flatChildSetsList = CreateFlatSet(parentSet, childSetsCollection);
            var internalFlatCollection = flatCollection;
            internalFlatCollection.InsertRange(startFlatIdx, flatChildSetsList);
        }

        /// <summary>
        /// Get idx in the FlatCollection, which indicate the first item of the set whose index is newSetIndex
        /// </summary>
        /// <param name="flatCollection">flat map(reconverted)</param>
        /// <param name="newSetIndex">index of set in the parent set collection</param>
        /// <returns>start index for the give set index</returns>
        private static int GetStartIndexInFlatCollection(ObservableCollection<FlatParentChildSet> flatCollection, int newSetIndex)
        {
            var startIdx = 0;
            // Index 0 and an empty list both map to 0, and a negative index maps to the end of the
            // list.
            if (newSetIndex == 0 || !flatCollection.Any())
            {
                startIdx = 0;
            }
            else if (newSetIndex < 0)
            {
                startIdx = flatCollection.Count;
            }
            else
            {
                // Walks the rows counting parent boundaries, compared with != on ParentSet, and
                // stops at the row where boundary number newSetIndex begins. For rows A,A,B,C,C
                // and index 2 it returns 3; for index 3, past the last parent, the walk runs off
                // the end and returns 5, the append position.
                var preParentSet = flatCollection[0].ParentSet;
                var parentIdx = 0;
                startIdx = 1;

                while (startIdx < flatCollection.Count && parentIdx < newSetIndex)
                {
                    if (preParentSet != flatCollection[startIdx].ParentSet)
                    {
                        parentIdx++;
                        preParentSet = flatCollection[startIdx].ParentSet;
                        if (parentIdx == newSetIndex)
                        {
                            break;
                        }
                    }

                    startIdx++;
                }
            }

            return startIdx;
        }

        /// <summary>
        /// Get the start index in flatcollection based on parent set id
        /// </summary>
        /// <param name="flatCollection">flat map(reconverted)</param>
        /// <param name="parentSetID">parent set</param>
        /// <returns>-1: not found, others: start index</returns>
        private static int GetStartIndexInFlatCollection(ObservableCollection<FlatParentChildSet> flatCollection, Guid parentSetID)
        {
            // The first row with that parent ID is the run start because each parent's rows are
            // contiguous.
            var startIndex = -1;
            for (var i = 0; i < flatCollection.Count; i++)
            {
                if (flatCollection[i].ParentSet.ID == parentSetID)
                {
                    startIndex = i;
                    break;
                }
            }

            return startIndex;
        }

        /// <summary>
        /// Get the new start index in flatcollection based on currentFlatIndex
        /// </summary>
        /// <param name="flatCollection">flat map(converted)</param>
        /// <param name="currentFlatIndx">current moving parent set index in flat collection</param>
        /// <param name="setMoveOffset">the distance to move</param>
        /// <returns>new start index</returns>
        private static int GetNewStartIndex(ObservableCollection<FlatParentChildSet> flatCollection, int currentFlatIndx, int setMoveOffset)
        {
            // guid tracks the parent whose run is being walked; each time the walk crosses into a
            // different parent, the remaining offset moves one step toward zero.
            var guid = flatCollection[currentFlatIndx].ParentSet.ID;

            // it will change nothing
            if (setMoveOffset == 0)
            {
                return currentFlatIndx;
            }
            else if (setMoveOffset < 0)
            {
                // Walks backward from the moved run; once the offset reaches zero, the walk goes
                // on to the first row of the parent it landed on and returns that row. For rows
                // A,A,B,C,C,C with C (start 3) moved back by 1, crossing into B leaves offset 0
                // and the row before B differs, so 2 is returned; moving C back by 2 runs to the
                // front and returns 0.
                for (var idx = currentFlatIndx; idx >= 0; idx--)
                {
                    if (setMoveOffset == 0)
                    {
                        if (flatCollection[idx].ParentSet.ID != guid)
                        {
                            // find the first item before guid
                            return idx + 1;
                        }
                    }
                    else
                    {
                        if (flatCollection[idx].ParentSet.ID != guid)
                        {
                            guid = flatCollection[idx].ParentSet.ID;
                            setMoveOffset++;
                        }
                    }
                }

                return 0;
            }
            else
            {
                // Walks forward and returns the first row past the target parent's run, found when
                // the offset drops below zero, or the count if the list ends first; this index
                // still counts the moving run, which the caller subtracts for forward moves.
                for (var idx = currentFlatIndx; idx < flatCollection.Count; idx++)
                {
                    if (flatCollection[idx].ParentSet.ID != guid)
                    {
                        guid = flatCollection[idx].ParentSet.ID;
                        setMoveOffset--;

                        // the end of the target run is found
                        if (setMoveOffset < 0)
                        {
                            return idx;
                        }
                    }
                }

                return flatCollection.Count;
            }
        }

        /// <summary>
        /// Get embedded sets from outside field
        /// </summary>
        /// <param name="parentSet">map set</param>
        /// <returns>empty if there are no embedded sets</returns>
        private static ObservableCollection<Set> GetEmbeddedSets(Set parentSet)
        {
            // Collects the Sets collection of every CollectionField among the parent's fields, in
            // field order; each call builds a new wrapper that subscribes to those collections.
            var collectionFieldList = (from rc in parentSet.Fields
                                       where rc is CollectionField
                                       select (rc as CollectionField).SetCategory.Sets).ToList();
            // Make returns a plain empty collection when there are no collection fields, so such a
            // parent gets one dummy row and its handler never fires.
            return MultiObserCollectionWrapper.Make(collectionFieldList);
        }

        private static FlatParentChildSet MakeFlatSets(Set parentSet, Set set)
        {
            var flatSet = new FlatParentChildSet()
            {
                ParentSet = parentSet,
                ChildSet = set
            };

            return flatSet;
        }

        private static FlatParentChildSet MakeFlatDummySet(Set parentSet)
        {
            // Each dummy is a new NullSet tagged with SetType "Empty", the tag IsDummaySet checks
            // for.
            return MakeFlatSets(parentSet, new NullSet() { SetType = "Empty" });
        }

        //I don't know how to compare NullSet instance, I am trusting the caller
        private static bool IsDummaySet(FlatParentChildSet flatSet)
        {
            // Requiring the "Empty" tag separates dummy rows from the NullSet placeholders that
            // MultiObserCollectionWrapper creates without setting SetType.
            return flatSet.ChildSet is NullSet && flatSet.ChildSet.SetType == "Empty";
        }

        /// <summary>
        /// Only the parent-level collection reaches here; child-level changes go to the per-parent
        /// lambdas.
        /// </summary>
        private void OnParentSetCollectonChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        // Each added parent gets a consecutive parent index starting at
                        // NewStartingIndex, which OnNewParentSet turns into a flat position before
                        // that parent's rows exist.
                        var startFlatIndx = e.NewStartingIndex;
                        foreach (Set item in e.NewItems)
                        {
                            this.OnNewParentSet(item, startFlatIndx++);
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Move:
                    // Only the first moved item and its old and new indexes are used.
                    OnMovePareentSet((Set)e.OldItems[0], e.OldStartingIndex, e.NewStartingIndex, flatCollection);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    {
                        // Each removed parent is located by ID, so the event's OldStartingIndex is
                        // not used.
                        foreach (Set item in e.OldItems)
                        {
                            OnRemovedParentSet(item, flatCollection);
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Only the first old and first new item are used.
                    OnReplaceParentSet((Set)e.OldItems[0], (Set)e.NewItems[0], flatCollection);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    OnResetParentSet((ObservableCollection<Set>)sender);
                    break;
            }
        }

        /// <summary>
        /// Appends parents in collection order, placing each run at the end of the list.
        /// </summary>
        private void OnInit(ObservableCollection<Set> parentSetsCollection)
        {
            for (var idx = 0; idx < parentSetsCollection.Count; idx++)
            {
                var set = parentSetsCollection[idx];
                this.OnNewParentSet(set);
            }
        }

        /// <summary>
        /// Without an index the run is appended; with a parent index, the int overload of
        /// GetStartIndexInFlatCollection translates it into the flat row where that position
        /// begins.
        /// </summary>
        private void OnNewParentSet(Set parentSet, int? newParentSetIdx = null)
        {
            var startFlatIdx = this.flatCollection.Count;
            if (newParentSetIdx.HasValue)
            {
                startFlatIdx = GetStartIndexInFlatCollection(this.flatCollection, newParentSetIdx.Value);
            }

            AddParentSetConfigMode(parentSet, this.flatCollection, startFlatIdx);
        }

        /// <summary>
        /// Rebuilds the flat list to follow the reset parent collection: rows of known parents are
        /// copied in the new order, unseen parents get fresh rows and a child handler, and parents
        /// no longer present lose their rows. The result is applied with one Reset call.
        /// </summary>
        private void OnResetParentSet(ObservableCollection<Set> parentSetsCollection)
        {
            // Maps each parent ID to its first flat row; the ContainsKey check keeps only the
            // first occurrence.
            var dict = new Dictionary<Guid, int>();
            int i;
            for (i = 0; i < this.flatCollection.Count; i++)
            {
                var id = this.flatCollection[i].ParentSet.ID.Value;
                if (!dict.ContainsKey(id))
                {
                    dict.Add(id, i);
                }
            }

            var newTotalFlatCollection = new List<FlatParentChildSet>();
            foreach (var itemSet in parentSetsCollection)
            {
                if (!dict.ContainsKey(itemSet.ID.Value))
                {
                    // Registering the new ID at flatCollection.Count means a repeat of the same
                    // parent later in the collection finds no matching rows there and adds none.
                    dict.Add(itemSet.ID.Value, flatCollection.Count);

                    // get new config mode
                    var newInteralCollection = GetEmbeddedSets(itemSet);

                    var newFlatCol = CreateFlatSet(itemSet, newInteralCollection);
                    newTotalFlatCollection.AddRange(newFlatCol);
                    SetChildSetCollectionEvent(itemSet, this.flatCollection, newInteralCollection);
                }
                else
                {
                    // Copies the run's existing pair objects, stopping at the first row of another
                    // parent.
                    var startIdx = dict[itemSet.ID.Value];

                    while (startIdx < flatCollection.Count)
                    {
                        if (flatCollection[startIdx].ParentSet.ID != itemSet.ID.Value)
                        {
                            break;
                        }

                        newTotalFlatCollection.Add(flatCollection[startIdx]);
                        startIdx++;
                    }
                }
            }

            flatCollection.Reset(newTotalFlatCollection);
        }

        /// <summary>
        ///This observable collection will sync the change in multiple collections to support multi-config
        /// </summary>
        private class MultiObserCollectionWrapper : ObservableCollectionFast<Set>
        {
            /// <summary>
            /// The source collections in merge order; their items appear here one source after
            /// another.
            /// </summary>
            private readonly IList<ObservableCollection<Set>> colList;

            /// <summary>
            /// The real set taken out of slot 0 when no source has a visible set; it is put back in
            /// place of a NullSet once a visible set appears.
            /// </summary>
            private Set hidenSet = null;

            /// <summary>
            /// Set by HandleHidenSet to tell the visibility hook whether the last call swapped a
            /// set in or out, so listeners are notified only then.
            /// </summary>
            private bool hidenSetChanged;

            private MultiObserCollectionWrapper(IList<ObservableCollection<Set>> colList)
            {
                this.colList = colList;

                // Items are copied in before the hooks are attached; each source is watched for
                // changes, and a source that has items at this point also has its parent
                // SetCategory watched for Visible changes, which a source empty here never gets.
                foreach (var col in colList)
                {
                    for (var i = 0; i < col.Count; i++)
                    {
                        this.Add(col[i]);
                    }

                    col.CollectionChanged += emb_CollectionChanged;
                    if (col.Any() && col[0].Parent != null)
                    {
                        var setCategory = col[0].Parent as SetCategory;
                        setCategory.PropertyChanged += delegate (object sender, PropertyChangedEventArgs e)
                        {
                            if (e.PropertyName == "Visible" && sender is SetCategory)
                            {
                                HandleHidenSet();
                                if (hidenSetChanged)
                                {
                                    // view needs to be updated in Config Manager.
                                    this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                                    this.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                                    this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));                                }
                            }
                        };
                    }
                }

                // Applies hiding once after all sources are copied in.
                HandleHidenSet();
            }

            /// <summary>
            /// With no sources, a plain empty ObservableCollection is returned and no wrapper or
            /// hooks are created.
            /// </summary>
            public static ObservableCollection<Set> Make(IList<ObservableCollection<Set>> colList)
            {
                var emptyCol = !colList.Any();

                // for safety
                if (emptyCol)
                {
                    return new ObservableCollection<Set>();
                }

                return new MultiObserCollectionWrapper(colList);
            }

            /// <summary>
            /// This function does not consider embedded sets.
            /// </summary>
            /// <param name="set">config set also known as map</param>
            /// <returns>true or false</returns>
            private static bool IsSetVisible(Set set)
            {
                // When the set's category belongs to a CollectionField, the field's IsVisible
                // alone decides and the set and category flags are ignored.
                var result = set.IsVisible && set.Parent != null && (set.Parent as SetCategory).Visible;
                if ((set.Parent as SetCategory).Parent is CollectionField)
                {
                    return ((set.Parent as SetCategory).Parent as CollectionField).IsVisible;
                }

                return result;
            }

            /// <summary>
            /// Any change in a source replaces that source's whole segment: it starts after the
            /// items of preceding sources, and its old length is this count minus the other
            /// sources' counts. For sources of 2 and 3 items where the second gains one, the start
            /// is 2, the old length is 5 - 2 = 3, those three are removed and four are inserted.
            /// </summary>
            private void emb_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                var col = (ObservableCollection<Set>)sender;

                // calculate the indx of add position
                // find out index which sets to be replaced

                var addingStartIndx = 0;
                for (var i = 0; i < colList.Count; i++)
                {
                    if (colList[i] == col)
                    {
                        break;
                    }

                    addingStartIndx += colList[i].Count;
                }

                var removingCount = 0;
                for (var i = 0; i < colList.Count; i++)
                {
                    if (colList[i] != col)
                    {
                        removingCount += colList[i].Count;
                    }
                }

                // To empty ( remove)
                {
                    var count = this.Count - removingCount;

                    for (var i = 0; i < count; i++)
                    {
                        // Writing through base.Items skips per-item notifications; listeners get
                        // one Count, Item[] and Reset notification afterwards.
                        base.Items.RemoveAt(addingStartIndx);
                    }
                }

                // Add all (copy back)
                for (var i = 0; i < col.Count; i++)
                {
                    base.Items.Insert(addingStartIndx++, col[i]);
                }

                // Hiding is applied again because the copied-back items may include the real set
                // that the placeholder had replaced.
                HandleHidenSet();
                this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                this.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            /// <summary>
            /// hide sets only when all sets are hiden, otherwise show them.
            /// </summary>
            private void HandleHidenSet()
            {
                // An empty collection has nothing to hide, so any stashed set is dropped.
                if (!this.Any())
                {
                    hidenSet = null;
                    return;
                }

                var thereisVisibleSet = IsThereVisibleSet();
                if (hidenSet != null)
                {
                    if (thereisVisibleSet)
                    {
                        // The stashed set goes back at the first NullSet position and the change
                        // is flagged; if no NullSet is found, the stash is kept and
                        // hidenSetChanged keeps its last value.
                        for (var i = 0; i < this.Count; i++)
                        {
                            if (this[i] is NullSet)
                            {
                                base.Items[i] = hidenSet;
                                hidenSet = null;
                                hidenSetChanged = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Slot 0 is overwritten again because a source change may have copied the
                        // real set back into it; this is not flagged as a change.
                        base.Items[0] = new NullSet();
                        hidenSetChanged = false;
                        return;
                    }
                }
                else
                {
                    if (!thereisVisibleSet)
                    {
                        // With nothing stashed and nothing visible, the first item is stashed and
                        // replaced by a NullSet, so only slot 0 changes and the other items stay.
                        hidenSet = this[0];
                        base.Items[0] = new NullSet();
                        hidenSetChanged = true;
                        return;
                    }
                    else
                    {
                        hidenSetChanged = false;
                        return;                        
                    }
                }
            }

            /// <summary>
            /// Checks the source collections rather than this one, so the placeholder never counts;
            /// NullSet items are skipped and the scan stops at the first visible set.
            /// </summary>
            private bool IsThereVisibleSet()
            {
                var visibleSetFound = false;
                foreach (var col in this.colList)
                {
                    foreach (var configSet in col)
                    {
                        if (configSet is NullSet)
                        {
                            continue;
                        }

                        if (IsSetVisible(configSet))
                        {
                            visibleSetFound = true;
                            break;
                        }
                    }

                    if (visibleSetFound)
                    {
                        break;
                    }
                }

                return visibleSetFound;
            }
        }

        /// <summary>
        /// Placeholder set with overridden Fields and a Position of -1, used both for the dummy row
        /// of a childless parent and for the wrapper's hidden-set placeholder.
        /// </summary>
        private sealed class NullSet : Set
        {
            /// <summary>
            /// Each instance is built on a fresh RecordSummary with a new random UUID.
            /// </summary>
            public NullSet()
                : base(new RecordSummary() { UUID = Guid.NewGuid().ToString() })
            {
            }

            public override FieldCollection Fields
            {
                get
                {
                    return FieldCollection.Null;
                }
            }

            public override int Position
            {
                get
                {
                    return -1;
                }
            }
        }
    }
}
