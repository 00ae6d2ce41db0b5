using IshUpgradeUtility;
using System.Collections.Generic;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// Holds the structure blocks; StructBlocks is null until it is assigned.
    /// </summary>
    class CPStruct
    {
        /// <summary>
        /// struct blcok collection
        /// </summary>
        public List<Block> StructBlocks { get; set; }
    }
}
