/*
 * Connects callers to a host module through one shared instance. The host subscribes to its events
 * and callback properties, and the public methods raise them for codeplug export, language-pack,
 * firmware-package and license questions. Most query methods follow the same path: check that a
 * handler is attached, build an event-args object from the inputs, raise the event, then read the
 * answer back from that same args object. When nothing is subscribed, each method returns its own
 * fallback: false, null, an empty string or list, the unchanged input, the common application-data
 * folder, or an exception. A few methods call ServerAccessor, ServiceUtility, the radio service or
 * the ASTRO resource helper directly instead of raising an event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Net.Http;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Cryptography.X509Certificates;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using System.Windows;
using System.Runtime;
using GenericPackageInfo = Pritatro.CommonCPS.Server.EntityModel.Package;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// contract interface providing functions to support export function
    /// </summary>
    public class RmcExportInterface : IRmcExportInterface
    {
        /// <summary>
        /// Every event starts with no subscriber (null), and each method below treats null as
        /// "nothing attached" and takes its fallback path. Subscribers use +=, so several handlers
        /// can stack on one event. They then run in subscription order on the same args object, so
        /// the value read back afterwards is whatever the last handler left there.
        /// </summary>
        public event EventHandler<OpenFileEventArgs> ImportDeviceEvtHandler = null;
        public event EventHandler<OpenFileEventArgs> ImportTemplateEvtHandler = null;
        public event EventHandler<ExportDeviceEventArgs> ExportDeviceEvtHandler = null;
        public event EventHandler<ExportDvrsEventArgs> ExportDVRSEvtHandler = null;

        public event EventHandler<DeviceEventArgs> EditTemplateEvtHandler = null;
        public event EventHandler AstroReleaseFlashKeyEvtHandler = null;
        public event EventHandler<AstroDecodeLanguageIndexToLpidEventArgs> AstroDecodeLangageIndexToLpIDEvtHandler = null;
        public event EventHandler<AstroUpgradeWithLanugagePackIsSupportedCheckEventArgs> AstroUpgradeWithLanugagePackIsSupportedCheckEvtHandler = null;
        public event EventHandler<PcrUpdateTemplateEventArgs> PCRUpdateTemplateEvtHandler = null;
        public event EventHandler<AnalysisPackageEventArgs> AnalysisPackageEvtHandler = null;
        public event EventHandler<ListLpPackageEventArgs> LanguagePackInfosEvtHandler = null;
        public event EventHandler<ListTtsLpPackageEventArgs> TTSLanguagePackInfosEvtHandler = null;
        public event EventHandler<AstroLanguageCompatibleCheckEventArgs> AstroLanguagePackCompatibleCheckEvtHandler = null;
        public event EventHandler<PcrfwPackageEventArgs> PCRFWCPInfosEvtHandler = null;
        public event EventHandler<PcrfwPackageRegistryInfoEventArgs> PCRFWPackageRegistryInfoEventHandler = null;
        public event EventHandler<PcrFirmwareAnalysisEventArgs> PCRFirmwareAnalysisEvtHandler = null;
        public event EventHandler<PcrLanguagePackCompatibleCheckEventArgs> PcrLanguagePackCompatibleCheckHandler = null;

        /// <summary>
        /// The events from here down are query events. The caller reads a result property off the
        /// args after raising them, so a subscriber that sets nothing leaves the args' initial
        /// values as the answer.
        /// </summary>
        public event EventHandler<ModelTierEventArgs> ModelTierEvtHandler = null;
        public event EventHandler<GetVaInstallationPathEventArgs> GetVAInsallationPathEventHandler = null;
        public event EventHandler<GetTtsInstallationPathEventArgs> GetTTSInsallationPathEventHandler = null;
        public event EventHandler<PcrWritingEventArgs> PCRWritingCheckEvtHandler = null;
        public event EventHandler<ParsePcrCfsEventArgs> ParsePcrCFSEventHandler = null;
        public event EventHandler<GetPcrUserRegionArgs> GetPcrCpsUserRegionHandler = null;
        public event EventHandler<UpdatePcrFwDescriptionArgs> UpdatePcrFwDescriptionHandler = null;
        public event EventHandler<FirmwareUpgradeIncludeEqualEventArgs> FirmwareUpgradeIncludeEqualHandler = null;
        public event EventHandler<IsSameFwVersionUpgradeSupportedEventArgs> IsSameFWVersionUpgradeSupportedHandler = null;
        public event EventHandler<GetLocalizedFeatureNameArgs> GetLicensedFeatureNameHandler = null;
        public event EventHandler<FilterLicenseEventArgs> FilterLicenseEvtHandler = null;
        public event EventHandler<PcrFilterLicenseEventArgs> PCRFilterLicenseEvtHandler = null;
        public event EventHandler<GenerateLicenseFilterEventArgs> GenerateLicenseFilterEvtHandler = null;
        public event EventHandler<UpgradeTemplateByFeaturesEventArgs> UpgradeTemplateByFeaturesEvtHandler = null;
        public event EventHandler<ApplyRadioWithFeaturesEventArgs> ApplyRadioWithFeaturesEvtHandler = null;
        public event EventHandler<PopulateRadioFeaturesFromCodeplugEventArgs> PopulateRadioFeaturesFromCodeplugEvtHandler = null;
        public event EventHandler<ParseRadioFeatureEventArgs> ParseRadioFeatureEvtHandler = null;
        public event EventHandler<RadioCfsChangesInUpgradeEventArgs> RadioCfsChangesInUpgradeEvtHandler = null;
        public event EventHandler<BindingServerLanguagePackEventArgs> BindingServerLanguagePackEvtHandler = null;

        public event EventHandler<IsFreonEventArgs> IsFreonEvtHandler = null;

        /// <summary>
        /// event when user select a codeplug file to parse to PBA
        /// </summary>
        public event EventHandler<OpenFileEventArgs> ParseAchiveEvtHandler = null;

        /// <summary>
        /// When several methods are combined into one instance of this delegate, invoking it runs
        /// them all but returns only the last one's bool. Earlier results are discarded.
        /// </summary>
        public delegate bool CheckForUnlimitedKeys(object sender, EventArgs e);

        /// <summary>
        /// Progress bar update callback
        /// </summary>
        public UpdateProgressToRmcDelegate UpdateProgressDelegate { get; set; }

        /// <summary>
        /// Save codeplug to server callback
        /// </summary>
        public SaveCodeplugToRmcDelegate SaveCodeplugDelegate { get; set; }

        /// <summary>
        /// Check for UnlimitedKeys
        /// </summary>
        public CheckForUnlimitedKeys CheckForUnlimitedEvtHandler { get; set; }

        // Singleton
        private RmcExportInterface()
        {
        }

        /// <summary>
        /// Assigned once in the static constructor and never replaced, so every GetInstance caller
        /// shares the same event subscriptions and callback properties.
        /// </summary>
        private static readonly RmcExportInterface instance;

        /// <summary>
        /// The runtime runs a static constructor once, before the type is first used. This
        /// guarantees a single instance without any locking here.
        /// </summary>
        static RmcExportInterface()
        {
            instance = new RmcExportInterface();
        }

        /// <summary>
        /// Get singleton instance
        /// </summary>
        /// <returns></returns>
        public static RmcExportInterface GetInstance()
        {
            // The instance already exists by the time this runs, because the static constructor
            // has completed, so this never returns null.
            return instance;
        }

        /// <summary>
        /// send ImportDeviceEvent
        /// </summary>
        /// <param name="args"></param>
        public void SendImportDeviceEvent(OpenFileEventArgs args)
        {
            // With no subscriber the import request is silently dropped, and the caller gets no
            // indication that nothing handled it.
            if (this.ImportDeviceEvtHandler != null)
            {
                this.ImportDeviceEvtHandler(this, args);
            }
           
        }

        /// <summary>
        /// send export device event
        /// </summary>
        /// <param name="codeplugFileContent">codeplug bytes array</param>
        /// <param name="firmwareVersion">firmware version</param>
        /// <param name="filePathName">filePath</param>
        public void SendExportDeviceEvent(byte[] codeplugFileContent, string firmwareVersion, string filePathName,Radio radio)
        {
            // The firmware version and the CODEPLUG file type travel with the bytes. This
            // distinguishes a radio codeplug export from the template export below, which raises
            // the same event.
            if (this.ExportDeviceEvtHandler != null)
            {
                this.ExportDeviceEvtHandler.Invoke(this, new ExportDeviceEventArgs(codeplugFileContent, firmwareVersion, CommonDBConstants.FileType.CODEPLUG, filePathName, radio));
            }
        }

        /// <summary>
        /// Raises the same ExportDeviceEvtHandler as a codeplug export, but tags the content as
        /// TEMPLATE and uses the constructor overload that takes no firmware version.
        /// </summary>
        public void SendExportDeviceFromTemplateEvent(byte[] templateFileContent, string filePathName, Radio radio)
        {
            if (this.ExportDeviceEvtHandler != null)
            {
                this.ExportDeviceEvtHandler.Invoke(this, new ExportDeviceEventArgs(templateFileContent, CommonDBConstants.FileType.TEMPLATE, filePathName, radio));
            }
        }

        /// <summary>
        /// Sends no radio (null) and passes true as the last constructor argument, which is what
        /// sets this restore export apart from a normal codeplug export on the same event.
        /// </summary>
        public void SendExportDeviceForRestoreEvent(byte[] codeplugFileContent, string filePathName)
        {
            if (this.ExportDeviceEvtHandler != null)
            {
                this.ExportDeviceEvtHandler.Invoke(this, new ExportDeviceEventArgs(codeplugFileContent, CommonDBConstants.FileType.CODEPLUG, filePathName, null, true));
            }
        }

        public void SendExportDVRSEvent(byte[] fileContent, string filePathName)
        {
            if (this.ExportDVRSEvtHandler != null)
            {
                this.ExportDVRSEvtHandler.Invoke(this, new ExportDvrsEventArgs(fileContent, filePathName));
            }
        }

        /// <summary>
        /// The handler receives the raw file bytes together with the radio and template objects to
        /// edit. Nothing is returned to the caller.
        /// </summary>
        public void SendEditTemplateEvent(byte[] fileContent, Radio radio, Template temp)
        {
            if (this.EditTemplateEvtHandler != null)
            {
                this.EditTemplateEvtHandler.Invoke(this, new DeviceEventArgs(fileContent, radio, temp));
            }
        }

        /// <summary>
        /// Send import template event
        /// </summary>
        /// <param name="args"></param>
        public void SendImportTemplateEvent(OpenFileEventArgs args)
        {
            if (this.ImportTemplateEvtHandler != null)
            {
                this.ImportTemplateEvtHandler(this, args);
            }
        }

        /// <summary>
        /// Update progress bar callback
        /// </summary>
        /// <param name="curValue"></param>
        public void UpdateProgress(int curValue)
        {
            // UpdateProgressDelegate is a settable property, not an event, so assigning a new
            // delegate replaces the previous listener rather than adding to it. When it is unset,
            // progress updates are dropped.
            if (this.UpdateProgressDelegate != null)
            {
                this.UpdateProgressDelegate(curValue);
            }
        }

        /// <summary>
        /// Save codeplug to server callback.
        /// </summary>
        /// <param name="fileContent"></param>
        /// <param name="radio"></param>
        /// <param name="templateObj"></param>
        /// <returns></returns>
        public Template SaveCodeplugToServer(byte[] fileContent, Radio radio, Template templateObj)
        {
            // The callback takes its inputs packed into an object array in the order content,
            // radio, template, and returns an untyped object. The two type checks below decide how
            // that result is interpreted.
            if (this.SaveCodeplugDelegate != null)
            {
                object result = this.SaveCodeplugDelegate(new object[] { fileContent, radio, templateObj });
                // A summary carries only an identifier. The full template is fetched from the
                // server by its Uuid, so this path adds a server round trip.
                if (result is TemplateSummary)
                {
                    return ServerAccessor.GetInstance().GetTemplate((result as TemplateSummary).Uuid);
                }
                else if (result is Template)
                {
                    return result as Template;
                }
            }
            // Reached when no callback is set or when the callback returned neither a
            // TemplateSummary nor a Template, for example null or some other type.
            return null;
        }

        /// <summary>
        /// called between PM and RMC,
        /// *WHEN USER IMPORTED A CODEPLUG file to RMC* User imported a codeplug file,
        /// RMC will parse current firmware version, and check if  is server language pack
        /// need to bind
        /// </summary>
        /// <param name="firmwareVersion">firmware version</param>
        public bool IsNeedBindingServerLanguagePack(string firmwareVersion)
        {
            // The firmware version is placed in the args, and the handler decides by setting
            // IsNeedBinding. Without a handler the answer is "no binding needed".
            if (this.BindingServerLanguagePackEvtHandler != null)
            {
                BindingServerLanguagePackEventArgs arg = new BindingServerLanguagePackEventArgs(firmwareVersion);
                this.BindingServerLanguagePackEvtHandler(this, arg);
                return arg.IsNeedBinding;
            }
            return false;
        }

        /// <summary>
        /// get CPS user region tag
        /// </summary>
        /// <returns></returns>
        public int GetPcrCpsUserRegion()
        {
            // The args object is created before the try so that the handler can fill Region in
            // place. Its initial Region value is never returned on a failure path.
            GetPcrUserRegionArgs arg = new GetPcrUserRegionArgs();
            try
            {
                // The "no handler" case throws inside the try on purpose. That exception then goes
                // through the same catch and conversion as a handler failure, rather than reaching
                // the caller directly.
                if (this.GetPcrCpsUserRegionHandler != null)
                {
                    this.GetPcrCpsUserRegionHandler(this, arg);
                    return arg.Region;
                }
                else
                {
                    throw new LegacyCommonException(CommonErrorCode.PCR_CPS_EXCEPTION, Resources.CPSDidntReturnRegion);
                }
            }
            catch (Exception e)
            {
                // The exception is handed to ConvertExceptiontAndThrow first. Only if that call
                // returns is it wrapped in a LegacyCommonException with PM_CPS_EXCEPTION and the
                // region-failure message, with the original kept as the inner exception.
                CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                throw new LegacyCommonException(CommonErrorCode.PM_CPS_EXCEPTION, Resources.PcrCpsGetRegionFailed, e);
            }
        }

        public ParsePcrCfsEventArgs ParsePcrCFSXmlString(string xmlString)
        {
            // The args object is returned even when no handler is attached. In that case XmlString
            // is never set and nothing is parsed, so the caller gets an empty args instance rather
            // than null.
            ParsePcrCfsEventArgs arg = new ParsePcrCfsEventArgs();
            if (this.ParsePcrCFSEventHandler != null)
            {
                arg.XmlString = xmlString;
                try {
                    this.ParsePcrCFSEventHandler(this, arg);
                }
                catch (Exception e)
                {
                    // Handler failures are converted through the common helper first, and
                    // otherwise wrapped with PM_CPS_EXCEPTION and the CFS-parse-failure message.
                    CommonExceptionHelper.ConvertExceptiontAndThrow(e);
                    throw new LegacyCommonException(CommonErrorCode.PM_CPS_EXCEPTION, Resources.PcrCpsParseCFSFailed, e);
                }
            }
            return arg;
        }

        public bool CheckForUnlimited()
        {
            // With no callback the answer is false. With a multicast callback, only the last
            // method's return value counts, as described for the delegate type.
            bool isUnlimited = false;
            if (this.CheckForUnlimitedEvtHandler != null)
            {
                // Called with null EventArgs because the callback needs no input, so a handler
                // must not dereference its second parameter.
                isUnlimited = this.CheckForUnlimitedEvtHandler(this, null);
            }
            return isUnlimited;
        }

        /// <summary>
        /// when export .PCR file, RMC will check whether PCR firmware was writing
        /// </summary>
        /// <param name="radio">radio whose firmware was checked</param>
        public void ValidatePCRWriting(Radio radio)
        {
            // Fire-and-forget. No result is read back, so any outcome of the check must come from
            // the handler itself, for example by throwing.
            if (this.PCRWritingCheckEvtHandler != null)
            {
                this.PCRWritingCheckEvtHandler(this, new PcrWritingEventArgs(radio));
            }
        }

        public void ValidateRepeaterRasAuthenticationStatus(Radio radio)
        {
            if (this.PCRWritingCheckEvtHandler != null)
            {
                this.PCRWritingCheckEvtHandler(this, new PcrWritingEventArgs(radio));
            }
        }

        public void AstroReleaseFlashKey()
        {
            if (this.AstroReleaseFlashKeyEvtHandler != null)
            {
                // Raised with null args because the release needs no input. It is skipped silently
                // when nothing is subscribed.
                this.AstroReleaseFlashKeyEvtHandler(this, null);
            }
        }

        public string AstroDecodeLanguageIndexToLPID(int? languageIndex)
        {
            // A missing language index short-circuits to an empty string before any event is
            // raised, so handlers only ever see a real index.
            if (!languageIndex.HasValue)
            {
                return string.Empty;
            }

            if (this.AstroDecodeLangageIndexToLpIDEvtHandler != null)
            {
                AstroDecodeLanguageIndexToLpidEventArgs arg = new AstroDecodeLanguageIndexToLpidEventArgs(languageIndex.Value);
                this.AstroDecodeLangageIndexToLpIDEvtHandler(this, arg);

                // Whatever the handler left in LanguagePackageID is returned as is. If the handler
                // set nothing, that is the args' initial value.
                return arg.LanguagePackageID;
            }

            return string.Empty;
        }

        public bool CheckAstroUpgradeWithLanugagePackIsSupported(string radioFWVersion, string cvnFWVersion)
        {
            // The radio firmware version and the CVN firmware version go to the handler together.
            // Without a handler the upgrade is reported as unsupported.
            if (this.AstroUpgradeWithLanugagePackIsSupportedCheckEvtHandler != null)
            {
                AstroUpgradeWithLanugagePackIsSupportedCheckEventArgs arg =
                    new AstroUpgradeWithLanugagePackIsSupportedCheckEventArgs(radioFWVersion, cvnFWVersion);
                this.AstroUpgradeWithLanugagePackIsSupportedCheckEvtHandler(this, arg);
                return arg.IsSupported;
            }
            return false;
        }

        public bool CheckIsSupportedLanguagePack(string fwVersion, int? templateLanguageIndex)
        {
            // When a handler is attached, templateLanguageIndex must carry a value. Reading Value
            // on an empty nullable throws InvalidOperationException before the event is raised.
            if (this.AstroLanguagePackCompatibleCheckEvtHandler != null)
            {
                AstroLanguageCompatibleCheckEventArgs arg = new AstroLanguageCompatibleCheckEventArgs(fwVersion, templateLanguageIndex.Value);
                this.AstroLanguagePackCompatibleCheckEvtHandler(this, arg);
                return arg.IsCompatible;
            }
            return false;
        }

        /// <summary>
        /// Same check as the overload above, but it passes true into the args and copies the
        /// handler's Stat text back through the ref parameter. When no handler exists, stat is left
        /// unchanged and false is returned.
        /// </summary>
        public bool CheckIsSupportedLanguagePack(string fwVersion, int? templateLanguageIndex, ref string stat)
        {
            if (this.AstroLanguagePackCompatibleCheckEvtHandler != null)
            {
                AstroLanguageCompatibleCheckEventArgs arg = new AstroLanguageCompatibleCheckEventArgs(fwVersion, templateLanguageIndex.Value, true);
                this.AstroLanguagePackCompatibleCheckEvtHandler(this, arg);
                stat = arg.Stat;
                return arg.IsCompatible;
            }
            return false;
        }

        public bool AnslysisPCRModelNumber(string modelNumber)
        {
            // The model number is the only input. The handler answers through SupportLanguagePack,
            // which defaults to false when nothing is subscribed.
            if (this.ModelTierEvtHandler != null)
            {
                ModelTierEventArgs arg = new ModelTierEventArgs
                {
                    ModelNumber = modelNumber
                };

                this.ModelTierEvtHandler(this, arg);
                return arg.SupportLanguagePack;
            }
            return false;
        }
        /// <summary>
        /// call binding kit interface to  Download
        /// called by Installation manager  parse
        /// </summary>
        /// <param name="packageUuids"></param>
        public string DownloadPackage(Guid packageUuids)
        {
            // Goes straight to the ServerAccessor singleton with no event involved. The returned
            // string comes from DownLoadAstroPackage.
            return ServerAccessor.GetInstance().DownLoadAstroPackage(packageUuids);
        }

        /// <summary>
        /// call binding kit interface to  GetPackage
        /// called by Installation manager  parse
        /// </summary>
        /// <param name="packageType"></param>
        /// <returns></returns>
        public List<PackageSummary> GetPackage(PackageType packageType)
        {
            // Pass-through to the server package listing for the given type. No filtering or
            // defaulting happens here.
            return ServerAccessor.GetInstance().ListPackage(packageType);
        }
        /// <summary>
        /// this method is used to update template with current template model information,
        /// because PM may export a new .PCR file, and need to bind Deschutes language pack,
        /// if PCR Lanuage pack is not same with current model tier , PM
        /// should replace with the new language pack
        /// </summary>
        /// <param name="radio"></param>
        public void PCRUpdateTemplate(Radio radio)
        {
            if (this.PCRUpdateTemplateEvtHandler != null)
            {
                // Only the radio is supplied. The two upgraded-object fields start null, so the
                // handler works from the radio alone.
                PcrUpdateTemplateEventArgs arg = new PcrUpdateTemplateEventArgs
                {
                    radio = radio,
                    upgradedDevinfo = null,
                    upgradedPbaObject = null
                };
                try
                {
                    this.PCRUpdateTemplateEvtHandler(this, arg);
                }
                catch (Exception cpsExeption)
                {
                    // After the helper's conversion attempt, the failure is rethrown as a common
                    // exception whose message is looked up by the PM_CPS_EXCEPTION code's name.
                    // The original exception is kept as the inner exception.
                    CommonExceptionHelper.ConvertExceptiontAndThrow(cpsExeption);
                    throw CommonExceptionHelper.CreateCommonException(CommonErrorCode.PM_CPS_EXCEPTION, ResourceRepository.ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.PM_CPS_EXCEPTION.ToString()), cpsExeption);
                }
            }
        }


        /// <summary>
        /// analysis package information
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public Package AnalysisPackageInfo(string filePath)
        {
            try
            {
                // The file path is the only input. The handler fills PackageInfo, and without a
                // handler the caller gets null rather than an empty Package.
                if (this.AnalysisPackageEvtHandler != null)
                {
                    AnalysisPackageEventArgs arg = new AnalysisPackageEventArgs();
                    arg.filePath = filePath;
                    this.AnalysisPackageEvtHandler(this, arg);
                    return arg.PackageInfo;
                }
                return null;
            }
            catch (Exception exceptionInfo)
            {
                // Both package-analysis methods share this conversion, so a handler failure
                // surfaces with the same "CPS didn't return info" message.
                CommonExceptionHelper.ConvertExceptiontAndThrow(exceptionInfo);
                throw new LegacyCommonException(CommonErrorCode.PM_CPS_EXCEPTION, Resources.RMC_PM_CpsDidntReturnInfo, exceptionInfo);
            }
        }

        /// <summary>
        /// analysis package information
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public IList<Package> AnalysisListPackageInfo(string filePath)
        {
            try
            {
                // Raises the same AnalysisPackageEvtHandler as AnalysisPackageInfo but reads the
                // list property AstroFWPackageInfos instead of the single PackageInfo.
                if (this.AnalysisPackageEvtHandler != null)
                {
                    AnalysisPackageEventArgs arg = new AnalysisPackageEventArgs();
                    arg.filePath = filePath;
                    this.AnalysisPackageEvtHandler(this, arg);
                    return arg.AstroFWPackageInfos;
                }
                // Unlike the single-package method, the no-handler fallback here is an empty list,
                // so callers can iterate without a null check.
                return new List<Package>();
            }
            catch (Exception exceptionInfo)
            {
                CommonExceptionHelper.ConvertExceptiontAndThrow(exceptionInfo);
                throw new LegacyCommonException(CommonErrorCode.PM_CPS_EXCEPTION, Resources.RMC_PM_CpsDidntReturnInfo, exceptionInfo);
            }
        }

        public List<PCRFirmwareCodeplugPairPackageFileInfo> GetPCRFirmwareInstallInfos()
        {
            try
            {
                // The args carry no input. The handler fills PCR_FW_CP_REGISTRY_INFOS, and without
                // a handler the result is null.
                if (this.PCRFWPackageRegistryInfoEventHandler != null)
                {
                    PcrfwPackageRegistryInfoEventArgs arg = new PcrfwPackageRegistryInfoEventArgs();
                    this.PCRFWPackageRegistryInfoEventHandler(this, arg);
                    return arg.PCR_FW_CP_REGISTRY_INFOS;
                }
                return null;
            }
            catch (Exception exceptionInfo)
            {
                // No conversion step here. Every exception, including one that is already a
                // LegacyCommonException, is wrapped into a new one with the "didn't find package
                // to import" message.
                throw new LegacyCommonException(CommonErrorCode.PM_CPS_EXCEPTION, Resources.RMC_PM_RMCDidntFindPackageToImport, exceptionInfo);
            }
        }

        /// <summary>
        /// Shared body for both PCRFWCPInfos overloads. The caller decides what the args contain,
        /// and the handler's answer is read from PCR_FW_CP_Relations on that same object.
        /// </summary>
        public List<Package> PCRFWCPInfosBase(PcrfwPackageEventArgs args)
        {
            try
            {
                if (this.PCRFWCPInfosEvtHandler != null)
                {
                    this.PCRFWCPInfosEvtHandler(this, args);
                    return args.PCR_FW_CP_Relations;
                }
                return null;
            }
            catch (Exception exceptionInfo)
            {
                throw new LegacyCommonException(CommonErrorCode.PM_CPS_EXCEPTION, Resources.RMC_PM_RMCDidntFindPackageToImport, exceptionInfo);
            }
        }

        public List<Package> PCRFWCPInfos()
        {
            // No PackageFileInfoList is set, so the handler receives the args' default list value.
            PcrfwPackageEventArgs args = new PcrfwPackageEventArgs();
            return PCRFWCPInfosBase(args);
        }

        public List<Package> PCRFWCPInfos(List<PackageFileInfo> packageFileInfoList)
        {
            PcrfwPackageEventArgs args = new PcrfwPackageEventArgs();
            // Supplies the file list as input before delegating to the shared body. Otherwise this
            // is identical to the parameterless overload.
            args.PackageFileInfoList = packageFileInfoList;
            return PCRFWCPInfosBase(args);
        }

        public KeyValuePair<PackageFileInfo, Package> AnalysisFirmware(string filePath)
        {
            try
            {
                if (this.PCRFirmwareAnalysisEvtHandler != null)
                {
                    PcrFirmwareAnalysisEventArgs arg = new PcrFirmwareAnalysisEventArgs();
                    arg.FilePath = filePath;
                    this.PCRFirmwareAnalysisEvtHandler(this, arg);
                    // The result pairs the analysed file's info with its package description, both
                    // produced by the handler.
                    return arg.AnalysisResult;
                }
                // With no handler the result is default(KeyValuePair), whose Key and Value are the
                // default values of their types. Callers cannot tell this apart from a handler
                // that left AnalysisResult unset.
                return new KeyValuePair<PackageFileInfo, Package>();
            }
            catch (Exception exceptionInfo)
            {
                throw new LegacyCommonException(CommonErrorCode.PM_CPS_EXCEPTION, Resources.RMC_PM_RMCDidntFindPackageToImport, exceptionInfo);
            }
        }

        public bool CheckPcrLanguagePackCompatible(LanguagePackFamily languagePackFamily, string languagePackId, string codeplugVersion)
        {
            if (this.PcrLanguagePackCompatibleCheckHandler != null)
            {
                // Family, pack id and codeplug version are all passed through unchanged, and the
                // handler decides compatibility.
                var arg = new PcrLanguagePackCompatibleCheckEventArgs()
                {
                    LanguagePackFamily = languagePackFamily,
                    LanguagePackId = languagePackId,
                    CodeplugVersion = codeplugVersion,
                };
                this.PcrLanguagePackCompatibleCheckHandler(this, arg);
                return arg.IsCompatible;
            }

            // if there is not any compatible check handler, then always return true
            return true;
        }

        /// <summary>
        /// analysis package information
        /// </summary>
        /// <returns></returns>
        public List<Package> LanguagePackInfos()
        {
            // The whole body is guarded, so handler failures go through the common conversion
            // before being wrapped with the "didn't find package to import" message.
            try
            {
                if (this.LanguagePackInfosEvtHandler != null)
                {
                    ListLpPackageEventArgs arg = new ListLpPackageEventArgs();
                    this.LanguagePackInfosEvtHandler(this, arg);
                    return arg.LanguagePacks;
                }
                // No handler yields null, not an empty list. The TTS variant below follows the
                // same rule.
                return null;
            }
            catch(Exception exceptionInfo)
            {
                CommonExceptionHelper.ConvertExceptiontAndThrow(exceptionInfo);
                throw new LegacyCommonException(CommonErrorCode.PM_CPS_EXCEPTION, Resources.RMC_PM_RMCDidntFindPackageToImport, exceptionInfo);
            }
        }

        /// <summary>
        /// analysis package information
        /// </summary>
        /// <returns></returns>
        public List<Package> TTSLanguagePackInfos()
        {
            try
            {
                // Same pattern as LanguagePackInfos, but on the TTS event, reading
                // TTSLanguagePacks.
                if (this.TTSLanguagePackInfosEvtHandler != null)
                {
                    ListTtsLpPackageEventArgs arg = new ListTtsLpPackageEventArgs();
                    this.TTSLanguagePackInfosEvtHandler(this, arg);
                    return arg.TTSLanguagePacks;
                }
                return null;
            }
            catch (Exception exceptionInfo)
            {
                CommonExceptionHelper.ConvertExceptiontAndThrow(exceptionInfo);
                throw new LegacyCommonException(CommonErrorCode.PM_CPS_EXCEPTION, Resources.RMC_PM_RMCDidntFindPackageToImport, exceptionInfo);
            }
        }

        /// <summary>
        /// Get Va installation path from pm
        /// </summary>
        /// <returns></returns>
        public string GetVaInstallationPath()
        {
            try
            {
                // The handler sets VaPath. A null or empty value it leaves there is returned as
                // is, without the folder fallback.
                if (this.GetVAInsallationPathEventHandler != null)
                {
                    GetVaInstallationPathEventArgs arg = new GetVaInstallationPathEventArgs();
                    this.GetVAInsallationPathEventHandler(this, arg);
                    return arg.VaPath;
                }
                // Fallback is the machine-wide application-data folder from
                // Environment.SpecialFolder.CommonApplicationData, used both when nothing is
                // subscribed and when the handler throws.
                return System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
            catch
            {
                return System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
        }

        /// <summary>
        /// Get TTS installation path from pm
        /// </summary>
        /// <returns></returns>
        public string GetTTSInstallationPath()
        {
            try
            {
                // Same rules as GetVaInstallationPath, but for the TTS path, read from ttsPath.
                if (this.GetTTSInsallationPathEventHandler != null)
                {
                    GetTtsInstallationPathEventArgs arg = new GetTtsInstallationPathEventArgs();
                    this.GetTTSInsallationPathEventHandler(this, arg);
                    return arg.ttsPath;
                }
                return System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
            catch
            {
                return System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
        }

        /// <summary>
        /// Upload VA package to server
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public Package UploadVAPackage(Package package)
        {
            // A null package is rejected before any work starts, with
            // RM_COMMON_LOST_SELECTED_RELATION instead of a null-reference failure further down.
            if (package == null)
            {
                throw new LegacyCommonException(CommonErrorCode.RM_COMMON_LOST_SELECTED_RELATION);

            }
            string fileName = null;
            try
            {
                // The local file path is taken from RMFile.Url only when both the RMFile and its
                // Url exist. Otherwise null is passed, and CheckAndUploadOnePackage receives the
                // package with no file path.
                if (package.RMFile != null && package.RMFile.Url != null)
                {
                    fileName = package.RMFile.Url;
                }
                else
                {
                    fileName = null;
                }
                package = ServiceContainer.Instance.RadioService.CheckAndUploadOnePackage(fileName, package);
                return package;
            }
            catch (Exception cpsExeption)
            {
                // Upload failures are converted by the helper first. If it returns, they are
                // rethrown with PM_CPS_EXCEPTION and its localized message, keeping the original
                // as the inner exception.
                CommonExceptionHelper.ConvertExceptiontAndThrow(cpsExeption);
                throw CommonExceptionHelper.CreateCommonException(CommonErrorCode.PM_CPS_EXCEPTION, ResourceRepository.ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.PM_CPS_EXCEPTION.ToString()), cpsExeption);
            }
            finally
            {
                try
                {
                    if (string.IsNullOrEmpty(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
                catch { }
            }
        }

        public Package UploadCACertificatePackage(Package package)
        {
            // Same flow as UploadVAPackage: a null check, the file path taken from RMFile.Url when
            // present, and an upload through CheckAndUploadOnePackage.
            if (package == null)
            {
                throw new LegacyCommonException(CommonErrorCode.RM_COMMON_LOST_SELECTED_RELATION);

            }
            string fileName = null;
            try
            {
                if (package.RMFile != null && package.RMFile.Url != null)
                {
                    fileName = package.RMFile.Url;
                }
                else
                {
                    fileName = null;
                }
                package = ServiceContainer.Instance.RadioService.CheckAndUploadOnePackage(fileName, package);
                // As with the VA upload, the returned package may be a different object from the
                // argument and should replace it in the caller.
                return package;
            }
            catch (Exception cpsExeption)
            {
                CommonExceptionHelper.ConvertExceptiontAndThrow(cpsExeption);
                throw CommonExceptionHelper.CreateCommonException(CommonErrorCode.PM_CPS_EXCEPTION, ResourceRepository.ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.PM_CPS_EXCEPTION.ToString()), cpsExeption);
            }
            finally
            {
                try
                {
                    if (string.IsNullOrEmpty(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// provide a method for PM to call, in order to update FW decription
        /// </summary>
        /// <param name="MapForDescription">map for decription In<BR>
        /// Key for features, such as LTE ... <BR>
        /// Value for the corresponding code in No, like 0,1  </param>
        /// <param name="PcrFwDescription">the orignal description which will be replaced </param>
        /// <returns>new description for Pcr fw</returns>
        public string UpdatePcrFwDescription(Dictionary<string, string> MapForDescription, string PcrFwDescription)
        {
            // The original description is stored in the args before the handler runs, so if no
            // handler is attached the same text comes back unchanged.
            UpdatePcrFwDescriptionArgs arg = new UpdatePcrFwDescriptionArgs()
            {
                MapForDescription = MapForDescription,
                FWDescription = PcrFwDescription
            };

            try
            {
                // The handler edits FWDescription in place using the feature-to-code map. Whatever
                // it leaves there is the result.
                if (UpdatePcrFwDescriptionHandler != null)
                {
                    UpdatePcrFwDescriptionHandler(this, arg);
                }
                return arg.FWDescription;
            }
            catch (Exception cpsExeption)
            {
                // Failures are converted by the helper first, then wrapped with PM_CPS_EXCEPTION
                // and its localized message.
                CommonExceptionHelper.ConvertExceptiontAndThrow(cpsExeption);
                throw CommonExceptionHelper.CreateCommonException(CommonErrorCode.PM_CPS_EXCEPTION, ResourceRepository.ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.PM_CPS_EXCEPTION.ToString()), cpsExeption);
            }
        }

        /// <summary>
        /// provide for Pm
        /// </summary>
        /// <param name="productFamily">radio product family</param>
        /// <param name="ModelNumber">radio model number</param>
        /// <param name="CFS">radio current code file version </param>
        /// <returns>true is the old language pack is compatible</returns>
        public bool IsFirmwareUpgradeIncludeEqual(int productFamily, string ModelNumber, string CFS)
        {
            if (FirmwareUpgradeIncludeEqualHandler != null)
            {
                // Family, model number and CFS are passed to the handler, which answers through
                // IsIncludeEqual. Without a handler the answer is false.
                FirmwareUpgradeIncludeEqualEventArgs arg = new FirmwareUpgradeIncludeEqualEventArgs(productFamily, ModelNumber, CFS);
                FirmwareUpgradeIncludeEqualHandler(this, arg);
                return arg.IsIncludeEqual;
            }
            return false;
        }

        /// <summary>
        /// check if same firmware version upgrade is supported
        /// </summary>
        /// <param name="codeplug"></param>
        /// <returns>if codeplug's firmware version is same as radio firmware version, and return true</returns>
        public bool IsSameFWVersionUpgradeSupported(Codeplug codeplug, byte[] codeplugContent)
        {
            if (IsSameFWVersionUpgradeSupportedHandler != null)
            {
                // The handler gets both the parsed codeplug object and its raw bytes. With no
                // handler, same-version upgrades are treated as unsupported.
                IsSameFwVersionUpgradeSupportedEventArgs arg = new IsSameFwVersionUpgradeSupportedEventArgs(codeplug, codeplugContent);
                this.IsSameFWVersionUpgradeSupportedHandler(this, arg);
                return arg.IsSupported;
            }
            return false;
        }

        /// <summary>
        /// xml data to EntityCollections. This method is used by Equipment Manager module.
        /// </summary>
        /// <typeparam name="T">it should be a derived class of IRMModelObject</typeparam>
        /// <param name="xmlData">xml data</param>
        /// <returns>EntityCollection of T</returns>
        public T[] XMLToEntityCollections<T>(string xmlData)
        {
            // Pure pass-through to ServiceUtility. Parsing and type rules for T live there.
            return ServiceUtility.XMLToEntityCollections<T>(xmlData);
        }

        /// <summary>
        /// EntityCollections to xml data. This method is used by Equipment Manager module.
        /// </summary>
        /// <typeparam name="T">it should be a derived class of IRMModelObject</typeparam>
        /// <param name="obj">EntityCollection of T</param>
        /// <returns>xml data</returns>
        public string EntityCollectionsToXML<T>(T[] obj)
        {
            // Pass-through to ServiceUtility. This is the reverse of XMLToEntityCollections.
            return ServiceUtility.EntityCollectionsToXML<T>(obj);
        }

        public string GetLocalizedFeatureName(int featureNameTag)
        {
            string localizedFeatureName = null;

            if (this.GetLicensedFeatureNameHandler != null)
            {
                // Handler exceptions are swallowed. The method then returns null exactly as when
                // nothing is subscribed, so callers must treat null as "no localized name".
                try
                {
                    GetLocalizedFeatureNameArgs arg = new GetLocalizedFeatureNameArgs()
                    {
                         FeatureNameTag = featureNameTag,
                    };
                    this.GetLicensedFeatureNameHandler(this, arg);
                    localizedFeatureName = arg.LocalizedFeatureName;
                }
                catch(Exception)
                {
                }
            }

            return localizedFeatureName;
        }

        public String ParseFeatureCode(int featureCode, string modelNumber)
        {
            // The integer is cast to the ASTRO_OptionIDs enum and the enum's name is used as the
            // resource id. A code with no named enum member turns into its decimal digits instead,
            // for example 9999 becomes "9999", and that string is used as the lookup id.
            return RFResourceRepository.ASTROResourceHelper.Instance().GetRFResourceValueByResourceID(((ASTRO_OptionIDs)featureCode).ToString());
        }

        public List<RadioEntitledLicense> FilterLicenseList(List<RadioEntitledLicense> originalLicenseList)
        {
            // With no handler the same list reference is returned unfiltered, so callers should
            // not assume they received a copy.
            if (FilterLicenseEvtHandler != null)
            {
                var arg = new FilterLicenseEventArgs(originalLicenseList);
                FilterLicenseEvtHandler(this, arg);
                return arg.LicenseList;
            }
            return originalLicenseList;
        }

        public List<PcrRadioEntitledLicenseSummary> PCRFilterLicenseList(List<RadioEntitledLicense> licenseList)
        {
            // The handler turns the license list into PCR summaries. Without a handler the result
            // is null, not an empty list.
            if (PCRFilterLicenseEvtHandler != null)
            {
                var arg = new PcrFilterLicenseEventArgs(licenseList);
                PCRFilterLicenseEvtHandler(this, arg);
                return arg.LicenseSummaryList;
            }

            return null;
        }

        public RadioFeatureFilter GenerateLicenseFilter(IList<string> selectedlicenseGroup, IList<string> newSelectedLicenseGroup, out IList<string> toUnselectedLicenseGroup)
        {
            // Only the first group list is handed to the handler, which builds the
            // RadioFeatureFilter returned here. Without a handler the filter is null.
            if (GenerateLicenseFilterEvtHandler != null)
            {
                var arg = new GenerateLicenseFilterEventArgs(selectedlicenseGroup);
                GenerateLicenseFilterEvtHandler(this, arg);
                toUnselectedLicenseGroup = null;
                return arg.LicenseFilter;
            }
            // The out parameter must be assigned on every path that returns, so it is set here
            // too.
            toUnselectedLicenseGroup = null;
            return null;
        }

        public Template UpgradeTemplateByFeatures(
            Template template, string sourceCFS, List<RadioFeatureRequest> radioLicenses,
            out bool needUpgradeFirmware)
        {
            // Failures are reported through args.Result rather than by returning null. A non-OK
            // code is rethrown as a LegacyCommonException carrying that same code.
            if (UpgradeTemplateByFeaturesEvtHandler != null)
            {
                var arg = new UpgradeTemplateByFeaturesEventArgs(template, sourceCFS, radioLicenses);
                UpgradeTemplateByFeaturesEvtHandler(this, arg);

                if (arg.Result == CommonErrorCode.OK)
                {
                    // needUpgradeFirmware is assigned only on this success path. The two throwing
                    // paths need no assignment, because an out parameter only has to be set before
                    // a normal return.
                    needUpgradeFirmware = arg.NeedUpgradeFirmware;
                    return arg.UpgradedTemplate;
                }
                else
                {
                    throw new LegacyCommonException(arg.Result);
                }
            }
            
            // Missing a handler is treated as an error here, unlike most methods: the caller gets
            // INTERNAL_ERROR instead of a default template.
            throw new LegacyCommonException(CommonErrorCode.INTERNAL_ERROR);
        }

        public List<RadioFeatureRequest> ApplyRadioWithFeatures(
            Radio radio, List<RadioSoftwareLicense> radioLicenses,
            out bool canUpgraded, out bool anyInvalid, out string warning)
        {
            // The warning is set first so that it is empty on every path unless the handler
            // reports a non-OK warning code.
            warning = string.Empty;

            if (ApplyRadioWithFeaturesEvtHandler != null)
            {
                // canUpgraded is seeded true and passed into the args. The handler can only lower
                // it, and its final CanUpgraded value is copied back.
                canUpgraded = true;

                var arg = new ApplyRadioWithFeaturesEventArgs(radio, radioLicenses, canUpgraded);
                ApplyRadioWithFeaturesEvtHandler(this, arg);

                canUpgraded = arg.CanUpgraded;
                anyInvalid = arg.AnyInvalid;
                if (arg.WarningCode != CommonErrorCode.OK)
                {
                    // The warning code's enum name is used as a resource key. For example, a code
                    // named X is looked up as resource "X". ResourceManager.GetString returns null
                    // when no such resource exists, so warning can end up null rather than empty.
                    warning = ResourceRepository.Resources.ResourceManager.GetString(arg.WarningCode.ToString());
                }

                // The list of feature requests produced by the handler is returned as is.
                return arg.NewLicensesRequest;
            }

            // Without a handler nothing can be applied, so the result is "cannot upgrade, nothing
            // invalid" with an empty request list.
            canUpgraded = false;
            anyInvalid = false;
            return new List<RadioFeatureRequest>();
        }

        public List<RadioFeatureRequest> PopulateRadioFeaturesFromCodeplug(
            string serialNumber, Template template, out int cfsModelType)
        {
            // cfsModelType defaults to 0 and keeps that value when no handler is attached.
            cfsModelType = 0;

            if (PopulateRadioFeaturesFromCodeplugEvtHandler != null)
            {
                var arg = new PopulateRadioFeaturesFromCodeplugEventArgs();

                // What goes into the args depends on the product line. For any other PAC
                // identifier the event is raised with an args object that has none of these fields
                // filled.
                if (RuntimeInfo.PACIdentifier == PACIdentifier.TAIT)
                {
                    // Under TAIT the template must be a MatrixTemplate. The as-cast yields null
                    // otherwise, and the next line's member access would throw
                    // NullReferenceException. RegionName must also hold a value, because it is
                    // read through Value.
                    MatrixTemplate codeplug = (template as MatrixTemplate);
                    arg.CFS = codeplug.CFS;
                    arg.CodeplugVersion = codeplug.CodeplugVersion;
                    arg.FirmwareVersion = codeplug.FirmwareVersion;
                    arg.HardwareUuid = codeplug.HardwareUuid;
                    arg.ModelNumber = codeplug.ModelNumber;
                    arg.RegionName = (int)codeplug.RegionName.Value;
                    arg.SerialNumber = serialNumber;
                }
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
                {
                    // Under ASTRO only the model number and purchased flash code are passed, and
                    // the template must be an APXTemplate for the same reason as above.
                    APXTemplate codeplug = (template as APXTemplate);
                    arg.ModelNumber = codeplug.ModelNumber;
                    arg.AstroPurchasedFlashCode = codeplug.AstroPurchasedFlashCode;
                }

                PopulateRadioFeaturesFromCodeplugEvtHandler(this, arg);
                // Both outputs come from the handler: the CFS model type through the out
                // parameter, and the feature requests as the return value. The return value is
                // null if the handler set none.
                cfsModelType = arg.CfsModelType;
                return arg.featuresRequest;
            }

            return null;
        }

        public void ParseRadioFeature(RadioFeatureSummary featureSummary, RadioLicenseBase radioLicense)
        {
            if (ParseRadioFeatureEvtHandler != null)
            {
                // When a handler exists it is responsible for the license's FeatureName and
                // FeatureStatus, and the clearing below is skipped.
                var arg = new ParseRadioFeatureEventArgs(featureSummary, radioLicense);
                ParseRadioFeatureEvtHandler(this, arg);
                return;
            }

            // Without a handler the license is not left with stale values: both display fields are
            // reset to empty strings. This requires radioLicense to be non-null.
            radioLicense.FeatureName = string.Empty;
            radioLicense.FeatureStatus = string.Empty;
        }

        public List<RadioFeatureRequest> RadioCfsChangesInUpgrade(Radio radio, Codeplug codeplug, Template template)
        {
            if (RadioCfsChangesInUpgradeEvtHandler != null)
            {
                // Radio, codeplug and template go to the handler, which reports the feature
                // changes the upgrade causes. Without a handler the result is null.
                var arg = new RadioCfsChangesInUpgradeEventArgs(radio, codeplug, template);
                RadioCfsChangesInUpgradeEvtHandler(this, arg);
                return arg.FeaturesChanges;
            }

            return null;
        }

        /// <summary>
        /// When user select a codeplug file to parse to PBA
        /// </summary>
        /// <param name="args"></param>
        public void ParseArchiveToPBA(OpenFileEventArgs args)
        {
            // Like the other notification methods, this does nothing when no subscriber is
            // attached.
            if (this.ParseAchiveEvtHandler != null)
            {
                this.ParseAchiveEvtHandler(this, args);
            }
        }

        public bool IsFreon(string modelNumber)
        {
            if(IsFreonEvtHandler != null)
            {
                // The model number is the only input, and the answer is read from IsFreon after
                // the handler runs. It is false when nothing is subscribed.
                IsFreonEventArgs isFreonEventArgs = new IsFreonEventArgs(modelNumber);
                IsFreonEvtHandler(this, isFreonEventArgs);
                return isFreonEventArgs.IsFreon;
            }
            return false;
        }

    }
}
