/*
 * Builds a temporary folder holding a "Data store" file of server XML protected with DPAPI, then
 * checks that DataStoreDecryptHandler decrypts it and returns the raw certificates and pass phrase
 * of the server named "PN Lab".
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SSLAdminTool;
using Xunit;

namespace Tests
{
    public class SslAdminToolTests
    {
        [Fact]
        public void ReadsAServersCertificatesFromAProtectedStore()
        {
            // The GUID in "N" format gives each run its own folder.
            string folder = Path.Combine(Path.GetTempPath(), "ARSDataAdmin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Data store"));
            try
            {
                // The first server has a different name and no client certificate, so the lookup
                // must match by ServerName rather than take the first entry.
                const string xml = "<Servers><Server><ServerName>PN Other</ServerName><CACertRawData>T3RoZXI=</CACertRawData></Server>"
                    + "<Server><ServerName>PN Lab</ServerName><ServerIP>127.0.0.1</ServerIP><PassworPhrase>phrase</PassworPhrase>"
                    + "<CACertRawData>Q0E=</CACertRawData><ClientCertRawData>Q2xpZW50</ClientCertRawData></Server></Servers>";
                // The same entropy bytes and LocalMachine scope are needed to unprotect the file.
                File.WriteAllBytes(Path.Combine(folder, "Data store", "ARSData.xml"), ProtectedData.Protect(Encoding.UTF8.GetBytes(xml),
                    Encoding.UTF8.GetBytes("ServersPortNumber"), DataProtectionScope.LocalMachine));

                RawData data = new DataStoreDecryptHandler(arsDataAdminFolder: folder).GetRawCertData("PN Lab");

                Assert.Equal("Q0E=", data.mRawCACert);
                Assert.Equal("Q2xpZW50", data.mRawCliCert);
                Assert.Equal("phrase", data.mPassPhrase);
            }
            finally
            {
                // Recursive delete, which runs even if an assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
