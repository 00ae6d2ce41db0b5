/*
 * Reads and writes configuration packages: zip archives holding a Manifest.xml, a codeplug .cmp
 * file and, optionally, a License.lic file. ExtractPbaFromConfigPackage chains
 * ReadCodeplugFileFromConfigPackage, which finds the codeplug through the manifest, with
 * ConvertCmpToPba, which converts the bytes using a CmpConverter set to the device's codeplug
 * version. GenerateConfigPackage goes the other way: it converts a PbaObject to .cmp bytes and
 * zips them with a manifest built by GenerateManifestDocument. A package produced here can be read
 * back, because the fixed codeplug entry name matches the sourceFilename in the manifest template.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using CodeplugConverter.PbaConverters;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
namespace BL.Operations.Utility
{
    public class PcrConfigPackageHelper
    {
        private const string ManifestFileName = "Manifest.xml";
        /// <summary>
        /// Selects the sourceFilename of the first component whose fileType text is Codeplug. The
        /// license component's fileType text is licenseFile, so it never matches.
        /// </summary>
        private const string CodeplugFilenameXpath = "//component[fileType = 'Codeplug']/sourceFilename";
        /// <summary>
        /// Name of the codeplug entry written by GenerateConfigPackage; the manifest template's
        /// sourceFilename holds the same name.
        /// </summary>
        private const string CmpWriteFileName = "codeplug.cmp";
        private const string LicenseFileName = "License.lic";

        /// <summary>
        /// Manifest template with a single codeplug component. A license component is appended to
        /// the root element when needed.
        /// </summary>
        private const string ManifestXml =
              @"<?xml version='1.0' encoding='UTF-8' standalone='yes'?>
<RadioNext schemaVersion=""1.1.1"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:noNamespaceSchemaLocation=""URL"">
  <manifestVersion>1.0.0</manifestVersion>
  <packageVersion>1.1.1</packageVersion>
  <packageDescription>Device Manager Configuration File v1.0.1</packageDescription>
  <component>
    <sourceFilename>codeplug.cmp</sourceFilename>
    <fileType subType=""Codeplug"">Codeplug</fileType>
    <fileName></fileName>
    <targetDir></targetDir>
  </component>
</RadioNext>
";

        /// <summary>
        /// Component fragment that is loaded as its own XML document and imported into the manifest
        /// by GenerateManifestDocument.
        /// </summary>
        private const string LicenseFileComponent = @"<component>
  <sourceFilename>License.lic</sourceFilename>
  <fileType subType =""FlexeraLicenseFile"">licenseFile</fileType>
  <fileName></fileName>
  <targetDir></targetDir>
</component>
";

        /// <summary>
        /// Read codeplug file (i.e. .cmp) from PCR config package (i.e. zip file)
        /// </summary>
        /// <param name="configPackageFile">config package file</param>
        /// <returns>byte array of codeplug file</returns>
        public static byte[] ReadCodeplugFileFromConfigPackage(byte[] configPackageFile)
        {
            // The archive is opened for reading. Entries are looked up by Name, the file name
            // without any folder path, and the first match is used.
            using (var memoryStream = new MemoryStream(configPackageFile))
            using (var archive = new ZipArchive(memoryStream))
            {
                // Get manifest file
                var manifestEntry = archive.Entries.FirstOrDefault(e => e.Name == PcrConfigPackageHelper.ManifestFileName);
                if (manifestEntry == null)
                {
                    throw new FileNotFoundException($"No manifest file named {PcrConfigPackageHelper.ManifestFileName} found in configpackage file");
                }

                var manifestDocument = new XmlDocument();
                using (var manifestStream = manifestEntry.Open())
                {
                    manifestDocument.Load(manifestStream);
                }

                // Get filename of codeplug file from manifest
                var cmpFilename = manifestDocument.SelectSingleNode(CodeplugFilenameXpath)?.InnerText;
                // A missing codeplug component and an empty sourceFilename both end here as
                // InvalidDataException.
                if (String.IsNullOrEmpty(cmpFilename))
                {
                    throw new InvalidDataException("No codeplug filename found in config package manifest");
                }

                // Get codeplug file
                var codeplugEntry = archive.Entries.FirstOrDefault(e => e.Name == cmpFilename);
                if (codeplugEntry == null)
                {
                    throw new FileNotFoundException($"No codeplug file named {cmpFilename} found in configpackage file");
                }

                using (var codeplugStream = codeplugEntry.Open())
                {
                    using (var tempMemoryStream = new MemoryStream())
                    {
                        // The entry stream is copied into a memory buffer so the bytes outlive the
                        // archive and streams being disposed.
                        codeplugStream.CopyTo(tempMemoryStream);
                        return tempMemoryStream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Direct convert cmp
        /// </summary>
        /// <param name="codeplug"></param>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        public static PbaObject ConvertCmpToPba(byte[] codeplug, DeviceInfo deviceInfo)
        {
            // The device's codeplug version is given to the converter and also written to the
            // result's CodeplugData.CPVersion.
            var converter = new CmpConverter() { CodeplugVersion = deviceInfo.CodeplugVersion };
            var pba = converter.ToPba(codeplug);
            pba.CodeplugData.CPVersion = deviceInfo.CodeplugVersion;
            return pba;
        }

        private static byte[] ConvertPbaToCmp(PbaObject pba)
        {
            // Writing back uses a converter with no codeplug version set.
            var converter = new CmpConverter();

            return converter.ToBytes(pba);
        }

        /// <summary>
        /// Extract PBA from config package (zip file)
        /// This is get cmp from config package first, then convert cmp to PBA
        /// </summary>
        /// <param name="configPackageFile">config package file</param>
        /// <returns>PBA object</returns>
        public static PbaObject ExtractPbaFromConfigPackage(byte[] configPackageFile, DeviceInfo deviceInfo)
        {
            return ConvertCmpToPba(ReadCodeplugFileFromConfigPackage(configPackageFile), deviceInfo);
        }

        /// <summary>
        /// Generate config package (zip file) of codeplug (.cmp) and License.lic
        /// </summary>
        /// <param name="pba">codeplug pba object</param>
        /// <param name="licenseFile">radio license file (License.lic)</param>
        /// <returns>byte array of config package</returns>
        public static byte[] GenerateConfigPackage(PbaObject pba, byte[] licenseFile)
        {
            // Only null means no license. An empty array still adds the License.lic entry and its
            // manifest component.
            var hasLicenseFile = (licenseFile != null);

            using (var memoryStream = new MemoryStream())
            {
                using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create))
                {
                    // Create manifest file
                    var manifestEntry = archive.CreateEntry(PcrConfigPackageHelper.ManifestFileName);
                    using (var entryStream = manifestEntry.Open())
                    {
                        // The manifest lists the license component only when the license entry is
                        // also written below.
                        var fileBytes = GenerateManifestDocument(hasLicenseFile);
                        entryStream.Write(fileBytes, 0, fileBytes.Length);
                    }

                    // Create codeplug file
                    var byteArray = ConvertPbaToCmp(pba);
                    var fileEntry = archive.CreateEntry(PcrConfigPackageHelper.CmpWriteFileName);
                    using (var entryStream = fileEntry.Open())
                    {
                        entryStream.Write(byteArray, 0, byteArray.Length);
                    }

                    // Create license file
                    if (hasLicenseFile)
                    {
                        var licenseEntry = archive.CreateEntry(PcrConfigPackageHelper.LicenseFileName);
                        using (var entryStream = licenseEntry.Open())
                        {
                            entryStream.Write(licenseFile, 0, licenseFile.Length);
                        }
                    }
                }

                // The array is taken after the archive's using block because ZipArchive in Create
                // mode writes the zip central directory on dispose; reading earlier would give an
                // incomplete archive.
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Generate custom xml document as manifest file
        /// </summary>
        /// <param name="addLicenseFile">flag indicates if the package containing license file</param>
        /// <returns>byte array of Manifest.xml</returns>
        public static byte[] GenerateManifestDocument(bool addLicenseFile)
        {
            // The template is parsed into a document so the license component can be added as a
            // node.
            var document = new XmlDocument();
            // Generate default manifest content
            document.LoadXml(PcrConfigPackageHelper.ManifestXml);

            if (addLicenseFile)
            {
                var licenseDocument = new XmlDocument();
                // Generate license component content
                licenseDocument.LoadXml(LicenseFileComponent);
                // concatenate content of generated xml doc to document
                var importLicenseNode = document.ImportNode(licenseDocument.DocumentElement, true);
                // ImportNode copies the fragment into this document, because XmlDocument rejects
                // nodes owned by another document. The component is placed after the codeplug
                // component.
                document.DocumentElement.AppendChild(importLicenseNode);
            }

            using (var memoryStream = new MemoryStream())
            {
                // The document is saved as UTF-8 through a StreamWriter onto the memory stream.
                TextWriter writer = new StreamWriter(memoryStream, Encoding.UTF8);
                document.Save(writer);
                // The stream is rewound so the whole written content is read into the result
                // array.
                memoryStream.Position = 0;
                var result = new byte[memoryStream.Length];
                memoryStream.Read(result, 0, (Int32)memoryStream.Length);
                return result;
            }
        }
    }
}
