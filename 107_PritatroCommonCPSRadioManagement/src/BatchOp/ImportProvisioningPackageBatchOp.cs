/*
 * Imports provisioning package archives one file at a time. For each file it finds manifest.xml
 * inside the archive and extracts it to a temporary file. It then parses and validates the
 * manifest into a provisioning package description and passes that to the package management
 * service. The result is pushed to the view cache, as an update when a package was replaced and as
 * an addition otherwise. Parsing needs ManifestFileRoot to be set by a subclass, and
 * AddtionalValidateManifestFile lets subclasses add checks. Any CommonException for a file is
 * recorded as a failed job, and the loop moves on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using System.ComponentModel;
using System.Globalization;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    /// <summary>
    /// Import Provisioning Package Batch operation
    /// </summary>
    public class ImportProvisioningPackageBatchOp : AbstractBatchOp<string>
    {
        /// <summary>
        /// Name of the element ParseManifestFile searches for. This constructor leaves it unset, so
        /// using this class directly makes every file fail with an ArgumentException message.
        /// </summary>
        protected string ManifestFileRoot { get; set; }

        public ImportProvisioningPackageBatchOp(List<string> fileList)
            : base(null)
        {
            this.SelectedItems = fileList;
        }

        public override JobType Type
        {
            get { return JobType.PROVISIONING_PACKAGE_IMPORT; }
        }

        public override string JobName
        {
            get { return Resources.RMC_PM_ImportPackages; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {

            int count = 0;
            foreach (string file in this.SelectedItems)
            {
                TELTERAPackage teltera = null;
                if (this.CancellationPending)
                    return;

                try
                {
                    // An empty path means no archive entry was named manifest.xml. A file that
                    // cannot be opened as a zip throws UNSUPPORTED_PACKAGE inside ExtractFile
                    // instead.
                    string manifestFile = ExtractFile(file, "manifest.xml");
                    if (string.IsNullOrEmpty(manifestFile))
                        throw new LegacyCommonException(Resources.RMC_TELTERA_Manifest_File_Absent);
                    
                    // Parse the manifest file
                    teltera = ParseManifestFile(file, manifestFile);

                    // This also catches a manifest that passed the required checks but was
                    // rejected by AddtionalValidateManifestFile, since that leaves RMFile unset.
                    if (teltera == null || teltera.RMFile == null || teltera.RMFile.Url == null)
                        throw new LegacyCommonException(Resources.RMC_PM_CpsDidntReturnInfo + " " + string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.RMC_PM_File0, file));

                    bool replacePackageSucess = false;

                    // The package path is passed both as the location and as the file name.
                    PackageSummary pkg = ServiceContainer.Instance.PackageManagementService.CheckAndImportBacthPackage(this.JobContainerGuid, file,
                                                                                                                    teltera, file,
                                                                                                                    out replacePackageSucess);

                    if (pkg != null)
                    {
                        UIModels.GeneralPackage generalPackage = ModelConverter.ToUiModel(pkg) as UIModels.GeneralPackage;
                        if (replacePackageSucess)
                            ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<UIModels.GeneralPackage>() { generalPackage });
                        else
                            ViewCacheNotifier.NotifyViewCacheAddItems(new List<UIModels.GeneralPackage>() { generalPackage });
                    }
                }
                catch (Pritatro.Common.CustomException.CommonException cex)
                {
                    BatchOperationJob failureJob = new BatchOperationJob();
                    failureJob.JobDescription = file;
                    failureJob.ErrorCode = cex.ErrorCode;
                    failureJob.ErrorMessage = cex.Message;
                    if(cex.CommonExceptionData!=null)
                    {
                        failureJob.Parameters = JobErrorParameterConverter.ConverterParameterArrayToString(cex.CommonExceptionData.Paramters);
                    }                    
                    failureJob.JobStatus = JobStatus.COMPLETED_FAILURE;
                    failureJob.JobContainerUuid = this.JobContainerGuid;
                    ServiceContainer.Instance.RadioService.AddBatchOperationJob(failureJob);
                }
                
                // Pre-increment reports 1 after the first file, counting failures as well as
                // successes.
                this.ReportProgress(++count);

            }

        }

        /// <summary>
        /// Extract the manifest file from the provisioning package file
        /// </summary>
        /// <param name="file">Package sent to CPS</param>
        /// <param name="tobeFound">Manifest file</param>
        /// <returns>File path of the Manifest file if found, empty string otherwise</returns>
        private string ExtractFile(string file, string tobeFound)
        {
            string manifest = string.Empty;
            try
            {
                // Every extraction shares one folder under the system temp path. CreateDirectory
                // does nothing if the folder already exists.
                string tempDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "mPackage$");
                System.IO.Directory.CreateDirectory(tempDirectory);

                using (ZipArchive archive = ZipFile.OpenRead(file))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // entry.Name is the file-name part of the entry, so a manifest.xml in any
                        // folder of the archive matches, in any letter case. The first match wins.
                        if (entry.Name.Equals(tobeFound, StringComparison.OrdinalIgnoreCase))
                        {
                            // A random file name keeps separate extractions in the shared folder
                            // from writing over each other.
                            manifest = System.IO.Path.Combine(tempDirectory, System.IO.Path.GetRandomFileName());
                            entry.ExtractToFile(manifest, true); // Overwrite the manifest file if one already exists
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonErrorCode.UNSUPPORTED_PACKAGE);
            }
            return manifest;
        }

        /// <summary>
        /// Parse the manifest file to find out the Package Version and Description
        /// </summary>
        private TELTERAProvisioning ParseManifestFile(string package, string manifest)
        {
            TELTERAProvisioning pkg = null;
     
            using (XmlReader reader = XmlReader.Create(manifest))
            {
                try
                {                  
                    // CreatedDate is set before validation, so a package rejected by the
                    // additional check still comes back with only this field filled.
                    pkg = new TELTERAProvisioning();
                    pkg.CreatedDate = DateTime.Now;
                    XDocument doc = XDocument.Load(reader);
                    
                    if (string.IsNullOrEmpty(this.ManifestFileRoot))
                        throw new System.ArgumentException("ManifestFileRoot");

                    string error_msg = string.Empty;

                    /// Root, top level element of manifest file is not TELTERA
                    IEnumerable<XElement> root = doc.Descendants(this.ManifestFileRoot);
                    if (root == null || !root.Any())
                    {
                        error_msg = Resources.RMC_Manifest_File_Mismatch;
                    }
                    else
                    {
                        /// Elements need to exist in manifest.xml
                        IEnumerable<XElement> version = doc.Descendants("manifestVersion");
                        IEnumerable<XElement> pkgversion = doc.Descendants("packageVersion");
                        IEnumerable<XElement> pkgdescription = doc.Descendants("packageDescription");
                        XElement element = root.First();

                        // Required items are checked in this order, and only the first one missing
                        // is reported: the schemaVersion attribute on the root, then
                        // packageVersion, manifestVersion and a non-empty packageDescription.
                        if (element.Attribute("schemaVersion") == null)
                        {
                            error_msg = Resources.RMC_TELTERA_Package_Schema_Version_Absent;
                        }
                        else if (!pkgversion.Any() || pkgversion.First().Value == null)
                        {
                            error_msg = Resources.RMC_TELTERA_Package_Version_Absent;
                        }
                        else if (!version.Any() || version.First().Value == null)
                        {
                            error_msg = Resources.RMC_TELTERA_Manifest_Version_Absent;
                        }
                        else if (!pkgdescription.Any() || string.IsNullOrEmpty(pkgdescription.First().Value))
                        {
                            error_msg = Resources.RMC_TELTERA_Package_Description_Absent;
                        }
                        /// Additional validation steps on package
                        else if (AddtionalValidateManifestFile(element, pkgdescription.First().Value))
                        {
                            pkg.PackageVersion = pkgversion.First().Value;
                            pkg.ManifestRoot = this.ManifestFileRoot;
                            pkg.ManifestVersion = version.First().Value;
                            pkg.PackageDescription = pkgdescription.First().Value.Trim();
                            // Only fileType elements whose text is exactly "Staging" count, with
                            // matching case.
                            pkg.IsContainStage = doc.Descendants("fileType").Count(e => e.Value.Equals("Staging")) != 0; // Is provisioning package containing staging?
                            // For example, a manifest with three action elements reading "reboot"
                            // gives a RebootCount of 3.
                            pkg.RebootCount = doc.Descendants("action").Count(e => e.Value.Equals("reboot")); // How many reboot actions there are in manifest.xml
                            // The package name is the archive's file name without its extension.
                            // For example, a path ending in "site.zip" gives "site".
                            pkg.PackageName = Path.GetFileNameWithoutExtension(package);
                            pkg.RMFile = new RMFile() { Url = package };
                        }
                    }

                    if (!string.IsNullOrEmpty(error_msg))
                        throw new LegacyCommonException(error_msg);
                }
                catch (Exception e)
                {
                    // Every exception, including the validation errors raised above, is rethrown
                    // as a LegacyCommonException carrying only the original message.
                    throw new LegacyCommonException(e.Message);
                }
                finally
                {
                    reader.Close();
                }
            }
            return pkg;
        }

        /// <summary>
        /// Hook that runs after the required elements are found, taking the root element and the
        /// description. Returning false leaves the package unfilled, which makes the import of that
        /// file fail.
        /// </summary>
        protected virtual bool AddtionalValidateManifestFile(XElement root, string pkgDescription)
        {
            return true;
        }
    }   
}
