/*
 * Converts between server entities or summaries and the UI models used by radio management:
 * packages, templates, radios, keys, jobs, configurations, options, queries, permissions and
 * system records. Most conversions are ToUiModel or ToServerModel extension methods that dispatch
 * on runtime type. Radio summaries take the longest path. A PAC-specific UI radio is built and its
 * licensed features are parsed from the CFS XML. Then the mismatch between radio features and
 * configuration options is worked out through the configuration service. Both steps are cached in
 * two static concurrent dictionaries that all callers share and that this class only adds to. CSV
 * import requests are copied onto radios column by column, and job error codes become display
 * reasons.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Utility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using RFResourceRepository;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

using RMResources = Pritatro.CommonCPS.ResourceRepository.Resources;
using Key = Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using ConfigurationPermission = Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationPermission;
using IPProgramSystem = Pritatro.CommonCPS.RadioManagement.UIModels.IPProgramSystem;
using JobContainer = Pritatro.CommonCPS.RadioManagement.UIModels.JobContainer;
using QueryGroup = Pritatro.CommonCPS.RadioManagement.UIModels.QueryGroup;
using RadioPermission = Pritatro.CommonCPS.RadioManagement.UIModels.RadioPermission;
using RmWidePermission = Pritatro.CommonCPS.RadioManagement.UIModels.RmWidePermission;
using ShareableSetPermission = Pritatro.CommonCPS.RadioManagement.UIModels.ShareableSetPermission;
using Group = Pritatro.CommonCPS.Server.EntityModel.Group;
using LanguageDetailInfo = Pritatro.CommonCPS.RadioManagement.UIModels.LanguageDetailInfo;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
   public static class ModelConverter
   {
      /// <summary>
      /// Two-level cache of mismatch results. The outer key is a PCR radio's CFS string. The inner
      /// key is "ProductFamily;sorted option IDs", built by GetKeyStringFromConfigOptionList. Every
      /// radio that hits an entry gets the same collection and option instances assigned to it.
      /// </summary>
      private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, MismatchResult>> mismatchCache = new ConcurrentDictionary<string, ConcurrentDictionary<string, MismatchResult>>();
      /// <summary>
      /// Parsed CFS results, keyed by the raw CFS XML string. Each entry is stored after
      /// FilterNotRelevantSMALicenses has run, so later hits get the already filtered PcrCFSTable
      /// and AvailableCount.
      /// </summary>
      private static readonly ConcurrentDictionary<string, ParsePcrCfsEventArgs> pcrCfsCache = new ConcurrentDictionary<string, ParsePcrCfsEventArgs>();

      /// <summary>
      /// Trimmed from the end of the comma-joined language pack names in ParseLanguagePackXmlData.
      /// </summary>
      private static readonly char[] Separators = { ',' };

      /// <summary>
      /// Snapshot of the values CaculateMismatch sets on a radio. AddIntoCache stores it and
      /// FindInMismatchCache returns it, so the configuration service is not asked twice for the
      /// same CFS and option set.
      /// </summary>
      private class MismatchResult
      {
         public bool MismatchFlagResult { get; set; }
         public ObservableCollection<FeatureOptionStatus> FeatureStatusList { get; set; }
         public List<RadioFeatureSet> MismatchOptionList { get; set; }
         public OptionsCollection RadioOptions { get; set; }
      }
      #region ConvertPackages ToUiModel

      /// <summary>
      /// Like the wrappers below it, this fixes TResult for ToUiModel&lt;TIn, TResult&gt;. Each
      /// element's actual summary type decides which UI class ToUiModel(PackageSummary) builds, and
      /// the cast to the requested type throws if they differ.
      /// </summary>
      public static IEnumerable<Firmware> ToFirmwares<TIn>(this IEnumerable<TIn> package) where TIn : PackageSummary
      {
         return package.ToUiModel<TIn, Firmware>();
      }
      public static IEnumerable<LanguagePack> ToLanguagePacks<TIn>(this IEnumerable<TIn> package) where TIn : PackageSummary
      {
         return package.ToUiModel<TIn, LanguagePack>();
      }
      public static IEnumerable<VoiceAnnouncement> ToVoiceAnnouncement<T>(this IEnumerable<T> package) where T : PackageSummary
      {
         return package.ToUiModel<T, VoiceAnnouncement>();
      }
      public static IEnumerable<BluetoothSensorFile> ToBluetoothSensorFile<T>(this IEnumerable<T> package) where T : PackageSummary
      {
         return package.ToUiModel<T, BluetoothSensorFile>();
      }

      public static IEnumerable<CACertificates> ToCACertificates<T>(this IEnumerable<T> package) where T : PackageSummary
      {
         return package.ToUiModel<T, CACertificates>();
      }
      public static IEnumerable<TextToSpeech> ToTextToSpeech<T>(this IEnumerable<T> package) where T : PackageSummary
      {
         return package.ToUiModel<T, TextToSpeech>();
      }
      public static IEnumerable<GeneralPackage> ToGeneralUIPakcage<T>(this IEnumerable<T> package) where T : PackageSummary
      {
         return package.ToUiModel<T, GeneralPackage>();
      }
      public static IEnumerable<WoCConfigurationFile> ToWoCConfigFileUIPakcage<T>(this IEnumerable<T> package) where T : PackageSummary
      {
         return package.ToUiModel<T, WoCConfigurationFile>();
      }

      #region Private Method

      /// <summary>
      /// Converts each summary through ToUiModel(PackageSummary) and casts the result to TResult. A
      /// null sequence yields an empty list. AddRange runs the lazy Select inside the try, so a
      /// failed cast or an unknown summary type surfaces here. A CommonException passes through
      /// unchanged; any other exception is wrapped in a LegacyCommonException carrying
      /// RMC_PM_ConvertData_Error.
      /// </summary>
      public static IEnumerable<TResult> ToUiModel<TIn, TResult>(this IEnumerable<TIn> packages)
          where TIn : PackageSummary
          where TResult : PackageBase, new()
      {
         try
         {
            List<TResult> uimPkg = new List<TResult>();

            if (packages == null)
               return uimPkg;

            // Example: a PCRLanguagePackSummary becomes a LanguagePack. Asking for Firmware with
            // that element throws InvalidCastException, which the second catch wraps.
            uimPkg.AddRange(packages.Select(item => (TResult)item.ToUiModel()));

            return uimPkg;
         }
         catch (CommonException)
         {
            throw;
         }
         catch (Exception ex)
         {
            throw new LegacyCommonException(CommonErrorCode.RMC_PM_ConvertData_Error, Pritatro.CommonCPS.ResourceRepository.Resources.RMC_PM_ConvertData_Error, ex);
         }
      }

      #endregion
      #endregion

      #region ConvertPackage ToUiModel

      /// <summary>
      /// Same as ToUiModel&lt;TIn, TResult&gt;, but starts from full Package entities and reduces
      /// each to its summary with AutoConverToSummary first. There is no null check here. A null
      /// sequence makes Select throw ArgumentNullException, which is wrapped like any other
      /// non-CommonException error.
      /// </summary>
      public static IEnumerable<TResult> ConvertPackageTo<TIn, TResult>(this IEnumerable<TIn> packages)
          where TIn : Package
          where TResult : PackageBase, new()
      {
         try
         {
            List<TResult> uimPkg = new List<TResult>();
            uimPkg.AddRange(packages.Select(item => (TResult)item.AutoConverToSummary().ToUiModel()));
            return uimPkg;
         }
         catch (CommonException)
         {
            throw;
         }
         catch (Exception ex)
         {
            throw new LegacyCommonException(CommonErrorCode.RMC_PM_ConvertData_Error, Pritatro.CommonCPS.ResourceRepository.Resources.RMC_PM_ConvertData_Error, ex);
         }
      }

      /// <summary>
      /// This and the three wrappers below fix TResult for ConvertPackageTo, and the same cast rule
      /// applies.
      /// </summary>
      public static IEnumerable<Firmware> ToUimFirmwares<T>(this IEnumerable<T> packages) where T : Package
      {
         return packages.ConvertPackageTo<T, Firmware>();
      }
      public static IEnumerable<LanguagePack> ToUimLanguagePacks<T>(this IEnumerable<T> packages) where T : Package
      {
         return packages.ConvertPackageTo<T, LanguagePack>();
      }
      public static IEnumerable<VoiceAnnouncement> ToUimVoiceAnnouncements<T>(this IEnumerable<T> packages) where T : Package
      {
         return packages.ConvertPackageTo<T, VoiceAnnouncement>();
      }
      public static IEnumerable<CACertificates> ToUimCACertificates<T>(this IEnumerable<T> packages) where T : Package
      {
         return packages.ConvertPackageTo<T, CACertificates>();
      }
      #endregion

      #region ConvertUiModel to Package
      /// <summary>
      /// Copies only Uuid, Timestamp and Comments (into Comment). A null input yields a new, empty
      /// Package rather than null.
      /// </summary>
      public static Package ToServerModel(this PackageBase packageBase)
      {
         if (packageBase == null)
            return new Package();
         Package package = new Package();
         package.Uuid = packageBase.Uuid;
         package.Timestamp = packageBase.Timestamp;
         package.Comment = packageBase.Comments;

         return package;
      }
      #endregion

      #region Convert PackageSummary to UiModel
      /// <summary>
      /// Picks the UI class from the summary's runtime type, testing in the order written, so a
      /// summary type deriving from an earlier-tested one is caught by the earlier test. Any type
      /// not listed throws ArgumentException, which the generic ToUiModel wraps in a
      /// LegacyCommonException.
      /// </summary>
      public static PackageBase ToUiModel(this PackageSummary packageSummary)
      {
         if (packageSummary is PCRFirmwareCodeplugPairGroupSummary)
            return new Firmware(packageSummary);
         if (packageSummary is PCRVoiceAnnouncementSummary)
            return new VoiceAnnouncement(packageSummary);
         if (packageSummary is PCRTextToSpeechSummary)
            return new TextToSpeech(packageSummary);
         if (packageSummary is PCRBluetoothSensorFileSummary)
            return new BluetoothSensorFile(packageSummary);
         if (packageSummary is PCRLanguagePackSummary)
            return new LanguagePack(packageSummary);
         if (packageSummary is WoCConfigFileSummary)
             return new WoCConfigurationFile(packageSummary);
         if (packageSummary is GeneralPackageSummary)
             return new GeneralPackage(packageSummary);
          
        
         throw new ArgumentException("Unknown packageSummary type");
      }
      #endregion

      #region Convert Package To UiModel
      public static PackageBase ToUiModel(this Package rawData, bool setValidator = true)
      {
         // The entity is reduced to its summary first, so the package type mapping lives only in
         // ToUiModel(PackageSummary).
         var packageSummary = rawData.AutoConverToSummary();
         var pkgBase = packageSummary.ToUiModel();
         return pkgBase;
      }
      #endregion

      #region Convert Package To UiModel
      /// <summary>
      /// Only MatrixTemplateSummary is handled; any other summary returns null. For a matrix
      /// summary, a PCRTemplate is built and optionally given a validator. Its language packs are
      /// then parsed from LanguagePacksDetail, and VAFiles is formatted from VATotalCount.
      /// </summary>
      public static TemplateBase ToUiModel(this TemplateSummary rawData, bool setValidator = true)
      {
         if (rawData is MatrixTemplateSummary)
         {
            var result = (MatrixTemplateSummary)rawData;

            var item = new PCRTemplate(result);
            if (setValidator)
            {
               UiModelValidatorFactory.SetValidator(item);
            }
            ParseLanguagePackXmlData(result.LanguagePacksDetail, item);
            VATotalCount2VAResourceString(item);
            return item;
         }

         return null;
      }
      #endregion

      #region ConvertRadio ToUiModel

      /// <summary>
      /// Uses the shared ServiceContainer.Instance; the next overload takes the container
      /// explicitly.
      /// </summary>
      public static RadioBase ToUiModel(this Radio rawData, bool setValidator = true)
            => ToUiModel(rawData, ServiceContainer.Instance, setValidator);

      /// <summary>
      /// Only MatrixRadio is converted, via its summary and the full RadioSummaryDTO path. Any
      /// other Radio, including APX and TELTERA entities, yields null here.
      /// </summary>
      public static RadioBase ToUiModel(this Radio rawData, IServiceContainer serviceContainer, bool setValidator = true)
      {
         if (rawData is MatrixRadio)
         {
            return ToUiModel((rawData as MatrixRadio).ToSummary(), serviceContainer, setValidator);
         }

         return null;
      }

      #endregion

      #region ToRadioSummary

      /// <summary>
      /// Maps the three known radio entity types to their summaries and returns null for any other
      /// type.
      /// </summary>
      public static RadioSummaryDTO ToRadioSummary(this Radio rawData)
      {
         if (rawData is MatrixRadio)
         {
            return (rawData as MatrixRadio).ToSummary();
         }
         else if (rawData is APXRadio)
         {
            return (rawData as APXRadio).ToSummary();
         }
         else if (rawData is TELTERARadio)
         {
            return (rawData as TELTERARadio).ToSummary();
         }
         return null;

      }
      #endregion
      #region ConvertRadioSummary ToUiModel

      /// <summary>
      /// Converts each summary with usedInTest false, so every element takes the full path with
      /// ServiceContainer.Instance. The output keeps the input order; a null list throws from the
      /// foreach.
      /// </summary>
      public static List<RadioBase> ToUiModels(this List<RadioSummaryDTO> rawData, bool setValidator = true)
      {
         var result = new List<RadioBase>();
         foreach (var item in rawData)
         {
            result.Add(item.ToUiModel(setValidator, false));
         }
         return result;
      }

      /// <summary>
      /// With usedInTest true, the input is ignored and a blank PCRRadio is returned.
      /// </summary>
      public static RadioBase ToUiModel(this RadioSummaryDTO rawData, bool setValidator = true, bool usedInTest = false)
      {
         if (!usedInTest)
            return ToUiModel(rawData, ServiceContainer.Instance, setValidator);
         else
            return new PCRRadio();//avoid throw exception when mapping PCRRadio to RadioBase.
      }

      /// <summary>
      /// Builds the UI radio in a fixed order. The PAC-specific model and licence data come first.
      /// Then the group path and UI job status are set, four empty feature collections are
      /// assigned, the optional validator is attached, and the mismatch is calculated from the CFS
      /// and the option list. CFS is nulled on the input DTO at the end, so the DTO no longer
      /// carries its CFS for later calls such as GetRadioFeatureList.
      /// </summary>
      public static RadioBase ToUiModel(this RadioSummaryDTO rawData, IServiceContainer serviceContainer, bool setValidator = true)
      {
         RadioBase localRd = SetPacSpecificLocalData(rawData);

         localRd.GroupName = serviceContainer.GroupService.GetGroupFullPath(rawData.GroupUuid);

         // The UI status combines the server job status, the cruncher status and the job type
         // copied onto the radio by its constructor.
         localRd.UIJobStatus = Enum2Enum.ConverterServerJobStatusToUiJobStatus(localRd.JobStatus, localRd.CruncherStatus, localRd.JobType);

         // Fresh collections are assigned before CaculateMismatch. A radio that is out of sync, or
         // that lacks a CFS, model number or configuration, still ends with empty, non-null
         // feature sets.
         localRd.RadioFeatureSet = new ObservableCollection<FeatureOptionStatus>();
         localRd.UIRadioFeatureSet = new ObservableCollection<FeatureOptionStatus>();
         localRd.ExtendedRadioFeatureSet = new ObservableCollection<FeatureOptionStatus>();
         localRd.UIExtendedRadioFeatureSet = new ObservableCollection<FeatureOptionStatus>();

         if (setValidator)
         {
            UiModelValidatorFactory.SetValidator(localRd, serviceContainer);
         }

         // A null IsOutOfSync counts as in sync because GetValueOrDefault gives false, so the
         // mismatch is calculated.
         if (!localRd.IsOutOfSync.GetValueOrDefault())
         {
            CaculateMismatch(rawData, localRd, serviceContainer);
         }

         rawData.CFS = null;

         return localRd;
      }

      /// <summary>
      /// Builds a PCRRadio for a MatrixRadioSummaryDTO and a CommonUIDevice for any other summary.
      /// IsLoading is held true while summary data are copied in.
      /// </summary>
      private static RadioBase SetPacSpecificLocalData(RadioSummaryDTO rawData)
      {
         if (rawData is MatrixRadioSummaryDTO)
         {
            RadioBase localRd = new PCRRadio(rawData as MatrixRadioSummaryDTO);
            //When the unit is a portable repeater, we should clear this field when we retrieve it from the db.
            if (rawData.WorkMode == WorkMode.PortableRepeater)
            {
               // Clearing CFS here also empties the licence list in CopyRadioSummaryToPCRDevice,
               // which then shows Not_Applicable. It also makes CaculateMismatch skip both the
               // cache and the service call for portable repeaters.
               rawData.CFS = null;
            }

            localRd.IsLoading = true;
            localRd = CopyRadioSummaryToPCRDevice(rawData as MatrixRadioSummaryDTO, localRd as PCRRadio);

            localRd.IsLoading = false;
            localRd.LanguagePacksInfo = LanguageSettingConverter.Convert2UIDispaly((rawData as MatrixRadioSummaryDTO).LanguageSetting, rawData);
            // VAFiles is an empty string when VASetting is empty. Otherwise it is the RMC_VA_Files
            // resource formatted with VASetting.
            localRd.VAFiles = string.IsNullOrEmpty((rawData as MatrixRadioSummaryDTO).VASetting) ? string.Empty : string.Format(CultureInfo.CurrentCulture, Pritatro.CommonCPS.ResourceRepository.Resources.RMC_VA_Files, (rawData as MatrixRadioSummaryDTO).VASetting);
            return localRd;
         }

         // A summary that is not a MatrixRadioSummaryDTO is cast with as to CommonRadioSummaryDTO.
         // A summary of neither type passes null to the CommonUIDevice constructor.
         var commonDevice = new CommonUIDevice(rawData as CommonRadioSummaryDTO);

         commonDevice.IsLoading = true;

         RadioBase localBaseRd = commonDevice;

         localBaseRd = CopyRadioSummaryToCommonDevice(rawData, localBaseRd as CommonUIDevice);
         localBaseRd.IsLoading = false;

         (localBaseRd as CommonUIDevice).Apps = string.IsNullOrEmpty((rawData as CommonRadioSummaryDTO).AppSetting) ? string.Empty : string.Format(CultureInfo.CurrentCulture, Pritatro.CommonCPS.ResourceRepository.Resources.RMC_App_Files, (rawData as CommonRadioSummaryDTO).AppSetting);
         return localBaseRd;
      }

      /// <summary>
      /// Applies edits by a round trip. The UI radio is turned into its summary entity, each field
      /// value is written through reflection, and the result is rebuilt with the full ToUiModel
      /// path, which reruns the mismatch calculation. Each DeviceFieldType name must match a public
      /// property on the entity's runtime type, and each value must be assignable to that property;
      /// otherwise GetProperty yields null or SetValue throws.
      /// </summary>
      public static RadioBase EditLocalRadio(this RadioBase oldDevice, IList<KeyValuePair<DeviceFieldType, object>> fieldValues)
      {
         var rawData = oldDevice.ToEntity();

         foreach (var property in fieldValues)
         {
            (rawData.GetType().GetProperty(property.Key.ToString())).SetValue(rawData, property.Value);
         }

         var uiRadio = rawData.ToUiModel();

         // For Matrix radios, the rebuilt radio's licence list and summary are replaced by the old
         // device's, so the licence data shown before the edit are kept.
         if (rawData is MatrixRadioSummaryDTO)
         {
            (uiRadio as PCRRadio).LicensedFeatureList = (oldDevice as PCRRadio).LicensedFeatureList;
            (uiRadio as PCRRadio).LicensedFeaturesSummary = (oldDevice as PCRRadio).LicensedFeaturesSummary;
         }
         return uiRadio;
      }

      /// <summary>
      /// Fills ConfigurationOptionList, RadioOptionCollection, MismatchFlags, RadioFeatureSet,
      /// UIRadioFeatureSet and MismatchOptionList. Only PCR radios get a cache identifier (their
      /// CFS), so other radios always take the service path. A cache hit copies the stored values
      /// and returns early. A miss parses the CFS and calls ConfigurationService.CaculateMismatch
      /// when the model number, CFS and configuration UUID are all present, then stores the
      /// outcome.
      /// </summary>
      public static void CaculateMismatch(RadioSummaryDTO rawRd, RadioBase localRd, IServiceContainer serviceContainer)
      {
         var currentMismatchIdentifers = string.Empty;

         if (localRd is PCRRadio)
         {
            // For a PCRRadio the summary is assumed to be a MatrixRadioSummaryDTO, as
            // SetPacSpecificLocalData builds a PCRRadio only from one.
            currentMismatchIdentifers = (rawRd as MatrixRadioSummaryDTO).CFS;
         }

         if (rawRd.ConfigurationOptionsList == null)
         {
            localRd.ConfigurationOptionList = new List<int>();
         }
         else
         {
            // ConfigurationOptionsList holds a zipped, serialized Dictionary<int, int>. Only its
            // keys are kept as the radio's option IDs; the values are discarded.
            var deserialized = ConfigurationDataModelUtils.DeserializeAndUnzip<Dictionary<int, int>>(rawRd.ConfigurationOptionsList);
            localRd.ConfigurationOptionList = deserialized.Keys.ToList();
         }

         // This copy is taken before FindInMismatchCache, which sorts
         // localRd.ConfigurationOptionList in place while building its key. AddIntoCache later
         // builds its key from this copy.
         var localConfigOptionList = new List<int>(localRd.ConfigurationOptionList);

         if (!string.IsNullOrEmpty(currentMismatchIdentifers))
         {
            var mismatchResult = FindInMismatchCache(currentMismatchIdentifers, localRd);
            if (mismatchResult != null)
            {
               localRd.MismatchFlags = mismatchResult.MismatchFlagResult;
               localRd.RadioFeatureSet = mismatchResult.FeatureStatusList;
               localRd.RadioOptionCollection = mismatchResult.RadioOptions;
               // The display list is rebuilt from the cached feature list rather than taken from
               // the cache.
               localRd.UIRadioFeatureSet = CreateUIRadioFeatureSet(localRd);
               localRd.MismatchOptionList = mismatchResult.MismatchOptionList;
               return;
            }
         }

         // On a cache miss RadioOptionCollection is never null: it is empty when there is no CFS,
         // and otherwise deserialized from the CFS XML.
         if (string.IsNullOrEmpty(rawRd.CFS))
         {
            localRd.RadioOptionCollection = new OptionsCollection();
         }
         else
         {
            localRd.RadioOptionCollection = OptionsCollection.DeserializeFromXML(rawRd.CFS);
         }

         localRd.MismatchFlags = false;

         if (!string.IsNullOrEmpty(rawRd.ModelNumber) && !string.IsNullOrEmpty(rawRd.CFS))
         {
            // Without a configuration UUID nothing is computed or cached. MismatchFlags stays
            // false, and RadioFeatureSet keeps the empty collection assigned by the caller.
            if (rawRd.ConfigurationUuid.HasValue)
            {
               List<RadioFeatureSet> mismatchResult = serviceContainer.ConfigurationService.CaculateMismatch(localRd.RadioOptionCollection, localRd.ConfigurationOptionList, rawRd.ProductFamily, rawRd.CodeplugVersion, localRd.ModelNumber);

               localRd.FeaturesToUiModel(mismatchResult, serviceContainer);

               // Stored only when the identifier and option list are non-empty and a key can be
               // built; see AddIntoCache.
               AddIntoCache(currentMismatchIdentifers, localConfigOptionList, localRd);
            }
         }
      }

      /// <summary>
      /// Builds a PCRRadio's LicensedFeatureList straight from the CFS XML. Each top-level option
      /// (null ParentOptionID) is followed by its children, whose names get a "   - " prefix.
      /// LicensedFeaturesSummary counts rows whose status is not NotAvailable. Example: one
      /// Editable parent with two children, one NotAvailable, gives three rows and a summary of
      /// "2". An empty CFS returns at once, and a radio that is not a PCRRadio is left unchanged.
      /// </summary>
      public static void GetRadioFeatureList(this RadioSummaryDTO rawRd, RadioBase localRd)
      {
         var cfsXmlString = rawRd.CFS;
         if (string.IsNullOrEmpty(cfsXmlString))
         {
            return;
         }

         var pcrRadioOptionCollection = OptionsCollection.DeserializeFromXML(cfsXmlString);
         if(localRd is PCRRadio)
         {
            var pcrRadio = localRd as PCRRadio;
            pcrRadio.LicensedFeatureList = new ObservableCollection<PcrCFSItem>();
            var totalLicensedCount = 0;
            var parentItems = pcrRadioOptionCollection.OptionsList.Where(item => item.ParentOptionID == null).ToList();
            foreach (var parentItem in parentItems)
            {
               // Children are matched by Equals on OptionID and keep their order in OptionsList.
               // An option whose parent ID matches no top-level option is never listed.
               var childItems = pcrRadioOptionCollection.OptionsList.Where(item => item.ParentOptionID != null && item.ParentOptionID.Equals(parentItem.OptionID)).ToList();

               var parentFeature = new PcrCFSItem();
               var parentGenericFeature = parentItem.OptionID as PCR_OptionIDDefinition;
               parentFeature.FeatureName = FeatureNameResourceCache.GetPcrFeatureDisplayName(parentItem.OptionID.OptionInt, parentGenericFeature?.OptionNotice, pcrRadio.WDate);
               parentFeature.FeatureStauts = FeatureNameResourceCache.GetFeatureStatusDisplayString(parentItem.OptionStatus);
               parentFeature.FeatureID = parentItem.OptionID.OptionInt;
               if (parentGenericFeature != null)
               {
                  // Licence quantity and notice are only filled for PCR_OptionIDDefinition IDs;
                  // other ID types leave them unset.
                  parentFeature.LicenseQuantity = parentGenericFeature.OptionRegisterCount.ToString(CultureInfo.CurrentCulture);
                  parentFeature.FeatureNotice = parentGenericFeature.OptionNotice;
               }
               pcrRadio.LicensedFeatureList.Add(parentFeature);
               if (parentItem.OptionStatus != OptionStatusEnum.NotAvailable)
               {
                  totalLicensedCount++;
               }

               foreach (var childItem in childItems)
               {
                  var childFeature = new PcrCFSItem();
                  var childGenericFeature = childItem.OptionID as PCR_OptionIDDefinition;

                  childFeature.FeatureStauts = FeatureNameResourceCache.GetFeatureStatusDisplayString(childItem.OptionStatus);
                  childFeature.FeatureName = "   - " + FeatureNameResourceCache.GetPcrFeatureDisplayName(childItem.OptionID.OptionInt, childGenericFeature?.OptionNotice);
                  if (childGenericFeature != null)
                  {
                     childFeature.LicenseQuantity = childGenericFeature.OptionRegisterCount.ToString(CultureInfo.CurrentCulture);
                     childFeature.FeatureNotice = childGenericFeature.OptionNotice;
                  }
                  pcrRadio.LicensedFeatureList.Add(childFeature);
                  if (childItem.OptionStatus != OptionStatusEnum.NotAvailable)
                  {
                     totalLicensedCount++;
                  }
               }              
            }
            pcrRadio.LicensedFeaturesSummary = totalLicensedCount.ToString(CultureInfo.CurrentCulture);
         }
      }

      /// <summary>
      /// Returns the APX radio type only for an APXRadioSummaryDTO and null for any other summary.
      /// </summary>
      public static APXRadioType? GetAPXRadioType(this RadioSummaryDTO rawRd)
      {
         APXRadioType? apxRadioType = null;

         if (rawRd is APXRadioSummaryDTO)
         {
            apxRadioType = (rawRd as APXRadioSummaryDTO).APXRadioType;
         }

         return apxRadioType;
      }

      /// <summary>
      /// Turns the service's mismatch results into FeatureOptionStatus rows, dropping entries whose
      /// ToUiModel returns null (null input or NotInUse status). A row flagged IsMismatchNeedFix
      /// sets MismatchFlags and adds its source RadioFeatureSet to MismatchOptionList once. A null
      /// or empty result leaves an empty RadioFeatureSet and returns before UIRadioFeatureSet is
      /// touched.
      /// </summary>
      public static void FeaturesToUiModel(this RadioBase localRd, List<RadioFeatureSet> mismatchResult, IServiceContainer serviceContainer)
      {
         localRd.MismatchFlags = false;
         byte? wDate = default(byte?);
         if (mismatchResult == null || !mismatchResult.Any())
         {
            localRd.RadioFeatureSet = new ObservableCollection<FeatureOptionStatus>();
            return;
         }

         if (localRd is PCRRadio)
         {
            // Only PCR radios pass a WDate into the feature display name; other radios pass null.
            wDate = (localRd as PCRRadio).WDate;
         }
         List<FeatureOptionStatus> result = new List<FeatureOptionStatus>();

         foreach (var item in mismatchResult)
         {
            var model = item.ToUiModel(serviceContainer, wDate);
            if (model != null)
            {
               result.Add(model);
               if (model.IsMismatchNeedFix == true)
               {
                  // MismatchOptionList is created lazily and not cleared here, so repeated calls
                  // on the same radio keep earlier entries; Contains prevents duplicates.
                  if (localRd.MismatchOptionList == null)
                  {
                     localRd.MismatchOptionList = new List<RadioFeatureSet>();
                  }
                  if (!localRd.MismatchOptionList.Contains(item))
                  {
                     localRd.MismatchOptionList.Add(item);
                  }
                  localRd.MismatchFlags = true;
               }
            }
         }

         // Rows are ordered by the FeatureStatus display string. OrderBy is stable, so rows with
         // equal status keep the service's order.
         var orderedFeatures = result.OrderBy(option => option.FeatureStatus);

         localRd.RadioFeatureSet = new ObservableCollection<FeatureOptionStatus>(orderedFeatures);

         // The parent–child display list is rebuilt only when the radio has an option collection.
         if (localRd.RadioOptionCollection != null)
         {
            localRd.UIRadioFeatureSet = CreateUIRadioFeatureSet(localRd);
         }
      }
      #endregion

      #region Convert Radio ToServerModel

      /// <summary>
      /// A PCRRadio becomes a MatrixRadio, and a CommonUIDevice with Portable product family
      /// becomes a TELTERARadio. Any other radio, including a non-portable CommonUIDevice, yields
      /// null.
      /// </summary>
      public static Radio ToServerModel(this RadioBase localData)
      {
         Radio result = null;

         if (localData is PCRRadio)
         {
            result = new MatrixRadio { WorkingCodeplug = new MatrixCodeplug() };

            // Configuration and Template placeholders are created only when the UI radio refers to
            // one. CopyLocalDeviceToRadio writes into them only when they are not null.
            if (!string.IsNullOrEmpty(localData.ConfigurationName) || localData.WorkingConfigurationUuid.HasValue)
            {
               result.WorkingCodeplug.Configuration = new Server.EntityModel.Configuration();
            }

            if (!string.IsNullOrEmpty(localData.TemplateName) || localData.WorkingTemplateUuid.HasValue)
            {
               result.WorkingCodeplug.Template = new MatrixTemplate();
            }

            CopyLocalDeviceToMatrixRadio(result as MatrixRadio, localData as PCRRadio);
         }
         else if (localData is CommonUIDevice)
         {
            if (localData.ProductFamily == ProductFamily.Portable)
            {
               result = new TELTERARadio { WorkingCodeplug = new TELTERACodeplug() };
               CopyLocalCommonDeviceToRadio(result, localData as CommonUIDevice);
            }
         }

         return result;
      }
      #endregion

      #region Convert PCRSystem

      /// <summary>
      /// Goes entity, then summary with the owning radio, then UI system, always attaching a
      /// validator.
      /// </summary>
      public static PCRSystem ToUiModel(this PCRRadioSystem rawData, MatrixRadio radio)
      {
         return rawData.ToSummary(radio).ToUiModel(true);
      }

      public static PCRSystem ToUiModel(this PCRRadioSystemSummary rawData, bool setVlidator = true)
      {
         var result = new PCRSystem(rawData);
         if (setVlidator)
         {
            UiModelValidatorFactory.SetValidator(result);
         }
         return result;
      }

      public static PCRSystemInfo ToUiModel(this PCRSystemInfoSummary rawData)
      {
         return new PCRSystemInfo(rawData);
      }

      public static PCRSystemRadioInfo ToUiModel(this PCRSystemRadioInfoSummary rawData)
      {
         return new PCRSystemRadioInfo(rawData);
      }
      #endregion

      #region  Convert JobSummary To UiModel
      public static JobContainer ToUiModel(this JobContainerSummaryDTO jobContainerSummarie)
      {
         return new JobContainer(jobContainerSummarie);
      }
      #endregion

      /// <summary>
      /// Only read/write job summaries and batch operation summaries are supported; other kinds
      /// throw NotImplementedException. Status and reason are derived the same way as for
      /// historical jobs.
      /// </summary>
      public static JobBase ToUiModel(this JobSummaryViewEntity jobSum)
      {
         JobBase localJob;

         if (jobSum is ReadWriteJobViewSummary)
         {
            localJob = new ReadWriteDeviceJob(jobSum as ReadWriteJobViewSummary);
         }
         else if (jobSum is BatchOpJobViewSummary)
         {
            localJob = new OpJob(jobSum as BatchOpJobViewSummary);
         }
         else
         {
            throw new NotImplementedException();
         }

         localJob.UIJobStatus = Enum2Enum.ConverterServerJobStatusToUiJobStatus(jobSum.JobStatus, jobSum.CruncherStatus, jobSum.JobType);

         // The reason is built from the stored error code, messages and job parameters by
         // ConvertErrorCodeToReason.
         localJob.Reason = ConvertErrorCodeToReason(jobSum.Parameters, jobSum.ErrorCode, jobSum.ErrorMessage, jobSum.WarningMessage, jobSum.InformationMessage);

         return localJob;
      }

      #region Convert MatrixKey ToUiModel

      /// <summary>
      /// Tests each key entity type in turn. The if statements are not chained, so if a type
      /// matched more than one test, the last match would win. A type matching none throws
      /// ArgumentException; the validator is attached only when requested.
      /// </summary>
      public static KeyBase ToUiModel(this MatrixKey rawData, bool setValidator = true)
      {
         KeyBase localData = null;

         if (rawData is MatrixOTAPKey)
         {
            localData = new OTAPKey(rawData as MatrixOTAPKey);
         }
         if (rawData is MatrixPrivacyKey)
         {
            localData = new PrivacyKey(rawData as MatrixPrivacyKey);
         }
         if (rawData is MatrixRASKey)
         {
            localData = new RASKey(rawData as MatrixRASKey);
         }
         if (rawData is MatrixSymmetricKey)
         {
            localData = new SymmetricKey(rawData as MatrixSymmetricKey);
         }
         if (rawData is MatrixPreSharedKey)
         {
            localData = new PreSharedKey(rawData as MatrixPreSharedKey);
         }
         if (localData != null)
         {
            if (setValidator)
            {
               UiModelValidatorFactory.SetValidator(localData);
            }
            return localData;
         }
         throw new ArgumentException("The type of rawData must be one of: MatrixOTAPKey, MatrixPrivacyKey, MatrixRASKey, MatrixSymmetricKey and MatrixPreSharedKey");
      }
      /// <summary>
      /// Partial key entities are dispatched with type patterns. An unlisted type throws
      /// NotImplementedException from the default branch.
      /// </summary>
      public static KeyBase ToUiPartialModel(this MatrixKey rawData, bool setValidator = true)
      {
         KeyBase localData = null;

         switch (rawData)
         {
            case MatrixOtapKeyPartial otapkey:
               localData = new Key.OTAPKeyPartial(otapkey);
               break;
            case MatrixPrivacyKeyPartial privacykey:
               localData = new Key.PrivacyKeyPartial(privacykey);
               break;
            case MatrixRasKeyPartial raskey:
               localData = new Key.RASKeyPartial(raskey);
               break;
            case MatrixSymmetricKeyPartial symmetrickey:
               localData = new Key.SymmetricKeyPartial(symmetrickey);
               break;
            case MatrixPreSharedKeyPartial presharedkey:
               localData = new Key.PreSharedKeyPartial(presharedkey);
               break;
            default:
               throw new NotImplementedException();
         }
         if (localData != null)
         {
            if (setValidator)
            {
               UiModelValidatorFactory.SetValidator(localData);
            }
            return localData;
         }
         throw new ArgumentException("The type of rawData must be one of: MatrixOtapKeyPartial, MatrixPrivacyKeyPartial, MatrixRasKeyPartial, MatrixSymmetricKey and MatrixPreSharedKey");
      }
      #endregion

      #region Convert KeyBase ToServerModel

      /// <summary>
      /// Dispatches on the key's runtime type, testing each full type before its partial
      /// counterpart; an unmatched type returns null. Full OTAP and privacy keys parse KeyValue as
      /// hex. Full RAS, pre-shared and symmetric keys copy KeyValue as it is. Every partial variant
      /// sends a null Value.
      /// </summary>
      public static MatrixKey ToServerModel(this KeyBase rawData)
      {
         MatrixKey result = null;

         if (rawData is OTAPKey)
         {
            result = (rawData as OTAPKey).ConvertLocalKeyToKey();
         }
         else if (rawData is Key.OTAPKeyPartial)
         {
            result = (rawData as Key.OTAPKeyPartial).ConvertLocalKeyToKey();
         }else if(rawData is PrivacyKey)
         {
            result = (rawData as PrivacyKey).ConvertLocalKeyToKey();
         }
         else if (rawData is Key.PrivacyKeyPartial)
         {
            result = (rawData as Key.PrivacyKeyPartial).ConvertLocalKeyToKey();
         }
         else if (rawData is RASKey)
         {
            result = (rawData as RASKey).ConvertLocalKeyToKey();
         }
         else if (rawData is Key.RASKeyPartial)
         {
            result = (rawData as Key.RASKeyPartial).ConvertLocalKeyToKey();
         }
         else if (rawData is SymmetricKey)
         {
            result = (rawData as SymmetricKey).ConvertLocalKeyToKey();
         }
         else if (rawData is Key.SymmetricKeyPartial)
         {
            result = (rawData as Key.SymmetricKeyPartial).ConvertLocalKeyToKey();
         }
         else if (rawData is PreSharedKey)
         {
            result = (rawData as PreSharedKey).ConvertLocalKeyToKey();
         }
         else if (rawData is Key.PreSharedKeyPartial)
         {
            result = (rawData as Key.PreSharedKeyPartial).ConvertLocalKeyToKey();
         }

         return result;
      }


      #endregion



      #region Convert HistoricalJob To UiModel

      /// <summary>
      /// rawData.JobContainer must not be null, because its JobType feeds the UI status.
      /// </summary>
      public static HistoricalJob ToUiModel(this ReadWriteJob rawData)
      {
         return new HistoricalJob(rawData)
         {
            JobStatus = Enum2Enum.ConverterServerJobStatusToUiJobStatus(rawData.JobStatus, rawData.CruncherStatus, rawData.JobContainer.JobType),
            Reason = ConvertErrorCodeToReason(rawData.Parameters, rawData.ErrorCode, rawData.ErrorMessage, rawData.WarningMessage, rawData.InformationMessage)
         };
      }

      /// <summary>
      /// Returns the entity the historical job already holds, not a new object.
      /// </summary>
      public static ReadWriteJob ToServerModel(this HistoricalJob localData)
      {
         return localData.RawData;
      }
      #endregion

      #region Convert RadioDetails ToServerModel

      public static Radio ToServerModel(this RadioDetails radioDetail)
      {
         return radioDetail.Radio;
      }
      #endregion

      #region Convert ConfigurationViewSummary ToUiModel
      public static Configuration ToUiModel(this ConfigurationViewSummary item)
      {
         return new Configuration(item);
      }
      /// <summary>
      /// The option map is copied into a new ConcurrentDictionary. It is left empty when
      /// OSyncDataSource or its OptionList is null.
      /// </summary>
      public static Configuration ToUiModel(this Server.EntityModel.Configuration item)
      {
         var config = item.ToSummary().ToUiModel();
         config.OptionDic = (item.ConfigurationExt.OSyncDataSource == null || item.ConfigurationExt.OSyncDataSource.OptionList == null) ? new ConcurrentDictionary<int, int>() : new ConcurrentDictionary<int, int>(item.ConfigurationExt.OSyncDataSource.OptionList);
         return config;
      }


      #endregion

      #region Convert SelectMVOContext to Server

      public static SelectMVOArguments ToServerModel(this SelectMVOContext context)
      {
         SelectMVOArguments result = new SelectMVOArguments();
         // Application options and selected options each go through their own ToServerModel; the
         // remaining selection fields are copied across.
         result.AppOptions = context.AppOption.ToServerModel();
         result.CurrentProductFamily = context.SelectedProductFamily;
         result.ModelNumber = context.SelectedModelNumber;
         result.Options = context.SelectedOptions.ToServerModel();
         result.ProductIdentifier = context.SelectedProductIdentifier;
         result.Version = context.SelectedVersion;
         result.Region = context.SelectedRegion;
         return result;
      }

      /// <summary>
      /// Converts the options in enumeration order with ToServerModel(Option).
      /// </summary>
      public static OptionsCollection ToServerModel(this ICollection<Option> options)
      {
         var result = new OptionsCollection();

         foreach (var option in options)
         {
            result.OptionsList.Add(option.ToServerModel());
         }
         return result;
      }

      /// <summary>
      /// Only the PCR PAC is supported; any other RuntimeInfo.PACIdentifier throws a
      /// LegacyCommonException with GENERIC_ERROR and the PAC in the message. Status mapping: an
      /// inactive option is NotAvailable, an active editable one is Editable, and an active
      /// read-only one is InUse.
      /// </summary>
      public static OptionDesItem ToServerModel(this Option option)
      {
         OptionIDDefinition resourceIdInfo;

         if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
         {
            resourceIdInfo = new PCR_OptionIDDefinition(option.ResourceID);
         }
         else
         {
            throw new LegacyCommonException(CommonErrorCode.GENERIC_ERROR, string.Format(CultureInfo.InvariantCulture, "PAC: {0}", RuntimeInfo.PACIdentifier));
         }
         var optionDesItem = new OptionDesItem(option.OptionTag, resourceIdInfo);

         if (option.IsActive)
         {
            optionDesItem.OptionStatus = option.Editable ? OptionStatusEnum.Editable : OptionStatusEnum.InUse;
         }
         else
         {
            optionDesItem.OptionStatus = OptionStatusEnum.NotAvailable;
         }
         return optionDesItem;
      }

      /// <summary>
      /// Display strings come from PacResourceFactory: the status is looked up by the enum member's
      /// name and the display name by the option's resource ID.
      /// </summary>
      public static Option ToUIModel(this OptionDesItem option)
      {
         return new Option(option.OptionTag, option.OptionID.ResourceID)
         {
            OptionTag = option.OptionTag,
            ResourceID = option.OptionID.ResourceID,
            Editable = option.Editable,
            IsActive = option.IsActive,
            Visible = option.Visible,
            DisplayStatus = PacResourceFactory.Instance().GetStringByResourceID(option.OptionStatus.ToString()),
            DisplayName = PacResourceFactory.Instance().GetStringByResourceID(option.OptionID.ResourceID)
         };
      }
      #endregion

      #region Convert ImportRadioFromCSVRequest ToUiModel
      /// <summary>
      /// Only Matrix CSV requests produce a radio; other requests return null. The UI overload of
      /// CopyCSVRequestToPCRRadio fills the new PCRRadio without checking IgnoreColumns.
      /// </summary>
      public static RadioBase ToUiModel(this ImportRadioFromCSVRequest rawData)
      {
         RadioBase localData = null;

         if (rawData is ImportMatrixRadioFromCSVRequest)
         {
            localData = new PCRRadio();
            CopyCSVRequestToPCRRadio(rawData as ImportMatrixRadioFromCSVRequest, localData as PCRRadio);
         }
         return localData;
      }

      /// <summary>
      /// Works on the result of Clone() of the given radio and creates a working codeplug when
      /// there is none, so the column copies have a target. The radio must be the entity type
      /// matching the request; otherwise the as cast gives null. A request of any other type
      /// returns null.
      /// </summary>
      public static Radio UpdateRadioFromCSVRequest(ImportRadioFromCSVRequest request, Radio radio)
      {
         Radio result = null;

         if (request is ImportAPXRadioFromCSVRequest)
         {
            result = (Radio)(radio as APXRadio).Clone();
            if (result.WorkingCodeplug == null)
            {
               result.WorkingCodeplug = new APXCodeplug();
            }
            CopyCSVRequestToASTRORadio(request as ImportAPXRadioFromCSVRequest, result as APXRadio);
         }
         else if (request is ImportMatrixRadioFromCSVRequest)
         {
            result = (Radio)(radio as MatrixRadio).Clone();
            if (result.WorkingCodeplug == null)
            {
               result.WorkingCodeplug = new MatrixCodeplug();
            }

            CopyCSVRequestToPCRRadio(request as ImportMatrixRadioFromCSVRequest, result as MatrixRadio);
         }
         else if (request is ImportTELTERARadioFromCSVRequest)
         {
            // TELTERA rows are cloned without any column being copied.
            result = (Radio)(radio as TELTERARadio).Clone();
         }

         return result;
      }

      /// <summary>
      /// Serial number and alias are always copied. GroupName and Comments are copied only when
      /// their property name, as returned by PropertyHelper.GetPropertyName, is not listed in
      /// IgnoreColumns. An empty group name clears the group; a non-empty one renames the existing
      /// Group object or creates a new one.
      /// </summary>
      private static Radio CopyCSVRequestToRadio(ImportRadioFromCSVRequest rawData, Radio radio)
      {
         radio.SerialNumber = rawData.SerialNumber;
         radio.WorkingCodeplug.RadioAlias = rawData.RadioAlias;
         if (!rawData.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => rawData.GroupName)))
         {
            if (string.IsNullOrEmpty(rawData.GroupName))
            {
               radio.Group = null;
            }
            else
            {
               if (radio.Group == null)
               {
                  radio.Group = new Group();
               }
               radio.Group.Name = rawData.GroupName;
            }
         }
         if (!rawData.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => rawData.Comments)))
         {
            radio.Comments = rawData.Comments;
         }
         return radio;
      }
      #endregion

      #region Convert ImportMatrixRadioFromCSVRequest ToUiModel
      /// <summary>
      /// Copy Request Info Into Radio Model.
      /// </summary>
      /// <param name="request">request.</param>
      /// <param name="radio">radio.</param>
      /// <returns></returns>
      private static Radio CopyCSVRequestToPCRRadio(ImportMatrixRadioFromCSVRequest request, MatrixRadio radio)
      {
         // Shared columns are copied first, then each Matrix codeplug column unless its property
         // name is in IgnoreColumns. The working codeplug is expected to be a MatrixCodeplug.
         CopyCSVRequestToRadio(request, radio);
         var codeplug = radio.WorkingCodeplug as MatrixCodeplug;
         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.WAVEUSERID)))
         {
            codeplug.WAVEUSERID = request.WAVEUSERID;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.WAVEUSERPASSWORD)))
         {
            codeplug.WAVEUSERPASSWORD = request.WAVEUSERPASSWORD;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.WAVEACTIVATIONCODE)))
         {
            codeplug.WAVEACTIVATIONCODE = request.WAVEACTIVATIONCODE;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.AccessoryIP)))
         {
            codeplug.AccessoryIP = request.AccessoryIP;
         }
         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.CAI)))
         {
            codeplug.CAI = request.CAI;
         }
         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.FiveToneId)))
         {
            codeplug.FiveToneId = request.FiveToneId;
         }
         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.RadioId)))
         {
            codeplug.RadioId = request.RadioId;
         }
         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.SubscriberIP)))
         {
            codeplug.SubscriberIP = request.SubscriberIP;
         }
         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.CallerAlias)))
         {
            codeplug.CallerAlias = request.CallerAlias;
         }
         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.RadioPrimaryMDCID)))
         {
            codeplug.RadioPrimaryMDCID = request.RadioPrimaryMDCID;
         }

         // Provisioning columns apply in two cases. One is a request without a provisioning UUID,
         // in which case the null UUID and the request's name are written. The other is an ApxNext
         // or ApxNextN radio whose codeplug version compares ordinally at or above "10.05.00".
         bool useProvisionFields = false;

         if (!request.ProvisioningUuid.HasValue)
         {
            useProvisionFields = true;
         }
         else
         {
            // A null ProductFamily reads as 0 through GetValueOrDefault and matches neither
            // family.
            if (((int)ProductFamily.ApxNext == radio.ProductFamily.GetValueOrDefault() || (int)ProductFamily.ApxNextN == radio.ProductFamily.GetValueOrDefault()))
            {
               // Ordinal comparison character by character: "10.05.00" and "10.06.00" pass, while
               // "10.04.00" does not.
               if (string.Compare("10.05.00", codeplug.CodeplugVersion, StringComparison.Ordinal) <= 0)
               {
                  useProvisionFields = true;
               }
            }
         }

         if (useProvisionFields)
         {
            if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.ProvisioningUuid)))
            {
               codeplug.ProvisioningUuid = request.ProvisioningUuid;
            }

            if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.ProvisioningName)))
            {
               codeplug.ProvisioningName = request.ProvisioningName;
            }
         }

         return radio;
      }
      #endregion

      #region Convert ImportAPXRadioFromCSVRequest ToUiModel

      /// <summary>
      /// Copy Request Info Into Radio Model.
      /// </summary>
      /// <param name="request">request.</param>
      /// <param name="radio">radio.</param>
      /// <returns></returns>
      private static Radio CopyCSVRequestToASTRORadio(ImportAPXRadioFromCSVRequest request, APXRadio radio)
      {
         // Shared columns are copied first, then each APX column unless ignored. ForeignIP goes
         // onto the radio itself, and the rest onto the APXCodeplug.
         CopyCSVRequestToRadio(request, radio);
         var codeplug = radio.WorkingCodeplug as APXCodeplug;


         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.BluetoothDUNPeerIP)))
         {
            codeplug.BluetoothDUNPeerIP = request.BluetoothDUNPeerIP;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.BluetoothDUNSubscriberIP)))
         {
            codeplug.BluetoothDUNSubscriberIP = request.BluetoothDUNSubscriberIP;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.BluetoothFriendlyName)))
         {
            codeplug.BluetoothFriendlyName = request.BluetoothFriendlyName;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.ForeignIP)))
         {
            radio.ForeignIP = request.ForeignIP;
         }


         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.OtarID)))
         {
            codeplug.OtarID = request.OtarID;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.PeerIP)))
         {
            codeplug.PeerIP = request.PeerIP;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.SubscriberIP)))
         {
            codeplug.SubscriberIP = request.SubscriberIP;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.UserLoginUnitID)))
         {
            codeplug.UserLoginUnitID = request.UserLoginUnitID;
         }

         if (!request.IgnoreColumns.Contains(PropertyHelper.GetPropertyName(() => request.UserName)))
         {
            codeplug.UserName = request.UserName;
         }
         return radio;
      }
      #endregion

      #region CopyCSVRequestToRadioBase

      /// <summary>
      /// UI-model counterpart of the entity copy. It copies the four shared fields unconditionally
      /// and does not consult IgnoreColumns.
      /// </summary>
      private static RadioBase CopyCSVRequestToRadio(ImportRadioFromCSVRequest rawData, RadioBase localData)
      {
         localData.SerialNumber = rawData.SerialNumber;
         localData.RadioAlias = rawData.RadioAlias;
         localData.GroupName = rawData.GroupName;
         localData.Comments = rawData.Comments;
         return localData;
      }

      /// <summary>
      /// Besides the shared fields, copies the Matrix columns including CodeplugPassword.
      /// Provisioning fields are not copied on this path.
      /// </summary>
      private static RadioBase CopyCSVRequestToPCRRadio(ImportMatrixRadioFromCSVRequest rawData, PCRRadio localData)
      {
         CopyCSVRequestToRadio(rawData, localData);
         localData.AccessoryIP = rawData.AccessoryIP;
         localData.CAI = rawData.CAI;
         localData.FiveToneId = rawData.FiveToneId;
         localData.RadioId = rawData.RadioId;
         localData.SubscriberIP = rawData.SubscriberIP;
         localData.CodeplugPassword = rawData.CodeplugPassword;
         localData.WAVEUSERID = rawData.WAVEUSERID;
         localData.WAVEUSERPASSWORD = rawData.WAVEUSERPASSWORD;
         localData.WAVEACTIVATIONCODE = rawData.WAVEACTIVATIONCODE;
         localData.CallerAlias = rawData.CallerAlias;
         localData.RadioPrimaryMDCID = rawData.RadioPrimaryMDCID;

         return localData;
      }
      #endregion

      #region CopyRadioSummaryToLocalDevice

      /// <summary>
      /// Fills licence data from the CFS. The parse result is taken from pcrCfsCache, or parsed by
      /// RadioFeatureOperationFactory, filtered and cached. A CommonException empties the list,
      /// writes an error text to LicensedFeaturesSummary and logs it; other exceptions propagate.
      /// An empty CFS gives Not_Applicable. The ID and the three CFS enable flags are set in every
      /// case.
      /// </summary>
      private static RadioBase CopyRadioSummaryToPCRDevice(MatrixRadioSummaryDTO rawData, PCRRadio localData)
      {
         localData.LicensedFeatureList = new ObservableCollection<PcrCFSItem>();
         if (!string.IsNullOrEmpty(rawData.CFS))
         {
            try
            {
               ParsePcrCfsEventArgs parseResult;
               // A cache miss parses with this summary's product family, model number and WDate. A
               // later radio with the same CFS string reuses that result.
               if (!pcrCfsCache.Keys.Contains(rawData.CFS))
               {
                  parseResult = RadioFeatureOperationFactory.GetInstance().ParsePcrCFSXmlString(rawData.CFS,
                     rawData.ProductFamily, rawData.ModelNumber, rawData.WDate);
                  FilterNotRelevantSMALicenses(parseResult);
                  pcrCfsCache.TryAdd(rawData.CFS, parseResult);
               }
               else
               {
                  parseResult = pcrCfsCache[rawData.CFS];
               }
               if (parseResult.PcrCFSTable != null)
               {

                  // The cached table's rows go into a new collection for each radio. The row
                  // objects themselves come from the cached parse result.
                  localData.LicensedFeatureList = new ObservableCollection<PcrCFSItem>(parseResult.PcrCFSTable);
               }
               else
               {
                  localData.LicensedFeatureList = new ObservableCollection<PcrCFSItem>();
               }

               localData.LicensedFeaturesSummary = parseResult.AvailableCount.ToString(CultureInfo.CurrentCulture);
               // Feature 2000 is found by the prefix of its display name. When its status reads
               // purchased but not used, its quantity is shown as 1, the same rule
               // ToUiModel(RadioFeatureSet) applies to FeatureCounts.
               var features = localData.LicensedFeatureList.FirstOrDefault(f => f.FeatureName.StartsWith(FeatureNameResourceCache.GetPcrFeatureDisplayName(2000, null)));
               if (features != null && features.FeatureStauts == RMResources.RadioPurchasedAndConfigurationNotUsed)
               {
                  features.LicenseQuantity = 1.ToString(CultureInfo.CurrentCulture);
               }
            }
            catch (CommonException ex)
            {
               localData.LicensedFeatureList = new ObservableCollection<PcrCFSItem>();
               // For the three parse and configuration-lookup codes the exception's own message is
               // shown; for any other code the text is looked up by ErrorId.
               if (ex.ErrorCode == (int)CommonErrorCode.GENERIC_FEATURE_PARSE_ERROR
                  || ex.ErrorCode == (int)CommonErrorCode.QUERY_CONFIGURATION_CACHE_ERROR
                  || ex.ErrorCode == (int)CommonErrorCode.QUERY_CONFIGURATION_FILE_ERROR)
               {
                  localData.LicensedFeaturesSummary = Pritatro.CommonCPS.ResourceRepository.Resources.PcrLicensedFeaturesError + " " + ex.Message;
               }
               else
               {
                  localData.LicensedFeaturesSummary = Pritatro.CommonCPS.ResourceRepository.Resources.PcrLicensedFeaturesError + " " + ResourcesWrapper.GetResourceValue(ex.ErrorId);
               }
               var log = LogManager.GetLogger(LoggerName.RMCLoggerName);
               log.Error(ex, "CopyRadioSummaryToPCRDevice",
                  string.Format(CultureInfo.InvariantCulture, "{0}\r\n{1}", localData.LicensedFeaturesSummary, rawData));
            }
         }
         else
         {
            localData.LicensedFeatureList = new ObservableCollection<PcrCFSItem>();
            localData.LicensedFeaturesSummary = RMResources.Not_Applicable;
         }

         localData.ID = rawData.Uuid;

         CheckWIFICFSEnable(localData);
         CheckFiveToneIdCFSEnable(localData);
         CheckDigitalCFSEnable(localData);
         return localData;
      }

      /// <summary>
      /// Keeps a single SMA licence. Among the rows named with the CFS_SMA prefix that carry a
      /// notice, the one with the highest GetQuarterFromNotice value stays, and the rest are
      /// removed by name, lowering AvailableCount by their number. If any such row exists, the row
      /// with FeatureID 1000 is also removed. Example: values 3, 5 and 4 keep the row valued 5. Two
      /// rows go, plus row 1000, so AvailableCount drops by 3.
      /// </summary>
      private static void FilterNotRelevantSMALicenses(ParsePcrCfsEventArgs args)
      {
         var sma = args.PcrCFSTable.Where(license => license.FeatureName.StartsWith(RFResources.CFS_SMA)
            && !string.IsNullOrWhiteSpace(license.FeatureNotice))
            .Select(license => new KeyValuePair<string, byte>(license.FeatureName
            , GetQuarterFromNotice(license.FeatureNotice))).ToList();

         if (sma.Any())
         {
            if (sma.Count > 1)
            {
               // With equal values, OrderByDescending keeps the earliest such row first, so that
               // row is the one kept.
               sma.Remove(sma.OrderByDescending(l => l.Value).First());
               foreach (var license in sma)
               {
                  // Removal uses the first row with the same name. A name missing from the table
                  // makes Remove(null) return false and remove nothing.
                  args.PcrCFSTable.Remove(args.PcrCFSTable.FirstOrDefault(l => l.FeatureName.Equals(license.Key)));
               }
               args.AvailableCount -= sma.Count;
            }

            // This runs even when only one SMA row was found, so row 1000 is dropped whenever any
            // SMA licence with a notice exists.
            var amb = args.PcrCFSTable.FirstOrDefault(l => l.FeatureID.Equals(1000));
            if (amb != null)
            {
               args.PcrCFSTable.Remove(amb);
               args.AvailableCount -= 1;
            }
         }
      }
      /// <summary>
      /// Returns the byte that FeatureNoticeUtility.GetLatestNoticeValueFromBase64Str writes to its
      /// out parameter.
      /// </summary>
      private static byte GetQuarterFromNotice(string notice)
      {
         byte year;
         CommonUtility.FeatureNoticeUtility.GetLatestNoticeValueFromBase64Str(notice, out year);
         return year;
      }
      private static RadioBase CopyRadioSummaryToCommonDevice(RadioSummaryDTO rawData, CommonUIDevice localData)
      {
         return localData;
      }
      #endregion

      #region CopyLocalDeviceToRadio

      /// <summary>
      /// Shared part of both radio ToServerModel paths; rawData.WorkingCodeplug must already be set
      /// by the caller. The group is written only for a non-empty ID, and the codeplug UUID only
      /// when present. Template and Configuration are written only where placeholders exist.
      /// LastJob is built only when JobUuid is present, with each nullable job field copied only
      /// when it has a value.
      /// </summary>
      private static void CopyLocalDeviceToRadio(Radio rawData, RadioBase localData)
      {
         rawData.Comments = localData.Comments;

         if (localData.CurentGroup != null && localData.CurentGroup.ID.HasValue && localData.CurentGroup.ID != Guid.Empty)
         {
            rawData.Group = new Group() { Uuid = localData.CurentGroup.ID.Value, Name = localData.CurentGroup.Name };
         }

         rawData.Uuid = localData.DeviceUuid;
         rawData.ModelNumber = localData.ModelNumber;
         rawData.SerialNumber = localData.SerialNumber;
         rawData.WorkingCodeplugUuid = localData.WorkingCodeplugUUID;
         rawData.ProductFamily = (int?)localData.ProductFamily;
         var codeplug = rawData.WorkingCodeplug;
         if (localData.WorkingCodeplugUUID.HasValue)
         {
            codeplug.Uuid = localData.WorkingCodeplugUUID.Value;
         }
         codeplug.CodeplugVersion = localData.CodeplugVersion;
         codeplug.FirmwareVersion = localData.FirmwareVersion;
         codeplug.BBFBundleVersion = localData.BBFBundleVersion;
         codeplug.RadioAlias = localData.RadioAlias;
         codeplug.Timestamp = localData.CodeplugTimestamp;
         if (codeplug.Template != null)
         {
            if (localData.WorkingTemplateUuid.HasValue)
            {
               codeplug.Template.Uuid = localData.WorkingTemplateUuid.Value;
            }
            codeplug.Template.Name = localData.TemplateName;
            codeplug.Template.Timestamp = localData.TemplateTimestamp;
         }
         if (codeplug.Configuration != null)
         {
            if (localData.WorkingConfigurationUuid.HasValue)
            {
               codeplug.Configuration.Uuid = localData.WorkingConfigurationUuid.Value;
            }
         }
         codeplug.ChangeIndicator = localData.ChangeIndicator;


         if (localData.JobUuid.HasValue)
         {
            rawData.LastJob = new ReadWriteJob { JobContainer = new Server.EntityModel.JobContainer() };
            if (localData.CruncherStatus.HasValue)
            {
               rawData.LastJob.CruncherStatus = localData.CruncherStatus.Value;
            }
            if (localData.JobStatus.HasValue)
            {
               rawData.LastJob.JobStatus = localData.JobStatus.Value;
            }
            rawData.LastJob.JobContainer.JobName = localData.JobName;
            if (localData.JobType.HasValue)
            {
               rawData.LastJob.JobContainer.JobType = localData.JobType.Value;
            }
            rawData.LastJob.Timestamp = localData.JobTimestamp;
            rawData.LastJob.Uuid = localData.JobUuid.Value;
         }

         // RadioStatus is stored as its integer value.
         rawData.RadioStatus = (int)localData.RadioStatus;
         rawData.Timestamp = localData.RadioTimestamp;
      }

      /// <summary>
      /// Matrix codeplug columns are copied only when the working codeplug really is a
      /// MatrixCodeplug.
      /// </summary>
      private static void CopyLocalDeviceToMatrixRadio(MatrixRadio rawData, PCRRadio localData)
      {
         CopyLocalDeviceToRadio(rawData, localData);
         rawData.RegionName = localData.Region;
         rawData.TanapaNo = localData.TanapaNo;
         var codeplug = rawData.WorkingCodeplug as MatrixCodeplug;
         if (codeplug != null)
         {
            codeplug.AccessoryIP = localData.AccessoryIP;
            codeplug.SubscriberIP = localData.SubscriberIP;
            codeplug.RadioId = localData.RadioId;
            codeplug.CAI = localData.CAI;
            codeplug.FiveToneId = localData.FiveToneId;
            codeplug.FirmwareType = localData.FirmwareType;
            codeplug.WAVEUSERID = localData.WAVEUSERID;
            codeplug.WAVEUSERPASSWORD = localData.WAVEUSERPASSWORD;
            codeplug.WAVEACTIVATIONCODE = localData.WAVEACTIVATIONCODE;
            codeplug.CallerAlias = localData.CallerAlias;
            codeplug.RadioPrimaryMDCID = localData.RadioPrimaryMDCID;
         }
      }

      /// <summary>
      /// The staged flag is set only when the working codeplug is a TELTERACodeplug.
      /// </summary>
      private static void CopyLocalCommonDeviceToRadio(Radio rawData, CommonUIDevice localData)
      {
         CopyLocalDeviceToRadio(rawData, localData);

         var telteraCodeplug = rawData.WorkingCodeplug as TELTERACodeplug;

         if (telteraCodeplug != null)
         {
            telteraCodeplug.IsStaged = localData.Staged;
         }
      }
      #endregion

      #region ConvertKeyToLocalKeyBase

      private static KeyBase ConvertKeyToLocalKeyBase(MatrixKey rawData, KeyBase localData)
      {
         localData.MatrixKeyUuid = rawData.Uuid;
         localData.Alias = rawData.Alias;
         localData.MatrixKeyUuid = rawData.Uuid;
         localData.ReferenceCount = rawData.ReferenceCount.Value;
         localData.ConfigReferenceCount = rawData.ConfigReferenceCount.Value;
         localData.TemplateReferenceCount = rawData.TemplateReferenceCount.Value;
         localData.Comments = rawData.Comment;
         localData.Timestamp = rawData.Timestamp;

         return localData;
      }
      #endregion

      #region ConvertLocalKeyToKey

      /// <summary>
      /// Full OTAP key. Value starts null and is set only when KeyValue parses as hex through
      /// CallTryParse. Example: "1A" gives 26, while "0x1A" fails because HexNumber does not accept
      /// a prefix, leaving Value null.
      /// </summary>
      private static MatrixOTAPKey ConvertLocalKeyToKey(this OTAPKey rawData)
      {
         var entity = new MatrixOTAPKey
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Id = rawData.KeyID,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };



         entity.Value = null;
         long result;

         if (CallTryParse(rawData.KeyValue, NumberStyles.HexNumber, out result))
         {
            entity.Value = result;
         }

         return entity;
      }

      /// <summary>
      /// Partial OTAP keys never carry a value, so Value is always null.
      /// </summary>
      private static MatrixOTAPKey ConvertLocalKeyToKey(this Key.OTAPKeyPartial rawData)
      {
         var entity = new MatrixOTAPKey
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Id = rawData.KeyID,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };

         entity.Value = null;

         return entity;
      }

      /// <summary>
      /// Same hex rule as the full OTAP key: Value stays null unless KeyValue parses.
      /// </summary>
      private static MatrixPrivacyKey ConvertLocalKeyToKey(this PrivacyKey rawData)
      {
         var entity = new MatrixPrivacyKey()
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Id = rawData.KeyID,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };

         entity.Value = null;
         long result;
         if (CallTryParse(rawData.KeyValue, NumberStyles.HexNumber, out result))
         {
            entity.Value = result;
         }

         return entity;
      }

      /// <summary>
      /// Partial privacy keys never carry a value.
      /// </summary>
      private static MatrixPrivacyKey ConvertLocalKeyToKey(this Key.PrivacyKeyPartial rawData)
      {
         var entity = new MatrixPrivacyKey()
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Id = rawData.KeyID,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };

         entity.Value = null;

         return entity;
      }

      /// <summary>
      /// RAS key values are copied as they are, with no parsing.
      /// </summary>
      private static MatrixRASKey ConvertLocalKeyToKey(this RASKey rawData)
      {
         var entity = new MatrixRASKey()
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Value = rawData.KeyValue,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };

         return entity;
      }

      /// <summary>
      /// Partial RAS keys send a null Value.
      /// </summary>
      private static MatrixRASKey ConvertLocalKeyToKey(this Key.RASKeyPartial rawData)
      {
         var entity = new MatrixRASKey()
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Value = null,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };

         return entity;
      }

      /// <summary>
      /// Pre-shared key values are copied as they are.
      /// </summary>
      private static MatrixPreSharedKey ConvertLocalKeyToKey(this PreSharedKey rawData)
      {
         var entity = new MatrixPreSharedKey()
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Value = rawData.KeyValue,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };

         return entity;
      }

      /// <summary>
      /// Partial pre-shared keys send a null Value.
      /// </summary>
      private static MatrixPreSharedKey ConvertLocalKeyToKey(this Key.PreSharedKeyPartial rawData)
      {
         var entity = new MatrixPreSharedKey()
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };
         entity.Value = null;

         return entity;
      }

      /// <summary>
      /// Symmetric keys copy both value and ID unparsed.
      /// </summary>
      private static MatrixSymmetricKey ConvertLocalKeyToKey(this SymmetricKey rawData)
      {
         var entity = new MatrixSymmetricKey()
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Value = rawData.KeyValue,
            Id = rawData.KeyID,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };

         return entity;
      }

      /// <summary>
      /// Partial symmetric keys keep their ID but send a null Value.
      /// </summary>
      private static MatrixSymmetricKey ConvertLocalKeyToKey(this Key.SymmetricKeyPartial rawData)
      {
         var entity = new MatrixSymmetricKey()
         {
            Uuid = rawData.MatrixKeyUuid,
            Timestamp = rawData.Timestamp,
            Alias = rawData.Alias,
            Value = null,
            Id = rawData.KeyID,
            Comment = rawData.Comments,
            ReferenceCount = rawData.ReferenceCount,
            ConfigReferenceCount = rawData.ConfigReferenceCount,
            TemplateReferenceCount = rawData.TemplateReferenceCount,
         };

         return entity;
      }
      #endregion

      #region CallTryParse
      /// <summary>
      /// HexNumber does not include AllowCurrencySymbol, so the key conversions here parse with
      /// InvariantCulture; the en-US branch serves only styles that allow a currency symbol. On
      /// failure TryParse returns false and sets number to 0, which the callers ignore.
      /// </summary>
      private static bool CallTryParse(string stringToConvert, NumberStyles styles, out long number)
      {
         CultureInfo culture;
         if ((styles & NumberStyles.AllowCurrencySymbol) > 0)
         {
            culture = new CultureInfo("en-US");
         }
         else
         {
            culture = CultureInfo.InvariantCulture;
         }
         return long.TryParse(stringToConvert, styles, culture, out number);
      }
      #endregion

      #region ConvertErrorCodeToReason

      /// <summary>
      /// Builds a job's display reason. With an error code, a text is chosen by code and then
      /// prefixed with the bracketed "#code". Without a code, a warning message is converted with
      /// the job parameters, else the information message is used, else the reason stays null.
      /// Newlines are replaced by spaces, and a warning is logged on every call.
      /// </summary>
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Temporary disable")]
      private static string ConvertErrorCodeToReason(string parameters, int? errorCode
      , string errorMessage, string warningMessage, string informationMessage)
      {
         string reason = null;
         // The parameter string becomes an array that fills placeholders in resource texts and
         // warning conversions.
         var parametes = JobErrorParameterConverter.ConverterStringToParameterArray(parameters);
         string errorCodeFormattedString = string.Empty;
         if (errorCode.HasValue)
         {
            errorCodeFormattedString = FormattableString.Invariant($"[#{errorCode}]");

            string errorId = CommonExceptionHelper.ConvertComponentErrorCodeToErrorId(errorCode.Value);
            // For the KMF and CPS common codes a non-empty raw error message wins over the
            // resource text.
            if (errorCode.Value == (int)CommonErrorCode.KMFCommonError || errorCode.Value == (int)CommonErrorCode.CPSCommonError)
            {
               if (!string.IsNullOrEmpty(errorMessage))
                  reason = errorMessage;
               else
                  reason = ResourcesWrapper.GetResourceValue(errorId, parametes);
            }
            else if (errorCode.Value == (int)CommonErrorCode.CODEPLUG_CONVERSION_ERROR)
            {
               reason = ConveterErrorCodeToReasonFlashCode(errorMessage);
            }
            else if (errorCode.Value >= (int)CommonErrorCode.CODEPLUG_CONVERSION_ERROR && errorCode.Value <= (int)CommonErrorCode.CODEPLUG_CONVERSION_ERROR_9)
            {
               reason = string.Format(ResourcesWrapper.GetResourceValue(errorId), errorMessage);
            }
            else
               reason = ResourcesWrapper.GetResourceValue(errorId, parametes);
            // Example: code 17 with reason R becomes Left_Square_Brackets + "#17" +
            // Right_Square_Brackets + R.
            reason = Pritatro.CommonCPS.ResourceRepository.Resources.Left_Square_Brackets + "#" + errorCode + Pritatro.CommonCPS.ResourceRepository.Resources.Right_Square_Brackets + reason;
         }
         else if (warningMessage != null)
         {
            reason = WarningMessageConverter.SourceToTarget(warningMessage, parametes);
         }
         else if (informationMessage != null)
         {
            reason = informationMessage;
         }

         if (!string.IsNullOrEmpty(reason))
         {
            reason = reason.Replace(Environment.NewLine, " ");
         }

         // Logged whichever branch ran, including when the reason stays null.
         LogManager.GetLogger(LoggerName.RMCLoggerName).Warn(FormattableString.Invariant($"{nameof(ConvertErrorCodeToReason)}{errorCodeFormattedString}"), FormattableString.Invariant($"{errorCode}, Error: {errorMessage}, Warning: {warningMessage}, Info: {informationMessage}, Final Message: {reason}"));
         return reason;
      }

      /// <summary>
      /// Expects an error message shaped "first|second" and formats the flash-code resource with
      /// the first two parts; "A|B" gives A and B. An empty or null message uses fixed placeholder
      /// texts instead.
      /// </summary>
      private static string ConveterErrorCodeToReasonFlashCode(string errorMessage)
      {
         string reason;

         if (String.IsNullOrEmpty(errorMessage))
         {
            reason = string.Format(Pritatro.CommonCPS.ResourceRepository.Resources.CODEPLUG_CONVERSION_FLASHCODE_ERROR, "Unknown HOptions.", "Error message not provided");
         }
         else
         {
            var errorMessages = errorMessage.Split('|');
            reason = string.Format(Pritatro.CommonCPS.ResourceRepository.Resources.CODEPLUG_CONVERSION_FLASHCODE_ERROR, errorMessages[0], errorMessages[1]);
         }

         return reason;
      }
      #endregion

      #region ConvertLanguagePacksXml ToUiModel

      /// <summary>
      /// The stored detail is a run of Detail elements with no root, so it is wrapped in a
      /// LanguagePacks root before loading. A Detail needs PackageID and PackageName to add its
      /// name to LanguagePacksInfo, and also PackageVersion to be added to LanguagePacks. New
      /// entries are appended to any existing LanguagePacks. Malformed XML makes LoadXml throw
      /// XmlException.
      /// </summary>
      private static void ParseLanguagePackXmlData(string lpXmlDetailInfo, PCRTemplate template)
      {
         XmlDocument docManager = new XmlDocument();
         // With a null XmlResolver, external references in the loaded text are not resolved.
         docManager.XmlResolver = null;
         if (!string.IsNullOrEmpty(lpXmlDetailInfo))
         {
            if (template.LanguagePacks == null)
               template.LanguagePacks = new ObservableCollection<LanguageDetailInfo>();
            lpXmlDetailInfo = "<?xml version=\"1.0\"?>" + "<" + "LanguagePacks>" + lpXmlDetailInfo
            + "</" + "LanguagePacks>";

            docManager.LoadXml(lpXmlDetailInfo);
            XmlNode docNode = docManager.DocumentElement;

            if (docNode==null)
            {
                return;
            }

            XmlNodeList detailNodes = docNode.SelectNodes("/LanguagePacks/Detail");
            var sb = new StringBuilder();
            if (detailNodes != null)
            {
               foreach (XmlNode detailNode in detailNodes)
               {
                  XmlElement packageIdNode = detailNode["PackageID"];
                  if (packageIdNode != null)
                  {
                     XmlElement packageNameNode = detailNode["PackageName"];
                     if (packageNameNode != null)
                     {
                        XmlElement packageVersionNode = detailNode["PackageVersion"];
                        sb.Append(packageNameNode.InnerText + ",");
                        if (packageVersionNode != null)
                        {
                           template.LanguagePacks.Add(new LanguageDetailInfo()
                           {
                              PackageName = packageNameNode.InnerText,
                              PackageID = packageIdNode.InnerText,
                              PackageVersion = packageVersionNode.InnerText
                           });
                        }
                     }
                  }
               }

               // Example: details named A and B give "A,B", as the trailing comma is trimmed.
               template.LanguagePacksInfo = sb.ToString().TrimEnd(Separators);
            }
            else
            {
               template.LanguagePacksInfo = String.Empty;
            }
         }
         else
         {
            template.LanguagePacksInfo = String.Empty;
         }
      }

      /// <summary>
      /// VAFiles is the RMC_VA_Files resource formatted with the template's VA count.
      /// </summary>
      private static void VATotalCount2VAResourceString(TemplateBase template)
      {
         template.VAFiles = string.Format(CultureInfo.CurrentCulture, RMResources.RMC_VA_Files, template.VATotalCount);
      }

      #endregion

      #region Mismatch Cache

      /// <summary>
      /// Returns null unless the identifier, the option list and a key all exist and both cache
      /// levels hold an entry. Building the key sorts localRd.ConfigurationOptionList in place.
      /// </summary>
      private static MismatchResult FindInMismatchCache(string radioPurchasedFeatureIdentifier, RadioBase localRd)
      {
         if (string.IsNullOrEmpty(radioPurchasedFeatureIdentifier))
         {
            return null;
         }

         if (localRd.ConfigurationOptionList == null)
         {
            return null;
         }

         var configKey = GetKeyStringFromConfigOptionList(localRd.ConfigurationOptionList, localRd);
         if (!string.IsNullOrEmpty(configKey)
            && mismatchCache.Keys.Contains(radioPurchasedFeatureIdentifier)
            && mismatchCache[radioPurchasedFeatureIdentifier].Keys.Contains(configKey))
         {
            return mismatchCache[radioPurchasedFeatureIdentifier][configKey];
         }

         return null;
      }

      /// <summary>
      /// Sorts the given list in place and joins it with commas, so option order does not affect
      /// the key. Only PCR radios with a ProductFamily get a key; every other case returns null.
      /// Example: options 30, 10, 20 with ProductFamily Portable give "Portable;10,20,30".
      /// </summary>
      private static string GetKeyStringFromConfigOptionList(List<int> configurationOptionList, RadioBase localRd)
      {
         if (configurationOptionList == null || !configurationOptionList.Any())
         {
            return null;
         }

         configurationOptionList.Sort();
         var optionKey = string.Join(",", configurationOptionList);

         string result;
         if (localRd is PCRRadio)
         {
            if (!localRd.ProductFamily.HasValue)
            {
               return null;
            }
            result = localRd.ProductFamily.ToString() + ";" + optionKey;
         }
         else
         {
            return null;
         }

         return result;
      }

      /// <summary>
      /// Stores the radio's current mismatch values under the CFS identifier and option key. An
      /// existing entry is kept, never replaced. An empty identifier, an empty option list or a
      /// missing key stores nothing.
      /// </summary>
      private static void AddIntoCache(string radioPurchasedFeatureIdentifier, List<int> configurationOptionList, RadioBase localRd)
      {
         if (string.IsNullOrEmpty(radioPurchasedFeatureIdentifier))
         {
            return;
         }

         if (configurationOptionList == null || !configurationOptionList.Any())
         {
            return;
         }

         var configKey = GetKeyStringFromConfigOptionList(configurationOptionList, localRd);
         if (!string.IsNullOrEmpty(configKey))
         {
            var mismatchResult = new MismatchResult
            {
               MismatchFlagResult = localRd.MismatchFlags,
               FeatureStatusList = localRd.RadioFeatureSet,
               RadioOptions = localRd.RadioOptionCollection,
               MismatchOptionList = localRd.MismatchOptionList
            };

            // The first entry for a CFS creates its inner dictionary already holding this result.
            if (!mismatchCache.Keys.Contains(radioPurchasedFeatureIdentifier))
            {
               var configCache = new ConcurrentDictionary<string, MismatchResult>();
               configCache.TryAdd(configKey, mismatchResult);
               mismatchCache.TryAdd(radioPurchasedFeatureIdentifier, configCache);
               return;
            }

            if (!mismatchCache[radioPurchasedFeatureIdentifier].Keys.Contains(configKey))
            {
               mismatchCache[radioPurchasedFeatureIdentifier].TryAdd(configKey, mismatchResult);
            }
         }
      }

      #endregion

      #region Convert QueryGroup to UiModel
      /// <summary>
      /// IsLoading is true during initialisation and reset afterwards.
      /// </summary>
      public static QueryGroup ToUiModel(this Server.EntityModel.QueryGroup rawData)
      {
         var group = new QueryGroup
         {
            IsLoading = true,
            ID = rawData.Uuid,
            Name = rawData.Name,
            Timestamp = rawData.Timestamp
         };

         group.IsLoading = false;
         return group;
      }
      #endregion

      #region Convert UiModel to QueryGroup
      /// <summary>
      /// A null input returns null; a UI group without an ID leaves the entity's Uuid at its
      /// default.
      /// </summary>
      public static Server.EntityModel.QueryGroup ToServerModel(this Pritatro.CommonCPS.RadioManagement.UIModels.QueryGroup localData)
      {
         Server.EntityModel.QueryGroup result = null;
         if (localData != null)
         {
            result = new Server.EntityModel.QueryGroup();
            if (localData.ID.HasValue)
            {
               result.Uuid = localData.ID.Value;
            }
            result.Name = localData.Name;
            result.Timestamp = localData.Timestamp;
         }
         return result;
      }
      #endregion

      #region Convert UiModel to Server
      public static QuerySummary ToServerModel(this Query localData)
      {
         var query = new QuerySummary();
         // A UI query without an ID leaves the summary's Uuid at its default.
         if (localData.ID.HasValue)
         {
            query.Uuid = (Guid)localData.ID;
         }
         query.Name = localData.Name;
         query.Timestamp = localData.TimeStamp;
         query.DataMiningQueryType = localData.QueryType;
         query.GroupUuid = localData.CurentGroupID;
         return query;
      }
      #endregion

      #region Convert Query to UiModel
      public static Query ToUiModel(this Server.EntityModel.QuerySummary rawData)
      {
         return new Query(rawData);
      }
      #endregion

      #region IPProgramSystem
      public static IPProgramSystem ToUiModel(this Server.EntityModel.IPProgramSystem serverSys)
      {
         return new IPProgramSystem(serverSys);
      }

      public static Server.EntityModel.IPProgramSystem ToServerModel(this IPProgramSystem sys)
      {
         return sys.GetCloneOfEntity();
      }
      #endregion

      #region Convert Datamining

      /// <summary>
      /// Uses the shared ServiceContainer.Instance for the mismatch check.
      /// </summary>
      public static FeatureOptionStatus ToUiModel(this RadioFeatureSet rawData,
         byte? wDate = default(byte?))
         => ToUiModel(rawData, ServiceContainer.Instance, wDate);

      /// <summary>
      /// Returns null for a null input and for NotInUse status; FeaturesToUiModel drops both. PCR
      /// names come from the feature ID, notice and WDate, while other PACs map by feature name.
      /// Each status gets its display text, and a status not listed leaves FeatureStatus unset.
      /// IsMismatchNeedFix comes from ConfigurationService.CheckIfMismatchedStatus.
      /// </summary>
      public static FeatureOptionStatus ToUiModel(this RadioFeatureSet rawData, IServiceContainer serviceContainer,
         byte? wDate = default(byte?))
      {
         if (rawData == null)
         {
            return null;
         }
         var result = new FeatureOptionStatus()
         {
            FeatureName = RuntimeInfo.PACIdentifier == PACIdentifier.PCR
               ? FeatureNameResourceCache.GetPcrFeatureDisplayName(rawData.FeatureID, rawData.FeatureNotice, wDate)
               : FeatureNameResourceCache.GetFeatureNameByFeatureName(rawData.FeatureName),
            IsMismatchNeedFix = false,

            Visible = rawData.Visible,
            FeatureCounts = rawData.FeatureCapacityCount.ToString(CultureInfo.CurrentCulture),
            ParentFeatureID = rawData.DisplayParentFeatureID,
            FeatureID = rawData.FeatureID,
            FeatureNotice = rawData.FeatureNotice
         };

         // Feature 2000 that is purchased but unused shows a count of 1 regardless of its capacity
         // count.
         if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR
            && rawData.FeatureID == 2000
            && rawData.Status == RadioFeatureStatus.PurchasedAndConfigurationNotUsed)
         {
            result.FeatureCounts = 1.ToString(CultureInfo.CurrentCulture);
         }

         switch (rawData.Status)
         {
            case RadioFeatureStatus.FreeAndConfigurationUsed:
               result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.RadioFreeAndConfigurationUsed;
               break;
            case RadioFeatureStatus.FreeAndConfigurationNotUsed:
               result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.RadioFreeAndConfigurationNotUsed;
               break;
            case RadioFeatureStatus.PurchasedAndConfigurationUsed:
               result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.RadioPurchasedAndConfigurationUsed;
               break;
            case RadioFeatureStatus.PurchasedAndConfigurationNotUsed:
               result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.RadioPurchasedAndConfigurationNotUsed;
               break;
            case RadioFeatureStatus.PurchasedAndConfigurationNotUsedButInvalid:
               result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.RadioPurchasedAndConfigurationNotUsedButInvalid;
               result.Tooltips = rawData.ErrorMessage;
               break;
            case RadioFeatureStatus.NotPurchasedAndConfigurationUsed:
               // Any PAC that is neither APX nor PCR also gets the ASTRO text.
               if (RuntimeInfo.PACIdentifier == PACIdentifier.Apx)
               {
                  result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.ASTROradioNotPurchasedAndConfigurationUsed;
               }
               else if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
               {
                  result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.PCRradioNotPurchasedAndConfigurationUsed;
               }
               else
               {
                  result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.ASTROradioNotPurchasedAndConfigurationUsed;
               }

               result.Tooltips = rawData.ErrorMessage;
               break;
            case RadioFeatureStatus.NotInUse:
               return null;
            case RadioFeatureStatus.NotPurchasedAndConfigurationNotUsed:
               result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.RadioNotPurchasedAndConfigurationNotUsed;
               break;
            case RadioFeatureStatus.RadioCannotHaveThisFeature:
               result.FeatureStatus = Pritatro.CommonCPS.ResourceRepository.Resources.RadioCannotHaveThisFeature;
               break;
         }

         result.IsMismatchNeedFix = serviceContainer.ConfigurationService.CheckIfMismatchedStatus(rawData.Status);
         return result;
      }

      #endregion

      #region ConvertMigrationInfo ToEntityMode
      public static MigrationInfo ToEntityMode(this DBMigrationInfo dbMigrationInfo)
      {
         return new MigrationInfo
         {
            Version = dbMigrationInfo.LegacyDBVersion,
            MigrationStatus = dbMigrationInfo.CurrentProgress
         };
      }
      #endregion

      #region PCR Manage System

      /// <summary>
      /// A summary without a Uuid is filled with default permissions through FillSACWithDefualt.
      /// </summary>
      public static PCRManageSystemSACInfo ToUiModel(this SACRecordSummary rawData)
      {
         if (rawData.Uuid != null)
         {
            return new PCRManageSystemSACInfo(rawData);
         }
         return FillSACWithDefualt(rawData);
      }

      public static PCRManageSystemTGSAInfo ToUiModel(this TGSARecord rawData)
      {
         return new PCRManageSystemTGSAInfo(rawData);
      }

      public static PCRManageSystem ToUiModel(this DMR3System rawData)
      {
         return new PCRManageSystem(rawData);
      }

      public static RmWidePermission ToUiModel(this Server.EntityModel.RmWidePermission permission)
      {
         return new RmWidePermission(permission);
      }

      public static Server.EntityModel.RmWidePermission ToServerModel(this RmWidePermission permission)
      {
         return permission.GetCloneOfEntity();
      }

      public static RadioPermission ToUiModel(this Server.EntityModel.RadioPermission permission)
      {
         return new RadioPermission(permission);
      }

      public static Server.EntityModel.RadioPermission ToServerModel(this RadioPermission permission)
      {
         return permission.GetCloneOfEntity();
      }

      public static ShareableSetPermission ToUiModel(this Server.EntityModel.ShareableSetPermission permission)
      {
         return new ShareableSetPermission(permission);
      }

      public static Server.EntityModel.ShareableSetPermission ToServerModel(this ShareableSetPermission permission)
      {
         return permission.GetCloneOfEntity();
      }

      public static ConfigurationPermission ToUiModel(this Server.EntityModel.ConfigurationPermission permission)
      {
         return new ConfigurationPermission(permission);
      }

      public static Server.EntityModel.ConfigurationPermission ToServerModel(this ConfigurationPermission permission)
      {
         return permission.GetCloneOfEntity();
      }

      public static SACRecordSummary ToServerModel(this PCRManageSystemSACInfo sac)
      {
         return sac.GetCloneOfEntity();
      }

      public static TGSARecord ToServerModel(this PCRManageSystemTGSAInfo tgsa)
      {
         return tgsa.GetCloneOfEntity();
      }

      #endregion

      /// <summary>
      /// WifiCFSEnable is true only when a row named exactly CFS_WIFI exists and its status text is
      /// one of the four free or purchased strings. A missing row, or any other status, gives
      /// false.
      /// </summary>
      public static void CheckWIFICFSEnable(PCRRadio localData)
      {
         var wifiCfs = localData.LicensedFeatureList.FirstOrDefault((x) =>
         x.FeatureName == RFResources.CFS_WIFI);
         if (wifiCfs == null)
         {
            localData.WifiCFSEnable = false;
         }
         else
         {
            localData.WifiCFSEnable = wifiCfs.FeatureStauts == RMResources.RadioFreeAndConfigurationUsed
               || wifiCfs.FeatureStauts == RMResources.RadioFreeAndConfigurationNotUsed
               || wifiCfs.FeatureStauts == RMResources.RadioPurchasedAndConfigurationUsed
               || wifiCfs.FeatureStauts == RMResources.RadioPurchasedAndConfigurationNotUsed;
         }
      }
      /// <summary>
      /// Uses the same enable rule for the CFS_5TONE row. Then, only when a model number is set,
      /// FiveToneId is defaulted to "1" when enabled and blank, and cleared when disabled.
      /// </summary>
      public static void CheckFiveToneIdCFSEnable(PCRRadio localData)
      {
         var fiveToneIdCfs = localData.LicensedFeatureList.FirstOrDefault((x) =>
         x.FeatureName == RFResources.CFS_5TONE);
         if (fiveToneIdCfs == null)
         {
            localData.FiveToneIdCFSEnable = false;
         }
         else
         {
            localData.FiveToneIdCFSEnable =
               fiveToneIdCfs.FeatureStauts == RMResources.RadioFreeAndConfigurationUsed
               || fiveToneIdCfs.FeatureStauts == RMResources.RadioFreeAndConfigurationNotUsed
               || fiveToneIdCfs.FeatureStauts == RMResources.RadioPurchasedAndConfigurationUsed
               || fiveToneIdCfs.FeatureStauts == RMResources.RadioPurchasedAndConfigurationNotUsed;
         }
         if (!string.IsNullOrWhiteSpace(localData.ModelNumber))
         {
            if (localData.FiveToneIdCFSEnable)
            {
               if (string.IsNullOrWhiteSpace(localData.FiveToneId))
               {
                  localData.FiveToneId = "1";//Reset the FiveToneID to the default value when the models is changed
               }
            }
            else
            {
               localData.FiveToneId = "";// should clear the FiveToneId when user unchecks 5TONE.
            }
         }
      }

      /// <summary>
      /// Uses the same enable rule for the CFS_DIGITAL row.
      /// </summary>
      public static void CheckDigitalCFSEnable(PCRRadio localData)
      {
         var digitalCfs = localData.LicensedFeatureList.FirstOrDefault((x) => x.FeatureName == RFResources.CFS_DIGITAL);
         if (digitalCfs == null)
         {
            localData.DigitalCFSEnable = false;
         }
         else
         {
            localData.DigitalCFSEnable = digitalCfs.FeatureStauts == RMResources.RadioFreeAndConfigurationUsed
               || digitalCfs.FeatureStauts == RMResources.RadioFreeAndConfigurationNotUsed
               || digitalCfs.FeatureStauts == RMResources.RadioPurchasedAndConfigurationUsed
               || digitalCfs.FeatureStauts == RMResources.RadioPurchasedAndConfigurationNotUsed;
         }
      }

      /// <summary>
      /// Builds the display list in three passes. First come parents with children, each followed
      /// by clones of its children with a "   - " prefix. Then come childless top-level features,
      /// and finally rows that are not Visible are removed. Example: P (1), C (2, parent 1) and Q
      /// (3) give P, "   - C", Q. Prefixes are applied to the clones.
      /// </summary>
      private static ObservableCollection<FeatureOptionStatus> CreateUIRadioFeatureSet(RadioBase localRd)
      {
         var radioFeatureSet = localRd.RadioFeatureSet;
         var parentChildRelationship = new Dictionary<int, List<int>>();
         foreach (var featureOptionStatus in radioFeatureSet)
         {
            if (featureOptionStatus.ParentFeatureID != null)
            {
               if (parentChildRelationship.ContainsKey((int)featureOptionStatus.ParentFeatureID))
               {
                  parentChildRelationship[(int)featureOptionStatus.ParentFeatureID].Add(featureOptionStatus.FeatureID);
               }
               else
               {
                  parentChildRelationship.Add((int)featureOptionStatus.ParentFeatureID,
                     new List<int> { featureOptionStatus.FeatureID });
               }
            }
            else if (!parentChildRelationship.ContainsKey(featureOptionStatus.FeatureID))
            {
               parentChildRelationship.Add((int)featureOptionStatus.FeatureID, new List<int>());
            }
         }

         var result = new ObservableCollection<FeatureOptionStatus>();
         foreach (var feature in parentChildRelationship)
         {
            if (feature.Value.Any())
            {
               var parentfeature = radioFeatureSet.FirstOrDefault(x => x.FeatureID == feature.Key);
               // A parent ID with no matching feature still lists its children.
               if (parentfeature != null)
               {
                  result.Add((FeatureOptionStatus)parentfeature.Clone());
               }
               foreach (int childFeatureCode in feature.Value)
               {
                  {
                     var childfeature = radioFeatureSet.FirstOrDefault(x => x.FeatureID == childFeatureCode);
                     if (childfeature != null)
                     {
                        var child = (FeatureOptionStatus)childfeature.Clone();
                        child.FeatureName = "   - " + child.FeatureName;
                        result.Add(child);
                     }
                  }
               }
            }
         }

         foreach (var feature in parentChildRelationship)
         {
            if (!feature.Value.Any())
            {
               var parentfeature = radioFeatureSet.FirstOrDefault(x => x.FeatureID == feature.Key);
               if (parentfeature != null) result.Add((FeatureOptionStatus)parentfeature.Clone());
            }
         }

         // Iterates backwards so RemoveAt does not shift rows not yet checked.
         for (int i = result.Count - 1; i >= 0; i--)
         {
            if (!result[i].Visible)
            {
               result.RemoveAt(i);
            }
         }

         return result;
      }

      /// <summary>
      /// Writes the defaults onto the summary that was passed in before wrapping it, so the
      /// caller's object changes too.
      /// </summary>
      private static PCRManageSystemSACInfo FillSACWithDefualt(SACRecordSummary rawData)
      {
         rawData.EnableOnSystem = true;
         rawData.DeviceType = SACDeviceType.Mobile;
         rawData.BroadcastVoiceCall = false;
         rawData.CallAlert = true;
         rawData.GroupDataCall = false;
         rawData.GroupVoiceCall = true;
         rawData.IndividualDataCall = true;
         rawData.IndividualVoiceCall = true;
         rawData.InitiateStunRevive = false;
         rawData.MultiSiteAllCall = false;
         rawData.QueuePriority = 6;
         rawData.RadioCheckTX = false;
         rawData.ReceiveIndividualVoiceCall = true;
         rawData.ReceiveRemoteMonitor = true;
         rawData.ReceiveStunRevive = true;
         rawData.ReceiveTelephoneCall = true;
         rawData.EmergencyCall = true;
         rawData.RemoteMonitor = false;
         rawData.ShortDataCall = false;
         rawData.SiteAllCall = false;
         rawData.TelephoneCall = false;
         rawData.VoiceInterruptTX = false;
         rawData.StatusCall = false;
         rawData.SystemAllCallTx = false;
         rawData.KillRX = true;
         rawData.KillTx = false;
         rawData.DgnaRx = false;
         rawData.Preempt = false;
         rawData.VIEA = false;
         rawData.UserDomainID = 0;

         return new PCRManageSystemSACInfo(rawData);
      }
   }
}
