/*
 * Builds the CP document's records and list entries from the ISH items in each partition, then
 * gives any CP field still without a value a default. VisitDocument walks the PartitionCollection
 * passed as context. For each composite item it appends a default record to the block type named
 * by the item's layout and copies the unpacked ISH field values into it by layout name. In each
 * list, a header node opens a record, and the listlet nodes after it add entries to that same
 * record. For dynamic-size lists, later listlet bytes are appended into the first entry's first
 * field instead. ListletItemMap records which entry indexes each ISH item produced, per record.
 */
namespace BL.Compile.Core.CPVisitor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Compile.Core.Ish;
    using BL.Compile.Core.Ish.Collections;
    using BL.Compile.Core.Ish.Fields;
    using BL.Compile.Core.Ish.Layouts;
    using BL.Compile.Core.Utility;
    using BL.Compile.Definitions;
    using BL.Compile.Definitions.Interface;
    using BL.Compile.Interface;
    using BL.Compile.Interface.CPVisitor;
    using CPFieldType = BL.Compile.Definitions.Interface.ICPField_Internal;

    /// <summary>
    /// The Construct CP document visitor
    /// </summary>
    internal class ConstructCPDocumentVisitor : CPAVisitor
    {
        /// <summary>
        /// Keyed by record FullName, then by ISH item name, holding the list-entry indexes created
        /// from that item. It is filled only by AppendListEntry through AddListItem, so bytes
        /// merged on the dynamic-size path add no index here.
        /// </summary>
        internal Dictionary<string, Dictionary<IshItemName, List<int>>> ListletItemMap = new Dictionary<string, Dictionary<IshItemName, List<int>>>();

        internal ConstructCPDocumentVisitor()
        {
        }

        /// <summary>
        /// Implement VisitField API. only assign default value to field.
        /// for MX field, assign IshItemName(0);
        /// The value will be overwritten with the value from BL field during packing.
        /// </summary>
        /// <param name="field">The visitor target field object.</param>
        /// <param name="context">The context information.</param>
        /// <returns>The return value.</returns>
        public override object VisitField(ICPField field, object context)
        {
            // Init default value for newly added CP field
            if (field.CPValue == null)
            {
                // Only reference fields get a default here; any other field without a value stays
                // null but is still logged below.
                if (field is ICPRefField)
                {
                    field.CPValue = new IshItemName(0);
                }

                Loger.Debug("Assign CP field " + field.FullName + " to default <" + field.CPValue + ">");
            }

            return context;
        }

        /// <summary>
        /// Visit CP document and copy ISH data to this CP document.
        /// </summary>
        /// <param name="cPDocument">The CP document.</param>
        /// <param name="context">Context information</param>
        /// <returns>The pipe-line context.</returns>
        public override object VisitDocument(ICPDocument cPDocument, object context)
        {
            // The context must be a PartitionCollection: the as-cast yields null for anything
            // else, and foreach over null throws NullReferenceException.
            foreach (Partition childCp in context as PartitionCollection)
            {
                if (childCp.Items.Composites != null)
                {
                    foreach (CompositeItem comp in childCp.Items.Composites)
                    {
                        // A missing block type is logged and the composite is skipped.
                        ICPBlockType cpBlkType = cPDocument[comp.Layout.Name];
                        if (cpBlkType == null)
                        {
                            Loger.Debug("something$#(*)#$#)$ with " + comp.Layout.Name);
                            continue;
                        }

                        Loger.Debug("composite: " + comp.Layout.Name);
                        ICPRecord cpRec = this.AppendCPRecord(cpBlkType, comp);
                        // Each ISH field is matched to the CP field whose name equals its layout
                        // name. The record must therefore contain a field for every unpacked ISH
                        // field, or the as-cast yields null and AssignValue throws.
                        foreach (Field ishFld in comp.DataArea.UnpackedData)
                        {
                            (cpRec[ishFld.Layout.Name] as CPFieldType).AssignValue(this.GetIshFieldValue(ishFld));
                        }

                        // Runs after the copy, so only the fields that no ISH field set are marked
                        // NotExist.
                        this.InitNewCPFields(cpRec);
                    }
                }

                if (childCp.Items.ListItems != null)
                {
                    foreach (ListItemCollection list in childCp.Items.ListItems)
                    {
                        // These three variables carry state from a list's header node to the
                        // listlet nodes after it, and they start fresh for each list.
                        ListLayout lstLyt = null;
                        bool isDynamicSize = false;
                        ICPRecord cpRec = null;
                        foreach (IListNode lnode in list)
                        {
                            if (lnode is ListHeaderItem)
                            {
                                ListHeaderItem lheadItem = lnode as ListHeaderItem;
                                lstLyt = Utilities.GetIshTypeLayout(lheadItem.IshType) as ListLayout;
                                if (lstLyt != null)
                                {
                                    // A list whose lstLyt cannot be resolved keeps isDynamicSize
                                    // false, so its listlets always take the per-entry path.
                                    isDynamicSize = lstLyt.ListEntryLayout.IsDynamicSizeData();
                                }

                                string lheadName = lheadItem.Layout.Name;
                                ICPBlockType cpBlkType = cPDocument[lheadName];
                                if (cpBlkType == null)
                                {
                                    Loger.Debug("something$#(*)#$#)$ with " + lheadName);
                                    // Clearing cpRec makes every later listlet of this list skip
                                    // at the null check below, rather than landing in the previous
                                    // list's record.
                                    cpRec = null;
                                    continue;
                                }

                                cpRec = this.AppendCPRecord(cpBlkType, lheadItem);
                                Loger.Debug("Add List Record " + cpRec.FullName);
                                if (lheadItem.HeaderDataArea != null)
                                {
                                    // cpBlkType.Last() is the record just appended above, the same
                                    // object as cpRec.
                                    foreach (Field ishFld in lheadItem.HeaderDataArea.UnpackedData)
                                    {
                                        (cpBlkType.Last()[ishFld.Layout.Name] as CPFieldType).AssignValue(this.GetIshFieldValue(ishFld));
                                    }

                                    Loger.Debug("list header: " + lheadName + " {" + lheadItem.Count + "} ");
                                    // NotExist defaults are applied only when the header has a
                                    // data area; a header without one leaves its record fields as
                                    // the default record created them.
                                    this.InitNewCPFields(cpRec);
                                }

                                // The header's own entries are added before any listlet entries,
                                // so they take the lowest entry indexes.
                                this.AppendListEntry(cpRec, lheadItem.Count, lheadItem.HeaderListEntries, lnode);
                            }
                            else if (lnode is ListListletItem)
                            {
                                ListListletItem listletItem = lnode as ListListletItem;
                                string lletName = listletItem.Layout.Name;
                                Loger.Debug("list lets: " + lletName + " {" + listletItem.Count + "} ");
                                if (cpRec == null)
                                {
                                    continue;
                                }

                                // On a dynamic-size list, the first listlet that meets an empty
                                // record creates entry 0 through AppendListEntry. Every later
                                // listlet only appends its bytes to that entry. For example, a
                                // header with Count 0, then listlet A (Count 1), then listlet B
                                // leaves a single entry holding A's bytes followed by B's.
                                if (isDynamicSize
                                    && cpRec.CPListEntries.Any())
                                {
                                    this.AppendListEntryWithDynamicSizeData(cpRec, listletItem.Count, listletItem.DataArea);
                                }
                                else
                                {
                                    this.AppendListEntry(cpRec, listletItem.Count, listletItem.DataArea, lnode);
                                }
                            }
                            else
                            {
                                // Every node must be either a header or a listlet; anything else
                                // aborts the whole document visit.
                                throw new ArgumentException("error list item type");
                            }
                        }
                    }
                }
            }

            return context;
        }

        private ICPRecord AppendCPRecord(ICPBlockType blkType, IshItem item)
        {
            // The new record is tied to its source ISH item, so the item can later be reached from
            // the record.
            ICPRecord rec = blkType.AppendOneDefaultRecord();
            rec.IshItem = item;
            return rec;
        }

        private void AppendListEntry(ICPRecord cpRec, int entryCount, DataArea dataArea, IListNode listNode)
        {
            if (entryCount == 0)
            {
                return;
            }

            // Fields are split evenly by integer division. With 12 unpacked fields and entryCount
            // 3, each entry gets 4 fields, and entry i takes fields 4i to 4i+3. With 13 fields,
            // field 12 is never read.
            int perEntryFieldCount = dataArea.UnpackedData.Count / entryCount;
            int fieldCount = 0;
            for (int i = 0; i < entryCount; i++)
            {
                ICPListEntry entry = cpRec.AppendOneDefaultListEntry();
                // Every entry created from one node points back to that node. AddListItem below
                // uses the node's name as its map key.
                entry.IshItem = listNode as IshItem;

                for (int j = 0; j < perEntryFieldCount; j++)
                {
                    Field ishFld = dataArea.UnpackedData[fieldCount++];
                    (entry[ishFld.Layout.Name] as CPFieldType).AssignValue(this.GetIshFieldValue(ishFld));
                }

                this.InitNewCPFields(entry);

                // The entry's own index is recorded, and a repeat of it for the same record and
                // item throws.
                this.AddListItem(cpRec, listNode, entry.Index);
            }
        }

        private void AppendListEntryWithDynamicSizeData(ICPRecord cpRec, int entryCount, DataArea dataArea)
        {
            if (entryCount == 0)
            {
                return;
            }

            // Only entry 0 and the first unpacked field are used: entryCount serves only to skip
            // empty listlets, and the data goes into the first field as raw bytes.
            ICPListEntry cpEntry = cpRec.CPListEntries[0];
            Field ishFld = dataArea.UnpackedData[0];

            ByteArrayValue newByteArrayValue = this.GetIshFieldValue(ishFld) as ByteArrayValue;
            (cpEntry.CPFields[0].CPValue as ByteArrayValue).AppendData(newByteArrayValue);
        }

        private void AddListItem(ICPRecord cpRec, IListNode listNode, int entryIdx)
        {
            IshItem item = listNode as IshItem;
            if (item == null)
            {
                throw new ArgumentNullException("listNode", "error list item type");
            }

            // Both map levels are created on first use for a given record and item.
            if (!this.ListletItemMap.Keys.Contains(cpRec.FullName))
            {
                this.ListletItemMap[cpRec.FullName] = new Dictionary<IshItemName, List<int>>();
            }

            if (!this.ListletItemMap[cpRec.FullName].Keys.Contains(item.Name))
            {
                this.ListletItemMap[cpRec.FullName][item.Name] = new List<int>();
            }

            // Each entry index may appear at most once per record and ISH item.
            if (this.ListletItemMap[cpRec.FullName][item.Name].Contains(entryIdx))
            {
                throw new ArgumentException("dup entry index");
            }

            this.ListletItemMap[cpRec.FullName][item.Name].Add(entryIdx);
        }

        /// <summary>
        /// Assign default value "NotExist" to the newly added CP fields during condering<br/>
        /// This is a workaround only fixing the NDEs in warranty side when baseline and PBA doesn't match<br/>
        /// But the root cause is baseline and PBA doesn't match, and better to fix<br/>
        /// </summary>
        /// <param name="fldContainer"></param>
        private void InitNewCPFields(ICPFieldContainer fldContainer)
        {
            foreach (ICPField fld in fldContainer.CPFields)
            {
                // A field counts as uninitialised when neither the ISH copy nor an earlier step
                // gave it a value through AssignValue.
                if (!(fld as CPFieldType).IsInited)
                {
                    (fld as CPFieldType).AssignValue(BL.Compile.Interface.CPValue.CPValue.NotExist);
                    Loger.Debug("[Not exist in pba but in baseline]: " + fld.FieldName);
                }
            }
        }

        private object GetIshFieldValue(Field field)
        {
            // The field must implement IFieldValue; otherwise the cast gives null and reading
            // FieldValue throws.
            IFieldValue fieldDefinition = field as IFieldValue;
            return fieldDefinition.FieldValue;
        }
    }
}
