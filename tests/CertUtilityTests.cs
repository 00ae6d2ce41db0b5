using System;
using System.IO;
using Pritatro.Security.APTCertUtility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 049's certificate tool: the passphrase it ships embedded.
    /// </summary>
    public class CertUtilityTests
    {
        [Fact]
        public void TheDefaultPassphraseIsDeployedAsTwoProtectedFiles()
        {
            var password = new APTCertPassword();
            Assert.True(password.Password.Length > 0);

            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The tool joins the folder and the file names with a backslash.
            string outDir = Path.Combine(dir, "out");
            password.DeployPassword(outDir);

            Assert.True(new FileInfo(outDir + @"\aptDpCfg.info").Length > 0);
            Assert.True(new FileInfo(outDir + @"\aptDp.info").Length > 0);
            Directory.Delete(dir, true);
        }
    }
}
