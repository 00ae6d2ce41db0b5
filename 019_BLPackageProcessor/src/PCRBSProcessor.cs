/*
 * Loads a Bluetooth sensor package from a JSON file and returns it as a package. ParsePackageFile
 * checks the file extension, and GetPackageInfo reads the whole file as UTF-8 text and sets the
 * package name and URL from the path. FillPackageInfo then copies the properties found under
 * tedsGroup.metaTEDS.msiDefinedSection.signature onto that same package. Any parse failure is
 * logged and swallowed, so a bad file still yields a package that has only its name and URL set.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using CommonUtility;
using BL.Utility;
using System.Globalization;

namespace BL.PackageProcessor
{
    public class PCRBSProcessor : IPkgProcessor
    {
        /// <summary>
        /// Rejects files whose extension LPVAUtitity.IsBSExtension does not accept before any file
        /// access takes place.
        /// </summary>
        public Package ParsePackageFile(Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo packageFile)
        {
            if (!LPVAUtitity.IsBSExtension(packageFile.pkgFile.FullName))
            {
                throw new LegacyCommonException(CommonErrorCode.BSs_INVALID_BS_FILE);
            }

            return GetPackageInfo(packageFile.pkgFile.FullName);
        }

        /// <summary>
        /// The package name is the file name without its directory, and the URL is the full path as
        /// given. Both are set before the JSON is read, so they survive a failed parse.
        /// </summary>
        public PCRBluetoothSensorFile GetPackageInfo(string filePath)
        {
            var package = new PCRBluetoothSensorFile();
            var Content = string.Empty;

            using (FileStream FileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader reader = new StreamReader(FileStream, Encoding.UTF8))
                {
                    Content = reader.ReadToEnd();
                }
            }

            package.PackageName = Path.GetFileName(filePath);
            package.RMFile = new RMFile { Url = filePath };
            FillPackageInfo(package, Content);

            return package;
        }

        private void FillPackageInfo(PCRBluetoothSensorFile pack, string fileContent)
        {
            try
            {
                // The JSON is accessed through dynamic members. A malformed document, or a missing
                // object anywhere along the path, ends in the catch block below rather than
                // returning early.
                dynamic BSFileobj = JObject.Parse(fileContent);
                dynamic BSSingleObject = BSFileobj.tedsGroup.metaTEDS.msiDefinedSection.signature;
                
                // Marking each error as handled makes Json.NET skip a property it cannot convert
                // and keep populating the rest, instead of aborting the whole copy.
                EventHandler<Newtonsoft.Json.Serialization.ErrorEventArgs> errorHandler = (sender, args) =>
                {
                    // set flag as handled
                    args.ErrorContext.Handled = true;
                };

                var errorWhenDeserializing = new JsonSerializerSettings { Error = errorHandler };

                // PopulateObject writes the matching properties onto the existing package
                // instance, so the name and RMFile that were set earlier are kept.
                JsonConvert.PopulateObject(BSSingleObject.ToString(Formatting.None), pack, errorWhenDeserializing);
            }
            catch (Exception ex)
            {
                // The error is only logged at Debug level and not rethrown, so callers receive a
                // partly filled package.
                BlLogManager.GetLogger("RmcBll_Logger").Debug(string.Format(CultureInfo.InvariantCulture, "Could not read Bluetooth Sensor file properties. {0}", ex.Message));
            }
        }
    }
}
