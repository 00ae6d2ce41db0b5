/*
 * Shared ISH item packing logic for block handlers. The two begin methods gather an item's type
 * value, name, id, data size and structure type and pass them to the derived
 * BeginItemPack_Internal, which returns a stream offset. The list arithmetic splits a list's
 * entries between one header item and listlet items, using CalculateListHeaderRecordsCount for the
 * header's share and IshItemHelper for the listlets. Every other sizing and packing step throws
 * NotSupportedException here and must come from a derived version handler.
 */
using System;
using System.Globalization;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Utility;
using BL.Compile.Interface;

namespace BL.Compile.Core.CPHandler
{
    internal abstract class ISHBlockHandlerBase : BlockHandlerBase, IISHItemHandler
    {
        internal ISHBlockHandlerBase(PackUnpackContext context) : base(context)
        {
        }

        /// <summary>
        /// Takes the type and name from itCtx.ishType and the size from itCtx.itemDataSize, so the
        /// caller must store the data size first; itemIndex becomes the item id.
        /// </summary>
        public long BeginItemPack(IshItemContext itCtx, LogHelper logHelper, int itemIndex)
        {
            var type = itCtx.ishType.Value;
            var id = itemIndex;
            var itemName = itCtx.ishType.Name;
            var itemDataSize = itCtx.itemDataSize;

            var structureType = IshItemHelper.GetItemStructureType(itCtx.ishType);

            return this.BeginItemPack_Internal(itCtx, logHelper, itemName, type, id, itemDataSize, structureType);
        }

        protected abstract long BeginItemPack_Internal(IshItemContext itCtx, LogHelper logHelper, string itemName,
            int type,
            int id, int itemDataSize, ItemStructureType structureType);

        /// <summary>
        /// Requires itCtx.blkLayout to be a ListLayout, or the cast yields null and the access
        /// throws. The size comes from the caller because each listlet's size depends on how many
        /// entries it holds.
        /// </summary>
        public long BeginListletItemPack(IshItemContext itCtx, LogHelper logHelper, int itemIndex,
            int itemDataSize)
        {
            var listLayout = itCtx.blkLayout as ListLayout;
            var type = listLayout.ListletType.Value;
            var id = itemIndex;
            var itemName = listLayout.ListletType.Name;
            var structureType =
                IshItemHelper.GetItemStructureType(listLayout.ListletType);

            return this.BeginItemPack_Internal(itCtx, logHelper, itemName, type, id, itemDataSize, structureType);
        }

        // caculate ISH item name
        public virtual int CalculateISHItemNameByEntryIndex(ListLayout listLayout, int index)
        {
            // index is in base-0
            var entryIndex = index + 1;
            // Returns a type value, not an item id: the header type when the 1-based entry count
            // equals the header's share for that count, otherwise the listlet type. For instance,
            // if the header takes 2 records for 3 entries, index 2 gives count 3, which is past 2,
            // so the entry resolves to the listlet type as long as listlets are required for the 1
            // entry left over.
            var headerId = listLayout.HeaderType.Value;
            var listLetId = listLayout.ListletType.Value;

            var headerRecordsCount = this.CalculateListHeaderRecordsCount(listLayout, entryIndex);

            if (entryIndex < headerRecordsCount)
            {
                var param =
                    string.Format(CultureInfo.InvariantCulture, "Internal error {0} < {1}", entryIndex,
                        headerRecordsCount);
                throw new ArgumentOutOfRangeException(nameof(listLayout), param);
            }

            if (entryIndex == headerRecordsCount)
            {
                return headerId;
            }

            // minus the space taken by the header
            headerRecordsCount = IshItemHelper.CalculateListletsRequired(listLayout, entryIndex - headerRecordsCount);

            // headerRecordsCount now holds the listlets needed for the entries past the header;
            // zero or less means no listlet could hold this entry.
            if (headerRecordsCount <= 0)
            {
                var param = string.Format(CultureInfo.InvariantCulture, "Internal error {0} <= {1}", headerRecordsCount,
                    0);
                throw new ArgumentOutOfRangeException(nameof(listLayout), param);
            }
            else
            {
                return listLetId;
            }
        }

        /// <summary>
        /// Returns 0 when every entry fits in the header, else the listlet count IshItemHelper
        /// gives for the remainder. It calls CalculateListHeaderRecordsCount, which throws in this
        /// base, so it only works in a handler that overrides that method.
        /// </summary>
        public virtual int CalculateListletsRequired(ListLayout listLayout, int TotalListLetNum)
        {
            var headerRecordsCount = this.CalculateListHeaderRecordsCount(listLayout, TotalListLetNum);
            if (TotalListLetNum == headerRecordsCount)
            {
                return 0;
            }

            headerRecordsCount = IshItemHelper.CalculateListletsRequired(listLayout, TotalListLetNum - headerRecordsCount);
            return headerRecordsCount;
        }

        public virtual int CalculateCompositeItemDataSize(IshItemContext itCtx, CompositeLayout layout)
        {
            throw new NotSupportedException();
        }

        public virtual int CalculateListItemDataSize(ItemStructureType structureType, ListLayout layout,
            int listEntries)
        {
            throw new NotSupportedException();
        }

        public virtual int CalculateListHeaderRecordsCount(ListLayout listLayout, int count)
        {
            throw new NotSupportedException();
        }

        public virtual long PackExtListHeader(IshItemContext itCtx, LogHelper logHelper, int listCount,
            IshItemName firstListletName)
        {
            throw new NotSupportedException();
        }

        public virtual long PackExtListListletHeader(IshItemContext itCtx, LogHelper logHelper,
            IshItemName nextListletName)
        {
            throw new NotSupportedException();
        }

        public virtual void EndItemPack(IshItemContext itCtx, LogHelper logHelper,
            Crc16Generator crcGenerator)
        {
            throw new NotSupportedException();
        }

        public virtual void CloseListItem(IshItemContext itCtx, LogHelper logHelper, long entryCount,
            Crc16Generator crcGenerator)
        {
            throw new NotSupportedException();
        }
    }
}
