using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Xunit;

namespace Tests
{
    public class ArchiveHeaderTests
    {
        // An archive's header, written before the configuration bytes, is recognised again by the
        // reader, which reads it back and hands on the bytes after it.
        [Fact]
        public void WrittenHeaderIsFoundAndReadBack()
        {
            var payload = new byte[] { 1, 2, 3, 4 };
            var file = new BinaryFileHeaderHandlerV3().GenerateHeader().Concat(payload).ToArray();

            var handler = BinaryFileHeaderHandlerList.GetHandler(file);
            var header = handler.DecryptHeader(file);

            Assert.IsType<BinaryFileHeaderHandlerV3>(handler);
            Assert.Equal(Environment.UserName, header.User);
            Assert.Equal(payload, handler.RevisedByteBuffer);
        }
    }
}
