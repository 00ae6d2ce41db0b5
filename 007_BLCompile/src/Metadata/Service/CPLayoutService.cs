/*
 * Serves codeplug layouts per product family and version, and derives field and block facts from
 * them. GetCPLayout loads and caches each layout once, then may narrow it by model ID. Every other
 * public method calls GetCPLayout again and walks partitions and blocks in order. Each of those
 * methods reads a block's first parameter entry, so every block needs at least one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using BL.Compile.Data;
using BL.Compile.Definitions.RFHandler;
using BL.Compile.Interface;
using BL.Compile.Service;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Metadata.Service
{
    /// <summary>
    /// Layouts loaded by CPLayoutManager, kept per family and version; a model ID narrows the
    /// layout when the family's compile manager asks for it.
    /// </summary>
    public class CPLayoutService : ICPLayoutService
    {
        private readonly CPLayoutManager manager = new CPLayoutManager();
        /// <summary>
        /// Keyed by family and trimmed version, so versions that trim alike share one entry. The
        /// Lazy runs the load once per key even when threads race in GetOrAdd. Lazy also keeps a
        /// thrown exception, so a failed load is rethrown for that key.
        /// </summary>
        private readonly ConcurrentDictionary<Tuple<ProductFamily, string>, Lazy<CPLayout>> layouts = new ConcurrentDictionary<Tuple<ProductFamily, string>, Lazy<CPLayout>>();

        public CPLayout GetCPLayout(ProductFamily productFamily, string version, string mvoID)
        {
            var key = Tuple.Create(productFamily, GlobalUtility.TrimVersion(version) ?? string.Empty);
            // The load gets the untrimmed version of whichever caller first reaches the key; later
            // callers whose versions trim alike get that layout.
            CPLayout layout = layouts.GetOrAdd(key, k => new Lazy<CPLayout>(() => manager.LoadCPLayout(productFamily, version))).Value;
            // A filtered layout is never cached, so each qualifying call filters again. A null or
            // empty model ID returns the shared layout.
            if (!string.IsNullOrEmpty(mvoID)
                && IRFHandlerServiceFactory.Instance.GetRFHandlerService(productFamily).GetCompileManager().NeedFilterCPLayoutByMVO(productFamily))
            {
                return manager.FilterCPLayoutByMVO(layout, productFamily, mvoID);
            }

            return layout;
        }

        /// <summary>
        /// A field in several blocks takes the status of the first; a field counts as one that
        /// must exist when its block must be in every codeplug.
        /// </summary>
        public Dictionary<string, FieldStatus> GenFieldStatusMap(ProductFamily productFamily, string version, string mvoID)
        {
            var map = new Dictionary<string, FieldStatus>();
            foreach (CPLPartition partition in GetCPLayout(productFamily, version, mvoID).PartitionList)
            {
                foreach (CPLBlock block in partition.CPLBlockList)
                {
                    // MinBlockNum 1 marks every field of the block as must-exist and 0 does not.
                    // Header fields go in first, so a name in both lists keeps the header's entry.
                    bool mustExist = block.CPBlkParamList[0].MinBlockNum > 0;
                    foreach (CPLField field in block.CPLHeaderFieldList ?? new List<CPLField>())
                    {
                        AddFieldStatus(map, field.Name, mustExist, partition.Type);
                    }

                    foreach (CPLField field in block.CPLFieldList)
                    {
                        AddFieldStatus(map, field.Name, mustExist, partition.Type);
                    }
                }
            }

            return map;
        }

        public FieldStatus CheckFieldExist(ProductFamily productFamily, string version, string mvoID, string fieldName)
        {
            FieldStatus status;
            if (GenFieldStatusMap(productFamily, version, mvoID).TryGetValue(fieldName, out status))
            {
                return status;
            }

            // An unknown field keeps Exist and MustExist at their defaults and reports the data
            // partition.
            return new FieldStatus() { PartType = PartitionType.Data };
        }

        public Dictionary<int, BlockParamData> GetBlockParamDataFromCPLayout(ProductFamily productFamily, string version, string mvoID)
        {
            var map = new Dictionary<int, BlockParamData>();
            foreach (CPLPartition partition in GetCPLayout(productFamily, version, mvoID).PartitionList)
            {
                foreach (CPLBlock block in partition.CPLBlockList)
                {
                    CPLBlockParameter param = block.CPBlkParamList[0];
                    if (param.LEDSize > 0)
                    {
                        // Blocks with LEDSize zero or less are skipped. For a shared IshType the
                        // last block wins: LEDSize 8 then 12 for type 5 leaves 12.
                        map[param.IshType] = new BlockParamData() { LEDSize = param.LEDSize };
                    }
                }
            }

            return map;
        }

        public List<int> GetBlockTpyeListMustContainOne(ProductFamily productFamily, string version, string mvoID)
        {
            var list = new List<int>();
            foreach (CPLPartition partition in GetCPLayout(productFamily, version, mvoID).PartitionList)
            {
                foreach (CPLBlock block in partition.CPLBlockList)
                {
                    if (block.CPBlkParamList[0].MinBlockNum > 0)
                    {
                        // Not de-duplicated: two mandatory blocks of one IshType add it twice.
                        list.Add(block.CPBlkParamList[0].IshType);
                    }
                }
            }

            return list;
        }

        private static void AddFieldStatus(Dictionary<string, FieldStatus> map, string name, bool mustExist, PartitionType partType)
        {
            // The first entry wins; later blocks never change it.
            if (!map.ContainsKey(name))
            {
                map[name] = new FieldStatus() { Exist = true, MustExist = mustExist, PartType = partType };
            }
        }
    }
}
