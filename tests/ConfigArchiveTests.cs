using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
    public class ConfigArchiveTests
    {
        // Saving a radio as .xctb builds its header (IV stamp, protection flag) and its metadata
        // (key-view password, SHA-256 of the radio) before the AES step; the reader's header
        // handler gives them back. (AES itself, AesCng, is not implemented under Mono.)
        [Fact]
        public void XctbArchivePartsReadBackTheRadioAndItsChecksum()
        {
            byte[] iv = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            var radio = new MatrixRadio { SerialNumber = "752TTA1234", ModelNumber = "M27QSS9PW1AN" };

            var (header, metadata) = new FileEncryptor().ConvertArchivePartsToBytes(iv, radio, "view-pass", true);

            var handler = new BinaryFileHeaderHandlerV4();
            Assert.True(handler.IsMatch(header));
            var readHeader = (XctbArchiveHeader)handler.DecryptHeader(header);
            var readMetadata = handler.DecryptMetadata(metadata, out byte[] radioBytes);
            var readRadio = (MatrixRadio)DtoSerializers.DataContractSerializer(typeof(MatrixRadio), null).ReadObject(new MemoryStream(radioBytes));

            Assert.Equal(("xctb", "u", Convert.ToBase64String(iv)), (readHeader.Type, readHeader.Protect, readHeader.Stamp));
            Assert.Equal("view-pass", readMetadata.KeyViewPassword);
            Assert.Equal(Convert.ToBase64String(SHA256.Create().ComputeHash(radioBytes)), readMetadata.RadioDataChecksum);
            Assert.Equal(("752TTA1234", "M27QSS9PW1AN"), (readRadio.SerialNumber, readRadio.ModelNumber));
        }
    }
}
