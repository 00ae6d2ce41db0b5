/*
 * Deletes the teleport sets, keys, packages or radios a user selected, one item at a time, by
 * calling the matching server service with the job container id. Each OnDoWork walks SelectedItems
 * and checks CancellationPending before every deletion, stopping at once when it is set. After
 * each item it reports the running count of items handled. After a successful set, key or package
 * deletion, the view cache for that item's type is told to drop its id. Failures caught as the
 * named exception types become failed batch entries, so the loop goes on to the next item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using ModelConverter = Pritatro.CommonCPS.RadioManagement.LocalService.ModelConverter;
using RMCModel = Pritatro.CommonCPS.RadioManagement.UIModels;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class DeleteTelePortSetBatchOp : AbstractBatchOp<Set>
    {
        public DeleteTelePortSetBatchOp(IList<Set> setList)
            : base(null)
        {
            SelectedItems = setList;
        }

        public override Server.CommonDBConstants.JobType Type
        {
            get { return Server.CommonDBConstants.JobType.DELETE_TELEPORT_SET; }
        }

        public override string JobName
        {
            get { return Resources.DeleteSetBatchJob; }
        }

        public override bool IsSafe
        {
            get { return true; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var progress = 0;
            foreach (var set in
                SelectedItems)
            {
                // Cancellation is checked before each set, so sets already deleted stay deleted
                // and the remaining ones are skipped without further progress reports.
                if (CancellationPending)
                {
                    return;
                }

                // The cast requires every Set in the list to be an EntityWrapper of RecordSummary;
                // any other type throws InvalidCastException, and nothing here catches it, so the
                // loop ends.
                var modelSummary = ((EntityWrapper<Server.EntityModel.RecordSummary>)(set)).ToEntity();
                var result = ServiceContainer.Instance.ConfigurationService.DeleteTelePortSet(JobContainerGuid, modelSummary);
                // Only a true result removes the set from the view cache; a false result still
                // counts toward progress below.
                if (result)
                {
                    // ID is nullable, so .Value throws if the set has no ID.
                    ViewCacheNotifier.NotifyViewCacheDeleteItems<Set>(new List<Guid> { ((UIModelBase)set).ID.Value });
                }

                // Progress is the running count of handled items, whatever their outcome: after
                // the third set it reports 3.
                progress++;
                ReportProgress(progress);
            }
        }
    }

    public class DeleteKeyBatchOp : AbstractBatchOp<KeyBase>
    {
        public DeleteKeyBatchOp(IList<KeyBase> keys)
            : base(null)
        {
            // ToList makes a new list, so later changes to the caller's list don't alter the keys
            // this job walks.
            SelectedItems = keys.ToList();
        }

        public override Server.CommonDBConstants.JobType Type
        {
            get { return Server.CommonDBConstants.JobType.DELETE_KEY; }
        }

        public override string JobName
        {
            get { return Resources.DeleteKeysBatchJob; }
        }

        public override bool IsSafe
        {
            get { return true; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var progress = 0;
            foreach (var key in SelectedItems)
            {
                if (CancellationPending) return;
                // GetKeyService runs outside the try, so the NotImplementedException for an
                // unsupported key type escapes OnDoWork instead of becoming a failed job entry.
                var service = GetKeyService(key);
                bool result = false;
                try
                {
                    // With no service, result stays false and nothing is removed from the cache,
                    // but the key still counts toward progress.
                    if (service != null)
                    {
                        result = service.DeleteMatrixKey(JobContainerGuid, ModelConverter.ToServerModel(key));                        
                    }
                    if (result)
                    {
                        // The cache is notified with the key's own subclass as the type parameter,
                        // keyed by MatrixKeyUuid, checked in the same order as the service choice
                        // in GetKeyService.
                        if (key is OTAPKey)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<OTAPKey>(new List<Guid> { key.MatrixKeyUuid });
                        }
                        else if (key is PrivacyKey)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<PrivacyKey>(new List<Guid> { key.MatrixKeyUuid });
                        }
                        else if (key is RASKey)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<RASKey>(new List<Guid> { key.MatrixKeyUuid });
                        }
                        else if (key is SymmetricKey)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<SymmetricKey>(new List<Guid> { key.MatrixKeyUuid });
                        }
                        else if (key is PreSharedKey)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<PreSharedKey>(new List<Guid> { key.MatrixKeyUuid });
                        }
                    }

                }
                catch (LegacyCommonException ex)
                {
                    // Permission failures become a failed job entry under the access control
                    // title; any other LegacyCommonException becomes one under the job name.
                    if (ExceptionService.IsInsufficientPermissionsException(ex))
                    {
                        CreateFailJob(ex, Resources.SERVER_ACCESS_CONTROL_DIALOG_BOX_TITLE);
                    }
                    else
                    {
                        CreateFailJob(ex, JobName);
                    }
                }

                progress++;
                ReportProgress(progress);
            }
        }

        /// <summary>
        /// Maps each supported key subclass to its own service from ServiceContainer; any other
        /// subclass throws NotImplementedException.
        /// </summary>
        private IKeyService GetKeyService(KeyBase key)
        {
            if (key is OTAPKey)
            {
                return ServiceContainer.Instance.OtapKeyService;
            }
            if (key is PrivacyKey)
            {
                return ServiceContainer.Instance.PrivacyKeyService;
            }
            if (key is RASKey)
            {
                return ServiceContainer.Instance.RasKeyService;
            }
            if (key is SymmetricKey)
            {
                return ServiceContainer.Instance.SymmetricKeyService;
            }
            if (key is PreSharedKey)
            {
                return ServiceContainer.Instance.PreSharedKeyService;
            }

            throw new NotImplementedException();
        }
    }

    public class DeletePackageBatchOp : AbstractBatchOp<PackageBase>
    {
        /// <summary>
        /// Set once in the constructor from the first item and read only by JobName; it is not
        /// updated per item.
        /// </summary>
        private readonly Server.CommonDBConstants.PackageType packageType;

        public DeletePackageBatchOp(IList<PackageBase> rds)
            : base(null)
        {
            SelectedItems = rds;

            // Only the first package decides the type, so a mixed list gets the first item's job
            // name. With an empty list or an unmatched type, the field keeps the enum's default
            // value.
            if (SelectedItems.Count > 0)
            {
                var package = SelectedItems[0];
                if (package is Firmware)
                {
                    packageType = Server.CommonDBConstants.PackageType.FIRMWARE;
                }
                else if (package is LanguagePack)
                {
                    packageType = Server.CommonDBConstants.PackageType.LANGUAGE_PACK;
                }
                else if (package is VoiceAnnouncement)
                {
                    packageType = Server.CommonDBConstants.PackageType.VOICE_ANNOUNCEMENT;
                }
                else if (package is BluetoothSensorFile)
                {
                    packageType = Server.CommonDBConstants.PackageType.BLUETOOTH_SENSOR_FILE;
                }
                else if (package is CACertificates)
                {
                    packageType = Server.CommonDBConstants.PackageType.CA_CERTIFICATE;
                }
                else if (package is TextToSpeech)
                {
                    packageType = Server.CommonDBConstants.PackageType.TEXT_TO_SPEECH;
                }
                else if (package is WoCConfigurationFile)
                {
                    packageType = Server.CommonDBConstants.PackageType.WO_CONFIGURATION_FILE;
                }
                else if (package is GeneralPackage)
                {
                    packageType = Server.CommonDBConstants.PackageType.PROVISIONING_PACKAGE;
                }

            }
        }

        public override bool IsSafe
        {
            get { return true; }
        }

        public override Server.CommonDBConstants.JobType Type
        {
            // Every package kind reports DELETE_FIRMWARE as its job type; only JobName varies with
            // packageType.
            get { return Server.CommonDBConstants.JobType.DELETE_FIRMWARE; }
        }

        public override string JobName
        {
            get
            {
                // Two of the names come from RFResourceRepository instead of Resources; a type not
                // listed gives an empty string.
                switch (packageType)
                {
                    case Server.CommonDBConstants.PackageType.FIRMWARE:
                        return Resources.RM_Delete_FirmwarePackage;
                    case Server.CommonDBConstants.PackageType.LANGUAGE_PACK:
                        return Resources.RM_Delete_LanguagePackage;
                    case Server.CommonDBConstants.PackageType.VOICE_ANNOUNCEMENT:
                        return Resources.RM_Delete_VoiceAnnouncement;
                    case Server.CommonDBConstants.PackageType.BLUETOOTH_SENSOR_FILE:
                        return RFResourceRepository.PCRRFResources.RM_Delete_BluetoothSensorFile;
                    case Server.CommonDBConstants.PackageType.CA_CERTIFICATE:
                        return Resources.RM_Delete_CACertificates;
                    case Server.CommonDBConstants.PackageType.TEXT_TO_SPEECH:
                        return Resources.RM_Delete_TextToSpeech;
                    case Server.CommonDBConstants.PackageType.WO_CONFIGURATION_FILE:
                        return RFResourceRepository.PCRRFResources.RM_Delete_WoCConfigFile;
                    case Server.CommonDBConstants.PackageType.PROVISIONING_PACKAGE:
                        return Resources.RM_Delete_ProvisioningPackage;
                    default:
                        return string.Empty;
                }
            }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var progress = 0;
            foreach (var package in SelectedItems)
            {
                // The server model is built before the cancellation check and before the name
                // change below, so it carries the name as it stood on entry.
                Server.EntityModel.Package modelPackage = ModelConverter.ToServerModel(package);
                if (CancellationPending)
                {
                    return;
                }

                try
                {
                    // For text to speech, the UI model's Name is replaced by the generated GUI
                    // name before DeletePackages gets it; the change stays on the selected item
                    // afterwards.
                    if (package is TextToSpeech)
                        package.Name = Utility.GenerateTTSGUIName(package.Name);

                    var deleteResult = ServiceContainer.Instance.PackageManagementService.DeletePackages(JobContainerGuid, modelPackage, package.Name);
                    if (deleteResult)
                    {
                        if (package is Firmware)
                        {
                            // Unlike keys, the cache id here is the converted server model's Uuid,
                            // read through IEntity.
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<Firmware>(new List<Guid> { ((Server.EntityModel.IEntity)modelPackage).Uuid });
                        }
                        else if (package is LanguagePack)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<LanguagePack>(new List<Guid> { ((Server.EntityModel.IEntity)modelPackage).Uuid });
                        }
                        else if (package is VoiceAnnouncement)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<VoiceAnnouncement>(new List<Guid> { ((Server.EntityModel.IEntity)modelPackage).Uuid });
                        }
                        else if (package is BluetoothSensorFile)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<BluetoothSensorFile>(new List<Guid> { ((Server.EntityModel.IEntity)modelPackage).Uuid });
                        }
                        else if (package is CACertificates)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<CACertificates>(new List<Guid> { ((Server.EntityModel.IEntity)modelPackage).Uuid });
                        }
                        else if (package is TextToSpeech)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<TextToSpeech>(new List<Guid> { ((Server.EntityModel.IEntity)modelPackage).Uuid });
                        }
                        else if (package is WoCConfigurationFile)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<WoCConfigurationFile>(new List<Guid> { ((Server.EntityModel.IEntity)modelPackage).Uuid });
                        }
                        else if (package is GeneralPackage)
                        {
                            ViewCacheNotifier.NotifyViewCacheDeleteItems<GeneralPackage>(new List<Guid> { ((Server.EntityModel.IEntity)modelPackage).Uuid });
                        }


                    }
                }
                catch (Pritatro.Common.CustomException.CommonException ex)
                {
                    // Only CommonException is caught. The failed entry is described by the package
                    // name, which is the generated one for text to speech, and is stored through
                    // RadioService under this job container.
                    var failureJob = new Server.EntityModel.BatchOperationJob { JobDescription = package.Name, ErrorCode = ex.ErrorCode, ErrorMessage = ex.Message };

                    // Exception parameters are optional; when present they are flattened into one
                    // string for the job entry.
                    if (ex.CommonExceptionData != null)
                    {
                        failureJob.Parameters = Common.CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                    }

                    failureJob.JobStatus = Server.CommonDBConstants.JobStatus.FAILED;
                    failureJob.JobContainerUuid = JobContainerGuid;
                    ServiceContainer.Instance.RadioService.AddBatchOperationJob(failureJob);
                }

                progress++;
                ReportProgress(progress);
            }
        }
    }

    public class DeleteRadioBatchOp : AbstractBatchOp<RadioBase>
    {
        public DeleteRadioBatchOp(IList<RadioBase> rds)
            : base(null)
        {
            SelectedItems = rds;
        }

        public override Server.CommonDBConstants.JobType Type
        {
            get { return Server.CommonDBConstants.JobType.DELETE_RADIO; }
        }

        public override string JobName
        {
            get { return Resources.DeleteRadioBatchJob; }
        }

        public override bool IsSafe
        {
            get { return true; }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            var progress = 0;
            // All radios are converted before any deletion. A conversion failure therefore ends
            // the job before anything is deleted, and cancellation is only checked in the second
            // loop.
            IList<Server.EntityModel.Radio> deleteRadios = new List<Server.EntityModel.Radio>();
            foreach (var radioUiModel in
                SelectedItems)
            {
                var serverModel = ModelConverter.ToServerModel(radioUiModel);
                deleteRadios.Add(serverModel);
            }

            foreach (var serverModel in deleteRadios)
            {
                if (CancellationPending)
                {
                    return;
                }

                try
                {
                    // The return value of DeleteDevice is not read, and no view cache is notified
                    // for radios.
                    ServiceContainer.Instance.RadioService.DeleteDevice(JobContainerGuid, serverModel);
                }
                catch (Pritatro.Common.CustomException.CommonException ex)
                {
                    var failureJob = new Server.EntityModel.BatchOperationJob();
                    // Failed radios are identified by serial number rather than by name.
                    failureJob.JobDescription = serverModel.SerialNumber;
                    failureJob.ErrorCode = ex.ErrorCode;
                    failureJob.ErrorMessage = ex.Message;
                    if (ex.CommonExceptionData != null)
                    {
                        failureJob.Parameters = Common.CommonUtility.JobErrorParameterConverter.ConverterParameterArrayToString(ex.CommonExceptionData.Paramters);
                    }
                    failureJob.JobStatus = Server.CommonDBConstants.JobStatus.FAILED;
                    failureJob.JobContainerUuid = JobContainerGuid;
                    ServiceContainer.Instance.RadioService.AddBatchOperationJob(failureJob);
                }

                // Counts each radio whether it was deleted or recorded as failed, so the final
                // count equals the number of radios unless cancelled.
                progress++;
                ReportProgress(progress);
            }
        }
    }

}
