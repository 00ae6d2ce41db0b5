/*
 * This is common utility class 
 */

using System;
using System.Collections.Generic;
using BL.Compile.Core.CPHandler;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Ish.Loggers;
using BL.Compile.Interface;
using BL.Core.Interface;
using System.IO;
using BL.Compile.Core.Ish;
using System.Linq;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Core.Utility
{
    /// <summary>
    /// This class is the container for all the common utility functions in BLRWP
    ///</summary>
    public static class Utilities
    {
        /// <summary>
        /// Reads BigEndian Unisgned 16 bit MSB integer from a Data stream. (MSB is transmitted first)
        /// </summary>
        /// <param name="stream">stream containing the Unsigned 16 bit MSB integer</param>
        /// <returns>16 bit Unsigned little endian integer<see cref="UInt16"/></returns>
        public static UInt16 ReadUInt16FromStream(this ByteBufferStream stream)
        {
            // Two bytes are consumed per call, and the stream position advances by two on success.
            byte[] data = new byte[2];

            // A short read is treated as end of stream even if one byte was returned, so the value
            // is never built from a partial read.
            if (stream.Read(data, 0, 2) != 2)
            {
                throw new System.IO.IOException("End of stream reached");
            }

            // The stream holds the most significant byte first, while BitConverter follows machine
            // byte order. On a little-endian machine, bytes 0x01 0x02 become 0x02 0x01 and decode
            // to 0x0102 = 258.
            Array.Reverse(data, 0, 2);
            return BitConverter.ToUInt16(data, 0);
        }

        #region combine name functions

        /// <summary>
        /// Builds a "set.field" key, for example setName "Zone" and fieldName "Ch" give "Zone.Ch".
        /// </summary>
        public static string GetFieldCombination(string setName, string fieldName)
        {
            return setName + "." + fieldName;
        }

        /// <summary>
        /// Returns only the text before the first dot, so a set name that itself contains a dot
        /// does not round-trip; "A.B.C" yields "A".
        /// </summary>
        public static string GetSetNameFromCombinedName(string combinedName)
        {
            return combinedName.Split(new char[] { '.' })[0];
        }

        #endregion

        #region helper functions -- copy info. from BL to CP

        /// <summary>
        /// the help function to copy BL field's cpvalue, BL type to cp field
        /// </summary>
        /// <param name="blF">core field</param>
        /// <param name="cpF">cp field</param>
        public static void CopyBLField2CPField(IField blF, ICPField cpF)
        {
            // copy the value from core to cp
            cpF.CPValue = blF.CPValue;

            // let cp field remember the core
            cpF.BLField = blF;
            // Besides the value, the CP field keeps both the BL field object and its full name so
            // it can be traced back later.
            cpF.BLPath = blF.FullName;
        }

        #endregion


        #region IshItem tracking
        /// <summary>
        /// The type always comes from the layout's first IshTypes entry, so records with several
        /// types still get a name of that first type.
        /// </summary>
        public static IshItemName GetIshItemNameByRecord(ICPRecord rec)
        {
            StructureLayout currLayout = rec.Layout as StructureLayout;
            int Id = 0;
            // For synced records the record's own index is the ID. Other records take an ID from
            // IshItemHelper for that type instead.
            if (((ICPBlockType)rec.Parent).IsSynedRecord)
            {
                // synced records share the same IshItemName with its first cp record except those has their own IshTypes defination. 
                Id = rec.Index;
            }
            else
            {
                Id = IshItemHelper.GetNextTypeId(currLayout.IshTypes[0]);
            }

            return new IshItemName(currLayout.IshTypes[0].Value, Id);
        }

        internal static void TrackIshItemBLRecsetMap(ICPFieldContainer cpItem, IRecord blRec,
                                                     ReferenceTracker tracker, IISHItemHandler ishitemHandler = null,
                                                     bool isUnpacking = true)
        {
            // Starts as Null so that a helper which leaves it unset makes the method throw below
            // instead of mapping a null name.
            var itemName = IshItemName.Null;
            if (cpItem is ICPRecord)
            {
                // Records and list entries are resolved differently, and any other container type
                // is rejected as an internal error.
                TrackIshItemBLRecsetMapCpRecord(cpItem, ref itemName, isUnpacking);
            }
            else if (cpItem is ICPListEntry)
            {
                TrackIshItemBLRecsetMapCpListEntry(cpItem, ref itemName, ishitemHandler, isUnpacking);
            }
            else
            {
                throw new ArgumentException("internal error!", "cpItem");
            }

            if (itemName != IshItemName.Null)
            {
                // The tracker links the ISH item name to the BL record, which is how references
                // are resolved between the two models.
                tracker.AddReferenceMap(itemName, blRec);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidArgument, "itemName");
            }
        }

        internal static void TrackIshItemBLRecsetMapCpRecord(ICPFieldContainer cpItem, ref IshItemName itemName, bool isUnpacking = true)
        {
            // When unpacking, the name is copied from the ISH item already attached to the
            // container, which must therefore be non-null.
            if (isUnpacking)
            {
                itemName = new IshItemName(cpItem.IshItem.Type, cpItem.IshItem.Id);
            }
            else
            {
                // While packing, a name is computed once and stored on the record, so repeated
                // calls for the same record reuse it rather than asking for a new ID.
                if ((cpItem as ICPRecord).IshItem == null)
                {
                    (cpItem as ICPRecord).IshItem = GetIshItemNameByRecord(cpItem as ICPRecord);
                }
                itemName = (IshItemName)(cpItem as ICPRecord).IshItem;
            }
        }

        internal static void TrackIshItemBLRecsetMapCpListEntry(ICPFieldContainer cpItem, ref IshItemName itemName, IISHItemHandler ishitemHandler = null, bool isUnpacking = true)
        {
            // Unpacking takes the name from the entry's attached ISH item, exactly as for records.
            if (isUnpacking)
            {
                itemName = new IshItemName(cpItem.IshItem.Type, cpItem.IshItem.Id);
            }
            else
            {
                // Without a handler every entry is named after its parent record, using the list
                // header type and the record index, so all entries of one record share a single
                // name.
                if (ishitemHandler == null)
                {
                    var cpRec = ((cpItem as ICPListEntry).Parent as ICPRecord);
                    itemName = new IshItemName((cpRec.Layout as ListLayout).HeaderType.Value, cpRec.Index);
                }
                else
                {
                    // With a handler the entry may belong to a listlet item, so its type and ID
                    // are computed from its index.
                    itemName = GetIshItemNameForListLetByCalculation(cpItem as ICPListEntry, ishitemHandler);
                }
            }
        }

        /// <summary>
        /// The outer key is the parent record's full name, and each inner entry lists the entry
        /// indexes stored in that ISH item.
        /// </summary>
        internal static IshItemName GetItemNameForListletMap(Dictionary<string, Dictionary<IshItemName, List<int>>> ListletItemMap, ICPListEntry listEntry)
        {
            var pRecord = listEntry.Parent as ICPRecord;
            if (ListletItemMap.Keys.Contains(pRecord.FullName))
            {
                foreach (var mapInfo in ListletItemMap[pRecord.FullName])
                {
                    // The first item name whose index list contains this entry wins, in dictionary
                    // enumeration order.
                    if (mapInfo.Value.Contains(listEntry.Index))
                    {
                        return mapInfo.Key;
                    }
                }
            }
            // Null is returned both when the parent record is not in the map and when no item
            // holds the entry index.
            return IshItemName.Null;
        }

        /// <summary>
        /// in fact it's for packing only, when parsing the cplayout file.
        /// </summary>
        internal static IshItemName GetIshItemNameForListLetByCalculation(ICPListEntry cpListEntry, IISHItemHandler ishitemHandler)
        {
            var cpRec = (cpListEntry.Parent as ICPRecord);
            var listLayout = (cpRec.Layout as ListLayout);
            int ishId = 0;

            // The handler decides from the entry index whether the entry lives in the header item
            // or in a listlet.
            int itemType = ishitemHandler.CalculateISHItemNameByEntryIndex(listLayout, cpListEntry.Index);
            // Header entries reuse the record's own item ID, assigning and caching one on the
            // record first if needed.
            if (itemType == listLayout.HeaderType.Value)
            {
                if (cpRec.IshItem == null)
                {
                    cpRec.IshItem = GetIshItemNameByRecord(cpRec);
                }
                ishId = cpRec.IshItem.Id;
                return new IshItemName(itemType, ishId);
            }

            // Listlet IDs are numbered across the whole block, so the listlets needed by every
            // earlier record are counted first.
            foreach (var rec in (cpRec.Parent as ICPBlockType))
            {
                if (rec == cpRec)
                {
                    // For the entry's own record only the first Index + 1 entries are counted,
                    // which gives how many listlets are needed up to and including this entry.
                    ishId += ishitemHandler.CalculateListletsRequired(listLayout, cpListEntry.Index + 1);
                    break;
                }
                // Earlier records contribute the listlets needed for all of their entries.
                ishId += ishitemHandler.CalculateListletsRequired(listLayout, rec.CPListEntries.Count);
            }
            // The running count is one-based while IDs are zero-based from the type start. For
            // example, 2 listlets for a prior record plus 1 for this one gives 3, then 2, then
            // start ID + 2.
            ishId--;//because it's in an array by id = iterator +1, here id += ishitemHandler
            if (ishId < 0)
            {
                throw new ArgumentException("Internal error.");
            }

            // The offset is added to the first ID of the layout's first ISH type, so listlet IDs
            // of different blocks do not overlap.
            return new IshItemName(itemType, ishId + IshItemHelper.GetIshTypeStartID(listLayout.IshTypes[0]));
        }
        #endregion

        #region helper functions -- work with CP/CPLibrary
        public static ICPField CreateCPRecordAndGetCPField(FieldHostParam hostParam, IField blField)
        {

            // The record count is the size of the BL record set holding the field's record, and it
            // sets how many CP records or entries must exist.
            int recCount = ((blField.Parent.Parent) as IRecSet).Count();
            int fieldParentIdx = ((blField.Parent) as IRecord).RecNum;
            int topNodeIdx = -1;

            // For list entries the field's record sits inside another record, whose number picks
            // the CP record that owns the entries.
            if (hostParam.Block != null && hostParam.IsListEntry)
            {
                IRecord tmpNode = blField.Parent.Parent.Parent as IRecord;
                topNodeIdx = tmpNode.RecNum;
            }
            return CreateCPRecordAndGetCPField(hostParam, recCount, fieldParentIdx, topNodeIdx, blField.Name);
        }

        public static ICPField CreateCPRecordAndGetRelocatedCPField(FieldHostParam hostParam, IRecord refRec, IField blField)
        {
            // Same as the method above, but the position comes from refRec rather than the field's
            // own parent, so the field can be placed at another record's slot.
            int recCount = (refRec.Parent as IRecSet).Count();
            int fieldParentIdx = refRec.RecNum;
            int topNodeIdx = -1;

            if (hostParam.Block != null && hostParam.IsListEntry)
            {
                IRecord tmpNode = refRec.Parent.Parent as IRecord;
                topNodeIdx = tmpNode.RecNum;
            }
            return CreateCPRecordAndGetCPField(hostParam, recCount, fieldParentIdx, topNodeIdx, blField.Name);
        }

        /// <summary>
        /// Grows the CP block with default records or entries until the target index exists, then
        /// returns the named field. It returns null when there is no block.
        /// </summary>
        private static ICPField CreateCPRecordAndGetCPField(FieldHostParam hostParam, int recCount, int fieldParentIdx, int topNodeIdx, string fieldName)
        {
            int recordCount = recCount;
            int fieldParentIndex = fieldParentIdx;

            if (hostParam.Block != null)
            {
                List<ICPRecord> cpRecordList = hostParam.Block.GetCpRecords();
                if (hostParam.IsListEntry)
                {
                    // Enough records are appended to make topNodeIdx valid; for example topNodeIdx
                    // 3 with 2 existing records appends 2.
                    int recCountToInsert = topNodeIdx - hostParam.Block.Count() + 1;
                    hostParam.Block.AppendDefaultRecords(recCountToInsert);

                    ICPRecord currentRec = cpRecordList[topNodeIdx];
                    // The owning record's entries are padded up to the BL record count so that
                    // fieldParentIndex can be indexed.
                    int entryCountToInsert = recordCount - currentRec.CPListEntries.Count;
                    currentRec.AppendDefaultListEntries(entryCountToInsert);

                    return currentRec.CPListEntries[fieldParentIndex][fieldName];
                }
                else
                {
                    // Outside lists the block is grown to match the BL record set size; for
                    // example 5 BL records against 3 CP records appends 2.
                    int recCountToInsert = recordCount - hostParam.Block.Count();
                    hostParam.Block.AppendDefaultRecords(recCountToInsert);
                    ICPRecord CurrentRec = cpRecordList[fieldParentIndex];
                    return CurrentRec[fieldName];

                }
            }
            return null;
        }
        #endregion


        #region helper functions -- work with Layout
        /// <summary>
        /// These overloads are chosen by the compile-time type of the argument, and each one looks
        /// the type up in its own partition's layouts.
        /// </summary>
        public static StructureLayout GetIshTypeLayout(IshType ishType)
        {
            return ishType.Partition.Layouts.Find(ishType);
        }

        public static CompositeLayout GetIshTypeLayout(CompositeType ishType)
        {
            return ishType.Partition.Layouts.Find(ishType);
        }

        public static ListLayout GetIshTypeLayout(ListHeaderType ishType)
        {
            return ishType.Partition.Layouts.Find(ishType);
        }

        public static Partition GetIshTypePartition(IshType ishtype)
        {
            return ishtype.Partition;
        }

        /// <summary>
        /// Composite layouts search only their data area. Any other layout is treated as a
        /// ListLayout, whose entry fields are searched before its header fields. A name found in
        /// both therefore resolves to the entry field, and null means no match.
        /// </summary>
        public static FieldLayout GetFieldLayout(this StructureLayout blkLayout, string fieldName)
        {

            FieldLayout lytField = null;
            if (blkLayout is CompositeLayout)
            {
                lytField = (blkLayout as CompositeLayout).DataAreaLayout.FieldLayouts.Find(
                    delegate (FieldLayout s)
                    {
                        return s.Name == fieldName;
                    });
            }
            else
            {
                ListLayout lytList = blkLayout as ListLayout; // single header
                lytField = lytList.ListEntryLayout.FieldLayouts.Find(
                    delegate (FieldLayout s)
                    {
                        return s.Name == fieldName;
                    });

                // The header data area may be absent, and then only entry fields can match.
                if (lytField == null && lytList.HeaderDataAreaLayout != null)
                {
                    lytField = lytList.HeaderDataAreaLayout.FieldLayouts.Find(
                        delegate (FieldLayout s)
                        {
                            return s.Name == fieldName;
                        });
                }

            }


            return lytField;
        }

        public static IshType GetIshTypeFromFieldLayout(FieldLayout fieldLayout)
        {
            // Two Parent steps lead from the field layout to its structure layout, and that
            // structure's first ISH type is returned.
            return fieldLayout.Parent.Parent.IshTypes[0];
        }

        public static IshType GetIshTypeFromName(Codeplug codeplug, string blkName)
        {
            // Partitions are searched in order and the first match is returned, so a block name
            // present in several partitions resolves to the earliest one; null means not found.
            foreach (Partition ptn in codeplug.Partitions)
            {
                IshType val = ptn.Find(blkName);
                if (val != null)
                {
                    return val;
                }
            }
            return null;
        }

        public static IshType GetIshTypeFromType(Codeplug codeplug, int type)
        {
            foreach (Partition ptn in codeplug.Partitions)
            {
                // Looks up by numeric type value, returns the first ISH type of the first matching
                // layout, and returns null when no partition has it.
                StructureLayout val = ptn.Layouts.Find(type);
                if (val != null)
                {
                    return val.IshTypes[0];
                }
            }
            return null;
        }

        #endregion
    }
}
