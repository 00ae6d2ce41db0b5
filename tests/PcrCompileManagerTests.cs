/*
 * Tests three parts of PCRCompileManager's CMSM handling. The first is the controller writer it
 * creates and how that writer's output is filed back into a PBA. The second is the conversion of a
 * prefixed codeplug version before the support check, and the third is the duration computed for a
 * voice announcement file. Two tests place a container holding a CompileIntegration in
 * MainDependencyInjectionContainer before creating the manager. Small IIOProvider and
 * ICallbackService implementations collect the written bytes and record the version that is
 * checked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Autofac;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Operations;
using BL.Operations.Interface;
using DependencyInjectionMainContainer;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic;
using Xunit;

namespace Tests
{
    public class PcrCompileManagerTests
    {
        /// <summary>
        /// Appends every write to one stream, so the header and tailer end up back to back.
        /// </summary>
        private sealed class CollectingIOProvider : IIOProvider
        {
            public readonly MemoryStream Written = new MemoryStream();

            public void WriteAllBytes(byte[] data) => Written.Write(data, 0, data.Length);
        }

        /// <summary>
        /// The trunking controller's writer from CreateCPWriter writes its sections tagged, and
        /// SpecialHandlingOnCompileResult files them back into the PBA: with no records only the
        /// two mapping files (whose templates always pack) come out, each without its template Map.
        /// </summary>
        [Fact]
        public void TheControllerWriterSectionsComeBackAsPbaFileSets()
        {
            var container = new ContainerBuilder();
            container.RegisterInstance(new CompileIntegration(null, null)).As<ICompileIntegration>();
            // Container is static, so this replaces any container an earlier test built.
            MainDependencyInjectionContainer.Container = container.Build();
            var manager = new PCRCompileManager(null);
            var io = new CollectingIOProvider();
            // Only the codeplug partition has a provider, so the writer's output collects in io.
            var context = new CPWriterContext { IOProviders = new Dictionary<PartitionType, IIOProvider> { { PartitionType.CP_CODEPLUG, io } } };

            ICPWriter writer = manager.CreateCPWriter(ProductFamily.CMSM, context);
            Assert.Equal("CmxtcCPWriter", writer.GetType().Name);
            Assert.Equal("MNISCPWriter", manager.CreateCPWriter(ProductFamily.MNIS, context).GetType().Name);
            // Only the header and tailer are written, so the output holds no records.
            writer.WriteCPHeader();
            writer.WriteCPTailer();

            var pba = new PbaObject();
            // Writing left the position at the end; rewinding lets the handling read from the
            // first byte.
            io.Written.Position = 0;
            manager.SpecialHandlingOnCompileResult(ProductFamily.CMSM, pba, new Dictionary<int, MemoryStream> { { 0, io.Written } });

            // Exactly these two file sets, in this order.
            Assert.Equal(new[] { "TalkGroupIDMappingTop", "SubscriberIDMappingTop" }, pba.FileSetList.Select(s => s.Name));
            var tgid = pba.FileSetList[0].FileItemsList.Single();
            Assert.Equal("TGID", tgid.Name);
            var doc = new XmlDocument();
            doc.Load(new MemoryStream(tgid.FileContent));
            Assert.Equal("TalkGroupIDMappingTop", doc.DocumentElement.Name);
            // With no records, the template's Map element is absent from the file.
            Assert.Null(doc.DocumentElement.SelectSingleNode("Map"));
        }

        /// <summary>
        /// Records the version it is asked about and accepts every version; its other members
        /// return null.
        /// </summary>
        private sealed class VersionRecordingService : ICallbackService
        {
            public string Version;

            public bool IsSupportedCPVersion(ProductFamily productFamily, string cpV)
            {
                Version = cpV;
                return true;
            }

            public List<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, PbaObject pba, string fieldName, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo) => null;
            public List<Pritatro.CommonCPS.Server.EntityModel.HOption> GetFPSEnabledOptions(ProductFamily productFamily, Pritatro.CommonCPS.Server.EntityModel.MVOEntry mvoEntry, PbaObject pba, string securePartVer, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo) => null;
            public List<Pritatro.CommonCPS.Server.EntityModel.HOption> GetAvailableFeatureList(Pritatro.CommonCPS.Server.EntityModel.MVOEntry mvoEntry, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo) => null;
            public int? GetDerivedOptionValue(ProductFamily productFamily, string optionTag, int masterFieldValue) => null;
            public Dictionary<string, string> GetDerivedOptionsMap(ProductFamily productFamily) => null;
        }

        /// <summary>
        /// A codeplug version in the 7-character form, a letter and six digits with no dots, is
        /// checked against the supported versions in the common two-part form.
        /// </summary>
        [Fact]
        public void APrefixedCodeplugVersionIsCheckedInCommonForm()
        {
            var container = new ContainerBuilder();
            container.RegisterInstance(new CompileIntegration(null, null)).As<ICompileIntegration>();
            MainDependencyInjectionContainer.Container = container.Build();
            var service = new VersionRecordingService();

            // R012345 becomes 01.23.00: the letter is dropped, the next four digits give the first
            // two parts, and the third part is 00.
            Assert.True(new PCRCompileManager(null).IsSupportedCPVersionForCompile(ProductFamily.CMSM, "R012345", service));
            Assert.Equal("01.23.00", service.Version);
        }

        /// <summary>
        /// A voice announcement file's duration follows from its size: a WAV of half a second of
        /// 8 kHz 16-bit mono samples lasts 500 ms; a file no longer than its header lasts 0.
        /// </summary>
        [Fact]
        public void AVoiceFileDurationFollowsItsSize()
        {
            string path = Path.GetTempFileName();
            try
            {
                using (var writer = new BinaryWriter(File.Create(path)))
                {
                    writer.Write(new[] { (byte)'R', (byte)'I', (byte)'F', (byte)'F' });
                    // The RIFF size is the file length less 8: 36 more header bytes plus 8000 data
                    // bytes.
                    writer.Write(36 + 8000);
                    writer.Write(new[] { (byte)'W', (byte)'A', (byte)'V', (byte)'E', (byte)'f', (byte)'m', (byte)'t', (byte)' ' });
                    writer.Write(16);
                    writer.Write((short)1);
                    writer.Write((short)1);
                    writer.Write(8000);
                    // A byte rate of 16000: 8000 samples a second at 2 bytes each.
                    writer.Write(16000);
                    writer.Write((short)2);
                    writer.Write((short)16);
                    writer.Write(new[] { (byte)'d', (byte)'a', (byte)'t', (byte)'a' });
                    writer.Write(8000);
                    // With the 44-byte header, the file is 8044 bytes long.
                    writer.Write(new byte[8000]);
                }

                // 8000 data bytes at 16000 bytes a second last half a second, 500 ms; a file of
                // only its 44-byte header lasts 0.
                Assert.Equal(500, BL.PackageProcessor.PCR.Utilities.CalculateMvaFilesDurantion((int)new FileInfo(path).Length, 1));
                Assert.Equal(0, BL.PackageProcessor.PCR.Utilities.CalculateMvaFilesDurantion(44, 1));
            }
            finally
            {
                // Removes the temp file even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
