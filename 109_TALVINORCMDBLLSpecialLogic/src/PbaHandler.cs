/*
 * Builds the lists of block types a PbaObject may delete, and merges a write codeplug into the
 * codeplug currently read from a radio. AttachDataBlockTypeList fills InterestTypes,
 * DeletableTypes and IDDeletableTypes from a full type list. The two Process methods reapply the
 * same exclusions to lists already on a PbaObject. ClonePba then uses the write PBA's lists to
 * drop blocks from the current codeplug in partitions 128 and 147, lays the write blocks over it,
 * and stores the result in the write PBA.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.CommonUtil;

namespace TALVINOR.CMDBLL.SpecialLogic
{
    internal static class PbaHandler
    {
        /// <summary>
        /// TypeIDs never left in DeletableTypes, in any partition, since matching is by TypeID
        /// only.
        /// </summary>
        readonly static int[] DeletableType_ExcludingList = new int[] {
            115        // Do not delete Radio Alias, Radio id name and emergency conventional alarm time
            , 108       // Do not delete Turbo system name
            , 4011
            , 3999
            , 4001
            , 4000
            , 122
            , 4002
            , 3971
            , 92
            ,4112
            ,4113
            ,4116
            ,4400
        };

        /// <summary>
        /// TypeIDs never left in IDDeletableTypes; each one is also in DeletableType_ExcludingList,
        /// so these types are protected from both kinds of deletion.
        /// </summary>
        readonly static int[] IDDeletableType_ExcludingList = new int[]
        {
              115          // Do not delete Radio Alias, Radio id name and emergency conventional alarm time
            , 108           // Do not delete Turbo system name
            ,4112
            ,4113
            ,4116
            ,4400
        };

        /// <summary>
        /// Partition 128 types are added to DeletableTypes only when no entry with the same TypeID
        /// is present, so an entry for that TypeID in another partition also suppresses the
        /// addition.
        /// </summary>
        readonly static DataBlockType[] DeletableType_AlwaysDelete = new DataBlockType[]{
            new DataBlockType(128, 3955),  // Arbitrator
            new DataBlockType(128, 3954),  // Arbitrator
            new DataBlockType(128, 3927),  // Enhanced Arbitrator
            new DataBlockType(128, 3926)   // Enhanced Arbitrator
        };
        /// <summary>
        /// The only partitions ClonePba deletes from, and the only partitions whose write blocks it
        /// keeps.
        /// </summary>
        readonly static byte[] WritePartitios = new byte[]
        {
             128
            ,147
        };
        internal static void AttachDataBlockTypeList(PbaObject pba, List<DataBlockType> allDataBlockTypeList, ProductFamily productFamily)
        {
            // Duplicate TypeIDs collapse, e.g. types (128,4000) and (147,4000) give a single 4000.
            pba.InterestTypes = GenerateInterestTypes(allDataBlockTypeList);

            // Entries are appended to whatever the lists already hold, with no deduplication.
            foreach (DataBlockType item in allDataBlockTypeList)
            {
                if (!isContains(DeletableType_ExcludingList, item.TypeID))
                {
                    pba.DeletableTypes.Add(item);
                }
                if (!isContains(IDDeletableType_ExcludingList, item.TypeID))
                {
                    pba.IDDeletableTypes.Add(item);
                }
            }
            foreach (var type in DeletableType_AlwaysDelete)
            {
                if (!pba.DeletableTypes.Exists(blk => blk.TypeID == type.TypeID))
                {
                    pba.DeletableTypes.Add(type);
                }
            }
            // Phoenix ends with no deletable types at all, including the forced arbitrator ones,
            // while IDDeletableTypes is kept.
            if (productFamily == ProductFamily.PHX)
            {
                pba.DeletableTypes.Clear();
            }
        }

        internal static List<UInt16> GenerateInterestTypes(List<DataBlockType> allDataBlockTypeList)
        {
            return allDataBlockTypeList.Select(x => x.TypeID).Distinct().ToList();
        }

        /// <summary>
        /// Reapplies the exclusion and forced-arbitrator rules to an existing DeletableTypes list,
        /// in place.
        /// </summary>
        internal static void ProcessDeletableBlock(ProductFamily productFamily, PbaObject pba)
        {
            //Exclude some blocks from deletable block type list.
            var excludeFromDeletableTypes = pba.DeletableTypes.Where(dbT => isContains(DeletableType_ExcludingList, dbT.TypeID)).ToList();
            // Removal goes through a copied list because the source list is being changed.
            foreach (var blk in excludeFromDeletableTypes)
            {
                pba.DeletableTypes.Remove(blk);
            }
            // Forced types are added only when their TypeID is absent after the exclusions above.
            var alsoCheckBlocks = DeletableType_AlwaysDelete.Where(type => !pba.DeletableTypes.Exists(blk => blk.TypeID == type.TypeID));
            pba.DeletableTypes.AddRange(alsoCheckBlocks);
        }

        /// <summary>
        /// For Phoenix this clears DeletableTypes, then strips the protected types from
        /// IDDeletableTypes for every family.
        /// </summary>
        internal static void ProcessIDDeletableBlock(ProductFamily productFamily, PbaObject pba)
        {
            if (productFamily == ProductFamily.PHX)
            {
                pba.DeletableTypes.Clear();
            }
            //Exclude some blocks from deletable block type list.
            var excludeFromIdDeletableTypes = pba.IDDeletableTypes.Where(dbT => isContains(IDDeletableType_ExcludingList, dbT.TypeID)).ToList();
            foreach (var blk in excludeFromIdDeletableTypes)
            {
                pba.IDDeletableTypes.Remove(blk);
            }
        }
        /// <summary>
        /// Linear scan over a short table.
        /// </summary>
        private static bool isContains(int[] list, int type)
        {
            return list.Any(key => type == key);
        }


        /// <summary>
        /// Changes both PBAs' collections and returns writePba carrying the merged codeplug, with
        /// currentPba's blocks as the base that write blocks overwrite.
        /// </summary>
        internal static PbaObject ClonePba(ProductFamily family, PbaObject currentPba, PbaObject writePba, UInt16 cfsBlockType)
        {
            IshItemCollection currentIshCollection = currentPba.GetCodeplugInIshItemCollection();
            IshItemCollection writeIshCollection = writePba.GetCodeplugInIshItemCollection();
            var deletableTypes = writePba.DeletableTypes;
            var idDeletableTypes = writePba.IDDeletableTypes;
            foreach (var partition in WritePartitios)
            {
                // Phoenix deletes every current block of a deletable type in the partition, even
                // when the write set carries that type; other families use the finer check in
                // GetIshItemsToDelete.
                List<IshHeader> ishHeadersToDelete = family==ProductFamily.PHX? GetIshItemsToDeleteForPhoenix(currentIshCollection, deletableTypes, partition): GetIshItemsToDelete(currentPba, writeIshCollection, deletableTypes, idDeletableTypes, partition);
                if (ishHeadersToDelete!=null && ishHeadersToDelete.Any())
                {
                    foreach (var tmpIshHeader in ishHeadersToDelete)
                    {
                        currentIshCollection.Remove(tmpIshHeader);
                    }
                }
            }
            // Zero means there is no CFS block to merge.
            if (cfsBlockType > 0)
            {
                var ishCfsToMerge = writeIshCollection.FirstOrDefault(x => x.Key.IshType == cfsBlockType);
                // FirstOrDefault yields a default pair with a null Key when nothing matches, so
                // this test doubles as a found check. The CFS merge runs before the partition
                // filter, so it applies even to a block outside WritePartitios.
                if (ishCfsToMerge.Key?.IshType == cfsBlockType)
                {
                    currentIshCollection.Update(ishCfsToMerge.Key, ishCfsToMerge.Value);
                }
            }
            //removing the WritePartitios that are not configured
            writeIshCollection.RemoveAll(x => !WritePartitios.Contains(x.Key.PartitionNumber));
            // Remain all items in write pba. Delete or add new or update existing blocks to current pba.
            foreach (var item in writeIshCollection)
            {
                // Write blocks are laid over the pruned collection after all deletions, so a block
                // removed above but present in the write set comes back.
                currentIshCollection.Update(item.Key, item.Value);
            }
            // The merged result is stored in writePba, not currentPba.
            writePba.SetCodeplug(currentIshCollection);
            return writePba;
        }

        /// <summary>
        /// Matches on both partition and type, so a deletable entry for another partition does not
        /// apply here.
        /// </summary>
        private static List<IshHeader> GetIshItemsToDeleteForPhoenix(IshItemCollection currentIshCollection, List<DataBlockType> deletableTypes, byte partition)
        {
            return (from x in currentIshCollection.Headers
                    where x.PartitionNumber == partition && deletableTypes.Any(y => y.PartitionID == partition && y.TypeID == x.IshType)
                    select x).ToList();
        }

        /// <summary>
        /// Works from the radio's DataPartitions rather than the ISH collection, building a fresh
        /// header per block to compare against the write set.
        /// </summary>
        private static List<IshHeader> GetIshItemsToDelete(PbaObject currentPba, IshItemCollection writeIshCollection, List<DataBlockType> deletableTypes, List<DataBlockType> idDeletableTypes, byte partition)
        {
            List<IshHeader> ishItemsToDelete = new List<IshHeader>();
            var currentPartition = currentPba.CodeplugData.DataPartitions.FirstOrDefault(x => x.PartitionID == partition);
            // A partition absent from the radio has nothing to delete.
            if (currentPartition == null)
            {
                return ishItemsToDelete;
            }
            List<ushort> ishTypeListToWrite = writeIshCollection.GetIshTypeList();
            foreach (DataBlock blockInRadio in currentPartition.DataBlocks)
            {
                IshHeader headerInRadio = new IshHeader(partition, blockInRadio.BlockType, blockInRadio.BlockID);
                // When the type is not written at all, the block is deleted if its type is
                // deletable in this partition.
                if (!ishTypeListToWrite.Contains(headerInRadio.IshType))
                {
                    if (deletableTypes.Any(x => x.PartitionID == headerInRadio.PartitionNumber && x.TypeID == headerInRadio.IshType))
                    {
                        ishItemsToDelete.Add(headerInRadio);
                    }
                }
                else if (!writeIshCollection.ContainsHeader(headerInRadio) && idDeletableTypes.Any(x => x.PartitionID == headerInRadio.PartitionNumber && x.TypeID == headerInRadio.IshType))
                {
                    // When the type is written but not with this block's ID, it is deleted if
                    // ID-deletable. Example: the radio has type 200 with IDs 1 and 2 and the write
                    // holds only ID 1, so ID 2 is removed when type 200 in this partition is in
                    // idDeletableTypes.
                    ishItemsToDelete.Add(headerInRadio);
                }
            }
            return ishItemsToDelete;
        }
    }
}
