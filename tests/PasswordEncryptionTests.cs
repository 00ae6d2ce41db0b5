/*
 * Checks that a password encrypted with AESCryptography's default key decrypts back unchanged, and
 * that its encrypted form is a 96-character string that differs from the password.
 */
using authAES;
using Xunit;

namespace Tests
{
    public class PasswordEncryptionTests
    {
        [Fact]
        public void DefaultKeyEncryptionRoundTripsAPassword()
        {
            string encrypted = AESCryptography.AESEncryptWithDefKey("radio-pass");

            Assert.Equal(96, encrypted.Length);
            Assert.NotEqual("radio-pass", encrypted);
            Assert.Equal("radio-pass", AESCryptography.AESDecryptWithDefKey(encrypted));
        }
    }
}
