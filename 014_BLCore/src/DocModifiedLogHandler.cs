/*
 * Builds a DocChangedLog that summarizes a document's changes from two sources: visitors that walk
 * the tree from the root, which find newly built records and records whose order changed, and the
 * commands on the undo stack, which give value changes, reference field changes and deletions.
 * Execute first fills temporary add, delete and reference-field lists and then filters them into
 * the log's dictionaries; later steps read dictionaries that earlier steps fill, so the order of
 * the calls matters. The temporary lists are cleared at the end, and every Execute returns the
 * same cData object.
 */
using System;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;

namespace BL.Core
{
    //Collects the document's changes from the undo stack
    internal class DocModifiedLogHandler
    {
        /// <summary>
        /// The caller's undo stack; it is only enumerated here, never popped.
        /// </summary>
        private readonly Stack<Command> changedStack;
        private readonly IBLDocument doc;
        /// <summary>
        /// Each reference field paired with the value data parsed from the first undo entry seen
        /// for it, which is its oldest change.
        /// </summary>
        private List<KeyValuePair<IRefField, ReferFieldValueData>> tmpChangedReferFields = new List<KeyValuePair<IRefField, ReferFieldValueData>>();
        private readonly DocChangedLog cData = new DocChangedLog();
        private List<IRecord> tmpDelRecords = new List<IRecord>();
        private readonly IList<IRecord> tmpAddRecords = new List<IRecord>();

        public DocModifiedLogHandler(Stack<Command> undoStack, IBLDocument doc)
        {
            this.changedStack = undoStack;
            this.doc = doc;
        }

        //From the Undo Stack to get changed info
        public DocChangedLog Execute()
        {
            // New records from the tree must be gathered before the undo stack is read, because
            // deletions found there remove entries from tmpAddRecords.
            this.GetNewRecordsByConstructor();
            this.GetModifiedRecordsFromChangedStack();
            this.GetOrderChangedRecords();
            this.FilterReferRelationshipChange();
            // FilterForSelectRecords fills AddRecods, which the two later steps iterate, and
            // FilterReferRelationshipChange makes the ReferChangedFields list that
            // FilterForRerferFieldsinAddedRecords appends to.
            this.FilterForSelectRecords();
            this.FilterForUnSelectRecordsAndDeleteRecords();
            this.FilterForRerferFieldsinAddedRecords();
            this.FilterForSpecial();
            tmpAddRecords.Clear();
            tmpDelRecords.Clear();
            tmpChangedReferFields.Clear();
            return this.cData;
        }

        private void GetOrderChangedRecords()
        {
            using (RecordOrderChangeVisitor orderChangedVisitor = new RecordOrderChangeVisitor())
            {
                this.doc.Root.Accept(orderChangedVisitor);
                this.cData.OrderChangedRecords = orderChangedVisitor.OrderChangedRecords;
            }
        }

        private void FilterForSpecial()
        {
            foreach (IRecord aRecord in this.cData.AddRecods.Values)
            {
                // Added records below the top level, meaning their parent's parent is not the
                // root, are also marked selected unless their set is RADIO or SYSMODULE.
                if ((aRecord.Parent.Parent.IsTheRootNode() == false) &&
                    (aRecord.RecSet.RecSetNatureType != NatureType.RADIO) &&
                    (aRecord.RecSet.RecSetNatureType != NatureType.SYSMODULE))
                {
                    this.cData.SelectRecords.Add(aRecord.UUID, aRecord);
                }
            }
        }

        private void GetNewRecordsByConstructor()
        {
            using (FindRecordRelationshipChangeVisitor bfsVisitor = new FindRecordRelationshipChangeVisitor())
            {
                this.doc.Root.Accept(bfsVisitor);
                foreach (IRecord aRecord in bfsVisitor.LstAddRecords)
                {
                    this.tmpAddRecords.Add(aRecord);
                }
            }
        }

        private void GetModifiedRecordsFromChangedStack()
        {
            if (this.changedStack.Count == 0)
            {
                return;
            }

            // A Stack enumerates from the top, so Reverse walks the commands oldest first; the
            // first undo info kept per reference field is therefore the earliest.
            foreach (Command aCmd in this.changedStack.Reverse()) // reverse
            {
                if (aCmd.ModifyInfoType == ModifyInfoType.ValueChange)
                {
                    EditCommandInfo modifyInfo = aCmd.GetModifyInfo(true);
                    // Value changes on deleted records, on new records and on virtual or
                    // radio-specific nodes are left out.
                    if ((modifyInfo.TagRecord as BLNode).IsDeleted)
                        continue;
                    if (modifyInfo.TagRecord.CreateRel == CreateRelationship.IS_NEW)
                        continue;
                    if (modifyInfo.TagNode.IsVirtualOrRadioSpecific)
                        continue;
                    // A reference field change is recorded as a reference change and also as a
                    // value change of its record.
                    RunForRefRelationshipChange(modifyInfo);
                    if (RunForValueChange(modifyInfo) == false) continue;
                }
                else if (aCmd.ModifyInfoType == ModifyInfoType.AddRecords)
                {
                    //do Nothing;
                }
                else if (aCmd.ModifyInfoType == ModifyInfoType.DelRecords)
                {
                    EditCommandInfo modifyInfo = aCmd.GetModifyInfo(true);
                    foreach (IRecord aRecord in modifyInfo.TagRecords)
                    {
                        // The record is looked up by UUID: if it still exists it was deleted and
                        // then added back.
                        IRecord tempRecord = aRecord.RecSet.GetRecord(aRecord.UUID);
                        if (tempRecord != null)
                        {
                            // A top record that was deleted and then re-created is neither added
                            // nor deleted, so it leaves the add list; any other re-created record
                            // throws DuplicateRecordError.
                            if (tempRecord.CreateRel == CreateRelationship.IS_TOP)
                            {
                                this.tmpAddRecords.Remove(tempRecord);
                            }
                            else
                            {
                                throw new LegacyCommonException(BLErrorCodes.DuplicateRecordError, "Error get data from Modify Stack, that records with same UUID, added, and deleted.");
                            }
                        }
                        else
                        {
                            this.tmpDelRecords.Add(aRecord);
                        }
                    }
                }
            }
        }

