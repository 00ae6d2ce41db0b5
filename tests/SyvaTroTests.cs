using System;
using System.Security;
using SyvaTro;
using Xunit;

namespace Tests
{
    public class SyvaTroTests
    {
        [Fact]
        public void CryptoRefusesACallerNotSignedWithItsKey()
        {
            // The test assembly (and this build of SyvaTro) carries no strong name.
            var ex = Assert.Throws<TypeInitializationException>(() => new TornevanEncryptDecrypt());

            Assert.IsType<SecurityException>(ex.InnerException);
        }
    }
}
