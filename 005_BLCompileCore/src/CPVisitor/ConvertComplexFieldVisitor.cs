/*
 * Converts CP field values during packing, turning BL-side references into ISH item names, indexes
 * or index references. VisitField decides per field among three cases: synchronised item
 * references, reference, int or uint fields backed by a BL reference field, and byte-array fields
 * with no value. ReferenceTracker maps a referenced BL record to the ISH item name it was packed
 * as. When a synchronised reference has no resolved record, it falls back to the record at the
 * same index, appending default records if the target block type is too short. BeginVisitRecord
 * splits the single byte array held by a dynamic-size list's first entry into entries of at most
 * ListletCapacity bytes.
 */
namespace BL.Compile.Core.CPVisitor
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using BL.Compile.Core.Ish;
    using BL.Compile.Core.Ish.Fields;
    using BL.Compile.Core.Ish.Layouts;
    using BL.Compile.Core.Utility;
    using BL.Compile.Definitions;
    using BL.Compile.Definitions.CPElement;
    using BL.Compile.Definitions.Interface;
    using BL.Compile.Interface;
    using BL.Compile.Interface.CPVisitor;
    using BL.Core.Interface;
    using CPFieldType = BL.Compile.Definitions.Interface.ICPField_Internal;
    using RecordType = BL.Core.Interface.IRecord;

    /// <summary>
    /// This visitor convert the ISH fields to CP Fields if it does not have TPM reference and have BL Model<br/>
    /// CP document TP model -> CP document ISH model<br/>
    ///
    /// model conversion<br/>
    /// Field: BL value -> ISH  Index or ID<br/>
    /// ByteArrayFieldLayout: NULL -> 0x00<br/>
    /// .
    /// </summary>
    internal partial class ConvertComplexFieldVisitor : CPAVisitor
    {
        /// <summary>
        /// Supplied by the caller and used for every reference lookup on both the sync and the
        /// non-prepend paths.
        /// </summary>
        private readonly ReferenceTracker ReferenceTracker;

        public ConvertComplexFieldVisitor(ReferenceTracker referenceTracker)
        {
            this.ReferenceTracker = referenceTracker;
        }

        public override object VisitField(ICPField field, object context)
        {
            // The context is expected to be a Codeplug, which is needed only to resolve ISH type
            // names for dynamic references. It is returned unchanged.
            Codeplug codeplug = context as Codeplug;
            ICPDocument cpDoc = field.CPDocument;

            // Every exception from the conversion is logged and swallowed, so a field that fails keeps its
            // earlier value and visiting goes on with the next field.
            try
            {
                // The sync test must come first, because synchronised references are also
                // ICPRefField and would otherwise be handled as ordinary references below.
                if (this.IsSyncReference(field))
                {
                    int ishType = (field.Layout as ItemReferenceFieldLayout).ReferencedIshType.Value;

                    this.VisitSyncReferenceField(field, cpDoc, ishType);
                }
                else if ((field is ICPRefField
                    || field is CPIntField
                    || field is CPUIntField)
                     && field.BLField != null
                     && field.BLField is IRefField)
                {
                    this.VisitCpField(field, codeplug);
                }
                else if (field is CPObjectField
                      && (field as AbstractCPElement).Layout is ByteArrayFieldLayout
                      && field.CPValue == null)
                {
                    Loger.Debug("null byte array field: " + field.FullName);
                    // The value becomes a single boxed zero byte rather than a ByteArrayValue.
                    field.CPValue = (byte)0;
                }
            }
            catch (Exception ex)
            {
                Loger.Warn("Something wrong during converting field: " + ex, (field as ICPElement)?.FullName);
            }

            return context;
        }

        private void VisitSyncReferenceField(ICPField field, ICPDocument cpDoc, int ishType)
        {
            // A non-positive ISH type only logs a warning, and the field keeps its current value.
            if (ishType > 0)
            {
                this.VisitSyncReferenceFieldIshType(field, cpDoc, ishType);
            }
            else
            {
                Loger.Warn("Something wrong during packing sync reference field <no map to bl field>", (field as ICPElement)?.FullName);
            }
        }

        private void VisitSyncReferenceFieldIshType(ICPField field, ICPDocument cpDoc, int ishType)
        {
            if (field.BLField != null)
            {
                this.VisitSyncReferenceFieldIshTypeBlValue(field, ishType);
            }
            else
            {
                // Without a BL field there is no record to look up, so the same-index rule applies
                // directly.
                VisitSyncReferenceFieldIshTypeParentIndex(field, cpDoc, ishType);
            }
        }

        /// <summary>
        /// A sync reference with a BL field names the item the BL reference resolved to; without a
        /// resolved record it falls back to the record at the same index.
        /// </summary>
        private void VisitSyncReferenceFieldIshTypeBlValue(ICPField field, int ishType)
        {
            ReferenceValue refValue = field.BLField.CPValue as ReferenceValue;
            if (refValue != null && refValue.ReferRecord != null)
            {
                field.CPValue = this.ReferenceTracker.FindReferenceMap(refValue.ReferRecord, field.CPDocument, ishType);
                Loger.Debug("Packing - Resolved sync reference <" + field.FieldName + "> to " + field.CPValue);
            }
            else
            {
                VisitSyncReferenceFieldIshTypeParentIndex(field, field.CPDocument, ishType);
            }
        }

        private static void VisitSyncReferenceFieldIshTypeParentIndex(ICPField field, ICPDocument cpDoc, int ishType)
        {
            // consider as same index
            int recIdx = (field.Parent as ICPRecord).Index;
            ICPBlockType blkType = cpDoc[ishType];
            if (blkType == null)
            {
                throw new ArgumentNullException("field", string.Format(CultureInfo.InvariantCulture, "Can not find ish type: {0}", ishType));
            }

            // If that target record exists and is linked to an ISH item, the item's Id replaces
            // the index. For example, record 2 with IshItem Id 7 yields IshItemName(ishType, 7).
            if (blkType.CpRecordsCount > recIdx)
            {
                var cpRecord = cpDoc[ishType][recIdx];
                if (cpRecord != null && cpRecord.IshItem != null)
                {
                    recIdx = cpRecord.IshItem.Id;
                }
            }

            field.CPValue = new IshItemName(ishType, recIdx);
            Loger.Debug("Packing - Resolved sync reference <" + field.FieldName + "> to " + field.CPValue);

            // the reference record is mssing, so we need append default record
            if (blkType.Count() <= recIdx)
            {
                int appendCount = recIdx + 1 - blkType.Count();
                blkType.AppendDefaultRecords(appendCount).ForEach(s => s.IshItem = new IshItemName(ishType, s.Index));
                Loger.Debug("Append" + appendCount + " default record to empty block type since it's synced blk: " + blkType.Name);
            }
        }

        private void VisitCpField(ICPField field, Codeplug codeplug)
        {
            // The BL field's value must be a ReferenceValue; any other type throws, and VisitField
            // logs and swallows the exception.
            ReferenceValue cpValue = ((field.BLField as IRefField).CPValue as ReferenceValue);
            if (cpValue == null)
            {
                throw new ArgumentNullException("field", string.Format(CultureInfo.InvariantCulture, "Invalid value type for reference field: {0}", field.FieldName));
            }

            // Cross-build references leave the CP field's current value untouched.
            if (cpValue.ResolveStatus == ResolvedStatus.CrossBuild)
            {
                /* this the case that reference is crosss to multiple build
                 * I will skip this case coz the user need scc to get right info
                 * but I will need to keep index info coz refer may needs.
                 */
            }
            else if (cpValue.ResolveStatus == ResolvedStatus.Resolved)
            {
                // A resolved reference already carries the ISH item name, so it is copied over as
                // is.
                field.CPValue = cpValue.IshItemName;
            }
            else
            {
                // All other statuses are split by IsPrependValue: non-prepend values need the
                // referred record, while prepend values only get placeholders.
                if (!cpValue.IsPrependValue)
                {
                    this.VisitCpFieldNonPrependValue(field, codeplug, cpValue);
                }
                else
                {
                    this.VisitCpFieldPrpendValue(field, cpValue);
                }
            }
        }

        private void VisitCpFieldNonPrependValue(ICPField field, Codeplug codeplug, ReferenceValue refValue)
        {
            RecordType referedRec = refValue.ReferRecord;
            if (referedRec == null)
            {
                throw new ArgumentNullException("field", "refer record is null");
            }

            // Reference fields receive an ISH item name; int and uint fields receive the plain
            // reference index.
            if (field is ICPRefField)
            {
                this.VisitCpFieldNonPrependValuecpRefField(field, codeplug, referedRec);
            }
            else
            {
                field.CPValue = refValue.ReferenceIndex;
            }
        }

        private void VisitCpFieldNonPrependValuecpRefField(ICPField field, Codeplug codeplug, RecordType refRec)
        {
            // reference record may not in the same block type
            int referIshType = -1;
            IshItemName itemName;

            // The layout decides the lookup: a fixed referenced ISH type, or a list of candidate
            // types for dynamic references.
            if (field.Layout is ReferenceFieldLayout)
            {
                referIshType = (field.Layout as ReferenceFieldLayout).ReferencedIshType.Value;

                itemName = this.ReferenceTracker.FindReferenceMap(refRec, field.CPDocument, referIshType);
            }
            else if (field.Layout is DynamicItemReferenceFieldLayout)
            {
                DynamicItemReferenceFieldLayout refLayout = field.Layout as DynamicItemReferenceFieldLayout;

                // if IshType is not set, it means "ReferencedIshType" is not defined in Excel
                // but we should fill it for future use during packing
                if (!refLayout.ReferencedIshTypes.Any())
                {
                    foreach (string refIshName in refLayout.ReferencedIshNames)
                    {
                        if (!string.IsNullOrEmpty(refIshName) && Utilities.GetIshTypeFromName(codeplug, refIshName) != null)
                        {
                            refLayout.ReferencedIshTypes.Add(Utilities.GetIshTypeFromName(codeplug, refIshName).Value);
                        }
                    }
                }

                itemName = this.ReferenceTracker.FindReferenceMapForDynamicaRefer(refRec, refLayout.ReferencedIshTypes);
            }
            else
            {
                // Any other layout type throws, and VisitField logs and swallows the exception.
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.SystemError, "Compile Internal Error!!");
            }

            // Index references wrap the item name together with the referred record's number, cast
            // to ushort.
            if (this.IsIndexReference(field as ICPRefField))
            {
                field.CPValue = new IndexReferenceField(field.Layout as IndexReferenceFieldLayout, itemName, (ushort)refRec.RecNum);
                Loger.Debug("Packing - Resolved index reference <" + field.FieldName + "> to " + itemName + ":" + (ushort)refRec.RecNum);
            }
            else
            {
                field.CPValue = itemName;
                Loger.Debug("Packing - Resolved item reference <" + field.FieldName + "> to " + field.CPValue);
            }
        }

            private void VisitCpFieldPrpendValue(ICPField field, ReferenceValue refValue)
            {
                // Prepend values have no target record, so every branch below writes a placeholder
                // built from the index alone.
                int referIdx = refValue.ReferenceIndex;
                if (field is ICPRefField)
                {
                    if (this.IsIndexReference(field as ICPRefField))
                    {
                        // An index reference gets item name 0 with record number 0.
                        field.CPValue = new IndexReferenceField(field.Layout as IndexReferenceFieldLayout, new IshItemName(0), 0);
                    }
                    else
                    {
                        // For -2, the ISH type comes from the field's own layout. Otherwise
                        // referIdx is passed as the first IshItemName argument, the position that
                        // elsewhere in this file holds the ISH type.
                        if (referIdx == -2)
                        {
                            // The reference record index is -2, means couldn't refer to a single record block
                            // Calculate the reference block type name only, and generate the dynamic reference CP value
                            int referIshType = this.GetReferIshType(field as ICPRefField);

                            field.CPValue = new IshItemName(referIshType, 0);
                        }
                        else
                        {
                            field.CPValue = new IshItemName(referIdx, 0);
                        }
                    }
                }
                else
                {
                    // Int and uint fields take the raw reference index.
                    field.CPValue = referIdx;
                }
            }

            /// <summary>
            /// Runs before the record's fields are visited. For a dynamic-size list, entry 0's
            /// first field holds the whole byte stream, which is cut into capacity-sized pieces.
            /// With capacity 4 and 10 bytes, entries for bytes 4 to 7 and 8 to 9 are appended, and
            /// entry 0 is trimmed to bytes 0 to 3. Data of 4 bytes or fewer is left as it is.
            /// </summary>
            public override object BeginVisitRecord(ICPRecord record, object context)
            {
                ListLayout blkType = record.Layout as ListLayout;
                if (blkType != null && blkType.IsDynamicSizeData())
                {
                    ICPField originalField = record.CPListEntries[0].CPFields[0];

                    // The bytes are copied into one array before entry 0's stream is replaced.
                    // Each new MemoryStream is a window over this same array.
                    byte[] completeData = (originalField.CPValue as ByteArrayValue).Data.ToArray();
                    int fieldDataLength = (int)(originalField.CPValue as ByteArrayValue).Data.Length;
                    int listletCapacity = blkType.ListletCapacity;

                    int pointer = listletCapacity;
                    while (fieldDataLength > pointer)
                    {
                        int appendEntryCount;
                        if ((fieldDataLength - pointer) > listletCapacity)
                        {
                            appendEntryCount = listletCapacity;
                        }
                        else
                        {
                            appendEntryCount = fieldDataLength - pointer;
                        }

                        record.AppendOneDefaultListEntry().CPFields[0].CPValue = new ByteArrayValue()
                        {
                            Data = new MemoryStream(completeData, pointer, appendEntryCount)
                        };

                        pointer += appendEntryCount;
                    }

                    // Trimming happens only after the tail has been copied into new entries, and
                    // only when the data exceeded one capacity.
                    if (fieldDataLength > listletCapacity)
                    {
                        (originalField.CPValue as ByteArrayValue).Data = new MemoryStream(completeData, 0, listletCapacity);
                    }
                }

                return base.BeginVisitRecord(record, context);
            }

        private bool IsIndexReference(ICPRefField cpF)
        {
            return cpF.Layout is IndexReferenceFieldLayout;
        }

        private bool IsSyncReference(ICPField cpF)
        {
            ICPElement cpE = cpF;
            // A sync reference is a reference field whose layout is an ItemReferenceFieldLayout
            // with a Synchronised relationship.
            return (cpF is ICPRefField)
                && cpE.Layout is ItemReferenceFieldLayout
                && (cpE.Layout as ItemReferenceFieldLayout).Relationship == ReferenceRelationship.Synchronised;
        }

        private int GetReferIshType(ICPRefField field)
        {
            // Used only for prepend references whose index is -2.
            ItemReferenceFieldLayout referenceFieldLayout = field.Layout as ItemReferenceFieldLayout;
            return referenceFieldLayout.ReferencedIshType.Value;
        }
    }
}