        private void FilterReferRelationshipChange()
        {
            // Fields whose current value equals the oldest recorded UUID are dropped; a field
            // changed X to Y and back to X counts as unchanged.
            this.tmpChangedReferFields = this.tmpChangedReferFields.Where(T => T.Key.Value != T.Value.ReferRecordUUID).ToList();
            this.cData.ReferChangedFields = this.tmpChangedReferFields.Select(pair => pair.Key).ToList();
        }

        private void FilterForRerferFieldsinAddedRecords()
        {
            foreach (IRecord addedRecord in this.cData.AddRecods.Values)
            {
                foreach (INode child in addedRecord.Children)
                {
                    if (child is IRefField)
                    {
                        IRefField refField = child as IRefField;
                        this.cData.ReferChangedFields.Add(refField);
                    }
                }
            }
        }

        private bool RunForRefRelationshipChange(EditCommandInfo info)
        {
            if (info.TagNode is IRefField)
            {
                BLRefField tagReferField = info.TagNode as BLRefField;
                // When no pair matches, SingleOrDefault gives the default pair whose key is null,
                // so only the first change of each field is stored.
                if (this.tmpChangedReferFields.SingleOrDefault(T => T.Key == tagReferField).Key == null)
                {
                    this.tmpChangedReferFields.Add(new KeyValuePair<IRefField, ReferFieldValueData>(tagReferField, tagReferField.ParseUndoAddtionalInfo(info.OldInfo)));
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool RunForValueChange(EditCommandInfo modifyInfo)
        {
            if (modifyInfo.TagRecord.CreateRel == CreateRelationship.IS_NEW)
                return false;

            // The first change of a record adds it and its field; later changes add each further
            // field once to that record's list.
            if (this.cData.ValueChangeRecords.ContainsKey(modifyInfo.TagRecord.UUID) == false)
            {
                this.cData.ValueChangeRecords.Add(modifyInfo.TagRecord.UUID, modifyInfo.TagRecord);
                this.cData.ValueChangedChilds.Add(modifyInfo.TagRecord.UUID, new List<INode>() { modifyInfo.TagNode });
            }
            else
            {
                List<INode> listFileds = this.cData.ValueChangedChilds[modifyInfo.TagRecord.UUID];
                if (!listFileds.Contains(modifyInfo.TagNode))
                {
                    listFileds.Add(modifyInfo.TagNode);
                }
            }
            return true;
        }

        private void FilterForSelectRecords()
        {
            // Only in a new document are top records of regular sets marked selected, skipping
            // RADIO and SYSMODULE sets.
            if (this.doc.DocMode == DocMode.NEWDOC)
            {
                foreach (IRecord addedRecord in this.tmpAddRecords.Where(
                    T => (T.CreateRel == CreateRelationship.IS_TOP) &&
                    (T.RecSet.RecSetType == SetType.REGULAR) &&
                    (T.RecSet.RecSetNatureType != NatureType.RADIO) &&
                    (T.RecSet.RecSetNatureType != NatureType.SYSMODULE)))
                {
                    this.cData.SelectRecords.Add(addedRecord.UUID, addedRecord);
                }
            }

            // Only records with the IS_NEW relation in sets that are neither virtual nor
            // radio-specific become added records.
            foreach (IRecord addedRecord in this.tmpAddRecords.Where(
            T => (T.CreateRel == CreateRelationship.IS_NEW) &&
            (T.RecSet.IsVirtualOrRadioSpecific == false)))
            {
                this.cData.AddRecods.Add(addedRecord.UUID, addedRecord);
            }
        }

        private void FilterForUnSelectRecordsAndDeleteRecords()
        {
            this.tmpDelRecords = this.tmpDelRecords.Where(T =>
            {
                // Only records that existed before this session count as deletions; deleted new or
                // top records are ignored.
                return (T.CreateRel == CreateRelationship.IS_EXISTING);
            }).ToList();
            foreach (IRecord tm in this.tmpDelRecords)
            {
                if (tm.RecSet.RecSetType == SetType.REGULAR)
                {
                    // In a new document a regular record is unselected if its set is a
                    // non-shareable SYSMODULE or is neither RADIO nor SYSMODULE; the two tests
                    // cannot both hold, so there is at most one Add. In other documents it is
                    // deleted.
                    if (this.doc.DocMode == DocMode.NEWDOC)
                    {
                        if (!tm.RecSet.IsShareableSet && tm.RecSet.RecSetNatureType == NatureType.SYSMODULE)
                        {
                            this.cData.UnSelectRecords.Add(tm.UUID, tm);
                        }
                        if ((tm.RecSet.RecSetNatureType != NatureType.RADIO) &&
                      (tm.RecSet.RecSetNatureType != NatureType.SYSMODULE))
                        {
                            this.cData.UnSelectRecords.Add(tm.UUID, tm);
                        }
                    }
                    else
                    {
                        this.cData.DelRecords.Add(tm.UUID, tm);
                    }
                }

                if (tm.RecSet.RecSetType == SetType.VIRTUAL)
                {
                    // A virtual record is logged as both unselected and deleted.
                    this.cData.UnSelectRecords.Add(tm.UUID, tm);
                    this.cData.DelRecords.Add(tm.UUID, tm);
                }
            }
            this.tmpDelRecords.Clear();
        }
    }
}
