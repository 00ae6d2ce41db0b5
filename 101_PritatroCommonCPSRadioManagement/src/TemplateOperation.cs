/*
 * Connects the radio-management template and feature interfaces to a shared RmcExportInterface
 * singleton. Most members pass their arguments straight to that singleton and return its answer. A
 * few do work here: imports raise an event and read the result back from the event arguments,
 * package lists are taken from the codeplug's template according to the codeplug subtype, and
 * exports fetch stored file bytes from the server before raising an export event. The only shared
 * state is held by the singleton, including the save delegate, and backup parsing depends on an
 * export step writing a temporary archive before the radio service reads it.
 */
namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using BL.Core.Interface;
    using ServiceModel = Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
    using Pritatro.CommonCPS.Server.GenericModel;

    /// <summary>
    /// Declares no fields, so any two instances behave the same; whatever they share lives in
    /// RmcExportInterface.GetInstance(). Being internal, it can be created only inside its own
    /// assembly.
    /// </summary>
    internal class TemplateOperation :
        ITemplateOperation, IRadioFeatureOperation
    {
        #region Delegate

        /// <summary>
        /// Reads and writes the delegate on the singleton rather than on this object. A value set
        /// through one TemplateOperation is therefore seen by every other instance and by any other
        /// code using the singleton.
        /// </summary>
        public SaveCodeplugToRmcDelegate SaveCodeplugDelegate
        {
            get
            {
                return RmcExportInterface.GetInstance().SaveCodeplugDelegate;
            }

            set
            {
                RmcExportInterface.GetInstance().SaveCodeplugDelegate = value;
            }
        }
        #endregion

        #region IRadioFeatureOperation Members

        /// <summary>
        /// Imports a radio archive by raising an import event and reading the radio that the
        /// handler puts on the event arguments. The result depends on a handler filling
        /// ImportingRadio during SendImportDeviceEvent. The optionCount output is always null from
        /// this method.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.Radio ParseAchiveFile(string filePath, bool IgnorePassword, string password, out Dictionary<int, int> optionCount)
        {
            // The constructor takes the ignore flag before the password, which is the reverse of
            // this method's parameter order.
            OpenFileEventArgs e = new OpenFileEventArgs(filePath, IgnorePassword, password);
            RmcExportInterface.GetInstance().SendImportDeviceEvent(e);
            optionCount = null;
            return e.ImportingRadio;
        }

        public void EditTemplateByCPS(byte[] fileContent, Pritatro.CommonCPS.Server.EntityModel.Radio rd, Pritatro.CommonCPS.Server.EntityModel.Template temp)
        {
            RmcExportInterface.GetInstance().SendEditTemplateEvent(fileContent, rd, temp);
        }

        public void PCRUpdateTemplate(Pritatro.CommonCPS.Server.EntityModel.Radio radio)
        {
            RmcExportInterface.GetInstance().PCRUpdateTemplate(radio);
        }

        /// <summary>
        /// needUpgradeFirmware is assigned by the singleton call, so its meaning is decided there.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.Template UpgradeTemplateByFeatures(Pritatro.CommonCPS.Server.EntityModel.Template template, string sourceCFS, List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureRequest> radioLicenses, out bool needUpgradeFirmware)
        {
            return RmcExportInterface.GetInstance().UpgradeTemplateByFeatures(template, sourceCFS, radioLicenses, out needUpgradeFirmware);
        }

        public List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureRequest> RadioCfsChangesInUpgrade(Pritatro.CommonCPS.Server.EntityModel.Radio radio, Pritatro.CommonCPS.Server.EntityModel.Codeplug  codeplug, Pritatro.CommonCPS.Server.EntityModel.Template template)
        {
            return RmcExportInterface.GetInstance().RadioCfsChangesInUpgrade(radio, codeplug, template);
        }
        public string DownloadPackage(Guid packageUuids)
        {
            return RmcExportInterface.GetInstance().DownloadPackage(packageUuids);
        }

        public List<Pritatro.CommonCPS.Server.EntityModel.PackageSummary> GetPackage(PackageType packageType)
        {
            return RmcExportInterface.GetInstance().GetPackage(packageType);
        }

        public Pritatro.CommonCPS.Server.EntityModel.Package UploadVAPackage(Pritatro.CommonCPS.Server.EntityModel.Package package)
        {
            return RmcExportInterface.GetInstance().UploadVAPackage(package);
        }

        public Pritatro.CommonCPS.Server.EntityModel.Package UploadCACertificatePackage(Pritatro.CommonCPS.Server.EntityModel.Package package)
        {
            return RmcExportInterface.GetInstance().UploadCACertificatePackage(package);
        }

        public bool CheckAstroUpgradeWithLanugagePackIsSupported(string radioFWVersion, string cvnFWVersion)
        {
            return RmcExportInterface.GetInstance().CheckAstroUpgradeWithLanugagePackIsSupported(radioFWVersion, cvnFWVersion);
        }

        public bool CheckIsSupportedLanguagePack(string fwVersion, int? languageIndex)
        {
            return RmcExportInterface.GetInstance().CheckIsSupportedLanguagePack(fwVersion, languageIndex);
        }

        public string AstroDecodeLanguageIndexToLPID(int? languageIndex)
        {
            return RmcExportInterface.GetInstance().AstroDecodeLanguageIndexToLPID(languageIndex);
        }

        /// <summary>
        /// Follows the same event pattern as ParseAchiveFile, but reads ImportingTemplate instead.
        /// Password validation is skipped only when the caller passes true for ignorPwdValidation,
        /// because it defaults to false.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.Template ParseTemplateFile(string filePath, string password, bool ignorPwdValidation = false)
        {
            OpenFileEventArgs e = new OpenFileEventArgs(filePath, ignorPwdValidation, password);
            RmcExportInterface.GetInstance().SendImportTemplateEvent(e);
            return e.ImportingTemplate;
        }
        /// <summary>
        /// Chooses the voice-announcement collection by the runtime type of the codeplug. An APX
        /// codeplug reads its template's ASTRO list and a Matrix codeplug reads its PCR list. Any
        /// other codeplug type gets null. ToList hands back a new list, so callers can add or
        /// remove items without touching the template's collection.
        /// </summary>
        public List<Pritatro.CommonCPS.Server.EntityModel.Package> GetVAPackages(Pritatro.CommonCPS.Server.EntityModel.Codeplug codeplug)
        {
            if (codeplug is Pritatro.CommonCPS.Server.EntityModel.APXCodeplug)
            {
                return (codeplug.Template as Pritatro.CommonCPS.Server.EntityModel.APXTemplate).ASTROVoiceAnnouncements.ToList();

            }
            else if (codeplug is Pritatro.CommonCPS.Server.EntityModel.MatrixCodeplug)
            {
                return (codeplug.Template as Pritatro.CommonCPS.Server.EntityModel.MatrixTemplate).PCRVoiceAnnouncements.ToList();

            }
            return null;
        }

        /// <summary>
        /// Only APX codeplugs have CA certificate packages here; every other codeplug type gets
        /// null.
        /// </summary>
        public List<Pritatro.CommonCPS.Server.EntityModel.Package> GetCACertificatePackages(Pritatro.CommonCPS.Server.EntityModel.Codeplug codeplug)
        {
            if (codeplug is Pritatro.CommonCPS.Server.EntityModel.APXCodeplug)
            {
               return (codeplug.Template as Pritatro.CommonCPS.Server.EntityModel.APXTemplate).ASTROCACertificates.ToList();
                
            }
            return null;
        }

        /// <summary>
        /// Unlike the two methods above, it has no type branch: the template of any codeplug passed
        /// in is read as a MatrixTemplate.
        /// </summary>
        public List<Pritatro.CommonCPS.Server.EntityModel.Package> GetTTSPackages(Pritatro.CommonCPS.Server.EntityModel.Codeplug codeplug)
        {
            return (codeplug.Template as Pritatro.CommonCPS.Server.EntityModel.MatrixTemplate).PCRTextToSpeechs.ToList();
        }

        /// <summary>
        /// Exports the radio from the best stored source. If the current codeplug has its own file,
        /// those bytes and the codeplug's firmware version go to the device export event.
        /// Otherwise, if the codeplug's template has a file, the template bytes go to the template
        /// export event, which receives no firmware value. If neither has a file, a
        /// LegacyCommonException with ExportTemplateNotFoundBody is thrown.
        /// </summary>
        public void ExportDevice(Pritatro.CommonCPS.Server.EntityModel.Radio radio, string filePathName, string fieldError)
        {
            if (radio.CurrentCodeplug.FileUuid.HasValue)
            {
                Byte[] contentBytes = ServerAccessor.GetInstance(true, false).GetFileContent(radio.CurrentCodeplug.FileUuid.Value);

                string firmwareValue = radio.CurrentCodeplug.FirmwareVersion;
                RmcExportInterface.GetInstance().SendExportDeviceEvent(contentBytes, firmwareValue, filePathName, radio);

            }
            else if (radio.CurrentCodeplug.Template?.FileUuid.HasValue ?? false)
            {
                Byte[] contentBytes = ServerAccessor.GetInstance(true, false).GetFileContent(radio.CurrentCodeplug.Template.FileUuid.Value);
                RmcExportInterface.GetInstance().SendExportDeviceFromTemplateEvent(contentBytes, filePathName, radio);
            }
            else
                throw new LegacyCommonException(CommonErrorCode.ExportTemplateNotFoundBody);
        }

        public void ExportDeviceToMNISXML(Pritatro.CommonCPS.Server.EntityModel.Radio rd, string filePathName, string fieldError)
        { }
        #endregion

        #region IPCRRadioManagement

        public void ValidatePCRWriting(Pritatro.CommonCPS.Server.EntityModel.MatrixRadio radio)
        {
            RmcExportInterface.GetInstance().ValidatePCRWriting(radio);
        }

        public bool CheckPcrLanguagePackCompatible(LanguagePackFamily languagePackFamily, string languagePackId, string codeplugVersion)
        {
            return RmcExportInterface.GetInstance().CheckPcrLanguagePackCompatible(languagePackFamily, languagePackId, codeplugVersion);
        }

        /// <summary>
        /// Only xmlString reaches the parser, so productFamily, modelNumber and wDate do not change
        /// the result.
        /// </summary>
        public ParsePcrCfsEventArgs ParsePcrCFSXmlString(string xmlString, int? productFamily, string modelNumber, byte? wDate = null)
        {
            return RmcExportInterface.GetInstance().ParsePcrCFSXmlString(xmlString);
        }

        #endregion IPCRRadioManagement

        /// <summary>
        /// Only modelNumber is passed on, so productFamily does not affect the answer.
        /// </summary>
        public bool IsFreon(ProductFamily productFamily, string modelNumber)
        {
            return RmcExportInterface.GetInstance().IsFreon(modelNumber);
        }

        #region add new for PCR7500
        public bool AnslysisPCRModelNumber(string modelNumber)
        {
            return RmcExportInterface.GetInstance().AnslysisPCRModelNumber(modelNumber);
        }
        #endregion

        #region overrite for APX CPS to CPE


        /// <summary>
        /// Virtual. This version returns a new empty list on every call, so callers get an empty
        /// list rather than null unless a subclass overrides it.
        /// </summary>
        public virtual IList<Pritatro.CommonCPS.Server.EntityModel.Package> AnalysisListPackageInfo(string filePath)
        {
            return new List<Pritatro.CommonCPS.Server.EntityModel.Package>();
        }

        public Pritatro.CommonCPS.Server.EntityModel.Package AnalysisPackageInfo(string filePath)
        {
            return RmcExportInterface.GetInstance().AnalysisPackageInfo(filePath);
        }

        public List<Pritatro.CommonCPS.Server.EntityModel.Package> PCRFWCPInfos()
        {
            return RmcExportInterface.GetInstance().PCRFWCPInfos();
        }

        public List<Pritatro.CommonCPS.Server.EntityModel.Package> PCRFWCPInfos(List<PackageFileInfo> packageFileInfoList)
        {
            return RmcExportInterface.GetInstance().PCRFWCPInfos(packageFileInfoList);
        }

        /// <summary>
        /// Forwards to the singleton's AnalysisFirmware and returns the file information paired
        /// with the package built from it.
        /// </summary>
        public KeyValuePair<PackageFileInfo, Pritatro.CommonCPS.Server.EntityModel.Package> AnalysisPcrFirmware(string filePath)
        {
            return RmcExportInterface.GetInstance().AnalysisFirmware(filePath);
        }

        public List<Pritatro.CommonCPS.Server.EntityModel.Package> LanguagePackInfos()
        {
            return RmcExportInterface.GetInstance().LanguagePackInfos();
        }
        #endregion

        #region overrite for download package from server
        public string GetVaInstallationPath()
        {
            return RmcExportInterface.GetInstance().GetVaInstallationPath();
        }

        public string GetTTSInstallationPath()
        {
            return RmcExportInterface.GetInstance().GetTTSInstallationPath();
        }

        public string UpdatePcrFwDescription(Dictionary<string, string> MapForDescription, string PcrFwDescription)
        {
                     return RmcExportInterface.GetInstance().UpdatePcrFwDescription(MapForDescription, PcrFwDescription);      
        }

        public string GetLocalizedFeatureName(int featureNameTag)
        {
            return RmcExportInterface.GetInstance().GetLocalizedFeatureName(featureNameTag);
        }

        public string ParseFeatureCode(int featureCode, string modelNumber)
        {
            return RmcExportInterface.GetInstance().ParseFeatureCode(featureCode, modelNumber);
        }

        public List<ServiceModel.RadioEntitledLicense> FilterLicenseList(List<ServiceModel.RadioEntitledLicense> originalLicenseList)
        {
            return RmcExportInterface.GetInstance().FilterLicenseList(originalLicenseList);
        }

        public List<PcrRadioEntitledLicenseSummary> PCRFilterLicenseList(List<ServiceModel.RadioEntitledLicense> licenseList)
        {
            return RmcExportInterface.GetInstance().PCRFilterLicenseList(licenseList);
        }
#endregion

        /// <summary>
        /// toUnselectedLicenseGroup is filled in by the singleton and reports groups that should
        /// become unselected when moving from the old selection to the new one.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.RadioFeatureFilter GenerateLicenseFilter(IList<string> selectedlicenseGroup, IList<string> newSelectedLicenseGroup, out IList<string> toUnselectedLicenseGroup)
        {
            return RmcExportInterface.GetInstance().GenerateLicenseFilter(selectedlicenseGroup, newSelectedLicenseGroup, out toUnselectedLicenseGroup);
        }

        public List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureRequest> ApplyRadioWithFeatures(Pritatro.CommonCPS.Server.EntityModel.Radio radio, List<ServiceModel.RadioSoftwareLicense> radioLicenses, out bool canUpgraded, out bool anyInvalid, out string warning)
        {
            warning = string.Empty;
            return RmcExportInterface.GetInstance().ApplyRadioWithFeatures(radio, radioLicenses, out canUpgraded, out anyInvalid, out warning);
        }

        /// <summary>
        /// Asks the singleton for features only when the radio has no working codeplug, or that
        /// codeplug has no template. The lookup then uses the radio's serial number rather than the
        /// radio object. When a working codeplug with a template exists, the method returns null
        /// and cfsModelType stays 0.
        /// </summary>
        public List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureRequest> PopulateRadioFeaturesFromCodeplug(Pritatro.CommonCPS.Server.EntityModel.Radio radio, Pritatro.CommonCPS.Server.EntityModel.Template targetTemplate, out int cfsModelType)
        {
            // An out parameter must be assigned on every path, and the null-returning branch never
            // assigns it again.
            cfsModelType = 0;
            if (radio.WorkingCodeplug == null || radio.WorkingCodeplug.Template == null)
            {
                return RmcExportInterface.GetInstance().PopulateRadioFeaturesFromCodeplug(radio.SerialNumber, targetTemplate, out cfsModelType);
            }
            else
            {
                return null;
            }
        }

        public void ParseRadioFeature(Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSummary featureSummary, RadioLicenseBase radioLicense)
        {
            RmcExportInterface.GetInstance().ParseRadioFeature(featureSummary, radioLicense);
        }

        public bool IsFirmwareUpgradeIncludeEqual(int productFamily, string ModelNumber, string CFS)
        {
           return RmcExportInterface.GetInstance().IsFirmwareUpgradeIncludeEqual(productFamily, ModelNumber, CFS);
        }


       public bool CheckForUnlimited()
        {
            return RmcExportInterface.GetInstance().CheckForUnlimited();
        }
        /// <summary>
        /// Returns NeverOverride whatever the import option says.
        /// </summary>
        public OverrideResult GetResultForImportWithNeverOverride(ImportOption option)
        {
            return OverrideResult.NeverOverride;
        }

        /// <summary>
        /// Makes sure an export file name ends in ".ctb" and adds only the missing part. For
        /// example, "radio" becomes "radio.ctb", "radio." becomes "radio.ctb", and "radio.CTB" is
        /// left unchanged because the suffix test ignores case.
        /// </summary>
        public string AddFileSuffixForExportPCRRadio(string fileName)
        {
            if (!fileName.EndsWith(".ctb", StringComparison.CurrentCultureIgnoreCase))
            {
                // Avoids a double dot, so a name that already ends with a period gets only "ctb"
                // appended.
                if (!fileName.EndsWith(".", StringComparison.CurrentCulture))
                {
                    fileName += ".";
                }
                fileName += "ctb";
            }

            return fileName;
        }



        public void ValidateForeignIP(Pritatro.CommonCPS.Server.EntityModel.Radio radio, TransportPreference transport)
        {
            // The cast yields null for radios other than APXRadio; the ForeignIP check applies
            // only to APX radios imported over IP or IP_UDP transport.
            APXRadio autoDiscoveryRadio = radio as APXRadio;
            // Radios whose status is not RadioImported, and transports other than IP and IP_UDP,
            // pass without any check. An exception is thrown only when all three conditions meet
            // on an APX radio.
            if (radio.RadioStatus == RadioRecordStatus.RadioImported)
            {
                if (transport == TransportPreference.IP || transport == TransportPreference.IP_UDP)
                {
                    if (autoDiscoveryRadio != null && string.IsNullOrEmpty(autoDiscoveryRadio.ForeignIP))
                    {
                        throw new LegacyCommonException(CommonErrorCode.CPS_ParseArchiveToDiscoveredRadio_EmptyForeignIP);

                    }
                }
            }
        }
        #region overrite for CPS 17.4
        public List<string> GetSupportedCodelugVersion(ProductFamily productFamily, string maxCodeplugVersionOfRadio)
        {
            return null;
        }
        public List<string> GetSupportedCodelugVersion_forUpgradeCPVersion(ProductFamily productFamily, string maxCodeplugVersionOfRadio)
        {
            return null;
        }
        #endregion

        #region overrite for PCR CPS Backup and Restore
        /// <summary>
        /// Restores a radio from backup bytes in three ordered steps. First the bytes are written
        /// to a temporary archive file, then the radio service parses that file, and finally the
        /// extension hook runs. canBePack is always true here. The temporary path is returned
        /// through ArchiveFilePath and is not deleted in this method, so what happens to the file
        /// afterwards is left to the caller.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.Radio ParsePBA(byte[] pbaData, out Dictionary<int, int> optionCount, out string ArchiveFilePath, out bool canBePack, bool IgnorePassword, string password)
        {
            canBePack = true;

            // Both services are taken from the global service container at call time, not stored
            // on this object.
            var templateService = Global.ServiceLocation.ServiceContainer.Instance.TemplateService;
            var radioService = Global.ServiceLocation.ServiceContainer.Instance.RadioService;

            //using random guid to avoid multi instance dupliated filename
            var archiveFileExtension = templateService.GetArchieveFileTypeOfPAC();
            // Placed under the user's LocalApplicationData folder, using the extension that the
            // template service reports for archive files.
            var tempArchiveFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Guid.NewGuid().ToString() + archiveFileExtension);

            //extracht XPBA bytes to a temp APX archive xml file
            RmcExportInterface.GetInstance().SendExportDeviceForRestoreEvent(pbaData, tempArchiveFilePath);
            // Must run after the export event, because it reads the file that the event handler
            // was expected to write at tempArchiveFilePath. optionCount comes from this parse.
            var ImportingRadio = radioService.ParseArchive(tempArchiveFilePath, true, null, out optionCount);

            // Runs after parsing so that the parsed radio already exists. Subclasses can copy
            // extra data from the raw backup bytes onto it. The base version does nothing.
            ExtractInfoToTemplate_Beyond_ParseArchive(pbaData, ImportingRadio);

            ArchiveFilePath = tempArchiveFilePath;
            return ImportingRadio;
        }

        /// <summary>
        /// Points the historical codeplug at the template of the radio parsed from the backup.
        /// radio_fromPBA must have a non-null WorkingCodeplug, or this line throws.
        /// </summary>
        public void UpdateRestoreJobzCodeplug(Pritatro.CommonCPS.Server.EntityModel.Codeplug historical_Codeplug, Pritatro.CommonCPS.Server.EntityModel.Radio radio_fromPBA)
        {
            historical_Codeplug.Template = radio_fromPBA.WorkingCodeplug.Template;
        }

        #endregion


        #region overrite for Tetra CPS for PBA
        public virtual void UploadPackageFileContentToServer(Pritatro.CommonCPS.Server.EntityModel.Codeplug Historical_Codeplug, List<ValidatedField> validateEntitySet)
        { }
        #endregion

        #region for service provisioning
        public void LoadSystemKeys()
        { }
        #endregion

        #region overrite for 17.4 apx X at cps

        /// <summary>
        /// Extension point called by ParsePBA with the original backup bytes and the radio parsed
        /// from them. It is protected virtual with an empty body, so only subclasses add behaviour
        /// here.
        /// </summary>
        protected virtual void ExtractInfoToTemplate_Beyond_ParseArchive(byte[] pbaData, Pritatro.CommonCPS.Server.EntityModel.Radio importingRadio)
        {}
        #endregion

    }
}
