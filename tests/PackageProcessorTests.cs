/*
 * Checks that PackageProcessorFactory picks the PCR processor for a package type, and how that
 * processor parses or refuses a file. Analyse writes the content to a uniquely named temp file,
 * parses it and deletes it afterwards.
 */
using System;
using System.IO;
using BL.PackageProcessor;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Xunit;

namespace Tests
{
    public class PackageProcessorTests
    {
        private static Package Analyse(PackageType type, string fileName, string content)
        {
            // The GUID prefix keeps the name unique, while the name still ends in the given file
            // name.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + fileName);
            File.WriteAllText(path, content);
            try
            {
                IPkgProcessor processor = PackageProcessorFactory.Instance.GetPackageProcessor(PACType.PCR, type);
                return processor.ParsePackageFile(new PackageFileInfo { pkgFile = new FileInfo(path) });
            }
            finally
            {
                // Deletes in finally, so a parse that throws still removes the file.
                File.Delete(path);
            }
        }

        [Fact]
        public void AWoCFileIsReadByTheProcessorOfItsPackageType()
        {
            var package = Assert.IsType<WoCConfigFile>(Analyse(PackageType.WocFile, "woc.json", "{\"version\":\"1.2\",\"ugw\":\"u\",\"content\":\"c\"}"));

            Assert.Equal("1.2", package.Version);
        }

        [Fact]
        public void AWoCFileWithAnUnknownPropertyIsRefused()
        {
            // The extra property x is enough to refuse an otherwise valid file.
            var error = Assert.Throws<LegacyCommonException>(() => Analyse(PackageType.WocFile, "woc.json", "{\"version\":\"1.2\",\"ugw\":\"u\",\"content\":\"c\",\"x\":1}"));

            Assert.Equal((int)CommonErrorCode.INVALID_WOC_CONFIG_FILE, error.ErrorCode);
        }

        [Fact]
        public void APackageTypeWithNoProcessorIsRefused()
        {
            // The factory itself throws here, before any file is read.
            Assert.Throws<ArgumentOutOfRangeException>(() => PackageProcessorFactory.Instance.GetPackageProcessor(PACType.PCR, PackageType.General));
        }
    }
}
