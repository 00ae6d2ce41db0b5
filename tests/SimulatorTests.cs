/*
 * Writes an encoded codeplug file into the virtual device folder, waits for the virtual device
 * detector to report it, and then reads and writes the radio that the factory creates from it.
 * CodeplugWith and FirstByte build and inspect the same single byte, so each value that is read
 * back shows which codeplug the radio holds. The subscribe, start and wait sequence runs before
 * any radio call, and the handler and file are removed whether or not the radio is listed.
 */
using System.IO;
using System.Threading;
using Common.Communication.Simulator;
using Pritatro.Common.CombineTools;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.DeviceDiscovery;
using Pritatro.Common.Communication.Pba;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 031's simulated radios: the detector lists a radio from an .xpba in the VirtualRadios
    /// folder, the factory creates it, and it is read and written like a radio.
    /// </summary>
    public class SimulatorTests
    {
        /// <summary>
        /// Minimal progress sink for Init: both UpdateProgress overloads store only the progress
        /// value, and SetCurrentScope does nothing.
        /// </summary>
        private sealed class Progress : IProgressIndicator
        {
            public ProgressStatus CurrentStatus { get; set; }
            public double CurrentProgress { get; private set; }
            public void UpdateProgress(double progress) => CurrentProgress = progress;
            public void UpdateProgress(double progress, ProgressStatus status) => CurrentProgress = progress;
            public void SetCurrentScope(int start, int end) { }
        }

        /// <summary>
        /// One partition holding one block whose packet is the single given byte; FirstByte reads
        /// back exactly that position, so the pair round-trips a value such as 7 or 9.
        /// </summary>
        private static PbaObject CodeplugWith(byte value)
        {
            var pba = new PbaObject();
            var partition = new DataPartition { PartitionID = 0xD0 };
            partition.DataBlocks.Add(new DataBlock { BlockType = 0x384, BlockID = 0, PacketValue = new[] { value } });
            pba.CodeplugData.DataPartitions.Add(partition);
            return pba;
        }

        private static byte FirstByte(PbaObject pba) => pba.CodeplugData.DataPartitions[0].DataBlocks[0].PacketValue[0];

        [Fact]
        public void RadioFromXpbaIsListedReadAndWritten()
        {
            // Uses the configured virtual device folder when it is set, otherwise UTBaseFolder
            // combined with the folder name; CreateDirectory is a no-op if it already exists.
            string folder = VRDefinitions.VirtualDeviceFolder ?? Path.Combine(VRDefinitions.UTBaseFolder, VRDefinitions.VirtualDeviceFolderName);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "SimulatorTest.xpba");
            var info = new PCRDeviceInfo { Family = ProductFamily.MOTOTRBO_1_SITE, SerialNumber = "SIMTEST001" };
            // The serialized codeplug is encoded together with the device info, which carries the
            // serial number that the handler matches on.
            File.WriteAllBytes(file, CombineTool.Encode(CodeplugWith(7).SerializeToBytes(), info));

            var factory = new VirtualDeviceFactory(null, null, null);
            IRadioProfile profile = null;
            IAlveVioice radio = null;
            var listed = new ManualResetEventSlim();
            // One attach event can carry several profiles, for example from other files in the
            // folder; only the radio whose serial number is SIMTEST001 is kept, and Set releases
            // the wait below.
            DeviceEventHandler onAttached = (sender, e) =>
            {
                foreach (IRadioProfile attached in e.RadioInfoSet)
                {
                    if (factory.TryCreateRadio(attached, out IAlveVioice created) && created.DeviceInfo.SerialNumber == "SIMTEST001")
                    {
                        profile = attached;
                        radio = created;
                        listed.Set();
                    }
                }
            };
            VirtualDeviceDetector detector = VirtualDeviceDetector.Instance();
            detector.deviceAttached += onAttached;
            try
            {
                Assert.True(detector.Start());
                // Fails the test if the radio is not listed within 10 seconds.
                Assert.True(listed.Wait(10000));
            }
            finally
            {
                // Runs even when the wait fails, so the handler is detached and the file removed
                // before any assertion below.
                detector.deviceAttached -= onAttached;
                File.Delete(file);
            }

            Assert.Equal("99998", profile.PID);
            // Init with RadioOperation.Read comes before ReadDevice; the byte read back is the 7
            // encoded into the file.
            radio.Init(radio.DeviceInfo, RadioOperation.Read, new Progress());
            Assert.Equal(7, FirstByte(radio.ReadDevice(null)));

            // A second radio is built directly from the listed profile and initialised for
            // writing; reading after writing 9 shows that this instance returns what was written
            // to it.
            var quickRadio = new VirtualAlveVioice(profile, 0, 0, 0);
            quickRadio.Init(quickRadio.DeviceInfo, RadioOperation.Write, new Progress());
            quickRadio.WriteDevice(CodeplugWith(9), null);
            Assert.Equal(9, FirstByte(quickRadio.ReadDevice(null)));
        }
    }
}
