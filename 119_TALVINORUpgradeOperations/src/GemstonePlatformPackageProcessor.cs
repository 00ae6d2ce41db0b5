using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.Communication.Pba;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// Base of the Gemstone platform processors (subscribers and the Paradise repeater): the L2
    /// bootloader may be left out of their packages.
    /// </summary>
    abstract class GemstonePlatformPackageProcessor : UpgradePackageProcessor
    {
        /// <summary>
        /// A package without an L2 bootloader passes; that item is then not flashed.
        /// </summary>
        public override void Validate(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            base.Validate(upgradeFirmwareInfo);

            if (!upgradeFirmwareInfo.L2Bootloader.HasFile)
            {
                upgradeFirmwareInfo.L2Bootloader.NeedUpdate = false;
            }
        }

        /// <summary>
        /// Maps the L2 bootloader and PSDT target versions to the keys CS_BLVER and CS_PSDTVER.
        /// </summary>
        public override Dictionary<string, string> GetPackagesVersions(UpgradeFirmwareInfo upgradeFirmwareInfo)
        {
            return new Dictionary<string, string>
            {
                { "CS_BLVER", upgradeFirmwareInfo.L2Bootloader.TargetVersion },
                { "CS_PSDTVER", upgradeFirmwareInfo.Psdt.TargetVersion }
            };
        }

        /// <summary>
        /// Needs the L2 boot, firmware and root file system partitions and at least one memory image.
        /// </summary>
        public override bool HasUpgradeAbility(PbaObject pba)
        {
            List<PcrPartition> checkPartitions = new List<PcrPartition> { PcrPartition.L2Boot_Partition, PcrPartition.Firmware_Partition, PcrPartition.Rootfs_Partition };
            return pba.CheckContainsPartitions(checkPartitions) && pba.UpdateData.MemoryImages.Any();
        }
    }
}
