/*
 * Tests the PCR radio upgrade path: update and recover of a device-read codeplug both stop at the
 * firmware package, the package versions come from the firmware's package description, and syncing
 * copies radio codeplug blocks of chosen partitions into the matching items of the update image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using RMCBLL;
using TALVINOR.Upgrade.Operations;
using Xunit;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace Tests
{
    [Collection(nameof(PcrConfigurationTests))]
    public class RadioUpgradeTests
    {
        /// <summary>
        /// The desktop program's update (082 UpdateDeviceCommand.Preserve) and recover
        /// (RecoverDeviceCommand.Preserve) hand a PCR radio read from the device and the chosen
        /// firmware and codeplug pair to the feature operations: through the PCR line's logic (109)
        /// and the upgrade worker (119) they reach the firmware package, which the CSecure stand-in
        /// cannot open.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void UpdateAndRecoverOfAPcrRadioReachTheFirmwarePackage(bool recover)
        {
            // Called before the RMCBLL factory singletons below are fetched.
            ProgramStart.BusinessLogic();
            var editor = RMCBLLFactory.Get_EditorOperations_SingleInstance();
            // The default PCR configuration is made for this model entry, whose model PCRP01 and
            // version 01.00.00 match the device below.
            var mvo = new PCRMVOEntry { Productfamily = ProductFamily.PCR, ModelNumber = "PCRP01", Region = RegionName.NA, Version = new BLVersion("01.00.00") };
            var operations = RMCBLLFactory.Get_FeatureOperations_SingleInstance();
            var device = new PCRDeviceInfo
            {
                Family = Pritatro.Common.Communication.CommonUtil.ProductFamily.MOTOTRBO_1_SITE,
                ModelNumber = "PCRP01",
                SerialNumber = "VR00000001",
                CodeplugVersion = "01.00.00",
                SoftwareVersion = "R01.00.00"
            };
            // The radio's codeplug as a read gives it.
            operations.CompileDocAndDeviceInfoToXpba(editor.CreateDefaultConfiguration(ProductFamily.PCR, mvo), device, out PbaObject pba, false);
            // GetTempFileName creates an empty file for the codeplug package URL; the finally
            // block deletes it whatever the outcome.
            string package = Path.GetTempFileName();
            try
            {
                var pair = new PCRFirmwareCodeplugPair
                {
                    PCRCodeplug = new PCRCodeplug { RMFile = new RMFile { Url = package } },
                    PCRFirmware = new PCRFirmware()
                };
                // The device and its compiled codeplug form the source radio that both operations
                // take.
                var source = new KeyValuePair<DeviceInfo, PbaObject>(device, pba);

                // The theory runs RecoverRadio when recover is true and UpgradeRadio otherwise,
                // with the same source and pair.
                var error = Assert.Throws<NotSupportedException>(() =>
                    recover ? operations.RecoverRadio(source, pair) : operations.UpgradeRadio(source, pair));
                // Checking the message shows the failure comes from reading the package and not
                // from an earlier step.
                Assert.Contains("update packages cannot be read", error.Message);
            }
            finally
            {
                File.Delete(package);
            }
        }

        [Fact]
        public void PackageVersionsAreTheTargetBootloaderAndPsdtVersions()
        {
            // The description lists FIRMWARE R02.20.01, PSDT R02.10.00 and L2_BOOTLOADER R01.00.05
            // in one FLASH_PACK.
            var pair = new PCRFirmwareCodeplugPair
            {
                PCRFirmware = new PCRFirmware
                {
                    PackageDescription = "<FLASH_PACK TEMPLATEVERSION=\"11\"><FIRMWARE VERSION=\"R02.20.01\"><FILE>a</FILE></FIRMWARE>"
                        + "<PSDT VERSION=\"R02.10.00\">b</PSDT><L2_BOOTLOADER VERSION=\"R01.00.05\">c</L2_BOOTLOADER></FLASH_PACK>"
                }
            };

            var versions = new RadioUpgrade().GetPackagesVersions(ProductFamily.Astro25, pair);

            // CS_BLVER takes the L2_BOOTLOADER version, not the FIRMWARE one, and CS_PSDTVER takes
            // the PSDT version.
            Assert.Equal("R01.00.05", versions["CS_BLVER"]);
            Assert.Equal("R02.10.00", versions["CS_PSDTVER"]);
        }

        [Fact]
        public void SyncPutsTheRadioBlocksOfTheSyncedPartitionsIntoTheUpdateImage()
        {
            var pba = new PbaObject();
            // Partition 1 is synced because 1 is in the partition list passed to
            // SyncCodeplugDataIntoUpdateImage.
            var partition = new DataPartition { PartitionID = 1 };
            // The XML image is small-endian: block type 0x1020 and id 0x0100 are item 0x2010, 1.
            partition.DataBlocks.Add(new DataBlock { BlockType = 0x1020, BlockID = 0x0100, PacketValue = new byte[] { 9, 9 } });
            pba.CodeplugData.DataPartitions.Add(partition);
            // The image's two items have TYPE 8208, which is 0x2010, and ids 1 and 2.
            pba.UpdateData.MemoryImages.Add(new PcrMemoryImage
            {
                FileType = RadioImage.UpdateFileType.APP_MAIN,
                fileData = Encoding.UTF8.GetBytes("<ISHDATA><ITEM TYPE=\"8208\" ID=\"1\">AQI=</ITEM><ITEM TYPE=\"8208\" ID=\"2\">AwQ=</ITEM></ISHDATA>")
            });

            // Only item 1 has a matching radio block: 0x1020 read small-endian is 0x2010 and
            // 0x0100 is 1.
            new RadioUpgrade().SyncCodeplugDataIntoUpdateImage(ProductFamily.Astro25, pba, new List<byte> { 1 }, new PCRRadioUpgradeResult());

            var items = new XmlDataProcessor(IshUpgradeUtility.EndianType.SmallEndian)
                .ReadIshListFromImage(pba.UpdateData.MemoryImages[0], false, new Dictionary<ushort, uint>());
            // Item 1 now holds the radio block's bytes 9, 9.
            Assert.Equal(new byte[] { 9, 9 }, items.Single(i => i.IshId == 1).IshDataBytes);
            // Item 2, with no radio block of its id, keeps the bytes it had.
            Assert.Equal(new byte[] { 3, 4 }, items.Single(i => i.IshId == 2).IshDataBytes);
        }
    }
}
