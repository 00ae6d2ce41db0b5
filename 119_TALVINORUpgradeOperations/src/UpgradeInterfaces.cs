using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// Upgrade service of a radio family, as the special logic managers use it.
    /// </summary>
    public interface IRadioUpgrade
    {
        bool HasUpgradeAbility(DeviceInfo deviceInfo, PbaObject pba);
    }

    /// <summary>
    /// Checks a parsed codeplug package; throws when it lacks what the upgrade needs.
    /// </summary>
    internal interface ICodeplugInfoValidator
    {
        void Validate();
    }

    /// <summary>
    /// Firmware partitions a radio reports in its read codeplug. Nothing shows their numbers, so
    /// they are numbered in order; the number is the partition id of the PBA's data partition.
    /// </summary>
    internal enum PcrPartition : byte
    {
        L2Boot_Partition,
        Firmware_Partition,
        DSP_Firmware_Partition,
        Rootfs_Partition,
    }

    internal static class PcrPartitionExtensions
    {
        /// <summary>
        /// True when the PBA's codeplug data holds a partition for every one asked for.
        /// </summary>
        public static bool CheckContainsPartitions(this PbaObject pba, List<PcrPartition> partitions)
        {
            var partitionIds = pba.CodeplugData?.DataPartitions?.Select(p => p.PartitionID).ToList() ?? new List<byte>();
            return partitions.All(p => partitionIds.Contains((byte)p));
        }
    }
}
