/*
 * Tests of the data a radio job carries, each building an input, sending it one way and back, and
 * comparing the result with the source. DeviceInfo.Copy is checked for depth. PbaObject is
 * serialized to bytes and read back with its codeplug items, file sets and language packs. The
 * FastLZ and LZMA wrappers compress and decompress one buffer. CryptAndZip mixes and unmixes a
 * short buffer and a buffer of exactly one plain block. CSecureException is split into its id,
 * source and message. The tests share no state.
 */
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.CompressionWrapper;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.TetraSecurity;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The data a radio job carries: device information (036), the PBA (108), compressed (063)
    /// and TETRA-encoded (032) buffers.
    /// </summary>
    public class CommunicationDataTests
    {
        [Fact]
        public void DeviceInfoCopyIsDeep()
        {
            var device = new DeviceInfo { SerialNumber = "123ABC", Family = ProductFamily.TELTERA, ConnectionInfo = new ConnectionInfo { SessionID = 7 } };

            DeviceInfo copy = device.Copy();
            // Changing the copy's ConnectionInfo leaves the source's session id at 7, so the copy
            // holds its own ConnectionInfo.
            copy.ConnectionInfo.SessionID = 8;

            Assert.Equal("123ABC", copy.SerialNumber);
            Assert.Equal(ProductFamily.TELTERA, copy.Family);
            Assert.Equal(7, device.ConnectionInfo.SessionID);
        }

        [Fact]
        public void PbaKeepsCodeplugItemsAndFileSetsThroughItsBytes()
        {
            // Items are keyed by their header. The reads below look them up with new but equal
            // headers, so the collection must match headers by value.
            var items = new IshItemCollection
            {
                { new IshHeader(0xD0, 0x384, 0), new IshItem(new byte[] { 1, 2, 3 }) },
                { new IshHeader(0xD4, 0x387, 2), new IshItem(new byte[] { 9 }) },
            };
            var pba = new PbaObject();
            pba.SetCodeplug(items);
            pba.FileSetList.Add(new FileSet("Configuration"));
            pba.LanguagePackData = new LanguagePackData();
            pba.LanguagePackData.LanguagePacks.Add(new AstroFilePackInfo { radioFilePath = "dat_fr_FR_1.0.0" });

            // Only what survives SerializeToBytes and DeserializeFromBytes is checked: the items,
            // the file set and the language pack's path.
            PbaObject read = PbaObject.DeserializeFromBytes(pba.SerializeToBytes());

            IshItemCollection readItems = read.GetCodeplugInIshItemCollection();
            Assert.Equal(new byte[] { 1, 2, 3 }, readItems[new IshHeader(0xD0, 0x384, 0)].Data);
            Assert.Equal(new byte[] { 9 }, readItems[new IshHeader(0xD4, 0x387, 2)].Data);
            Assert.Equal("Configuration", read.FileSetList.Single().Name);
            Assert.Equal("dat_fr_FR_1.0.0", ((AstroFilePackInfo)read.LanguagePackData.LanguagePacks.Single()).radioFilePath);
        }

        [Fact]
        public void FastLzAndLzmaBuffersDecompressToTheSource()
        {
            // The repeated 24-character phrase times 200, plus "end", gives 4803 bytes of highly
            // repetitive input.
            byte[] source = System.Text.Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("TTS rule: ABC -> a b c; ", 200)) + "end");

            // The output buffer is twice the source plus 66 bytes. fastLength goes in as its
            // capacity and comes back as the number of bytes written.
            byte[] fast = new byte[source.Length * 2 + 66];
            uint fastLength = (uint)fast.Length;
            FastLZWrapper.DataCompress(source, fast, ref fastLength);
            byte[] fastOut = new byte[source.Length];
            uint fastOutLength = 0;
            // Only the written prefix is passed in. fastOutLength starts at 0 and comes back as
            // the decompressed length.
            FastLZWrapper.DataDecompress(fast.Take((int)fastLength).ToArray(), fastOut, ref fastOutLength);

            byte[] lzma = new byte[source.Length + 1024];
            ulong lzmaLength = (ulong)lzma.Length;
            LZMAWrapper.DataCompress(source, lzma, ref lzmaLength, 1 << 16);
            ulong lzmaOutLength = 0;
            // The LZMA wrapper allocates lzmaOut itself, so it is compared whole with no trimming.
            LZMAWrapper.DataDecompress(lzma.Take((int)lzmaLength).ToArray(), out byte[] lzmaOut, ref lzmaOutLength);

            // The compressed size must be under 4803 / 4 = 1200 bytes.
            Assert.True(fastLength < source.Length / 4);
            Assert.Equal(source, fastOut.Take((int)fastOutLength).ToArray());
            Assert.Equal(source, lzmaOut);
        }

        [Fact]
        public void TetraMixedBufferUnmixesToTheSource()
        {
            // The key is 24 bytes (1 to 24) and the IV is 8 bytes (40 to 47).
            byte[] key = Enumerable.Range(1, 24).Select(i => (byte)i).ToArray();
            byte[] iv = Enumerable.Range(40, 8).Select(i => (byte)i).ToArray();
            byte[] source = System.Text.Encoding.ASCII.GetBytes("S3150000000048656C6C6F2C205445545241AA");
            byte[] mixed = null;
            byte[] unmixed = null;

            Assert.True(CryptAndZip.CompressMixFile(source, ref mixed, true, key, iv));
            CryptAndZip.UnmixDecompressFile(mixed, ref unmixed, true, key, iv);

            // The mixed buffer must differ from the source, so the round trip below is not a plain
            // copy.
            Assert.NotEqual(source, mixed);
            Assert.Equal(source, unmixed);
        }

        [Fact]
        public void TetraMixedBufferOfWholeBlocksUnmixesToTheSource()
        {
            // With its 64-byte header the buffer fills one 512 KiB plain block exactly.
            byte[] key = Enumerable.Range(1, 24).Select(i => (byte)i).ToArray();
            byte[] iv = Enumerable.Range(40, 8).Select(i => (byte)i).ToArray();
            // That is 524288 − 64 = 524224 bytes of a pattern that repeats every 251 bytes.
            byte[] source = Enumerable.Range(0, 524288 - 64).Select(i => (byte)(i % 251)).ToArray();
            byte[] mixed = null;
            byte[] unmixed = null;

            Assert.True(CryptAndZip.CompressMixFile(source, ref mixed, false, key, iv));
            CryptAndZip.UnmixDecompressFile(mixed, ref unmixed, false, key, iv);

            Assert.Equal(source, unmixed);
        }

        [Fact]
        public void SecureExceptionParsesItsIdSourceAndMessage()
        {
            uint id = 0;
            string source = null, message = null, trace = null;

            // The text is split on '|' into id, source, message and trace in that order. Only the
            // first three are checked.
            CSecureException.ParseException(new CSecureException("2388|Secure|EncryptData|trace|"), ref id, ref source, ref message, ref trace);

            Assert.Equal(2388u, id);
            Assert.Equal("Secure", source);
            Assert.Equal("EncryptData", message);
        }
    }
}
