/*
 * Static helpers used while packing ish items. They classify an item type as composite, list
 * header or listlet, compute composite item sizes and how list entries split across header and
 * listlets, pad data areas, and write item references as two 16-bit values. They also hand out
 * per-type item ids from the id tracker held by each type's partition, registering a type with 0
 * on first use. The dynamic-size helpers recognise a list whose entry is a single zero-size byte
 * array, so the entry's size comes from its data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Interface;
using BL.Compile.Interface.CPValue;
using BL.Compile.Definitions;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Core.Utility
{
    ///<summary>
    ///把辅助方法封装到该类，方便同上层应用的的重构
    ///</summary>
    internal static class IshItemHelper
    {
        #region ish item structure type helper

        /// <summary>
        /// Checks composite first, then list header, then listlet; any other IshType throws
        /// InvalidCastException. A type matching more than one check gets the earlier result.
        /// </summary>
        internal static ItemStructureType GetItemStructureType(IshType ishType)
        {
            ItemStructureType structureType;
            if (ishType is CompositeType)
            {
                structureType = ItemStructureType.Composite;
            }
            else if (ishType is ListHeaderType)
            {
                structureType = ItemStructureType.ListHeader;
            }
            else
            {
                if (ishType is ListListletType)
                {
                    structureType = ItemStructureType.ListListlet;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
            return structureType;
        }

        #endregion

        #region composite type helper

        /// <summary>
        /// 计算Composite Ish Item的Size
        /// </summary>
        internal static int CalculateItemSize(CompositeLayout layout)
        {
            /*将ItemHeader、ItemData(4+BBBBBBB+padding)、ItemDataCRC计算到ItemHeader中
             * ItemHeader(6bytes) = ItemStructureIndicator(1bytes)+ItemDataSize(4bytes)+ItemDataCRC(1bytes)
             * ItemData(4+BBBBBBB+pad) = NameBinaryCodedCharacter(4bytes)+CompositeDataFields(BBBBBBB)+padding
             * 
             */
            return 6 + CalculateItemDataSize(layout);
        }

        /// <summary>
        /// Data size is 1 + data area size + 2. For example, a 20-byte data area gives 23 here and
        /// 29 from CalculateItemSize, which adds 6.
        /// </summary>
        internal static int CalculateItemDataSize(CompositeLayout layout)
        {
            return 1 + layout.DataAreaLayout.Size + 2; //1+Layout.DataAreaLayout.Size+2(ItemDateCRC)
        }

        /// <summary>
        /// Returns the enum member's name, such as "ListHeader"; a value with no defined member
        /// gives null.
        /// </summary>
        internal static string GetItemStructureTypeDescription(ItemStructureType structureType)
        {
            return Enum.GetName(typeof(ItemStructureType), structureType);
        }

        /// <summary>
        /// Display names for the three structure types; any other value throws
        /// LegacyCommonException with InternalError.
        /// </summary>
        internal static string GetItemStructureIndicatorName(ItemStructureType structureType)
        {
            string str;
            switch (structureType)
            {
                case ItemStructureType.Composite:
                    str = "Composite";
                    break;
                case ItemStructureType.ListHeader:
                    str = "Extensible List Header";
                    break;
                case ItemStructureType.ListListlet:
                    str = "Extensible List Listlet";
                    break;
                default:
                    throw new LegacyCommonException(CommonErrorCode.InternalError,
                        string.Format(CultureInfo.InvariantCulture, "Strcuture Type: {0}", structureType));
            }
            return str;
        }

        
        /// <summary>
        /// pad the data area to its definition size if necessary
        /// </summary>
        internal static long PadDataArea(this PartitionIOProvider ioProvider, LogHelper logHelper, DataAreaLayout dataAreaLayout,long dataAreaOffset)
        {
            // For a fixed-size area, the writer moves to the area's end minus its pad count, so
            // the zero bytes written below end exactly at dataAreaOffset + Size. For example,
            // offset 100, size 32 and 4 pad bytes start padding at 128 and finish at 132. A
            // dynamic-size area gets no pad of its own.
            int padByte = dataAreaLayout.GetPadBytesCount();
            if (!IsDynamicSizeData(dataAreaLayout))
            {
                ioProvider.Writer.BaseStream.Position = dataAreaOffset + dataAreaLayout.Size - padByte;
            }
            else
            {
                padByte = 0;
            }

            //padding bl field.
            // 回拉(padding)后的position已经超过data area的层级. 
            // 一般情况下Bl Field的padding 会推动该position后移。
            // 但是在最后一个BL 是Dynamic位的情况，推动是有限制的。
            // 这里应该注意在unpack的时候会处理该情况
            if (ioProvider.Writer.BaseStream.Position > ioProvider.Writer.BaseStream.Length)
            {
                // When the position lies past the stream's end, the gap is added to the pad count
                // and the writer steps back to the end, so the gap is written as explicit zeros.
                // For example, length 120, position 128 and pad 4 give delta 8, and 12 bytes are
                // written from 120, ending at 132.
                int delta = (int) (ioProvider.Writer.BaseStream.Position - ioProvider.Writer.BaseStream.Length);
                padByte += delta;

                //重新定位到max(data area)
                ioProvider.Writer.BaseStream.Position = ioProvider.Writer.BaseStream.Position - delta;
                Loger.Debug("Padding " + delta + " bytes due to BL fields missing at the tail.");
            }
            // Padding is logged only when bytes will be written, at the offset where they start.
            if (padByte > 0)
                logHelper.LogPaddingField(ioProvider.Logger, ioProvider.Writer.BaseStream.Position, padByte, 0);

            for (int i = 0; i < padByte; i++)
            {
                ioProvider.Writer.Write((byte) 0);
            }
            // Returns the position just after the padding, the end of the data area.
            return ioProvider.Writer.BaseStream.Position;
        }

        #endregion composite type helper

        #region IshItemName helper


        /// <summary>
        /// Writes the reference as type then id, each cast to 16 bits, and logs the same cast
        /// values at the starting position. Under default unchecked casts only the low 16 bits
        /// remain, so 65537 becomes 1.
        /// </summary>
        internal static void PackIshItemName(PartitionIOProvider ioProvider, LogHelper logHelper, IshItemName name,
            string fieldName)
        {
            logHelper.LogItemReferenceField(ioProvider.Logger, fieldName, ioProvider.Writer.BaseStream.Position,
                (ushort) name.Type, (ushort) name.Id);
            ioProvider.Writer.Write((ushort) name.Type);
            ioProvider.Writer.Write((ushort) name.Id);
        }

        /// <summary>
        /// Same two-field layout as the IshItemName overload, built from separate type and id
        /// values.
        /// </summary>
        internal static void PackIshItemName(PartitionIOProvider ioProvider, LogHelper logHelper, int type, int id,
            string fieldName)
        {
            logHelper.LogItemReferenceField(ioProvider.Logger, fieldName, ioProvider.Writer.BaseStream.Position,
                (ushort) type, (ushort) id);
            ioProvider.Writer.Write((ushort) type);
            ioProvider.Writer.Write((ushort) id);
        }

        #endregion

        #region list type helper
        /// <summary>
        /// The header holds at most its capacity; for example, capacity 8 with 20 entries gives 8,
        /// and 5 entries gives 5.
        /// </summary>
        internal static int CalculateHeaderRecordsCount(ListLayout listLayout, int count)
        {
            if (count > listLayout.HeaderCapacity)
            {
                return listLayout.HeaderCapacity;
            }
            return count;
        }

        internal static int CalculateListletsRequired(ListLayout listLayout, int count)
        {
            // A layout with no listlet capacity holds no listlet entries: a positive count throws,
            // and zero or less returns 0.
            if (listLayout.ListletCapacity == 0)
            {
                if (count > 0)
                {
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture,
                            "Cannot pack items to listlet type {0} ({1}): specified capacity exceeded",
                            listLayout.ListletType.Value, listLayout.ListletType.Name));
                }
                return 0;
            }

            int leftOver;
            // Rounds up: 25 entries at capacity 10 gives 2 with 5 left over, so 3 listlets;
            // exactly 20 gives 2.
            var result = Math.DivRem(count, listLayout.ListletCapacity, out leftOver);
            if (leftOver > 0)
            {
                result++;
            }

            return result;
        }
        #endregion

        #region id track

        internal static Partition GetIshTypePartition(IshType ishtype)
        {
            return ishtype.Partition;
        }

        /// <summary>
        /// Trackers live on the partition, so all types in one partition share a tracker object,
        /// keyed by type.
        /// </summary>
        private static IshTypeIdTracker GetTypeIdTracker(IshType ishType)
        {
            return GetIshTypePartition(ishType).IdTracker;
        }

        /// <summary>
        /// Returns the tracker's next id for the type. A type seen for the first time is registered
        /// with 0 and reports 0 without asking the tracker.
        /// </summary>
        internal static int PeekNextTypeId(IshType ishType)
        {
            IshTypeIdTracker tracker = GetTypeIdTracker(ishType);
            //python:track step 1
            
            int id;
            if (tracker.Contains(ishType))
            {
                id = tracker.PeekNextId(ishType);
            }
            else
            {
                tracker.Add(ishType,0);
                id = 0;
            }
            return id;
        }

        /// <summary>
        /// An id is requested only while the record has no IshItem; later calls return the stored
        /// id, so a record keeps one id across calls.
        /// </summary>
        internal static int GetNextTypeId(IshType ishType, ICPRecord cpRec)
        {
            if (cpRec.IshItem == null)
            {
                cpRec.IshItem = new IshItemName(ishType.Value, GetNextTypeId(ishType));
            }
            return cpRec.IshItem.Id;
        }

        /// <summary>
        /// Registers the type with 0 on first use, then takes the next id from the tracker.
        /// </summary>
        internal static int GetNextTypeId(IshType ishType)
        {
            //python:track step 2
            IshTypeIdTracker tracker = GetTypeIdTracker(ishType);
            if (!tracker.Contains(ishType))
            {
                tracker.Add(ishType, 0);
            }
            return tracker.GetNextId(ishType);
        }

        /// <summary>
        /// Same first-use registration as GetNextTypeId, then returns the tracker's start id for
        /// the type.
        /// </summary>
        internal static int GetIshTypeStartID(IshType ishType)
        {
            IshTypeIdTracker tracker = GetTypeIdTracker(ishType);
            if (!tracker.Contains(ishType))
            {
                tracker.Add(ishType, 0);
            }
            return tracker.GetStartId(ishType);
        }
        #endregion

        /// <summary>
        /// A data area counts as dynamic only when its parent is a list layout and it has exactly
        /// one byte-array field with declared size 0.
        /// </summary>
        public static bool IsDynamicSizeData(this DataAreaLayout dataAreaLayout)
        {
            //must meet followiing condiction
            if (dataAreaLayout.Parent is ListLayout &&
                dataAreaLayout.FieldLayouts.Count == 1 &&
                dataAreaLayout.FieldLayouts[0] is ByteArrayFieldLayout &&
                dataAreaLayout.FieldLayouts[0].Size == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the data-area check to a list layout's entry layout; layouts that are not list
        /// layouts are never dynamic.
        /// </summary>
        public static bool IsDynamicSizeData(this StructureLayout blkLayout)
        {
             var listLayout = blkLayout as ListLayout;
             return listLayout != null && IsDynamicSizeData(listLayout.ListEntryLayout);
        }

        /// <summary>
        /// The size is the byte length of the first field's ByteArrayValue. Callers must first
        /// confirm the layout is dynamic, because with another value type the cast yields null and
        /// the access throws.
        /// </summary>
        public static int GetDynamicListletSize(this ICPListEntry entry)
        {
            //must check before invode
            return (int)(entry.CPFields[0].CPValue as ByteArrayValue).Data.Length;
        }
        /// <summary>
        /// Sums every entry's byte-array length in a long, then narrows to int. For example,
        /// entries of 100, 250 and 0 bytes give 350, and an empty list gives 0.
        /// </summary>
        public static int GetDynamicListFullSize(this List<ICPListEntry>  entries)
        {
            //must check before invode
            long size = 0;
            entries.ForEach(s => { size += (s.CPFields[0].CPValue as ByteArrayValue).Data.Length; });
            return (int)size;
        }

    }
}
