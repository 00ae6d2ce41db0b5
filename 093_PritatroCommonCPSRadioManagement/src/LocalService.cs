/*
 * Acts as the client-side service layer between the UI models and the radio management server.
 * Most methods either forward a call to the server accessor or to ServiceContainer, or return a
 * view-cache collection built for the request. The constructor subscribes to the accessor's
 * server-event and connected notifications. Incoming events go through a per-type handler table
 * that pushes added, changed or deleted items into the view caches and passes migration progress
 * to registered delegates. Copying a radio's identity takes several steps: CopyRadioIdentity
 * records uuid and timestamp pairs, and PasteRadioIdentity rechecks both radios, pastes into a
 * clone until a pass adds nothing new, validates the touched records and only then submits.
 * Last-selected items are kept in UserConfig.Settings.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.CallBacks;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ParameterClasses;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Microsoft.Practices.Prism;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService.Help;
using QueryGroup = Pritatro.CommonCPS.RadioManagement.UIModels.QueryGroup;
using LanguageDetailInfo = Pritatro.CommonCPS.RadioManagement.UIModels.LanguageDetailInfo;
using Group = Pritatro.CommonCPS.RadioManagement.UIModels.Group;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using JobContainer = Pritatro.CommonCPS.RadioManagement.UIModels.JobContainer;
using IPProgramSystem = Pritatro.CommonCPS.RadioManagement.UIModels.IPProgramSystem;
using RmWidePermission = Pritatro.CommonCPS.RadioManagement.UIModels.RmWidePermission;
using ClientEventType = Pritatro.CommonCPS.Server.ServiceModel.CallBack.ServerEventType;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Abstract base class. Subclasses supply firmware listing, codeplug trimming and the pasting
    /// of radio-related records. Many virtual members here return null, an empty list or a fixed
    /// default until a subclass overrides them.
    /// </summary>
    public abstract class LocalService : GeneralPackageLoaclService, ILocalService, IGeneralPackageLocalService
    {
        #region SingleRadioOperation
        /// <summary>
        /// Signature for handlers added through RegisterSROJobEvent; each handler receives one job
        /// summary.
        /// </summary>
        public delegate void SingleRadioOperationJobEvtDelegate(JobSummaryViewEntity jobSummary);
        #endregion

        /// <summary>
        /// The argument is untyped because two kinds of payload reach these handlers: a
        /// List&lt;JobContainer&gt; from job container created/changed events, and a
        /// DBMigrationEventArgs from migration job events. Handlers must check the runtime type
        /// before using it.
        /// </summary>
        public delegate void DbMigrationEventDelegate(object eventArgs);
        /// <summary>
        /// Set to true inside the constructor's lock, right after the server event handlers have
        /// been attached.
        /// </summary>
        private readonly bool serverEventRegistered;
        /// <summary>
        /// Static, so the lock is shared by every instance and subclass, and constructors run their
        /// subscription block one at a time.
        /// </summary>
        private static readonly object padLock = new object();
        /// <summary>
        /// Created in the constructor and used by GetHelpFilePath; it receives GetCurrentCulture so
        /// it can look up the UI culture when a path is requested.
        /// </summary>
        private readonly HelpFilePathProvider helpPathProvider;

        /// <summary>
        /// Implemented by subclasses to list the firmware packages available to this client.
        /// </summary>
        public abstract ObservableCollection<Firmware> GetFirmwarePackages();

        /// <summary>
        /// Implemented by subclasses to trim the given codeplug in place; this class does not call
        /// it.
        /// </summary>
        public abstract void TrimCodeplug(Codeplug cp);

        /// <summary>
        /// Called once on every pass of PasteFieldsPerRecord with the clone of the target radio. It
        /// must return one entry per changed related model, holding the changed (server field,
        /// value) pairs, and add each changed model to needValidateRecords. The paste loop keeps
        /// running while this method still reports a model or field it has not reported before.
        /// </summary>
        protected abstract List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> PasteRadioRelatedRecords(RadioBase copiedRadio, RadioBase radioToPaste,
            List<KeyValuePair<Guid, byte[]>> copiedRadioIdentityRecords, Radio validateCopyRadio, Radio validatePasteRadio, ref List<UIModelBase> needValidateRecords);

        protected LocalService()
        {
            lock (padLock)
            {
                if (serverEventRegistered)
                {
                    return;
                }

                // Both handlers attach to the shared ServerAccessor instance. Server event batches
                // then reach LocalService_ServerEventArrived, and each successful connection
                // triggers a database space check.
                ServerAccessor.GetInstance().ServerEventArrived += LocalService_ServerEventArrived;
                ServerAccessor.GetInstance().ServerConnectedEventHandler += CheckDatabaseSpaceStatus;

                serverEventRegistered = true;

                var fileService = new FileService();
                var helpMapParser = new HelpMapParser();

                // GetCurrentCulture is passed as a method, not as a value, so the provider sees
                // the current thread's UI culture whenever it builds a path rather than the
                // culture at construction time.
                helpPathProvider = new HelpFilePathProvider(fileService, helpMapParser, GetCurrentCulture);
            }
        }

        /// <summary>
        /// Public entry point so callers can run the same database space check that the connected
        /// event triggers.
        /// </summary>
        public void CheckDatabaseSpaceStatus()
        {
            CheckDatabaseSpaceStatus(null, null);
        }

        /// <summary>
        /// Has the event handler signature so it can be attached to ServerConnectedEventHandler.
        /// The server's current space level goes to the interaction layer's warning. Any failure,
        /// including a lost connection, is swallowed, so a connect never fails because of this
        /// check.
        /// </summary>
        private void CheckDatabaseSpaceStatus(object sender, EventArgs e)
        {
            try
            {
                DatabaseSpaceLevel databaseSpaceLevel = ServerAccessor.GetInstance().GetDatabaseSpaceStatus();
                InteractionFactory.GetInstance().DatabaseSpaceWarning(databaseSpaceLevel);
            }
            catch
            {
                //If there is any exception then ignore it. We cannot do anything.
            }
        }

        /// <summary>
        /// Read from the accessor on every access and never cached, so it reflects the current
        /// connection state.
        /// </summary>
        public bool IsConnected => ServerAccessor.GetInstance().IsConnected;

        public string HelpRootDir { get; set; }

        /// <summary>
        /// Delegate-typed property. RegisterMigrationProgressEvent and
        /// UnRegisterMigrationProgressEvent combine or remove handlers through its getter and
        /// setter.
        /// </summary>
        public DbMigrationEventDelegate DMMigrationEvent { get; set; }

        /// <summary>
        /// Same pattern as DMMigrationEvent, maintained by RegisterSROJobEvent and
        /// UnRegisterSROJobEvent.
        /// </summary>
        public SingleRadioOperationJobEvtDelegate SingleRadioOperationJobEvent { get; set; }

        /// <summary>
        /// Base version accepts every job; subclasses may override it to check a job request
        /// against the radio.
        /// </summary>
        public virtual void ValidateRRPJob(Radio radio, JobRequest rq)
        {
        }

        private IConfigOperation ConfigOperation => (IConfigOperation)RadioFeatureOperationFactory.GetInstance();

        /// <summary>
        /// Passes the PAC type currently returned by Utility.GetBLL_PAC, so the business-layer
        /// cache is set up for the active PAC.
        /// </summary>
        public void InitBLLCache()
        {
            ServiceContainer.Instance.ConfigurationService.InitBLLCache(Utility.GetBLL_PAC());
        }

        public void SetBllCpsMode(bool newCpsMode)
        {
            // Forwards the new mode to the configuration service; nothing is stored in this class.
            ServiceContainer.Instance.ConfigurationService.SetBllCpsMode(newCpsMode);
        }

        public void SetBllCpsUpgradeMode(bool newUpgradeMode)
        {
            ServiceContainer.Instance.ConfigurationService.SetBllCpsUpgradeMode(newUpgradeMode);
        }

        public void LoadDataSync()
        {
            // Forwards to the accessor; no data is kept here.
            ServerAccessor.GetInstance(true).LoadDataSync();
        }

        /// <summary>
        /// Call proxy's connect method
        /// </summary>
        public bool Connect(bool backgroundconnection = false)
        {
            // The backgroundconnection flag is passed through unchanged; the accessor's return
            // value tells whether the connection was made.
            return ServerAccessor.GetInstance().Connect(backgroundconnection);
        }

        /// <summary>
        /// Call proxy's disconnect method
        /// </summary>
        public void Disconnect()
        {
            // The call is skipped when the accessor is not connected, so calling Disconnect twice,
            // or before Connect, does nothing.
            IServerAccessor sa = ServerAccessor.GetInstance();
            if (sa.IsConnected)
            {
                sa.Disconnect();
            }
        }

        /// <summary>
        /// Do Initialize in a timing when client is ready.
        /// This is helpful when we want to call some service operations first.
        /// </summary>
        public virtual void InitializeServices()
        {
        }

        /// <summary> Gets list of PCR System.
        /// </summary>
        public virtual ObservableCollection<PCRSystem> GetPCRSystems(string groupID)
        {
            // The base class returns null rather than an empty collection. Callers must check for
            // null before binding, and subclasses can override to supply the PCR system list.
            return null;
        }

        /// <summary> Gets list of PCR System Info.
        /// </summary>
        public virtual ObservableCollection<PCRSystemInfo> GetPCRSystemInfos(string groupID)
        {
            // Null in the base class, like GetPCRSystems.
            return null;
        }

        /// <summary> Gets list of PCR Systems by radio.
        /// </summary>
        public virtual ObservableCollection<PCRSystem> GetRadioInfosByPCRSystem(string groupID, string systemID, 
            string systemAlias, string subSystemType)
        {
            // Null in the base class; the four filter arguments are not used at this level.
            return null;
        }

        /// <summary> Gets list of PCR System Radio Info.
        /// </summary>
        public virtual ObservableCollection<PCRSystemRadioInfo> GetPCRSystemRadioInfos(string groupID)
        {
            // Null in the base class; subclasses override to list PCR system radio infos.
            return null;
        }

        public virtual ObservableCollection<PCRSystem> GetPCRSystemInfosbyRadio(string radioID)
        {
            // Null in the base class; subclasses override to look up systems by radio.
            return null;
        }

        /// <summary>
        /// Gets the radios.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="workMode"></param>
        /// <returns></returns>
        public ObservableCollection<RadioBase> GetRadios(Group group, WorkMode workMode)
        {
            // Nothing is fetched here. A new RadioViewCache is built for the group and work mode
            // on every call, so callers never share one collection instance.
            return new RadioViewCache(group, workMode);
        }

        /// <summary>
        /// Gets the radios.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns></returns>
        public ObservableCollection<RadioBase> GetRadiosForConversion(Group group)
        {
            // The work mode is fixed to Online, whatever mode the caller is in.
            return new RadioConversionViewCache(group, WorkMode.Online);
        }

        /// <summary>
        /// Update Session TimeStamp
        /// </summary>
        public void UpdateSession()
        {
            // Forwards the session timestamp refresh to the accessor.
            ServerAccessor.GetInstance(true).UpdateSession();
        }

        /// <summary>
        /// Gets the templates.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<TemplateBase> GetTemplate()
        {
            return new TemplateViewCache();
        }

        /// <summary>
        /// Gets the language packages.
        /// Only latest language pack will be returned for each language.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<LanguagePack> GetLanguagePackages()
        {
            return new LanguagePackViewCache();
        }

        /// <summary>
        /// Like the other package getters around it, this builds a fresh view cache on every call;
        /// nothing is queried in this method itself.
        /// </summary>
        public ObservableCollection<VoiceAnnouncement> GetVoiceAnnouncementPackages()
        {
            return new VoiceAnnouncementViewCache();
        }

        public ObservableCollection<BluetoothSensorFile> GetBluetoothSensorPackages()
        {
            return new BluetoothSensorFileViewCache();
        }

        public ObservableCollection<WoCConfigurationFile> GetWoCConfigurationPackages()
        {
            return new WoCConfigurationFileViewCache();
        }

        public ObservableCollection<CACertificates> GetCACertificatesPackages()
        {
            return new CaCertificatesViewCache();
        }

        //Add For PCR
        public ObservableCollection<TextToSpeech> GetTextToSpeechPackages()
        {
            return new TextToSpeechViewCache();
        }

        public ObservableCollection<RadioBase> GetRadiosUsingConfiguration(Guid configurationUuid)
        {
            // The cache is keyed only by the configuration uuid passed in.
            return new RadiosUsingConfigViewCache(configurationUuid);
        }

        public ObservableCollection<RadioBase> GetRadiosUsingConfigurationWithWorkingCodeplug(Guid configurationUuid,
            Guid excludedRadioUuid)
        {
            // The excluded radio uuid goes to the cache, so the radio currently being edited can
            // be left out of the list of other radios that share its configuration.
            return new RadiosUsingConfigWithWorkingCodeplugViewCache(configurationUuid, excludedRadioUuid);
        }

        public int GetRadiosCountUsingConfig(Guid configurationUuid)
        {
            // The count is computed by the server and no collection is built. Use it when only a
            // number is needed, instead of GetRadiosUsingConfiguration.
            return ServerAccessor.GetInstance(true).GetRadiosCountUsingConfig(configurationUuid);
        }

        public ObservableCollection<RadioOption> GetReferencedRadioList(Guid templateUuid, bool returnWorkingRadiosOnly = false)
        {
            return new TemplateReferencedRadiosViewCache(templateUuid);
        }

        public ObservableCollection<TemplateBase> GetCompatibleTemplateSummaryList(List<Guid> radioUuidList)
        {
            // The cache receives the radio uuid list as given; an empty list is passed on
            // unchanged.
            return new CompatibleTemplatesViewCache(radioUuidList);
        }

        public ObservableCollection<LanguagePack> GetPCRLanguagePackLatestByFamily(LanguagePackFamily languagePackFamily)
        {
            var languageList = new ObservableCollection<LanguagePack>();
            // OfType keeps only PackageSummary entries and drops any others the server returns
            // before conversion.
            var packageList =
                ServerAccessor.GetInstance(true).GetPCRLanguagePackLatestByFamily(languagePackFamily).OfType<PackageSummary>().ToList();
            foreach (PackageSummary package in packageList)
            {
                // ModelConverter.ToUiModel is cast with as, so a summary that does not convert to
                // a LanguagePack adds a null entry instead of throwing.
                languageList.Add(ModelConverter.ToUiModel(package) as LanguagePack);
            }

            return languageList;
        }

        /// <summary>
        /// Gets the radio detail by serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        public RadioDetails GetRadioDetailsBySerialNumber(string serialNumber)
        {
            // The serial number is looked up as a device id. If no radio matches, DeviceNotFound
            // is thrown before any further work.
            Radio radio = ServerAccessor.GetInstance(true).GetRadioByDeviceID(serialNumber, false);
            if (null == radio)
            {
                throw new LegacyCommonException(CommonErrorCode.DeviceNotFound);
            }
            // Goes through the uuid-based overload, which fetches the radio again and loads
            // historical jobs synchronously by default.
            return GetRadioDetails(radio.Uuid);
        }

        /// <summary>
        /// Gets the radio detail.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="loadJobsSynchronously"> Whether to load all historical jobs for the device when the method is called.
        ///     Since getting the jobs could be slow, we also give a choice: return empty job list first, then load jobs asynchronously from DB.
        /// </param>
        /// <returns></returns>
        public virtual RadioDetails GetRadioDetails(Guid id, bool loadJobsSynchronously = true)
        {
            // The full radio is fetched first. A missing radio is reported as RadioIsObsolete, the
            // same error as a missing summary below.
            Radio rd = ServerAccessor.GetInstance(true).GetRadio(id, false);

            if (null == rd)
            {
                throw new LegacyCommonException(CommonErrorCode.RadioIsObsolete);
            }

            // A second server call gets the summary, which supplies the configuration name and the
            // feature option status that the full radio does not give here.
            RadioSummaryDTO radioSummaryDTO = ServerAccessor.GetInstance(true).GetRadioSummary(rd.Uuid);
            if (null == radioSummaryDTO)
            {
                throw new LegacyCommonException(CommonErrorCode.RadioIsObsolete);
            }

            var result = GetPacRadioDetails(rd);
            result.ConfigurationName = radioSummaryDTO.ConfigurationName;

            // Feature options are filled only for a radio with a model number and a working
            // codeplug that has a configuration uuid. Otherwise RadioFeatureOptionStatus keeps
            // whatever the RadioDetails constructor set.
            if (!string.IsNullOrEmpty(rd.ModelNumber) && rd.WorkingCodeplug != null)
            {
                if (rd.WorkingCodeplug.ConfigurationUuid != null)
                {
                    // The summary is converted again only to read its feature set. Entries marked
                    // not visible are left out of the list shown to the user.
                    var featureOptionStatus = ModelConverter.ToUiModel(radioSummaryDTO, true, false).UIRadioFeatureSet;
                    result.RadioFeatureOptionStatus = new ObservableCollection<FeatureOptionStatus>();
                    if (featureOptionStatus != null)
                    {
                        foreach (var featureStatus in featureOptionStatus)
                        {
                            if (featureStatus.Visible)
                            {
                                result.RadioFeatureOptionStatus.Add(featureStatus);
                            }
                        }
                    }
                }
            }

            if (loadJobsSynchronously)
            {
                // Start index 0 and count int.MaxValue ask for every job of the device in one
                // call. This can be slow for radios with a long job history.
                result.HistoricalJobs = new ObservableCollection<HistoricalJob>(GetRadioHistoricalJobs(rd.Uuid, 0, int.MaxValue));
            }
            else
            {
                // Asynchronous alternative: the view cache is built with only the radio uuid, so
                // the details return at once and the jobs arrive through the cache.
                result.HistoricalJobs = new HistoricalJobViewCache(rd.Uuid);
            }

            return result;
        }

        private static RadioDetails GetPacRadioDetails(Radio rd)
        {
            // Kept as a separate step so the RadioDetails are built in one place from the full
            // radio.
            return new RadioDetails(rd);
        }

        public List<HistoricalJob> GetRadioHistoricalJobs(Guid radioId, int startIndex, int count)
        {
            // startIndex and count are passed straight to the server for paging. For example,
            // (uuid, 20, 10) asks for ten jobs starting at offset 20, and each is converted to a
            // UI model.
            return (ServerAccessor.GetInstance(true).ListJobsByDeviceUuid(radioId, startIndex, count)).Select(rwJob => ModelConverter.ToUiModel(rwJob)).ToList();
        }

        public int GetDeviceRWJobsCount(Guid radioId)
        {
            return ServerAccessor.GetInstance(true).GetDeviceRWJobsCount(radioId);
        }

        /// <summary>
        /// Single-item overload. Only Group selections are persisted: an item with an ID stores its
        /// ID string as LastGroup, and a null item or null ID clears it. For any other T nothing
        /// changes, but the settings are still saved.
        /// </summary>
        public void SaveLastSelectedItemSetting<T>(T selectedItem) where T : UIModelBase
        {
            if (selectedItem != null && selectedItem.ID != null)
            {
                if (typeof(T).Equals(typeof(Group)))
                {
                    UserConfig.Settings.LastGroup = selectedItem.ID.ToString();
                }
            }
            else
            {
                if (typeof(T).Equals(typeof(Group)))
                {
                    UserConfig.Settings.LastGroup = null;
                }
            }

            UserConfig.Settings.Save();
        }

        public StringCollection GetLastSelected(object item)
        {
            // Uses the is operator, so subclasses of RadioBase and JobContainer also get their
            // stored lists.
            if (item is RadioBase)
            {
                return UserConfig.Settings.LastSelectedRadios;
            }
            if (item is JobContainer)
            {
                return UserConfig.Settings.LastSelectedJobContainers;
            }

            // Any other item type gets a new empty collection that is not linked to the settings,
            // so adding to it stores nothing.
            return new StringCollection();
        }

        /// <summary>
        /// Maps a selection type to the setter of its settings list. The lookup below compares
        /// types exactly, so only T equal to RadioBase, PCRSystem or JobContainer is stored; a
        /// derived type such as a concrete radio class finds no entry.
        /// </summary>
        private readonly List<KeyValuePair<Type, Action<StringCollection>>> _typeSettingMap = new List<KeyValuePair<Type, Action<StringCollection>>>
        {
            new KeyValuePair<Type, Action<StringCollection>>(typeof(RadioBase),
                ids => UserConfig.Settings.LastSelectedRadios = ids),
            new KeyValuePair<Type, Action<StringCollection>>(typeof(PCRSystem),
                ids => UserConfig.Settings.LastSelectedSystems = ids),
            new KeyValuePair<Type, Action<StringCollection>>(typeof(JobContainer),
                ids => UserConfig.Settings.LastSelectedJobContainers = ids)
        };

        /// <summary>
        /// Collection overload. The type lookup happens before the items are read, and an unmapped
        /// T returns at once without saving the settings file.
        /// </summary>
        public void SaveLastSelectedItemSetting<T>(IEnumerable<T> selectedItems) where T : UIModelBase
        {
            Type selectedType = typeof(T);
            var action = _typeSettingMap.FirstOrDefault(x => x.Key == selectedType).Value;
            if (action == null)
            {
                // no matching type found, skip this item for save.
                return;
            }
            // Null items and items without an ID are skipped. For example, three selected radios
            // where one has a null ID store two ID strings.
            var idsToSave = selectedItems
                .Where(x => x?.ID != null)
                .Select(y => y.ID.ToString()).ToArray();
            // When no usable IDs remain, the setting is set to null rather than to an empty
            // collection, and the file is still saved afterwards.
            if (idsToSave.Any())
            {
                var converted = new StringCollection();
                converted.AddRange(idsToSave);
                action.Invoke(converted);
            }
            else
            {
                action.Invoke(null);
            }
            UserConfig.Settings.Save();
        }

        /// <summary>
        /// Gets the query group summaries.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<QueryGroup> GetQueryGroups(bool includedAll = false)
        {
            ObservableCollection<QueryGroup> groupUIModels = new ObservableCollection<QueryGroup>();
            // The full server list is fetched on every call; query groups are not cached.
            IList<Pritatro.CommonCPS.Server.EntityModel.QueryGroup> serverGroups = ServerAccessor.GetInstance(true).GetQueryGroups();
            if (includedAll)
            {
                // With includedAll, a "None" entry with a null ID and timestamp is placed first,
                // so callers can tell it apart from real groups by its ID.
                groupUIModels.Add(new QueryGroup { Name = Resources.Group_Field_None, ID = null, Timestamp = null });
            }

            foreach (var serverGroup in serverGroups)
            {
                groupUIModels.Add(new QueryGroup { ID = serverGroup.Uuid, Name = serverGroup.Name, Timestamp = serverGroup.Timestamp });
            }

            return groupUIModels;
        }

        /// <summary>
        /// Gets the queries of query group.
        /// </summary>
        /// <param name="queryGroup">The query group.</param>
        /// <returns></returns>
        public ObservableCollection<Query> GetQueries(QueryGroup queryGroup)
        {
            return new QueryViewCache(queryGroup);
        }

        /// <summary>
        /// Gets the compatible configurations.
        /// </summary>
        /// <param name="productFamily">The product family.</param>
        /// <param name="filterParameter">The filter parameter.</param>
        /// <returns></returns>
        public ObservableCollection<Configuration> GetCompatibleConfigurationList(ProductFamily? productFamily, FilterParameter_OfListCompatibleConfiguration filterParameter)
        {
            // productFamily stays nullable when passed on, so the cache gets null when no family
            // is chosen.
            return new CompatibleConfigurationCache(productFamily, filterParameter);
        }

        public ObservableCollection<JobContainer> GetJobContainers()
        {
            return new JobContainerViewCache();
        }

        public ObservableCollection<JobContainer> GetJobContainers(bool isRwJbc)
        {
            // The flag is passed to the cache unchanged; the parameterless overload uses the
            // cache's default constructor.
            return new JobContainerViewCache(isRwJbc);
        }

        public Job GetJob(Guid guid)
        {
            // Returns the server entity itself, not a converted UI model.
            return ServerAccessor.GetInstance(true).GetJob(guid);
        }

        public JobContainerSummaryDTO GetJobContainerSummary(Guid guid)
        {
            return ServerAccessor.GetInstance(true).GetJbcSummary(guid);
        }

        public JobContainer GetJobContainers(Guid guid)
        {
            // Guid overload: fetches the container summary through GetJobContainerSummary and
            // converts it to one UI model.
            return ModelConverter.ToUiModel(GetJobContainerSummary(guid));
        }

        public KeyValuePair<JobContainer, ObservableCollection<JobBase>> GetJobs(Guid jbcUuid)
        {
            // One summary fetch feeds both parts of the result: the converted container and a job
            // cache built from the same summary, so the two agree.
            var jobPack = ServerAccessor.GetInstance(true).GetJbcSummary(jbcUuid);

            var jc = ModelConverter.ToUiModel(jobPack);
            var jobs = new JobViewCache(jobPack);
            return new KeyValuePair<JobContainer, ObservableCollection<JobBase>>(jc, jobs);
        }

        /// <summary>
        /// Only PCR_Firmware and LanguagePack are handled. Any other type, or an empty or null
        /// package list, returns null, and callers must treat null as "nothing to import".
        /// </summary>
        private UIModelBase GetPackagesFromCPSBase(PackageType packageType, List<PackageFileInfo> packageFileInfoList = null)
        {
            UIModelBase result = null;

            if (packageType == PackageType.PCR_Firmware)
            {
                // import existing firmware package in CPS
                var firmwareList = (ServiceContainer.Instance.PackageManagementService as IPcrFirmwarePackageService).GetImportPCRFwCpPairGroupForImport(packageFileInfoList);

                if (firmwareList != null && firmwareList.Any())
                {
                    // Sizes are corrected before the UI models are built, so the converted
                    // firmware never shows a missing length. RawData keeps the original list for
                    // the later import.
                    CorrectPackageSize(firmwareList);
                    result = new ImportPCRFirmwaresContext()
                    {
                        Firmwares = new ObservableCollection<Firmware>(ModelConverter.ToUimFirmwares(firmwareList)),
                        RawData = firmwareList
                    };
                }
            }
            else if (packageType == PackageType.LanguagePack)
            {
                var languagePackageList = ServiceContainer.Instance.PackageManagementService.GetLanguagePackInfos();

                if (languagePackageList != null && languagePackageList.Any())
                {
                    // Language packs get the same size correction before each is wrapped in an
                    // ImportedLanguagePack.
                    CorrectPackageSize(languagePackageList);
                    result = new ImportLanguagePackContext
                    {
                        LanguagePacks = new ObservableCollection<ImportedLanguagePack>()
                    };
                    var importContext = result as ImportLanguagePackContext;
                    foreach (Package package in languagePackageList)
                    {
                        importContext.LanguagePacks.Add(new ImportedLanguagePack(package));
                    }
                }
            }
            return result;
        }

        public virtual UIModelBase GetPackagesFromCPS(PackageType packageType)
        {
            // Overload without file info; the firmware branch then passes null as the file list.
            return GetPackagesFromCPSBase(packageType);
        }

        public virtual UIModelBase GetPackagesFromCPS(PackageType packageType,
            List<PackageFileInfo> packageFileInfoList)
        {
            return GetPackagesFromCPSBase(packageType, packageFileInfoList);
        }


        /// <summary> Edit radio's column value, return null if the validation gives no change.
        /// The edited value is saved to database only when commit is true, otherwise it is applied to the local radio.
        /// </summary>
        /// <returns></returns>
        public RadioBase EditRadioColumn(RadioBase oldDevice, object newValue, string editedFieldName, bool commit, out string error)
        {
            // Returns null when validation fails or finds no changed fields; error then holds the
            // validator's message. When commit is false, only the local copy of the radio is
            // changed and nothing is sent to the server.
            RadioBase validRadio = null;
            IList<KeyValuePair<DeviceFieldType, object>> validateFieldValue;
            Radio responseValue;
            if (ValidationServiceFactory.Instance.UIValidateService.ValidateWhenEditRadioColumn(oldDevice, newValue,
                editedFieldName, out validateFieldValue, out responseValue, out error))
            {
                if (validateFieldValue != null && validateFieldValue.Any())
                {
                    if (!commit)
                        validRadio = ModelConverter.EditLocalRadio(oldDevice, validateFieldValue);
                    else
                    {
                        // The commit path sends the validated field changes together with the
                        // radio returned by validation, and converts the server's updated radio
                        // back into a UI model.
                        validRadio = ModelConverter.ToUiModel(ServiceContainer.Instance.RadioService.EditRadioFields(responseValue, validateFieldValue), true);
                    }
                }
            }
            return validRadio;
        }

        /// <summary> Edit template's column value (Alias/Description)
        /// </summary>
        public TemplateBase EditTemplateColumn(TemplateBase oldTemplate, object newValue, string editedFieldName, out string error)
        {
            TemplateBase validTemplate = null;
            IList<KeyValuePair<TemplateFieldType, object>> validateFieldValue;
            if (ValidationServiceFactory.Instance.UIValidateService.ValidateWhenEditTemplateColumn(oldTemplate, newValue, editedFieldName, out validateFieldValue, out error) && validateFieldValue != null && validateFieldValue.Any())
            {
                // The template's ID and current timestamp are sent with the changes. The result is
                // null when validation fails or yields no field changes.
                validTemplate = ModelConverter.ToUiModel(ServiceContainer.Instance.TemplateService.EditTemplateFields(oldTemplate.TemplateID, oldTemplate.TimeStamp, validateFieldValue), true);
            }

            return validTemplate;
        }

        /// <summary>
        /// Records what a later PasteRadioIdentity needs to detect changes. It fetches the radio's
        /// raw data and throws RadioIsObsolete if the radio is gone or if its timestamps no longer
        /// match the ones the UI holds.
        /// </summary>
        public virtual void CopyRadioIdentity(RadioBase radioToCopy, out List<KeyValuePair<Guid, byte[]>> copyRadioIdentityInfo, out Radio validateRadio)
        {
            copyRadioIdentityInfo = new List<KeyValuePair<Guid, byte[]>>();
            validateRadio = ServiceContainer.Instance.RadioService.GetRadioRawData((Guid)radioToCopy.ID, true);

            if (validateRadio == null)
            {
                throw new LegacyCommonException(CommonErrorCode.RadioIsObsolete);
            }

            // Without a working codeplug only the radio timestamp is compared. With one, both the
            // radio timestamp and the codeplug timestamp must match.
            if (validateRadio.WorkingCodeplug == null)
            {
                if (!Utility.CompareTimeStamp(validateRadio.Timestamp, radioToCopy.RadioTimestamp))
                {
                    throw new LegacyCommonException(CommonErrorCode.RadioIsObsolete);
                }
            }
            else
            {
                if (!(Utility.CompareTimeStamp(validateRadio.Timestamp, radioToCopy.RadioTimestamp)
                      && Utility.CompareTimeStamp(validateRadio.WorkingCodeplug.Timestamp, radioToCopy.CodeplugTimestamp)))
                {
                    throw new LegacyCommonException(CommonErrorCode.RadioIsObsolete);
                }
            }

            // Fixed two-entry layout read by PasteRadioIdentity: index 0 is (device uuid, radio
            // timestamp) and index 1 is (working codeplug uuid, codeplug timestamp).
            copyRadioIdentityInfo.Add(new KeyValuePair<Guid, byte[]>(radioToCopy.DeviceUuid, radioToCopy.RadioTimestamp));

            if (validateRadio.WorkingCodeplug == null)
            {
                // With no working codeplug, index 1 is still added, holding Guid.Empty and null,
                // so the layout always has two entries.
                copyRadioIdentityInfo.Add(new KeyValuePair<Guid, byte[]>(Guid.Empty, null));
            }
            else
            {
                // Reads WorkingCodeplugUUID.Value from the UI model. The model must carry a
                // codeplug uuid whenever the server radio has a working codeplug, or this throws.
                copyRadioIdentityInfo.Add(new KeyValuePair<Guid, byte[]>(radioToCopy.WorkingCodeplugUUID.Value, radioToCopy.CodeplugTimestamp));
            }
        }

        /// <summary>
        /// Returns true when every pasted record passes validation, and submits only in that case
        /// when there are no cannot-paste warnings and at least one record changed. A true result
        /// with nothing to submit leaves transferredRadio null.
        /// </summary>
        public bool PasteRadioIdentity(List<KeyValuePair<Guid, byte[]>> copiedRadioIdentityRecords, RadioBase radioToPaste,
            out List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> pasteRadioIdentityRecordsForServer,
            out RadioBase transferredRadio, out Radio validatePasteRadio, out List<FieldPasteWarningInfo> cannotPasteList)
        {
            transferredRadio = null;
            pasteRadioIdentityRecordsForServer = null;
            // Reads the two-entry layout written by CopyRadioIdentity: index 0 holds the source
            // radio's uuid and timestamp, index 1 its codeplug timestamp.
            Guid copiedRadioUuid = copiedRadioIdentityRecords[0].Key;
            byte[] copiedRadioTimeStamp = copiedRadioIdentityRecords[0].Value;
            byte[] copiedCodeplugTimeStamp = copiedRadioIdentityRecords[1].Value;
            Radio validateCopiedRadio = ServiceContainer.Instance.RadioService.GetRadioRawData(copiedRadioUuid, true);

            // Here a missing source radio is reported as RadioNotFound. Changed timestamps on
            // either radio are reported as RadioIsObsolete.
            if (validateCopiedRadio == null)
            {
                throw new LegacyCommonException(CommonErrorCode.RadioNotFound);
            }

            if (validateCopiedRadio.WorkingCodeplug == null)
            {
                if (!Utility.CompareTimeStamp(validateCopiedRadio.Timestamp, copiedRadioTimeStamp))
                {
                    throw new LegacyCommonException(CommonErrorCode.RadioIsObsolete);
                }
            }
            else
            {
                if (!(Utility.CompareTimeStamp(validateCopiedRadio.Timestamp, copiedRadioTimeStamp)
                      && Utility.CompareTimeStamp(validateCopiedRadio.WorkingCodeplug.Timestamp, copiedCodeplugTimeStamp)))
                {
                    throw new LegacyCommonException(CommonErrorCode.RadioIsObsolete);
                }
            }

            // The target radio is checked the same way as the source, so the paste is rejected if
            // either radio changed since the UI loaded it.
            validatePasteRadio = ServiceContainer.Instance.RadioService.GetRadioRawData(radioToPaste.DeviceUuid, true);
            if (validatePasteRadio == null)
            {
                throw new LegacyCommonException(CommonErrorCode.RadioNotFound);
            }

            if (validatePasteRadio.WorkingCodeplug == null)
            {
                if (!Utility.CompareTimeStamp(validatePasteRadio.Timestamp, radioToPaste.RadioTimestamp))
                {
                    throw new LegacyCommonException(CommonErrorCode.RadioIsObsolete);
                }
            }
            else
            {
                if (!(Utility.CompareTimeStamp(validatePasteRadio.Timestamp, radioToPaste.RadioTimestamp)
                  && Utility.CompareTimeStamp(validatePasteRadio.WorkingCodeplug.Timestamp, radioToPaste.CodeplugTimestamp)))
                {
                    throw new LegacyCommonException(CommonErrorCode.RadioIsObsolete);
                }
            }

            pasteRadioIdentityRecordsForServer = new List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>>();
            var radioNeedValidateRecords = new List<UIModelBase>();
            RadioBase copiedRadio = ModelConverter.ToUiModel(validateCopiedRadio, true);
            // All pasting happens on a clone, so radioToPaste keeps its values whether validation
            // passes or not; the radio after paste comes back from the server.
            RadioBase newPasteRadio = (RadioBase)radioToPaste.Clone();
            // Fills pasteRadioIdentityRecordsForServer and radioNeedValidateRecords in place,
            // repeating passes until no new model or field appears.
            PasteFieldsPerRecord(newPasteRadio, copiedRadio, validateCopiedRadio, validatePasteRadio, copiedRadioIdentityRecords, pasteRadioIdentityRecordsForServer, radioNeedValidateRecords);
            // ValidatePastedRecords returns true when some record failed, so the result is negated
            // to mean "all records valid".
            bool result = !ValidatePastedRecords(newPasteRadio, validatePasteRadio, radioNeedValidateRecords, pasteRadioIdentityRecordsForServer, out cannotPasteList);
            if (result)
            {
                if (cannotPasteList == null || !cannotPasteList.Any())
                {
                    if (pasteRadioIdentityRecordsForServer.Any())
                    {
                        transferredRadio = SubmitRadioPasteValue(radioToPaste, validatePasteRadio, pasteRadioIdentityRecordsForServer);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the model after paste has an invalid field that was valid before, or
        /// an error value that differs under != from the one it had before. Invalid fields that did
        /// not change do not count.
        /// </summary>
        protected bool CauseInvalidFieldByPaste(UIModelBase originalUIModel, UIModelBase afterPasteUIModel)
        {
            bool invalidFieldExist = false;
            var originalUimInvalidFieldList = originalUIModel.InvalidFieldErrorInfo();
            foreach (var fieldInfo in afterPasteUIModel.InvalidFieldErrorInfo())
            {
                if (originalUimInvalidFieldList.ContainsKey(fieldInfo.Key))
                {
                    if (originalUimInvalidFieldList[fieldInfo.Key] != fieldInfo.Value)
                    {
                        invalidFieldExist = true;
                    }
                }
                else
                {
                    invalidFieldExist = true;
                }
            }
            return invalidFieldExist;
        }

        /// <summary>
        /// Returns true when at least one record is invalid, despite the variable name. The
        /// cannot-paste list is always created empty here; subclasses may fill it.
        /// </summary>
        protected virtual bool ValidatePastedRecords(RadioBase pastedRadio, Radio validatePasteRadio, List<UIModelBase> needValidateRecords, List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> pasteRadioIdentityRecordsForServer, out List<FieldPasteWarningInfo> cannotPasteFields)
        {
            bool isValidatedComplete = false;
            cannotPasteFields = new List<FieldPasteWarningInfo>();

            if (needValidateRecords != null)
            {
                foreach (var radioUiModel in needValidateRecords)
                {
                    // A record without a validator gets one from the factory. A record that
                    // already has one is validated again across all properties, with null as the
                    // property name.
                    if (radioUiModel.Validator == null)
                    {
                        UiModelValidatorFactory.SetValidator(radioUiModel);
                    }
                    else
                    {
                        //validate model include all property
                        radioUiModel.Validator.Validate(radioUiModel, null);
                    }

                    // The loop does not stop at the first failure, so every record gets validated
                    // and its error state updated.
                    if (!radioUiModel.IsValidRecord())
                    {
                        //validate failed, do not commit paste progress
                        isValidatedComplete = true;
                    }
                }
            }

            return isValidatedComplete;
        }

        /// <summary>
        /// Each UI model key is replaced by its ID Guid; every record's model must have a non-null
        /// ID or ID.Value throws. A null list returns null without calling the server.
        /// </summary>
        public RadioBase SubmitRadioPasteValue(RadioBase toPasteRadio, Radio validateRadio,
            List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> pasteRadioIdentityRecordsForServer)
        {
            List<KeyValuePair<Guid, IList<KeyValuePair<int, object>>>> submitPasteRadio = new List<KeyValuePair<Guid, IList<KeyValuePair<int, object>>>>();
            if (pasteRadioIdentityRecordsForServer != null)
            {
                foreach (var fieldValueInfo in pasteRadioIdentityRecordsForServer)
                {
                    KeyValuePair<Guid, IList<KeyValuePair<int, object>>> requestFieldValue = new KeyValuePair<Guid, IList<KeyValuePair<int, object>>>(fieldValueInfo.Key.ID.Value, fieldValueInfo.Value);
                    submitPasteRadio.Add(requestFieldValue);
                }
                return ModelConverter.ToUiModel(ServiceContainer.Instance.RadioService.SubmitTransferRadioIdentity(validateRadio, submitPasteRadio), true);
            }
            return null;
        }

        /// <summary>
        ///  Pre handle when query name changed, just return validated result.
        /// </summary>
        public Query EditQueryColumn(Query oldQuery, object newValue, string editedFieldName, out string error)
        {
            // Returns null when validation fails or finds no change. Otherwise the query's ID and
            // timestamp are sent with the changed fields and the updated query is converted back.
            Query validateQuery = null;
            IList<KeyValuePair<DatamingQuerySummaryFieldType, object>> validateFieldValue;
            if (ValidationServiceFactory.Instance.UIValidateService.ValidateWhenEditQueryColumn(oldQuery, newValue,
                editedFieldName, out validateFieldValue, out error))
            {
                if (validateFieldValue != null && validateFieldValue.Any())
                    validateQuery =
                        ModelConverter.ToUiModel(ServiceContainer.Instance.QueryService.EditQueryFields(oldQuery.ID.Value, oldQuery.TimeStamp, validateFieldValue));
            }

            return validateQuery;
        }
        public ViewCache<TemplateBase> ListTemplateSummaries()
        {
            // Same cache type as GetTemplate, typed as ViewCache so callers can use members of the
            // view cache.
            return new TemplateViewCache();
        }

        public List<string> GetMandatorySetsList()
        {
            // The PAC type is read at call time, so the mandatory sets follow the currently active
            // PAC.
            PACType bllPreference = Utility.GetBLL_PAC();
            return ServiceContainer.Instance.RadioService.GetMandatorySetsList(bllPreference);
        }

        public virtual object GetPCRKeys(MatrixKeyType type)
        {
            // Null in the base class for every key type.
            return null;
        }

        /// <summary> Gets list of all IP Program System Chasses.
        /// </summary>
        public object GetIPProgramSystems()
        {
            // Returned as object; callers cast it to the collection type they expect.
            return new IpProgramSystemViewCache();
        }

        public bool CanDeleteIPProgramSystems(IList<IPProgramSystem> systems)
        {
            // True only when no system is still referenced. An empty list returns true, because
            // All holds for no elements.
            return systems.All(ips => !(ips.ReferenceCount > 0));
        }

        public ObservableCollection<IPProgramSystem> GetCompatibleIPProgramSystemList(List<Guid> radioUUIDList)
        {
            return new CompatibleIpProgramSystemCache(radioUUIDList);
        }

        /// <summary>
        /// Generate context for select firmware dialog.
        /// Note: This method must be combined with SelectFirmwareVM.
        /// </summary>
        /// <returns>the context containing necessary information for selecting firmware including options a user can select using UI</returns>
        public virtual SelectFirmwareContext GenerateSelectFirmwareContext(IList<RadioBase> radios)
        {
            // Null in the base class; a caller must handle a null context when no subclass
            // overrides this.
            return null;
        }

        /// <summary>
        /// generate selectFirmwareContext for auto/manual read radio for PCR.
        /// </summary>
        /// <param name="radioList"></param>
        public virtual SelectFirmwareContext GenerateSelectRecoverFirmwareContext(IList<RadioBase> radioList)
        {
            return null;
        }

        /// <summary>
        /// The base class accepts every context.
        /// </summary>
        public virtual bool CheckFirmwareAfterReadRadio(SelectFirmwareContext selectFirmwareContext)
        {
            return true;
        }

        /// <summary>
        /// Clears and refills the caller's collection rather than returning a new one. Devices
        /// already in selectedDevices (matched by DeviceID) are left out, so the two lists never
        /// show the same device.
        /// </summary>
        public void GetAvailableDevices(ObservableCollection<RadioBase> availableDevices,
            ObservableCollection<RadioBase> selectedDevices, Guid? groupUUID, List<EIDDetail> selectedEIDDetails, int featureType = 0)
        {
            availableDevices.Clear();
            IManageRadioLicenseService manageRadioLicenseService = ServiceContainer.Instance.ManageRadioLicenseService;
            int totalCount = manageRadioLicenseService.GetAvailableDevicesCount(groupUUID, selectedEIDDetails, null, featureType);
            // Integer division plus one page. For example, a total of 250 gives 3 requests at
            // offsets 0, 100 and 200, and a total of 200 also gives 3, the last one starting at
            // 200.
            var count = totalCount / 100 + 1; // 100 is the max return number in database side
            int maxCountPerPage = 100;

            for (int i = 0; i < count; i++)
            {
                foreach (var item in manageRadioLicenseService.GetAvailableDevices(groupUUID, selectedEIDDetails, i * maxCountPerPage, maxCountPerPage, featureType))
                {
                    // The selected-device check scans selectedDevices for each returned item, so
                    // the cost grows with both list sizes.
                    if (!selectedDevices.Any(selectedDevice => item.DeviceID == selectedDevice.DeviceID))
                    {
                        availableDevices.Add(ModelConverter.ToUiModel(item, true));
                    }
                }
            }
        }

        public bool IsRadioSupportSelectedEID(string serialNumber, Guid? groupUUID,
            List<EIDDetail> selectedEIDDetails, int featureType = 0)
        {
            var serialNumbers = new List<string>() { serialNumber };
            // Asks for the count with only this serial number as filter; the radio counts as
            // supported only when exactly one device matches.
            if (ServiceContainer.Instance.ManageRadioLicenseService.GetAvailableDevicesCount(groupUUID, selectedEIDDetails, serialNumbers, featureType) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same paging and filtering as GetAvailableDevices, but against the PCR CMSC license
        /// service.
        /// </summary>
        public void GetAvailableCMSCDevices(ObservableCollection<RadioBase> availableDevices,
            ObservableCollection<RadioBase> selectedDevices, Guid? groupUUID, List<EIDDetail> selectedEIDDetails, int featureType = 0)
        {
            availableDevices.Clear();
            IManageRadioLicenseService manageRadioLicenseService = ServiceContainer.Instance.ManagePcrCmscLicenseService;
            int totalCount = manageRadioLicenseService.GetAvailableDevicesCount(groupUUID, selectedEIDDetails, null, featureType);
            var count = totalCount / 100 + 1; // 100 is the max return number in database side
            int maxCountPerPage = 100;
            for (int i = 0; i < count; i++)
            {
                foreach (var item in manageRadioLicenseService.GetAvailableDevices(groupUUID, selectedEIDDetails, i * maxCountPerPage, maxCountPerPage, featureType))
                {
                    if (!selectedDevices.Any(selectedDevice => item.DeviceID == selectedDevice.DeviceID))
                    {
                        availableDevices.Add(ModelConverter.ToUiModel(item, true));
                    }
                }
            }
        }

        public ObservableCollection<RadioLicenseBase> GetRadioFeatures(string groupID, int featureType = 0)
        {
            // A null, empty or Guid.Empty groupID becomes a null group for the cache. Any other
            // string must parse as a Guid or Guid.Parse throws a FormatException. The same mapping
            // is repeated in the license methods below.
            return new RadioLicenseAllViewCache(string.IsNullOrEmpty(groupID) || groupID == Guid.Empty.ToString()
                ? (Guid?)null
                : Guid.Parse(groupID), featureType);
        }

        public ObservableCollection<RadioLicenseBase> GetCMSCFeatures(string groupID, int featureType = 0)
        {
            return new CapacityMaxLicenseAllViewCache(string.IsNullOrEmpty(groupID) || groupID == Guid.Empty.ToString()
                ? (Guid?)null
                : Guid.Parse(groupID), featureType);
        }

        public ObservableCollection<RadioLicenseFeatureViewBase> ListCMSCFeatureSummaryByFeature(string groupID, int featureType = 0)
        {
            return new CmscLicenseFeatureViewCache(string.IsNullOrEmpty(groupID) || groupID == Guid.Empty.ToString()
                ? (Guid?)null
                : Guid.Parse(groupID), featureType);
        }

        public ObservableCollection<RadioLicenseBase> GetRadioFeatureDetailsByFeature(string groupID, int featureID, int featureType = 0)
        {
            return new RadioLicenseFeatureSubViewCache(string.IsNullOrEmpty(groupID) || groupID == Guid.Empty.ToString()
                ? (Guid?)null
                : Guid.Parse(groupID), featureID, featureType);
        }

        public ObservableCollection<RadioLicenseFeatureViewBase> ListRadioFeatureSummaryByFeature(string groupID, int featureType = 0)
        {
            return new RadioLicenseFeatureViewCache(string.IsNullOrEmpty(groupID) || groupID == Guid.Empty.ToString()
                ? (Guid?)null
                : Guid.Parse(groupID), featureType);
        }

        public ObservableCollection<RadioLicenseBase> GetRadioFeatureDetailsByRadio(Guid radioUuid, int featureType = 0)
        {
            // Keyed by radio uuid directly, so no group parsing is needed.
            return new RadioLicenseRadioSubViewCache(radioUuid, featureType);
        }

        public ObservableCollection<RadioLicenseRadioViewBase> ListRadioFeatureSummaryByRadio(string groupID, int featureType = 0)
        {
            return new RadioLicenseRadioViewCache(string.IsNullOrEmpty(groupID) || groupID == Guid.Empty.ToString()
                ? (Guid?)null
                : Guid.Parse(groupID), featureType);
        }

        public ObservableCollection<RadioLicenseRadioViewBase> ListRadioFeatureSummaryByCMSC(string groupID, int featureType = 0)
        {
            return new CmscLicenseRadioViewCache(string.IsNullOrEmpty(groupID) || groupID == Guid.Empty.ToString()
                ? (Guid?)null
                : Guid.Parse(groupID), featureType);
        }

        public ObservableCollection<FeatureInfo> ListAppFeatures()
        {
            return new AppLicenseViewCache();
        }

        public ObservableCollection<LanguageDetailInfo> GetRadioLanguagesDetailInfo(Guid radioUUID)
        {
            // A null or empty server result gives an empty collection, never null.
            var lds = ServerAccessor.GetInstance(true).GetRadioLanguagesDetailInfo(radioUUID);
            var languageDetailInfo = new ObservableCollection<LanguageDetailInfo>();
            if (lds == null || !lds.Any())
            {
                return languageDetailInfo;
            }
            // Display IDs are numbered from 1 in server order, one per language package.
            int i = 1;
            foreach (var ld in lds)
            {
                // Sizes are rounded up to whole kilobytes, for example 0 gives 0, 1 and 1024 give
                // 1, and 1025 gives 2, then formatted with the current culture.
                languageDetailInfo.Add(new LanguageDetailInfo
                {
                    ID = i++,
                    PackageID = ld.PackageID,
                    PackageName = ld.PackageName,
                    PackageSize = ((ld.PackageSize + 1023) / 1024).ToString(CultureInfo.CurrentCulture),
                    PackageVersion = ld.PackageVersion
                });
            }

            return languageDetailInfo;
        }


        /// <summary>
        /// return value must remain the same and keep sequence since client depends on their sequence to show License rad and flash code
        /// </summary>
        public List<APXModelFlashCodeSummary> ListApxModelFlashCodeSummary()
        {
            return ServerAccessor.GetInstance(true).ListApxModelFlashCodeSummary();
        }

        public ObservableCollection<PCRDeviceCertificateDetailInfo> GetRadioPCRDeviceCertificateDetailInfo(Guid radioUUID)
        {
            // Entries are copied into the collection as received, with no conversion.
            var certificates = ServerAccessor.GetInstance(true).GetRadioPCRDeviceCertificateDetailInfo(radioUUID);
            var certificateInfo = new ObservableCollection<PCRDeviceCertificateDetailInfo>();
            if (certificates == null || !certificates.Any())
            {
                return certificateInfo;
            }
            foreach (var certificate in certificates)
            {
                certificateInfo.Add(certificate);
            }

            return certificateInfo;
        }

        public RadioBase EditPCRDeviceCertificate(Guid radioUuid, Guid deviceCertUuid, Dictionary<string, object> fieldValues, ValidateEntitySet set)
        {
            // The device certificate edit goes to the server with the validation set, and the
            // returned radio is converted to a UI model.
            var newRadio = ServerAccessor.GetInstance(true).EditPCRDeviceCertificate(radioUuid, deviceCertUuid, fieldValues, set);
            return ModelConverter.ToUiModel(newRadio, true);
        }

        public ObservableCollection<VoiceDetailInfo> GetRadioVADetailInfo(Guid radioUUID)
        {
            // Same rounding to kilobytes as the language details, but without IDs or versions.
            var vas = ServerAccessor.GetInstance(true).GetRadioVADetailInfo(radioUUID);
            var voiceDetailInfo = new ObservableCollection<VoiceDetailInfo>();
            if (vas == null || !vas.Any())
            {
                return voiceDetailInfo;
            }
            foreach (var va in vas)
            {
                voiceDetailInfo.Add(new VoiceDetailInfo()
                {
                    PackageName = va.PackageName,
                    PackageSize = ((va.PackageSize + 1023) / 1024).ToString(CultureInfo.CurrentCulture),
                });
            }

            return voiceDetailInfo;
        }

        public ObservableCollection<VoiceDetailInfo> GetTemplateVADetailInfo(Guid templateUUID)
        {
            // Same as GetRadioVADetailInfo, but read for a template.
            var vas = ServerAccessor.GetInstance(true).GetTemplateVADetailInfo(templateUUID);
            var voiceDetailInfo = new ObservableCollection<VoiceDetailInfo>();
            if (vas == null || !vas.Any())
            {
                return voiceDetailInfo;
            }
            foreach (var va in vas)
            {
                voiceDetailInfo.Add(new VoiceDetailInfo()
                {
                    PackageName = va.PackageName,
                    PackageSize = ((va.PackageSize + 1023) / 1024).ToString(CultureInfo.CurrentCulture),
                });
            }

            return voiceDetailInfo;
        }

        public ObservableCollection<LanguageDetailInfo> GetTemplateLanguagesDetailInfo(Guid templateUUID)
        {
            // Same numbering from 1 and rounding to kilobytes as GetRadioLanguagesDetailInfo, but
            // read for a template.
            var lds = ServerAccessor.GetInstance(true).GetTemplateLPDetailInfo(templateUUID);
            var languageDetailInfo = new ObservableCollection<LanguageDetailInfo>();
            if (lds == null || !lds.Any())
            {
                return languageDetailInfo;
            }
            int i = 1;
            foreach (var ld in lds)
            {
                languageDetailInfo.Add(new LanguageDetailInfo
                {
                    ID = i++,
                    PackageID = ld.PackageID,
                    PackageName = ld.PackageName,
                    PackageSize = ((ld.PackageSize + 1023) / 1024).ToString(CultureInfo.CurrentCulture),
                    PackageVersion = ld.PackageVersion
                });
            }

            return languageDetailInfo;
        }

        public virtual List<FeatureInfo> ListAppLicenses()
        {
            // The base class has no app licenses.
            return new List<FeatureInfo>();
        }

        public virtual int GetAppLicenseCount()
        {
            // The base class always reports 1.
            return 1;
        }

        public string GetQueryDefaultName()
        {
            return ServiceContainer.Instance.QueryService.GenerateDefaultQueryName();
        }

        public virtual ObservableCollection<RMResource> LoadRMResources()
        {
            // Empty in the base class.
            return new ObservableCollection<RMResource>();
        }

        public string GetHelpFilePath(string fieldPath = null)
        {
            // The provider is created in the constructor, so this relies on construction having
            // finished. A null fieldPath is passed on as is.
            return helpPathProvider.GetHelpFilePath(fieldPath);
        }

        public virtual string GetHelpFilePathForTemplate()
        {
            // The base class has no template help path.
            return string.Empty;
        }

        /// <summary>
        /// Builds a help field path from the part before the first colon of the first and last
        /// entries; middle entries are ignored. For example, ["A:x"] gives "A", and ["A:x", "B:y",
        /// "C:z"] gives "A/C". An empty or null array gives an empty string, while [":x"] gives
        /// null.
        /// </summary>
        public string ParseFieldPath(string[] pathArray)
        {
            if (pathArray == null || pathArray.Length == 0)
            {
                return string.Empty;
            }

            //format: slide1:fieldName
            string firstFieldName = null;
            string lastFieldName = null;
            string fieldPath = null;

            if (pathArray.Count() == 1)
            {
                firstFieldName = pathArray[0].Split(':')[0];
            }
            else if (pathArray.Count() > 1)
            {
                firstFieldName = pathArray[0].Split(':')[0];
                lastFieldName = pathArray[pathArray.Length - 1].Split(':')[0];
            }

            if (!string.IsNullOrEmpty(lastFieldName))
            {
                fieldPath = firstFieldName + "/" + lastFieldName;
            }
            else if (!string.IsNullOrEmpty(firstFieldName))
            {
                fieldPath = firstFieldName;
            }

            return fieldPath;
        }

        public void RegisterSROJobEvent(SingleRadioOperationJobEvtDelegate method)
        {
            // Adds through the delegate property's getter and setter, so several handlers can be
            // combined. Removing a handler that was never added leaves the list unchanged.
            SingleRadioOperationJobEvent += (method);
        }

        public void UnRegisterSROJobEvent(SingleRadioOperationJobEvtDelegate method)
        {
            SingleRadioOperationJobEvent -= (method);
        }

        public virtual RadioBase GenerateTempRadioForSROOperation(SRODeviceItem sroDeviceItem, SROOperationMode mode)
        {
            // Null in the base class.
            return null;
        }

        public void RegisterMigrationProgressEvent(DbMigrationEventDelegate method)
        {
            // Handlers added here receive both job container lists and migration event args from
            // LocalService_ServerEventArrived.
            DMMigrationEvent += method;
        }

        public void UnRegisterMigrationProgressEvent(DbMigrationEventDelegate method)
        {
            DMMigrationEvent -= method;
        }

        public List<MigrationTemplateInfo> ListMigrationTemplateList()
        {
            // The migration methods from here on pass straight through to the accessor and add no
            // logic of their own.
            return ServerAccessor.GetInstance(true).ListMigrationTemplateList();
        }

        public MigrationTELTERAConfigurationAndWiFi GetMigrationTELTERAFusionCfgWifi()
        {
            return ServerAccessor.GetInstance(true).GetMigrationTELTERAFusionCfgWifi();
        }

        public int ScheduleMigrationJob()
        {
            return ServerAccessor.GetInstance(true).ScheduleMigrationJob();
        }

        public void TurnOffMigration(string rmVersion)
        {
            ServerAccessor.GetInstance(true).TurnOffMigration(rmVersion);
        }

        public ClearDataProgressReport GetClearDataProgressReport()
        {
            return ServerAccessor.GetInstance(true).GetClearDataProgressReport();
        }

        public void ClearLegacyData()
        {
            ServerAccessor.GetInstance(true).ClearLegacyData();
        }

        public MigrationEstimatedData CalculateMigrationTimeAndSize()
        {
            return ServerAccessor.GetInstance(true).CalculateMigrationTimeAndSize();
        }

        public void SwapRadioWorkingCodeplug(string serialNumber)
        {
            ServerAccessor.GetInstance(true).SwapRadioWorkingCodeplug(serialNumber);
        }

        public MigrationStatus AbortMigration()
        {
            return ServerAccessor.GetInstance(true).AbortMigration();
        }

        protected string GetCurrentCulture()
        {
            // Uses the UI culture of the calling thread, for example "es-MX" or "ar-SA".
            string culture = Thread.CurrentThread.CurrentUICulture.Name;
            // Arabic names are cut to their first two letters, so "ar-SA" becomes "ar".
            if (culture.Contains("ar"))
            {
                culture = culture.Substring(0, 2);
            }
            else if (culture.Contains("es") && PACIdentifier.BLL != RuntimeInfo.PACIdentifier)
            {
                // Spanish is cut to "es" only when the runtime PAC is not BLL; under BLL "es-MX"
                // is kept whole.
                culture = culture.Substring(0, 2);
            }

            return culture;
        }

        protected PropertyInfo[] GetUIModelProperty(UIModelBase uiModel)
        {
            // Public instance properties only; FlattenHierarchy has no effect on instance members,
            // so only public properties declared on the type and its bases are returned.
            return uiModel.GetType().GetProperties(BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.Instance);
        }

        /// <summary>
        /// Returns a map from property name to (mapped server field, current value) for every
        /// property that allows copy-paste and whose constraint property is currently true. Each
        /// attributed property must name an existing property on the model as its constraint, or
        /// the lookup gets null and throws.
        /// </summary>
        protected Dictionary<string, KeyValuePair<int?, object>> GetAllowCopyAndPasteProperty(UIModelBase uiModel)
        {
            PropertyInfo[] propertyInfos = GetUIModelProperty(uiModel);
            var copyPasteDict = new Dictionary<string, KeyValuePair<int?, object>>();
            Dictionary<PropertyInfo, KeyValuePair<string, int?>> permissionCheckItems = new Dictionary<PropertyInfo, KeyValuePair<string, int?>>();
            foreach (PropertyInfo info in propertyInfos)
            {
                Attribute[] propAttrs = info.GetCustomAttributes(typeof(CopyPasteIdentifyAttribute), false) as Attribute[];
                // Only the first attribute of each property is read, and properties whose
                // attribute turns copy-paste off are skipped.
                if (propAttrs != null && propAttrs.Any() && ((CopyPasteIdentifyAttribute)propAttrs[0]).SupportCopyPaste)
                {
                    string constrainFieldName = ((CopyPasteIdentifyAttribute)propAttrs[0]).EditableConstrainPropertyName;
                    int? serverFieldMapped = ((CopyPasteIdentifyAttribute)propAttrs[0]).MappedServerField;
                    KeyValuePair<string, int?> constrainRecord =
                        new KeyValuePair<string, int?>(constrainFieldName, serverFieldMapped);
                    permissionCheckItems.Add(info, constrainRecord);
                }
            }

            foreach (var canCopyPastefield in permissionCheckItems)
            {
                // Convert.ToBoolean returns false for a null constraint value, so a field whose
                // constraint property is null is left out.
                if (Convert.ToBoolean(propertyInfos.FirstOrDefault(item => item.Name == canCopyPastefield.Value.Key).GetValue(uiModel), CultureInfo.InvariantCulture))
                {
                    KeyValuePair<int?, object> value = new KeyValuePair<int?, object>(canCopyPastefield.Value.Value, canCopyPastefield.Key.GetValue(uiModel));
                    copyPasteDict.Add(canCopyPastefield.Key.Name, value);
                }
            }
            return copyPasteDict;
        }

        /// <summary>
        /// Only fields allowed on both the source and the target are copied. The mapped server
        /// field comes from the target and the value from the source. Returns null when no field
        /// changed; otherwise the target is added to needValidateRecords and returned with its
        /// changed fields.
        /// </summary>
        protected KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>? PasteRecordCommon(RadioBase radio, UIModelBase uiModelPaste, UIModelBase uiModelCopy, ref List<UIModelBase> needValidateRecords)
        {
            KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>? pasteRadioIdentityRecords = null;
            var sourceRecordInfo = GetAllowCopyAndPasteProperty(uiModelCopy);
            var targetRecordInfo = GetAllowCopyAndPasteProperty(uiModelPaste);
            List<string> unionInfo = sourceRecordInfo.Keys.Intersect(targetRecordInfo.Keys).ToList();
            if (unionInfo != null && unionInfo.Any())
            {
                IList<KeyValuePair<int, object>> needUpdateIdentityRecords = new List<KeyValuePair<int, object>>();

                foreach (string fieldName in unionInfo)
                {
                    // The key is known to be in both maps, because it came from their
                    // intersection, so First cannot fail here.
                    int? fieldTypeMappedToServer =
                    targetRecordInfo.First(item => item.Key == fieldName).Value.Key;
                    object fieldNewValue =
                        sourceRecordInfo.First(item => item.Key == fieldName).Value.Value;
                    PasteField(radio, uiModelPaste, fieldName, fieldTypeMappedToServer, fieldNewValue, needUpdateIdentityRecords);
                }

                if (needUpdateIdentityRecords.Any())
                {
                    pasteRadioIdentityRecords = new KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>(uiModelPaste, needUpdateIdentityRecords);
                    needValidateRecords.Add(uiModelPaste);
                }
            }
            return pasteRadioIdentityRecords;
        }

        /// <summary>
        /// Writes one field onto the target model by reflection and records the change for the
        /// server. Any exception is swallowed and leaves that field as it was and unrecorded, so
        /// one bad field does not stop the other fields from being pasted.
        /// </summary>
        protected virtual void PasteField(RadioBase radio, UIModelBase uiModelPaste, string fieldName, int? fieldTypeMappedToServer, object fieldNewValue, IList<KeyValuePair<int, object>> fieldValueListForServer)
        {
            try
            {
                PropertyInfo propertyInfo = uiModelPaste.GetType().GetProperty(fieldName);
                object newValue = fieldNewValue;
                object oldValue = propertyInfo.GetValue(uiModelPaste);
                // Both null counts as no change, so nothing is recorded.
                if (newValue == null && oldValue == null)
                {
                    return;
                }

                // A null new value over a non-null old one counts as a change; otherwise Equals
                // decides. For example, pasting 5 over 5 records nothing.
                if (newValue == null || !newValue.Equals(oldValue))
                {
                    if (fieldTypeMappedToServer != null)
                    {
                        // The change is recorded before the property is set. If SetValue then
                        // throws, the server list still holds the entry while the model keeps its
                        // old value.
                        fieldValueListForServer.Add(new KeyValuePair<int, object>(fieldTypeMappedToServer.Value, fieldNewValue));
                        propertyInfo.SetValue(uiModelPaste, fieldNewValue, null);
                    }
                    else
                    {
                        // Thrown for a changed field with no server mapping; the catch below
                        // swallows it, so such a field is skipped without being written.
                        throw new ArgumentNullException("fieldTypeMappedToServer", "The server mapped fieldtype is null, need special logic to handle");
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// correct package size to avoid client has error handling impact
        /// </summary>
        private void CorrectPackageSize(List<Package> packageList)
        {
            // Fills in a missing RMFile length from the file on disk at its Url. If the file
            // cannot be read, the length is set to 0, so no package leaves here with a null
            // length.
            if (packageList != null)
            {
                foreach (Package package in packageList)
                {
                    if (package.RMFile != null && package.RMFile.Length == null)
                    {
                        try
                        {
                            package.RMFile.Length = new FileInfo(package.RMFile.Url).Length;
                        }
                        catch
                        {
                            package.RMFile.Length = 0;
                        }
                    }
                }
            }
        }

        #region For license identification support
        /// <summary>
        /// Sends externally supplied event info through the same dispatcher the server event uses,
        /// so the view caches update the same way.
        /// </summary>
        public void UpdateJobStatus(ClientEventInfo clientEventInfo)
        {
            LocalService_ServerEventArrived(clientEventInfo);
        }
        #endregion

        /// <summary>
        /// Handles a batch of server events. Each entry whose type has a handler in the table is
        /// run in arrival order; entries of other types are ignored.
        /// </summary>
        private void LocalService_ServerEventArrived(ClientEventInfo e)
        {
            var proxy = ServerAccessor.GetInstance(true).RMCInfo;
            // The handler table is rebuilt on every call, and its lambdas read DMMigrationEvent at
            // the moment they run, so handlers added later still receive events.
            var eventDictionary = new Dictionary<ClientEventType, ClientEventHandler>()
                                      {
                                                                               {ClientEventType.JobContainerCreated,
                                              result =>
                                                  {
                                                      // A direct cast, so event args of any other type
                                                      // throw an InvalidCastException here and stop the
                                                      // rest of the batch.
                                                      JobContainerSummaryDTO jbsDTO = (JobContainerSummaryDTO)result.EventArgs;
                                                      List<JobContainer> jcList = new List<JobContainer>() { ModelConverter.ToUiModel(jbsDTO) };
                                                      ViewCacheNotifier.Instance.NotifyViewCacheAddItems<JobContainer>(jcList);
                                                      // The converted container list is also forwarded to
                                                      // migration listeners, so they can follow the
                                                      // containers of migration jobs.
                                                      if (DMMigrationEvent != null)
                                                      {
                                                          DMMigrationEvent(jcList);
                                                      }

                                                      // Logging is wrapped so that a failure while
                                                      // building or writing the log line cannot undo the
                                                      // cache update already made.
                                                      try
                                                      {
                                                          StringBuilder sb = new StringBuilder();
                                                          foreach (JobContainer jc in jcList)
                                                          {
                                                              sb.AppendLine("ID:" + jc.ID);
                                                              sb.AppendLine("Name:" + jc.ContainerName);
                                                              sb.AppendLine("*****************************");
                                                          }
                                                          LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("Received JobContainerCreated event, " + sb);
                                                      }
                                                      catch
                                                      { }
                                                  }},
                                          {ClientEventType.JobContainerChanged,
                                              result =>
                                                  {
                                                      // Same steps as the created event, but the view
                                                      // cache items are updated instead of added, and the
                                                      // status is included in the log.
                                                      JobContainerSummaryDTO jbsDTO = (JobContainerSummaryDTO)result.EventArgs;
                                                      List<JobContainer> jcList = new List<JobContainer>() { ModelConverter.ToUiModel(jbsDTO) };
                                                      ViewCacheNotifier.Instance.NotifyViewCacheUpdateItems<JobContainer>(jcList);
                                                      if (DMMigrationEvent != null)
                                                      {
                                                          DMMigrationEvent(jcList);
                                                      }

                                                      try
                                                      {
                                                          StringBuilder sb = new StringBuilder();
                                                          foreach (JobContainer jc in jcList)
                                                          {
                                                              sb.AppendLine("ID:" + jc.ID);
                                                              sb.AppendLine("Name:" + jc.ContainerName);
                                                              sb.AppendLine("Status:" + jc.Status);
                                                              sb.AppendLine("*****************************");
                                                          }
                                                          LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("Received JobContainerChanged event, " + sb);
                                                      }
                                                      catch
                                                      { }
                                                  }},
                                          {ClientEventType.JbsDeleted,
                                              result =>
                                                  {
                                                      // The args are unboxed as a Guid, so anything other
                                                      // than a boxed Guid throws.
                                                      List<Guid> jbsUUIDList = new List<Guid>() { (Guid)result.EventArgs };
                                                      ViewCacheNotifier.Instance.NotifyViewCacheDeleteItems<JobBase>(jbsUUIDList);
                                                  }},
                                                 {ClientEventType.RadioDeleted,
                                             result =>
                                                 {
                                                     // Uses as with a nullable Guid, so args that are not
                                                     // a Guid are ignored quietly.
                                                     Guid? uuid = result.EventArgs as Guid?;
                                                     if (uuid != null)
                                                     {
                                                         ViewCacheNotifier.Instance.NotifyViewCacheDeleteItems<RadioBase>(new List<Guid>() { (Guid)uuid });
                                                         LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("Received RadioDeleted event");
                                                     }
                                                 }},
                                          {ClientEventType.RadioSummaryChanged,
                                              result =>
                                                  {
                                                      // Args that are not a RadioSummaryDTO are skipped,
                                                      // with no log entry.
                                                      RadioSummaryDTO summaryResult = result.EventArgs as RadioSummaryDTO;
                                                      if (summaryResult != null)
                                                      {
                                                          RadioBase updateRadio = ModelConverter.ToUiModel(summaryResult, true);
                                                          ViewCacheNotifier.Instance.NotifyViewCacheUpdateItems<RadioBase>(new List<RadioBase>() { updateRadio });

                                                          if (updateRadio.JobUuid != null)
                                                          {
                                                              // A placeholder job carrying only the radio's job ID
                                                              // is sent as an update, so the job views holding
                                                              // that ID refresh.
                                                              var job = new ReadWriteDeviceJob(new ReadWriteJobViewSummary()) { ID = updateRadio.JobUuid };
                                                              ViewCacheNotifier.Instance.NotifyViewCacheUpdateItems<JobBase>(new List<JobBase>() { job });
                                                          }

                                                          StringBuilder sb = new StringBuilder();
                                                          sb.AppendLine("ID:" + updateRadio.ID);
                                                          sb.AppendLine("Name:" + updateRadio.SerialNumber);
                                                          sb.AppendLine("JobStatus:" + updateRadio.JobStatus);
                                                          sb.AppendLine("CruncherStatus:" + updateRadio.CruncherStatus);
                                                          sb.AppendLine("*****************************");
                                                          LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("Received RadioSummaryChanged event and refresh radio, " + sb);
                                                      }
                                                  }},
                                          {ClientEventType.MatrixRadioSummaryAdded,
                                              result =>
                                                  {
                                                      // Same as RadioSummaryChanged except that the radio
                                                      // is added to the caches instead of updated, and no
                                                      // job refresh is sent.
                                                      RadioSummaryDTO summaryResult = result.EventArgs as RadioSummaryDTO;
                                                      if (summaryResult != null)
                                                      {
                                                          RadioBase updateRadio = ModelConverter.ToUiModel(summaryResult, true);
                                                          ViewCacheNotifier.Instance.NotifyViewCacheAddItems<RadioBase>(new List<RadioBase>() { updateRadio });

                                                          StringBuilder sb = new StringBuilder();
                                                          sb.AppendLine("ID:" + updateRadio.ID);
                                                          sb.AppendLine("Name:" + updateRadio.SerialNumber);
                                                          sb.AppendLine("JobStatus:" + updateRadio.JobStatus);
                                                          sb.AppendLine("CruncherStatus:" + updateRadio.CruncherStatus);
                                                          sb.AppendLine("*****************************");
                                                          LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("Received MatrixRadioSummaryAdded event and refresh radio, " + sb);
                                                      }
                                                  }},
                                          {ClientEventType.TELTERARadioSummaryAdded,
                                              result =>
                                                  {
                                                      // Same handling as MatrixRadioSummaryAdded, with
                                                      // only the log text differing.
                                                      RadioSummaryDTO summaryResult = result.EventArgs as RadioSummaryDTO;
                                                      if (summaryResult != null)
                                                      {
                                                          RadioBase updateRadio = ModelConverter.ToUiModel(summaryResult, true);
                                                          ViewCacheNotifier.Instance.NotifyViewCacheAddItems<RadioBase>(new List<RadioBase>() { updateRadio });

                                                          StringBuilder sb = new StringBuilder();
                                                          sb.AppendLine("ID:" + updateRadio.ID);
                                                          sb.AppendLine("Name:" + updateRadio.SerialNumber);
                                                          sb.AppendLine("JobStatus:" + updateRadio.JobStatus);
                                                          sb.AppendLine("CruncherStatus:" + updateRadio.CruncherStatus);
                                                          sb.AppendLine("*****************************");
                                                          LogManager.GetLogger(LoggerName.RMCLoggerName).EventInfo("Received TELTERARadioSummaryAdded event and refresh radio, " + sb);
                                                      }
                                                  }},
                                                                                    {ClientEventType.DMMigrationJobEvent,
                                             result =>
                                                 {
                                                     // Only real DBMigrationEventArgs are forwarded;
                                                     // other args, or having no listener, do nothing.
                                                     DBMigrationEventArgs dmMigrationEventArgs = result.EventArgs as DBMigrationEventArgs;
                                                     if (dmMigrationEventArgs != null)
                                                     {
                                                         DMMigrationEvent?.Invoke(dmMigrationEventArgs);
                                                     }
                                                 }},
                                          {ClientEventType.DatabaseSpaceLevelChangedEvent,
                                             result =>
                                                 {
                                                     // A direct cast, so args must be a
                                                     // DatabaseSpaceLevel; the level goes to the same
                                                     // warning used by the connect-time check.
                                                     DatabaseSpaceLevel eventArgs = (DatabaseSpaceLevel)result.EventArgs;
                                                     InteractionFactory.GetInstance().DatabaseSpaceWarning(eventArgs);
                                                 }},
                                      };

            foreach (var eventEntry in e.EventEntries)
            {
                // Unknown event types are skipped instead of causing an error.
                if (eventDictionary.Keys.Contains(eventEntry.EventType))
                {
                    eventDictionary[eventEntry.EventType](eventEntry);
                }
            }
        }

        private string GetLastName(string pathName)
        {
            int pos = pathName.LastIndexOf('\\');
            return pathName.Substring(pos + 1);
        }

        /// <summary>
        /// Repeats the paste into the clone until a pass reports no model or field it has not seen
        /// before. This lets fields whose editable flag depends on earlier pasted values get pasted
        /// on a later pass. Each pass starts with fresh lists and merges them into the caller's
        /// lists.
        /// </summary>
        private void PasteFieldsPerRecord(RadioBase radioToPasteClone, RadioBase copiedRadio, Radio validateCopiedRadio, Radio validatePasteRadio, List<KeyValuePair<Guid, byte[]>> copiedRadioIdentityRecords, List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> pasteRadioIdentityRecordsForServer, List<UIModelBase> needValidateRecords)
        {
            var needPasteAgain = true;
            while (needPasteAgain)
            {
                // The validator is removed before pasting, so setting properties does not trigger
                // validation in the middle of a pass; it is attached again at the end of the pass.
                radioToPasteClone.Validator = null;

                var newPasteRadioIdentityRecordsForServer = new List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>>();
                var newNeedValidateRecords = new List<UIModelBase>();
                // The clone is both the radio and the target model, so its own copyable fields are
                // taken from the converted source radio.
                var result = PasteRecordCommon(radioToPasteClone, radioToPasteClone, copiedRadio, ref newNeedValidateRecords);
                if (result != null)
                {
                    newPasteRadioIdentityRecordsForServer.Add(result.Value);
                }

                var resultSecond = PasteRadioRelatedRecords(copiedRadio, radioToPasteClone, copiedRadioIdentityRecords, validateCopiedRadio, validatePasteRadio, ref newNeedValidateRecords);
                if (resultSecond != null && resultSecond.Any())
                {
                    newPasteRadioIdentityRecordsForServer.AddRange(resultSecond);
                }

                // Checked against the merged lists before this pass is merged. Even on the final
                // pass the values are still merged, so the last values pasted are the ones kept.
                needPasteAgain = CheckNeedPasteAgain(pasteRadioIdentityRecordsForServer, newPasteRadioIdentityRecordsForServer);

                MergePastedFields(pasteRadioIdentityRecordsForServer, newPasteRadioIdentityRecordsForServer, needValidateRecords, newNeedValidateRecords);

                // Attaching the validator again refreshes the clone's validity state, which the
                // next pass and ValidatePastedRecords depend on.
                UiModelValidatorFactory.SetValidator(radioToPasteClone);
            }
        }

        /// <summary>
        /// Returns true as soon as the new pass holds a model whose ID is not yet in the merged
        /// list, or a field key not yet recorded for that model. For example, a first pass
        /// recording field 3 against an empty list returns true, and a second pass recording only
        /// field 3 again returns false.
        /// </summary>
        private bool CheckNeedPasteAgain(List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> finalPasteRadioIdentityRecordsForServer, List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> newPasteRadioIdentityRecordsForServer)
        {
            var needPasteAgain = false;
            if (newPasteRadioIdentityRecordsForServer != null && newPasteRadioIdentityRecordsForServer.Any())
            {
                foreach (KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>> newPasteRadioIdentityRecord in newPasteRadioIdentityRecordsForServer)
                {
                    // Models are matched by ID, not by reference, because each pass may report
                    // different model instances for the same record.
                    var identityOfSameUIModel = finalPasteRadioIdentityRecordsForServer.Where(item => item.Key.ID == newPasteRadioIdentityRecord.Key.ID);
                    if (identityOfSameUIModel != null && identityOfSameUIModel.Any())
                    {
                        IList<KeyValuePair<int, object>> newPasteRadioIdentityFields = newPasteRadioIdentityRecord.Value;
                        var oldPasteRadioFieldInfo = identityOfSameUIModel.First();
                        IList<KeyValuePair<int, object>> oldPasteRadioIdentity = oldPasteRadioFieldInfo.Value;
                        foreach (KeyValuePair<int, object> newFieldInfo in newPasteRadioIdentityFields)
                        {
                            var findSameField = oldPasteRadioIdentity.Where(item => item.Key == newFieldInfo.Key);
                            if (findSameField == null || !findSameField.Any())
                            {
                                needPasteAgain = true;
                                return needPasteAgain;
                            }
                        }
                    }
                    else
                    {
                        needPasteAgain = true;
                        return needPasteAgain;
                    }
                }
            }
            return needPasteAgain;
        }
        /// <summary>
        /// Merges one pass into the running lists. A field key already recorded for a model has its
        /// value replaced, new keys are added, and models not seen before are added whole.
        /// </summary>
        private void MergePastedFields(List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> finalPasteRadioIdentityRecordsForServer, List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> newPasteRadioIdentityRecordsForServer, List<UIModelBase> finalNeedValidateRecords, List<UIModelBase> newNeedValidateRecords)
        {
            foreach (KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>> newPasteRadioIdentityRecord in newPasteRadioIdentityRecordsForServer)
            {
                var identityOfSameUIModel = finalPasteRadioIdentityRecordsForServer.Where(item => item.Key.ID == newPasteRadioIdentityRecord.Key.ID);
                if (identityOfSameUIModel != null && identityOfSameUIModel.Any())
                {
                    IList<KeyValuePair<int, object>> newPasteRadioIdentityFields = newPasteRadioIdentityRecord.Value;
                    var oldPasteRadioFieldInfo = identityOfSameUIModel.First();
                    IList<KeyValuePair<int, object>> oldPasteRadioIdentityFields = oldPasteRadioFieldInfo.Value;
                    foreach (KeyValuePair<int, object> newFieldInfo in newPasteRadioIdentityFields)
                    {
                        var findSameField = oldPasteRadioIdentityFields.Where(item => item.Key == newFieldInfo.Key);
                        if (findSameField != null && findSameField.Any())
                        {
                            // Replacing means removing the old pair and appending the new one, so
                            // a replaced field moves to the end of that model's list.
                            oldPasteRadioIdentityFields.Remove(findSameField.First());
                            oldPasteRadioIdentityFields.Add(newFieldInfo);
                        }
                        else
                        {
                            oldPasteRadioIdentityFields.Add(newFieldInfo);
                        }
                    }
                }
                else
                {
                    finalPasteRadioIdentityRecordsForServer.Add(newPasteRadioIdentityRecord);
                }
            }

            // Validation records are also matched by ID. The newest instance replaces an older
            // one, so validation runs against the model from the latest pass.
            foreach (var newNeedValidateRecord in newNeedValidateRecords)
            {
                var findSameRecord = finalNeedValidateRecords.FirstOrDefault(item => item.ID == newNeedValidateRecord.ID);
                if (findSameRecord == null)
                {
                    finalNeedValidateRecords.Add(newNeedValidateRecord);
                }
                else
                {
                    finalNeedValidateRecords.Remove(findSameRecord);
                    finalNeedValidateRecords.Add(newNeedValidateRecord);
                }
            }
        }

        public void GetAzureNotificationInfo(out string connectionString, out string topicName)
        {
            // Both values come from the accessor through out parameters; nothing is stored here.
            ServerAccessor.GetInstance(true).GetAzureNotificationInfo(out connectionString, out topicName);
        }

        public string GetLicenseServer()
        {
            return ServerAccessor.GetInstance(true).GetLicenseServerAddress();
        }

        public List<RmWidePermission> GetRmWidePermissions(List<string> entities, string resource, string permission)
        {
            // Each server permission is converted with its ToUiModel extension before the list is
            // returned.
            return ServerAccessor.GetInstance(true).GetRmWidePermissions(entities, resource, permission).Select(p => p.ToUiModel()).ToList();
        }

        public void CheckAdminAccessPermission()
        {
            // These check methods return nothing; any outcome comes from the accessor call alone.
            ServerAccessor.GetInstance(true).CheckAdminAccessPermission();
        }

        public void CheckRMClientUserAccessPermission()
        {
            ServerAccessor.GetInstance(true).CheckRMClientUserAccessPermission();
        }

        public void CheckAccessForResource(string resource, string permission)
        {
            ServerAccessor.GetInstance(true).CheckAccessForResource(resource, permission);
        }

        public void CheckAccessForRadioResource(string resource, string permission)
        {
            ServerAccessor.GetInstance(true).CheckAccessForRadioResource(resource, permission);
        }

        public void CheckAccessForRadioResources(List<string> resources, string permission)
        {
            // The plural form uses the list overload of CheckAccessForRadioResource on the
            // accessor.
            ServerAccessor.GetInstance(true).CheckAccessForRadioResource(resources, permission);
        }

        public void CheckAccessForShareableSetResource(string resource, string permission)
        {
            ServerAccessor.GetInstance(true).CheckAccessForShareableSetResource(resource, permission);
        }

        public void CheckAccessForShareableSetResources(List<string> resources, string permission)
        {
            ServerAccessor.GetInstance(true).CheckAccessForShareableSetResources(resources, permission);
        }

        public void CheckAccessForConfigurationResource(string resource, string permission)
        {
            ServerAccessor.GetInstance(true).CheckAccessForConfigurationResource(resource, permission);
        }

        public void CheckAccessForConfigurationResources(List<string> resources, string permission)
        {
            ServerAccessor.GetInstance(true).CheckAccessForConfigurationResources(resources, permission);
        }

        public object GetRmWidePermissions()
        {
            // The permission getters return new view caches typed as object, which callers cast to
            // the collection type they bind.
            return new RmWidePermissionViewCache();
        }

        public object GetRadioPermissions()
        {
            return new RadioPermissionViewCache();
        }

        public object GetShareableSetPermissions()
        {
            return new ShareableSetPermissionViewCache();
        }

        public object GetConfigurationPermissions()
        {
            return new ConfigurationPermissionViewCache();
        }

        public void CheckWriteKeyPermission(MatrixKeyType keyType)
        {
            // Forwards the key type unchanged for the write permission check.
            ServerAccessor.GetInstance(true).CheckWriteKeyPermission(keyType);
        }
    }
}
