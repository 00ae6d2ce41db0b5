/*
 * Loads DBNode data into a BL document by walking the DB tree with CreateBLRecordsVisitor. The
 * visitor turns each DB record into a new BL record, replacing any BL record with the same UUID,
 * and copies typed field values into it. UpdateBLRecsetByAddDBNodes runs this walk while the
 * document is in validate-only edit-suspend mode. It then appends the collected top-level records,
 * either to the starting set or to the force-load or global set they belong to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.DBNodeOperation;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations.Utility
{
    public class DocumentUpdateUtility
    {
        /// <summary>
        /// Update son BLRecord list according from DbNode.
        /// </summary>
        /// <param name="set">The blrecordset.</param>
        /// <param name="dbNode">The dbnode.</param>
        /// <returns>
        /// The new creat BLRecord list.
        /// </returns>
        public IList<IRecord> UpdateBLRecsetByAddDBNodes(IRecSet set, DBNode dbNode, bool newDBNode)
        {
            // Edit-suspend mode is entered before the visit and left in the finally block, so it
            // is exited even when the visit or the routing below throws.
            try
            {
                set.DocumentInternal.EnterEditSuspendModeValidateOnly();
                using (var visitor = new CreateBLRecordsVisitor(newDBNode))
                {
                    // The visit starts with set as context. VisitRecord fills
                    // visitor.NewTopRecords with the records it creates in non-embedded sets.
                    dbNode.Accept(visitor, set);
                    var newRecords = visitor.NewTopRecords;

                    var topRecords = new List<IRecord>();
                    foreach (var item in newRecords)
                    {
                        string recsetName = item.RecSet.Name;
                        // A record created for a set other than set itself must belong to a
                        // top-level Force or Global set, which receives it at once; any other case
                        // throws. Because topRecords is appended only after the loop, none of
                        // set's own records are appended when that happens.
                        if (recsetName != set.Name)
                        {
                            // Operation in the included global/force load set structure
                            IRecSet appendSet = set.GetRecSetOfTopLevel(recsetName);
                            if (appendSet == null)
                            {
                                throw new InvalidOperationException("top or global set structure error");
                            }

                            if (appendSet.RecSetNatureType == NatureType.Force ||
                                appendSet.RecSetNatureType == NatureType.Global)
                            {
                                (appendSet as IRecSetInternal).AppendTopRecordsForOperation(new List<IRecord> { item });
                            }
                            else
                            {
                                throw new InvalidOperationException(
                                    "Included set is not embedded set and global/force load set");
                            }

                            continue;
                        }

                        topRecords.Add(item);
                    }

                    (set as IRecSetInternal).AppendTopRecordsForOperation(topRecords);

                    // The returned list holds every new top record, including those routed to
                    // force-load or global sets.
                    return newRecords;
                }
            }
            finally
            {
                set.DocumentInternal.ExitEditSuspendModeValidateOnly();
            }
        }

        /// <summary>
        /// Builds BL records from a DBNode tree, matching BL nodes to DB nodes by name and BL
        /// records to DB records by UUID.
        /// </summary>
        internal class CreateBLRecordsVisitor : DBNodeVisitor
        {
            private readonly bool _newDBNode;
            private readonly CultureInfo backUpCurrentCulture;

            public IList<IRecord> NewTopRecords { get; } = new List<IRecord>();

            /// <summary>
            /// Only this constructor switches the thread culture to invariant and saves the
            /// previous one. The bool constructor leaves the culture alone, and Dispose restores it
            /// only when a culture was saved.
            /// </summary>
            internal CreateBLRecordsVisitor()
            {
                this.backUpCurrentCulture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            }

            internal CreateBLRecordsVisitor(bool newDBNode)
            {
                this._newDBNode = newDBNode;
            }

            /// <summary>
            /// Returns the context itself when its name equals the DB node's name, otherwise its
            /// child of that name.
            /// </summary>
            public override object VisitSRecSet(DBNode node, object context)
            {
                var blRecord = context as INode;
                if (blRecord.Name == node.Name)
                {
                    return blRecord;
                }

                return blRecord.GetChild(node.Name);
            }

            public override object VisitRecSet(DBNode node, object context)
            {
                var blRecord = context as INode;
                var blNode = blRecord.GetChild(node.Name);
                if (blNode == null)
                {
                    // A set not found under the context falls back to the document's top-level set
                    // of the same name, which covers global or force-load sets held at the root.
                    blNode = blRecord.Document.Root.GetRecSetOfTopLevel(node.Name);
                }

                return blNode;
            }

            public override object VisitRecord(DBNode node, object context)
            {
                var blRecSet = context as IRecSet;
                // Returns null without creating anything when the context is not a record set.
                if (blRecSet == null)
                {
                    return null;
                }

                var dbRecord = node as Record;

                // Delete the old blrecord
                var oldRecord = blRecSet.Children.FirstOrDefault(p => p is IRecord && (p as IRecord).UUID == dbRecord.UUID);
                // Removing the existing record with the same UUID first means a reload replaces
                // that record instead of leaving two records with one UUID.
                if (oldRecord != null)
                {
                    blRecSet.DelRecord(oldRecord as IRecord);
                }

                // Create new blrecord in new document
                IRecord newRecord;
                // Records of non-embedded sets are created without a parent and only collected in
                // NewTopRecords for the caller to append. Embedded records are appended to their
                // set here.
                if (blRecSet.RecSetType != SetType.Embed)
                {
                    newRecord = (blRecSet as IRecSetInternal).GetNoParentTopRecordForOperation(this._newDBNode);
                    NewTopRecords.Add(newRecord);
                }
                else
                {
                    newRecord = (blRecSet as IRecSetInternal).AppendEmRecordForOperation(this._newDBNode);
                }

                if (dbRecord.Extention != null)
                {
                    newRecord.OrignalMinimumOption = dbRecord.Extention.MinimumOptions;
                }

                // The DB UUID is kept, so a later load can find and replace this record by UUID.
                newRecord.SetUuid(dbRecord.UUID);
                CommonProperty.ApplyValue(node as Record, newRecord);

                return newRecord;
            }

            public override object VisitField(DBNode node, object context)
            {
                var record = context as INode;
                var dbField = node as Field;
                var blField = record.GetChild(node.Name) as IField;

                // With UseMVODefault set, only the flag is copied and the stored value is ignored.
                if (dbField.UseMVODefault)
                {
                    blField.UseMVODefault = true;
                    return null;
                }

                // The first matching field type wins. A value that fails to parse leaves the field
                // as it was.
                if (blField is IBoolField)
                {
                    bool tmpValue;
                    if (Boolean.TryParse(dbField.Value, out tmpValue))
                    {
                        blField.SetFieldInternalValue(tmpValue);
                    }
                }
                else if (blField is IIntegerField)
                {
                    int tmpValue;
                    // Int32.TryParse here reads the current thread culture, which is invariant
                    // only when the parameterless constructor was used.
                    if (Int32.TryParse(dbField.Value, out tmpValue))
                    {
                        blField.SetFieldInternalValue(tmpValue);
                    }
                }
                else if (blField is IDecimalField)
                {
                    decimal tmpValue;
                    // Decimal parsing is pinned to invariant culture with NumberStyles.Number, so
                    // "1,234.5" becomes 1234.5 whatever the thread culture is.
                    if (Decimal.TryParse(dbField.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out tmpValue))
                    {
                        blField.SetFieldInternalValue(tmpValue);
                    }
                }
                else if (blField is IListField)
                {
                    blField.SetFieldInternalValue(dbField.Value);
                }
                else if (blField is IStrField)
                {
                    blField.SetFieldInternalValue(dbField.Value);
                }
                else if (blField is IRefField)
                {
                    (blField as IRefField).CurReferSetType = (dbField as DBRefField).ReferSetName;
                    // The refer set type is copied first. A value that is a unique record
                    // identifier but has no refer set name is logged as an error and is still
                    // loaded.
                    if (dbField.Value.IsUnqiueRecordIdentifier() && string.IsNullOrEmpty(((dbField as DBRefField).ReferSetName)))
                    {
                        BlLogManager.GetLogger("Core_Logger").Error($"Constructor error", FormattableString.Invariant($"{blField?.FullName}: refer set type is null due to loading has not set it."));
                    }

                    // An empty value is stored as the NoValidSelection key rather than as an empty
                    // string.
                    if (!String.IsNullOrEmpty(dbField.Value))
                    {
                        (blField as IRefField).SetFieldInternalValue(dbField.Value);
                    }
                    else
                    {
                        (blField as IRefField).SetFieldInternalValue(BlElementsConst.NoValidSelection.Key);
                    }
                }

                return null;
            }

            protected override void Dispose(bool disposing)
            {
                if (backUpCurrentCulture != null)
                {
                    Thread.CurrentThread.CurrentCulture = this.backUpCurrentCulture;
                }
            }
        }
    }
}
