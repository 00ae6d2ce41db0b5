/*
 * Packs radio data into partitions of blocks, tagged with a data type, an archive session ID, a
 * version string and optional type-level and item-level change counters. Each Initialize overload
 * clears the partitions and rebuilds them: ISH items are grouped by partition number, while FDI
 * and image data go into a single partition 0. The remove methods drop counters and their blocks
 * together, UpdateWithSubCodeplug merges another instance partition by partition, and FilterData
 * trims blocks to selected items. The counter lists stay null until SetTypeCounters and
 * SetIDCounters set them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    public class PackedRadioData
    {
        [XmlAttribute("ArchiveSessionID")]
        public ushort ArchiveSessionID { get; set; }
        /// <summary>
        /// Null by default. The remove methods skip a null list, but
        /// SetAllChangeDiscoveryIsModified needs both lists to be set.
        /// </summary>
        public List<TypeLevelChangeDiscovery> TypeCounters { get; set; }

        public List<ItemLevelChangeDiscovery> IDCounters { get; set; }

        [XmlAttribute("Type")]
        public DataType DataType { get; set; }

        [XmlAttribute("CPVersion")]
        public string CPVersion { get; set; }
        [XmlElement("Partition")]
        public List<DataPartition> DataPartitions { get; set; }

        public PackedRadioData()
        {
            ArchiveSessionID = 0x0000;
            TypeCounters = null;
            IDCounters = null;
            DataType = DataType.ISH;
            CPVersion = null;
            DataPartitions = new List<DataPartition>();
        }

        public void Initialize(IshItemCollection ishItemCollection)
        {
            DataPartitions.Clear();
            // Items are bucketed by partition number so that each DataPartition receives only one
            // partition's items; for example, items in partitions 1, 1 and 3 give two partitions
            // holding 2 blocks and 1 block.
            Dictionary<byte, IshItemCollection> partitions =
                new Dictionary<byte, IshItemCollection>();
            foreach (KeyValuePair<IshHeader, IshItem> item in ishItemCollection)
            {
                if (!partitions.ContainsKey(item.Key.PartitionNumber))
                {
                    partitions.Add(item.Key.PartitionNumber, new IshItemCollection());
                }
                partitions[item.Key.PartitionNumber].Add(item.Key, item.Value);
            }

            foreach (KeyValuePair<byte, IshItemCollection> item in partitions)
            {
                DataPartition dataPartition = new DataPartition();
                dataPartition.Initialize(item.Value);
                DataPartitions.Add(dataPartition);
            }

            DataType = DataType.ISH;
        }

        public void Initialize(List<KeyValuePair<ushort, byte[]>> fdiBlockList)
        {
            DataPartitions.Clear();
            DataPartition dataPartition = new DataPartition();
            dataPartition.Initialize(fdiBlockList);
            DataPartitions.Add(dataPartition);

            DataType = DataType.FDI;
        }

        public void Initialize(byte[] cpImage)
        {
            DataPartitions.Clear();
            DataPartition dataPartition = new DataPartition();
            dataPartition.Initialize(cpImage);
            DataPartitions.Add(dataPartition);

            DataType = DataType.Image;
        }

        public void RemoveIDCounterAndDataByTypes(IEnumerable<TypeLevelChangeDiscovery> typesToRemove)
        {
            // typesToRemove is enumerated here, again for each counter, and once more in the loop,
            // so it must yield the same items every time; an empty sequence changes nothing.
            int count = typesToRemove.Count();
            if (count == 0)
            {
                return;
            }
            if (IDCounters != null && IDCounters.Count > 0)
            {
                // Each item counter is turned into a type-level record from its partition and
                // type, with the other arguments 0 and false, so that TypeComparer can test it
                // against the types to remove.
                this.IDCounters.RemoveAll(x => typesToRemove.Contains(new TypeLevelChangeDiscovery(x.IshPartition, x.IshType, 0, false), new TypeComparer()));
            }
            foreach (var typeToRemove in typesToRemove)
            {
                // Single throws if two partitions share an ID, so partition IDs must be unique;
                // every block of the type is removed from that partition, whatever its ID.
                IEnumerable<DataPartition> partions = DataPartitions.Where(x => x.PartitionID == typeToRemove.IshPartition);
                if (partions.Any())
                {
                    partions.Single().DataBlocks.RemoveAll(x => x.BlockType == typeToRemove.IshType);
                }
            }
        }

        public void RemoveCounterAndDataByTypes(IEnumerable<TypeLevelChangeDiscovery> typesToRemove)
        {
            int count = typesToRemove.Count();
            if (count == 0)
            {
                return;
            }
            if (TypeCounters != null && TypeCounters.Count > 0)
            {
                // Type counters are removed first, then RemoveIDCounterAndDataByTypes removes the
                // item counters and blocks of the same types.
                TypeCounters.RemoveAll(x => typesToRemove.Contains(x, new TypeComparer()));
            }
            RemoveIDCounterAndDataByTypes(typesToRemove);
        }

        public void RemoveItemsAndDataByItems(IEnumerable<ItemLevelChangeDiscovery> itemsToRemove)
        {
            int count = itemsToRemove.Count();
            if (count == 0)
            {
                return;
            }
            if (IDCounters != null && IDCounters.Count > 0)
            {
                // ItemComparer ignores Counter and IsModified, so a matching counter is removed
                // whatever its count. Blocks are then removed by exact type and ID within the
                // matching partition.
                IDCounters.RemoveAll(x => itemsToRemove.Contains(x, new ItemComparer()));
            }
            foreach (var itemToRemove in itemsToRemove)
            {
                IEnumerable<DataPartition> partions = DataPartitions.Where(x => x.PartitionID == itemToRemove.IshPartition);
                if (partions.Any())
                {
                    partions.Single().DataBlocks.RemoveAll(x => x.BlockType == itemToRemove.IshType && x.BlockID == itemToRemove.IshID);
                }
            }
        }

        public void UpdateWithSubCodeplug(PackedRadioData newSubCodeplug)
        {
            foreach (DataPartition subPartition in newSubCodeplug.DataPartitions)
            {
                // A partition whose ID already exists is merged block by block. A new ID is
                // appended as the same instance held by newSubCodeplug, so both share it.
                IEnumerable<DataPartition> subPartitionEnumerated =
                    DataPartitions.Where(x => x.PartitionID == subPartition.PartitionID);
                if (subPartitionEnumerated.Any())
                {
                    subPartitionEnumerated.Single().UpdateWithSubPartition(subPartition);
                }
                else
                {
                    DataPartitions.Add(subPartition);
                }
            }
        }

        public void FilterData(IEnumerable<ushort> partitionsFilter, IEnumerable<ItemLevelChangeDiscovery> itemsFilter)
        {
            foreach (DataPartition partition in DataPartitions)
            {
                // Partitions listed in partitionsFilter keep all their blocks; in any other
                // partition, only blocks whose partition, type and ID appear in itemsFilter
                // remain. Example: with filter {1}, partition 2 holding blocks (type 5, ID 7) and
                // (5, 8), and itemsFilter containing (2, 5, 7), only (5, 7) stays.
                if (!partitionsFilter.Contains(partition.PartitionID))
                {
                    partition.DataBlocks.RemoveAll(x => !itemsFilter.Contains(new ItemLevelChangeDiscovery { IshPartition = partition.PartitionID, IshType = x.BlockType, IshID = x.BlockID }, new ItemComparer()));
                }
            }
        }

        /// <summary>
        /// Set all counters' IsModified value to given value
        /// </summary>
        /// <param name="isModified">new value to be set to isModified of all counters</param>
        public void SetAllChangeDiscoveryIsModified(bool isModified)
        {
            foreach (TypeLevelChangeDiscovery typeLevelChangeDiscovery in this.TypeCounters)
            {
                typeLevelChangeDiscovery.IsModified = isModified;
            }

            foreach (ItemLevelChangeDiscovery itemLevelChangeDiscovery in this.IDCounters)
            {
                itemLevelChangeDiscovery.IsModified = isModified;
            }
        }

        public void SetTypeCounters(List<TypeLevelChangeDiscovery> typeCounters)
        {
            // Stores the given list itself, so later changes made through either reference show in
            // both.
            TypeCounters = typeCounters;
        }

        public void SetIDCounters(List<ItemLevelChangeDiscovery> idCounters)
        {
            IDCounters = idCounters;
        }
    }
}
