/*
 * Keeps the parent subscriber's validation and item list. Upgrade ability is decided from the
 * PBA's L2 boot, firmware and root file system partitions only, with no memory image check.
 */
using System.Collections.Generic;
using IshUpgradeUtility;
using Pritatro.Common.Communication.Pba;

namespace TALVINOR.Upgrade.Operations
{
    class ParadisePrimeSubscriberPackageProcessor : GemstoneSubscriberPackageProcessor
    {
        public override bool HasUpgradeAbility(PbaObject pba)
        {
            List<PcrPartition> checkPartitions = new List<PcrPartition> { PcrPartition.L2Boot_Partition,  PcrPartition.Firmware_Partition, PcrPartition.Rootfs_Partition };
            return pba.CheckContainsPartitions(checkPartitions);
        }
    }
}
