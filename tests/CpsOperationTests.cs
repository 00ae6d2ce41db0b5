/*
 * Round-trips a file written with CombineToolEnh.Encode through CpsOperation's shared archive
 * registry. The single packet byte of one data block serves as the marker checked after loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pritatro.Common.CombineTools;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 101's CpsOperation: an .xpba archive written the way the program saves one (CombineToolEnh:
    /// PBA, device info, additional objects) is opened and found again by its Guid.
    /// </summary>
    public class CpsOperationTests
    {
        [Fact]
        public void AnXpbaArchiveIsAddedAndReadBack()
        {
            var pba = new PbaObject();
            var partition = new DataPartition { PartitionID = 0xD0 };
            // The byte 42 is the value read back after loading; the partition and block ids only
            // need to be carried through.
            partition.DataBlocks.Add(new DataBlock { BlockType = 0x384, BlockID = 0, PacketValue = new byte[] { 42 } });
            pba.CodeplugData.DataPartitions.Add(partition);
            var info = new PCRDeviceInfo { Family = ProductFamily.MOTOTRBO_1_SITE, SerialNumber = "CPSOP0001" };
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xpba");
            // The additional object list passed here is empty, so the archive read back has an
            // empty AdditionalObjectList.
            File.WriteAllBytes(file, CombineToolEnh.Encode(pba.SerializeToBytes(), info, new List<KeyValuePair<ObjectIdentifier, object>>()));
            try
            {
                // The returned Guid is the handle by which QueryArchiveInfo finds this archive in
                // the shared instance.
                Guid id = CpsOperation.Instance.AddXpbaData(file);

                var archive = CpsOperation.Instance.QueryArchiveInfo(id);
                // The archive keeps the path it was loaded from.
                Assert.Equal(file, archive.FilePath);
                Assert.Equal("CPSOP0001", archive.DeviceInfo.SerialNumber);
                Assert.Equal(42, archive.PbaObject.CodeplugData.DataPartitions[0].DataBlocks[0].PacketValue[0]);
                Assert.Empty(archive.AdditionalObjectList);
            }
            finally
            {
                // The file is removed whether or not an assertion fails.
                File.Delete(file);
            }
        }
    }
}
