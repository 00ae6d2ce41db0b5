/*
 * Answers IServerAccessor calls from local sources instead of a remote server: matrix pre-shared
 * keys live in the key handler from _eltazoHandlerProvider, licenses go through CpsDbAccessClient,
 * and voice announcement and text-to-speech packages come from the files that ServiceUtility
 * lists. The handler's keys are mirrored in _matrixKeysForConfiguration, which ListMatrixKeys
 * fills on first use and which add, edit and delete keep in step. Those three write to the handler
 * first, change the cache only on success and then publish a Prism event carrying the key's Uuid.
 * Connection, job and permission members give fixed answers, and the radio and configuration come
 * from RuntimeInfo.ActiveDataContext.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using ASK.Interface;
using commonLicensing;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.GenericModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.Server.RMServerContract.DataQueryObjects;
using Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects;
using Group = Pritatro.CommonCPS.Server.EntityModel.Group;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public partial class CpsAccessor : IServerAccessor
    {
        private readonly IEltazoHandlerProvider _eltazoHandlerProvider;
        /// <summary>
        /// Resolved from the service locator on first use; every publish in this class sits behind
        /// a null check on Value, so a missing aggregator only skips the event.
        /// </summary>
        private readonly Lazy<IEventAggregator> _lazyEventAggregator = new Lazy<IEventAggregator>(() => ServiceLocator.Current.GetInstance<IEventAggregator>());
        /// <summary>
        /// Key cache handed out to callers as the same list instance; ReferenceCount is kept only
        /// here, so a refresh in ListMatrixKeys copies counts over from the old entries by Uuid.
        /// </summary>
        private readonly List<MatrixKey> _matrixKeysForConfiguration = new List<MatrixKey>();
        public int CompatibilityErrorCode { get; }
        public RMCInfo RMCInfo { get; }

        /// <summary>
        /// Builds RMCInfo with a new random ClientId for each instance and maps
        /// RuntimeInfo.PACIdentifier to the server PacIdentifier; an identifier other than CPS1,
        /// CPS2 or CPS3 leaves Pac at its default value.
        /// </summary>
        public CpsAccessor(IEltazoHandlerProvider eltazoHandlerProvider)
        {
            _eltazoHandlerProvider = eltazoHandlerProvider;
            this.RMCInfo = new RMCInfo
            {
                ClientType = ClientType.RMKCPS,
                ClientVersion = CommonBase.Global.RMClientVersion,
                ClientId = Guid.NewGuid().ToString()

            };
            switch (RuntimeInfo.PACIdentifier)
            {
                case Pritatro.CommonCPS.RadioManagement.Global.PACIdentifier.CPS1:
                    this.RMCInfo.Pac = PacIdentifier.CPS1;
                    break;
                case Pritatro.CommonCPS.RadioManagement.Global.PACIdentifier.CPS2:
                    this.RMCInfo.Pac = PacIdentifier.CPS2;
                    break;
                case Pritatro.CommonCPS.RadioManagement.Global.PACIdentifier.CPS3:
                    this.RMCInfo.Pac = PacIdentifier.CPS3;
                    break;
            }
        }

        public ConnectionClosedFaulted ConnectionClosedFaulted { get; set; }
        public IncompatibilityHandler IncompatiblityDetected { get; set; }
        public EventHandler InvalidJwtTokenDetected { get; set; }
        public EventHandler TokenExpired { get; set; }

        /// <summary>
        /// Reports connected whether or not Connect has been called.
        /// </summary>
        public bool IsConnected => true;

        public ServerEventHandler? ServerEventArrived { get; set; }
        public EventHandler? ServerConnectedEventHandler { get; set; }

        public BatchOperationJobContainer AddBatchJobContainer(BatchOperationJobContainer job)
        {
            return new BatchOperationJobContainer();
        }

        /// <summary>
        /// No container is kept on the local database, so there is nothing to cancel.
        /// </summary>
        public void CancelBatchJobContainerByUser(Guid batchJobContainerUuid)
        {
        }

        /// <summary>
        /// Takes only MatrixPreSharedKey and returns null for any other key type without touching
        /// the store. The key gets a new Uuid, replacing any it already had, is stored in the
        /// handler under that Uuid, is appended to the cache, and its Uuid is then published with
        /// AddedPreSharedKeyEvent.
        /// </summary>
        public MatrixKey AddMatrixKey(MatrixKey key)
        {
            if (key is not MatrixPreSharedKey preSharedKey)
            {
                return null;
            }

            // Keeps an existing count and turns null into 0, so a count of 3 stays 3;
            // ListMatrixKeys copies only non-null counts across a refresh.
            preSharedKey.ReferenceCount ??= 0;

            preSharedKey.Uuid = Guid.NewGuid();
            _eltazoHandlerProvider.Instance.AddKey(preSharedKey.Alias, preSharedKey.Value, preSharedKey.Uuid.ToString());
            _matrixKeysForConfiguration.Add(preSharedKey);

            // The key is already stored and cached at this point, so a missing aggregator only
            // drops the notification.
            var eventAggregator = _lazyEventAggregator.Value;
            if (eventAggregator == null)
            {
                return preSharedKey;
            }

            eventAggregator.GetEvent<AddedPreSharedKeyEvent>().Publish(preSharedKey.Uuid);

            return preSharedKey;
        }

        /// <summary>
        /// Opens no connection; it only marks the session as connected in RuntimeInfo.
        /// </summary>
        public bool Connect(bool backgroundconnection = false)
        {
            RuntimeInfo.IsCurrentSessionConnected = true;
            return true;
        }

        /// <summary>
        /// Same as the overload above; none of the address, credential or token arguments are read.
        /// </summary>
        public bool Connect(string address, int port, string authAddress, string authMethod, SynchronizationContext synchronizationContext, string userName = "", SecureString? password = null, bool backgroundconnection = false, string? jwtToken = null)
        {
            RuntimeInfo.IsCurrentSessionConnected = true;
            return true;
        }

        /// <summary>
        /// The cache is changed only when the handler reports the key as deleted. First requires a
        /// cached entry with the same Uuid and throws InvalidOperationException otherwise, so the
        /// cache must have been filled, for example by ListMatrixKeys, before calling.
        /// </summary>
        public bool DeleteMatrixKey(Guid batchJobContainerUuid, MatrixKey key)
        {
            var isDeleted = _eltazoHandlerProvider.Instance.DeleteKey(key.Uuid.ToString());
            if (isDeleted)
            {
                var deletedKey = _matrixKeysForConfiguration.First(k => k.Uuid == key.Uuid);
                _matrixKeysForConfiguration.Remove(deletedKey);

                _lazyEventAggregator.Value?.GetEvent<DeletedPreSharedKeyEvent>().Publish(key.Uuid);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends one UpdateKey call per field in list order and keeps only the last
        /// LocalPreSharedKey returned. A null from any call returns null at once, so fields sent
        /// earlier stay changed in the handler while the cache is left as it was. fieldTypes needs
        /// at least one entry, because the cache entry is rebuilt from result.
        /// </summary>
        public MatrixKey EditMatrixKey(Guid keyUuid, MatrixKeyType keyType, MatrixKey key, List<KeyFieldType> fieldTypes, ValidateEntitySet set)
        {
            LocalPreSharedKey result = null;
            foreach (var field in fieldTypes)
            {
                string value = null;
                // Name and Alias both send Alias, Key and KeyValue both send GetValue(), and any
                // other field type sends a null value.
                switch (field)
                {
                    case KeyFieldType.Id:
                        value = key.GetId().ToString();
                        break;
                    case KeyFieldType.Name:
                    case KeyFieldType.Alias:
                        value = key.Alias.ToString();
                        break;
                    case KeyFieldType.Key:
                    case KeyFieldType.KeyValue:
                        value = key.GetValue().ToString();
                        break;
                    case KeyFieldType.Comment:
                        value = key.Comment;
                        break;
                }

                // The field goes to the handler by its enum name, so KeyFieldType.Comment is sent
                // as the string "Comment".
                result = _eltazoHandlerProvider.Instance.UpdateKey(keyUuid.ToString(), value, field.ToString());
                if (result == null)
                {
                    return null;
                }
            }

            // The cache entry is rebuilt from the handler's answer instead of the passed key.
            // Comment is not copied over, and ReferenceCount is carried from the old entry on the
            // next lines.
            var temporaryKey = new MatrixPreSharedKey { Uuid = new Guid(result.Guid), Value = result.Key, Alias = result.Id };
            // keyUuid must already be cached; replacing the entry at the same index keeps the list
            // order seen by callers.
            var originalKey = _matrixKeysForConfiguration.First(k => k.Uuid == keyUuid);
            int index = _matrixKeysForConfiguration.IndexOf(originalKey);

            temporaryKey.ReferenceCount = originalKey.ReferenceCount;
            _matrixKeysForConfiguration.RemoveAt(index);
            _matrixKeysForConfiguration.Insert(index, temporaryKey);

            _lazyEventAggregator.Value?.GetEvent<EditedPreSharedKeyEvent>().Publish(keyUuid);

            return temporaryKey;
        }

        public void EnableFeature_CLL(FeatureResponseObject referenceReq, string hostID, byte[] capabilityResponse)
        {
            CpsDbAccessClient.RegisterFeatureInDatabase(hostID, capabilityResponse);
        }

        public void EnableFeature_Radio(string radioID, byte[] capabilityResponse)
        {
            CpsDbAccessClient.RegisterRadioLicenseInDatabase(radioID, capabilityResponse);
        }

        /// <summary>
        /// Matches each incoming pre-shared key to a local key by Alias. An unknown alias is added
        /// to the store with a new Uuid and passed on as given. If that add fails with the
        /// PARTIALLY_DEVICE_SUCCESS code, the key list is reread and the key is then filled like a
        /// known one. Any other Cps2Exception is rethrown. A known key is returned with the local
        /// Alias and Uuid and a value chosen below.
        /// </summary>
        public PCRKeyData FillPcrKeyData(PCRKeyData keyDataOnlyHasKeyId)
        {
            var localKeys = ListMatrixPreSharedKeys().ToList();
            PCRKeyData filledData = new PCRKeyData();

            foreach (var preSharedKey in keyDataOnlyHasKeyId.PreSharedKeys)
            {
                if (localKeys.FirstOrDefault(key => key.Alias == preSharedKey.Alias) == null)
                {
                    try
                    {
                        this.AddMatrixKey(preSharedKey);
                        filledData.PreSharedKeys.Add(preSharedKey);
                        continue;
                    }
                    catch (Cps2Exception ex)
                    {
                        if (ex.IsErrorCodeMached(ErrorCodeType.MOTOERR, (int)CommonReadWriteErrorCode.PARTIALLY_DEVICE_SUCCESS))
                        {
                            // Forces a refresh so the cache is rebuilt from the handler, including
                            // a key that was only partly added. The index and count arguments do
                            // not limit what ListMatrixKeys returns.
                            localKeys = this.ListMatrixKeys(MatrixKeyType.PreShared, 100, 100, true).Cast<MatrixPreSharedKey>().ToList();
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                var localKey = localKeys.FirstOrDefault(key => key.Alias == preSharedKey.Alias);

                var filled = new MatrixPreSharedKey();

                // When both sides hold a usable value and they differ, the user is asked to choose
                // through ShowSelectCpsPreSharedKeyRequestedEvent. The value filled in below is
                // not changed by that request inside this method.
                if (preSharedKey.Value != null && preSharedKey.Value != "∅" && localKey.Value != "∅")
                {
                    if (preSharedKey.Value.All(c => c == '0') is false && preSharedKey.Value != localKey.Value)
                    {
                        var preferenceData = new CpsSelectPreSharedKeyContext()
                        {
                            Id = preSharedKey.Alias,
                            FirstValue = preSharedKey.Value,
                            SecondValue = localKey.Value
                        };

                        _lazyEventAggregator.Value?.GetEvent<ShowSelectCpsPreSharedKeyRequestedEvent>().Publish(preferenceData);
                    }
                }

                // Uses the local value when the incoming value is one of the two literals checked
                // here, and the incoming value otherwise. For example, incoming "∅" with local
                // "ABC" gives "ABC", and incoming "DEF" gives "DEF".
                filled.Value = preSharedKey.Value == "∅" || preSharedKey.Value == "00000000000000000000000000000000" ? localKey.Value : preSharedKey.Value;
                filled.Alias = localKey.Alias;
                filled.Uuid = localKey.Uuid;
                // Writes the chosen value back only when the stored value is "∅", so the local
                // store picks up the incoming value.
                if (localKey.Value == "∅")
                {
                    this.EditMatrixKey(localKey.Uuid, MatrixKeyType.PreShared, filled, new List<KeyFieldType>() { KeyFieldType.Key }, null);
                }

                filledData.PreSharedKeys.Add(filled);
            }

            return filledData;
        }
        private IEnumerable<MatrixPreSharedKey> ListMatrixPreSharedKeys()
        {
            return this.ListMatrixKeys(MatrixKeyType.PreShared).Cast<MatrixPreSharedKey>();
        }

        /// <summary>
        /// Produces a name only for pre-shared keys; other requests get an empty list. The first
        /// entry's Key is the prefix. Stored key Ids that contain it are parsed after the prefix
        /// length, and prefix plus max+1 is returned. For example, with prefix "PSK" and Ids
        /// "PSK3", "PSK10" and "PSKx", the result is "11".
        /// </summary>
        public IList<KeyValuePair<string, IList<string>>> GenerateDefaultSetName(IList<KeyValuePair<string, int>> setTypeList, bool generateForPreSharedKeys = false)
        {
            if (generateForPreSharedKeys)
            {
                string prefix = setTypeList.First().Key;
                var localKeys = _eltazoHandlerProvider.Instance.GetKeys().Where(k => k.Id.Contains(prefix)).ToList();
                var maxNumber = 0L;
                // Contains guarantees each Id is at least as long as the prefix, so Substring
                // cannot go out of range. It cuts by length, so the match need not sit at the
                // start of the Id.
                localKeys.Select(k => k.Id.Substring(prefix.Length)).ToList().ForEach(id =>
                {
                    // Suffixes that are not numbers, or not above the current maximum, are
                    // skipped; with no match, maxNumber stays 0 and the result is "1".
                    if (long.TryParse(id, out long number) && number > maxNumber)
                    {
                        maxNumber = number;
                    }
                });

                return new List<KeyValuePair<string, IList<string>>>{
                    new KeyValuePair<string, IList<string>>(prefix, new List<string>{(maxNumber + 1).ToString()})
                };
            }
            else
            {
                return new List<KeyValuePair<string, IList<string>>>();
            }
        }

        public string GenerateHostID()
        {
            return CpsDbAccessClient.CreateHostID();
        }

        public byte[] GetAppLicenses()
        {
            return CpsDbAccessClient.GetApplicationFeatures();
        }

        public int GetAvailableRadioForPurchaseCount(Guid? groupUUID, RadioFeatureFilter filter, List<string> selectedSerialNumbers, int featureType = 0)
        {
            return 2;
        }

        public IList<ConfigurationViewSummary> GetConfigurations(int pageNumber, int pageSize)
        {
            return new List<ConfigurationViewSummary>() { new ConfigurationViewSummary() };
        }

        public ConfigurationViewSummary GetConfigurationSummaryById(Guid configUuid)
        {
            return null;
        }

        public IList<Group> GetGroups()
        {
            return new List<Group>();
        }

        public int GetMatrixKeysCount(MatrixKeyType keyType)
        {
            // Key is the only write type configuration need to 'lazy load', query keys count will touch the key manager by IPC call, 
            // user may cancel the connection to key manager at that moment, cancel the reconnection IPC call result in NamedPipeOperationTimeOut
            // error. Since we have to return an integer, we will simply return -1. UI will handle the -1 as a special case and hide count number from
            // UI.
            return -1;
        }

        /// <summary>
        /// Counts only voice announcement and text-to-speech files; any other package type gets -1,
        /// like the key count above.
        /// </summary>
        public int GetPackagesCount(PackageType packageType, int? pairGroupRegion)
        {
            switch (packageType)
            {
                case PackageType.VoiceAnnouncement:
                    return ServiceUtility.ListVaFiles().Count;
                case PackageType.TextToSpeech:
                    return ServiceUtility.ListTtsFiles().Count;
                default:
                    return -1;
            }
        }

        public IList<PackageSummary> GetPackageSummaries(int startIndex, int length, PackageType type, int? region)
        {
            switch (type)
            {
                case PackageType.VoiceAnnouncement:
                    return ProcessVaFiles(startIndex, length);
                case PackageType.TextToSpeech:
                    return ProcessTtsFiles(startIndex, length);
                default:
                    return new List<PackageSummary>();
            }
        }

        /// <summary>
        /// Reads the window from startIndex to startIndex+length, cut off at the end of the list.
        /// Over 12 files, startIndex 10 with length 5 yields indexes 10 and 11. Each call gives a
        /// file a new Uuid and reads its size from disk.
        /// </summary>
        private static List<PackageSummary> ProcessVaFiles(int startIndex, int length)
        {
            var packageSummaries = new List<PackageSummary>();
            var vaFiles = ServiceUtility.ListVaFiles();
            for (var index = startIndex; index < startIndex + length && index < vaFiles.Count; ++index)
            {
                var fileName = vaFiles[index];
                packageSummaries.Add(new PCRVoiceAnnouncementSummary
                {
                    PackageName = Path.GetFileName(fileName),
                    Uuid = Guid.NewGuid(),
                    FileSize = new FileInfo(fileName).Length
                });
            }

            return packageSummaries;
        }

        private static List<PackageSummary> ProcessTtsFiles(int startIndex, int length)
        {
            var packageSummaries = new List<PackageSummary>();
            var ttsFiles = ServiceUtility.ListTtsFiles();
            for (var index = startIndex; index < startIndex + length && index < ttsFiles.Count; ++index)
            {
                var filePath = ttsFiles[index];
                // The analysed package must be a PCRTextToSpeech, otherwise the cast throws
                // InvalidCastException.
                var package = (PCRTextToSpeech)RadioFeatureOperationFactory.GetInstance().AnalysisPackageInfo(filePath);
                packageSummaries.Add(new PCRTextToSpeechSummary()
                {
                    PackageName = package.PackageName,
                    LanguageID = package.LanguageID,
                    SpeakerName = package.SpeakerName,
                    VoiceGender = package.VoiceGender
                });
            }

            return packageSummaries;
        }

        /// <summary>
        /// Keeps language packs whose family matches, and reads each file size from RMFile.Url as a
        /// local path, so every matching pack's file must exist.
        /// </summary>
        public List<PCRLanguagePackSummary> GetPCRLanguagePackLatestByFamily(LanguagePackFamily languagePackFamily)
        {
            var rawPackages = ServiceContainer.Instance.PackageManagementService.GetLanguagePackInfos();
            var pcrPackages = new List<PCRLanguagePackSummary>();
            foreach (var package in rawPackages.OfType<PCRLanguagePack>().Where(x => x.LanguagePackFamily == (int)languagePackFamily))
            {
                pcrPackages.Add(new PCRLanguagePackSummary()
                {
                    PackageName = package.PackageName,
                    LanguagePackFamily = package.LanguagePackFamily,
                    PackageVersion = package.PackageVersion,
                    LpID = package.PackageID,
                    FileSize = new FileInfo(package.RMFile.Url).Length
                });
            }
            return pcrPackages;
        }

        /// <summary>
        /// Returns the radio of the active configuration, and only when that configuration was
        /// loaded from a radio; otherwise it throws NameNotFound.
        /// </summary>
        public Radio GetRadioByDeviceUuid(Guid radioID, bool deepLoad = true)
        {
            var config = RuntimeInfo.ActiveDataContext as UIModels.Configuration;
            if (config == null || config.IsLoadedByRadio == false)
            {
                throw new LegacyCommonException(CommonErrorCode.NameNotFound, nameof(RuntimeInfo.ActiveDataContext));
            }

            return config.Radio;
        }

        public byte[] GetRadioFeatures(string radioSerialNumber)
        {
            return CpsDbAccessClient.GetRadioFeatures(radioSerialNumber);
        }

        public bool HasJobFailed(Guid jobContainerUuid)
        {
            return false;
        }

        public bool IsConfiguationReadOnly(Guid guid)
        {
            return false;
        }

        public List<ApplicationFeatureSummary> ListApplicationFeatureSummaries()
        {
            var features = ServiceContainer.Instance.DeviceOperation.GetPCRDefaultAppLicenseNames();
            var result = new List<ApplicationFeatureSummary>();
            foreach (var feature in features)
            {
                var summary = new ApplicationFeatureSummary() { FeatureName = feature, Comments = "" };
                result.Add(summary);
            }
            return result;
        }

        public IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType)
        {
            return ListMatrixKeys(keyType, 0, Int32.MaxValue, false);
        }

        /// <summary>
        /// Returns the cache list itself when it already holds keys and no refresh is asked for;
        /// otherwise it rebuilds the cache from the handler. startIndex and count are not applied.
        /// If the handler holds no keys, the cache stays empty and every call queries the handler
        /// again.
        /// </summary>
        public IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType, int startIndex, int count, bool isRefreshRequested = false)
        {
            if (isRefreshRequested is false && _matrixKeysForConfiguration.Any())
            {
                return _matrixKeysForConfiguration;
            }

            List<MatrixKey> temporaryKeys = null;
            // Old entries are kept only to carry their ReferenceCount across the refresh by Uuid;
            // keys new to the handler keep 0.
            if (_matrixKeysForConfiguration.Any())
            {
                temporaryKeys = _matrixKeysForConfiguration.ToList();
                _matrixKeysForConfiguration.Clear();
            }

            foreach (var localKey in this._eltazoHandlerProvider.Instance.GetKeys())
            {
                var temporaryKey = new MatrixPreSharedKey
                {
                    Alias = localKey.Id,
                    Value = localKey.Key,
                    Uuid = new Guid(localKey.Guid),
                    // If CPS 1.x, this will need to be updated. In CPS 2.0 we will always set 0.
                    ReferenceCount = 0
                };

                var existingKey = temporaryKeys?.FirstOrDefault(k => k.Uuid == temporaryKey.Uuid);

                if (existingKey != null)
                {
                    if (existingKey.ReferenceCount is not null)
                    {
                        temporaryKey.ReferenceCount = existingKey.ReferenceCount;
                    }
                }

                _matrixKeysForConfiguration.Add(temporaryKey);
            }

            if (isRefreshRequested)
            {
                // Request a sync on the Tools tab.
                _lazyEventAggregator.Value?.GetEvent<RequestedPreSharedKeysRefreshEvent>().Publish(null);
            }

            return _matrixKeysForConfiguration;
        }

        public List<RecordSummary> ListRelatedSetById(Guid setId, bool isRecursive = true)
        {
            return new List<RecordSummary>();
        }

        /// <summary>
        /// Same rule as GetRadioByDeviceUuid: only a configuration loaded from a radio is returned,
        /// otherwise it throws NameNotFound.
        /// </summary>
        public UIModels.Configuration LoadConfiguration()
        {
            var config = RuntimeInfo.ActiveDataContext as UIModels.Configuration;
            if (config == null || config.IsLoadedByRadio == false)
            {
                throw new LegacyCommonException(CommonErrorCode.NameNotFound, nameof(RuntimeInfo.ActiveDataContext));
            }

            return config;
        }

        /// <summary>
        /// The LicenseServerAddress app setting must parse as a LicenseServerAddressType value; a
        /// missing or unparsable setting throws License_OtherErrors.
        /// </summary>
        public string GetLicenseServerAddress()
        {
            if (!Enum.TryParse(ConfigurationManager.AppSettings["LicenseServerAddress"], out PublicCommonLicenseConstants.LicenseServerAddressType licenseServerAddressType))
            {
                throw new LegacyCommonException(CommonErrorCode.License_OtherErrors);
            }

            return licenseServerAddressType.GetLicenseServerAddress();
        }

        public void CheckAdminAccessPermission()
        {

        }
        public void CheckRMClientUserAccessPermission()
        {

        }
        public void CheckAccessForResource(string resource, string permission)
        {
        }

        public void CheckAccessForRadioResource(string resource, string permission)
        {
        }

        public void CheckAccessForRadioResource(List<string> resources, string permission)
        {
        }

        public bool HasAccessForRadioResource(List<string> entities, string resourceName, string operation)
        {
            return true;
        }

        public void CheckAccessForShareableSetResource(string resource, string permission)
        {
        }

        public void CheckAccessForShareableSetResources(List<string> resources, string permission)
        {
        }

        public void CheckAccessForConfigurationResource(string resource, string permission)
        {
        }

        public void CheckAccessForConfigurationResources(List<string> resources, string permission)
        {
        }

        public void CheckWriteKeyPermission(MatrixKeyType keyType)
        {
        }
    }
}
