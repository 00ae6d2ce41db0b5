/*
 * Reads a WoC configuration file in JSON and returns it as a package that carries its version.
 * ParsePackageFile accepts only a .json extension, and GetPackageInfo reads the file as UTF-8 and
 * sets the name and URL from the path. FillPackageInfo then deserializes the content strictly into
 * WoCFileStructur. Unlike the Bluetooth sensor processor, any content error is rethrown as
 * INVALID_WOC_CONFIG_FILE with the cause attached.
 */
using System;
using System.IO;
using System.Text;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Newtonsoft.Json;

namespace BL.PackageProcessor
{
    public class WoCConfigFileProcessor : IPkgProcessor
    {
        private const string WocFileExtension = ".json";

        public Package ParsePackageFile(Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo packageFile)
        {
            if (!IsWoCExtension(packageFile.pkgFile.FullName))
            {
                throw new LegacyCommonException(CommonErrorCode.INVALID_WOC_CONFIG_FILE_EXTENSION);
            }

            return GetPackageInfo(packageFile.pkgFile.FullName);
        }

        private WoCConfigFile GetPackageInfo(string filePath)
        {
            var package = new WoCConfigFile();
            var fileContent = string.Empty;

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader reader = new StreamReader(fileStream, Encoding.UTF8))
                {
                    fileContent = reader.ReadToEnd();
                }
            }

            package.PackageName = Path.GetFileName(filePath);
            package.RMFile = new RMFile { Url = filePath };
            FillPackageInfo(package, fileContent);

            return package;
        }

        private void FillPackageInfo(WoCConfigFile pack, string fileContent)
        {
            // With MissingMemberHandling.Error, any JSON property that has no match in
            // WoCFileStructur fails deserialization, so the file may contain only version, ugw and
            // content.
            var errorWhenDeserializing = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error };
            try
            {
                var WoCFi = JsonConvert.DeserializeObject<WoCFileStructur>(fileContent, errorWhenDeserializing);
                // Only Version is copied into the package, although ugw and content must also be
                // present for the file to be accepted.
                pack.Version = WoCFi.Version;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.INVALID_WOC_CONFIG_FILE, ex);        
            }
        }

        /// <summary>
        /// Compares the extension ignoring case, so both ".JSON" and ".json" pass.
        /// </summary>
        private bool IsWoCExtension(string filePath)
        {
            return Path.GetExtension(filePath).Equals(WocFileExtension, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// With JsonRequired, each of the three properties must be present in the JSON and must not be
    /// null, or deserialization throws.
    /// </summary>
    public class WoCFileStructur
    {
        [JsonProperty("version")]
        [JsonRequired]
        public string Version { get; set; }

        [JsonProperty("ugw")]
        [JsonRequired]
        public string Ugw { get; set; }

        [JsonProperty("content")]
        [JsonRequired]
        public string Content { get; set; }
    }
}
