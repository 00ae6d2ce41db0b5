using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.Upgrade.Operations;
using Xunit;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace Tests
{
    public class RadioUpgradeTests
    {
        [Fact]
        public void PackageVersionsAreTheTargetBootloaderAndPsdtVersions()
        {
            var pair = new PCRFirmwareCodeplugPair
            {
                PCRFirmware = new PCRFirmware
                {
                    PackageDescription = "<FLASH_PACK TEMPLATEVERSION=\"11\"><FIRMWARE VERSION=\"R02.20.01\"><FILE>a</FILE></FIRMWARE>"
                        + "<PSDT VERSION=\"R02.10.00\">b</PSDT><L2_BOOTLOADER VERSION=\"R01.00.05\">c</L2_BOOTLOADER></FLASH_PACK>"
                }
            };

            var versions = new RadioUpgrade().GetPackagesVersions(ProductFamily.Astro25, pair);

            Assert.Equal("R01.00.05", versions["CS_BLVER"]);
            Assert.Equal("R02.10.00", versions["CS_PSDTVER"]);
        }

        [Fact]
        public void SyncPutsTheRadioBlocksOfTheSyncedPartitionsIntoTheUpdateImage()
        {
            var pba = new PbaObject();
            var partition = new DataPartition { PartitionID = 1 };
            // The XML image is small-endian: block type 0x1020 and id 0x0100 are item 0x2010, 1.
            partition.DataBlocks.Add(new DataBlock { BlockType = 0x1020, BlockID = 0x0100, PacketValue = new byte[] { 9, 9 } });
            pba.CodeplugData.DataPartitions.Add(partition);
            pba.UpdateData.MemoryImages.Add(new PcrMemoryImage
            {
                FileType = RadioImage.UpdateFileType.APP_MAIN,
                fileData = Encoding.UTF8.GetBytes("<ISHDATA><ITEM TYPE=\"8208\" ID=\"1\">AQI=</ITEM><ITEM TYPE=\"8208\" ID=\"2\">AwQ=</ITEM></ISHDATA>")
            });

            new RadioUpgrade().SyncCodeplugDataIntoUpdateImage(ProductFamily.Astro25, pba, new List<byte> { 1 }, new PCRRadioUpgradeResult());

            var items = new XmlDataProcessor(IshUpgradeUtility.EndianType.SmallEndian)
                .ReadIshListFromImage(pba.UpdateData.MemoryImages[0], false, new Dictionary<ushort, uint>());
            Assert.Equal(new byte[] { 9, 9 }, items.Single(i => i.IshId == 1).IshDataBytes);
            Assert.Equal(new byte[] { 3, 4 }, items.Single(i => i.IshId == 2).IshDataBytes);
        }
    }
}
