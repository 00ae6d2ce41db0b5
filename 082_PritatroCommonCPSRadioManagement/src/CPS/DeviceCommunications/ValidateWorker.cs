/*
 * Validates a write against the radio that was read. It checks that a read happened, loads the
 * read radio's archive info if it is missing, flags the Wave on Cloud file for upload when it
 * differs, checks license and firmware, and rejects features the radio has disabled. DoWork stores
 * the license and firmware result in a field. RunWorkerCompleted then uses it to show a dialog on
 * the parent's synchronization context, which may cancel the progress sequence and start a feature
 * query or a device update command.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class ValidateWorker : CpsWorker<IProgramDeviceHandler>, IBackgroundWorkerHandler
    {
        /// <summary>
        /// Taken from the parent at construction, so the dialog later runs on the context the
        /// parent had at that time.
        /// </summary>
        private SynchronizationContext _parentSyncContext;
        private readonly ICommandImplementation _showCpsQueryFeaturesCommand;
        private readonly ICommandImplementation _prepareUpdateDeviceCommand;
        /// <summary>
        /// Null until DoWork reaches the license check; RunWorkerCompleted skips the follow-up
        /// while it is null.
        /// </summary>
        private LicenseAndFwValidationResult _licenseAndFwValidationResult;

        public virtual string Name { get; } = "[Validate Features]";

        /// <summary>
        /// Each command defaults to the one from the command handler factory when none is supplied.
        /// </summary>
        public ValidateWorker(Func<IProgramDeviceHandler> getParentHandler, ICommandImplementation showCpsQueryFeaturesCommand = null, ICommandImplementation prepareUpdateDeviceCommand = null) :
            base(getParentHandler)
        {
            _parentSyncContext = ParentHandler.SyncContext;
            _showCpsQueryFeaturesCommand = showCpsQueryFeaturesCommand ?? CommandHandlerFactory.GetCommandHandlerInstance().ShowCpsQueryFeaturesCommand;
            _prepareUpdateDeviceCommand = prepareUpdateDeviceCommand ?? CommandHandlerFactory.GetCommandHandlerInstance().PrepareUpdateDeviceCommand;
        }

        public virtual void DoWork(object sender, DoWorkEventArgs e)
        {
            using (ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                try
                {
                    ParentHandler.Logger.WriteEventEntry("Validate Features starts.", LoggingLevel.INFO);
                    // An empty Guid means no read came first, so validation stops with
                    // CPS2_RADIO_NOT_READ_BEFORE.
                    if (ParentHandler.ReadRadioGuid == Guid.Empty)
                    {
                        throw new Cps2Exception(Cps2ErrorCodes.CPS2_RADIO_NOT_READ_BEFORE, nameof(ParentHandler.ReadRadioGuid));
                    }

                    // Archive info is loaded once and cached on the parent; an existing value is
                    // reused.
                    if (ParentHandler.RadioArchiveInfo == null)
                    {
                        ParentHandler.RadioArchiveInfo = ParentHandler.CpsInternalInstances.CpsOperation.QueryArchiveInfoAndUpdateRadio(ParentHandler.ReadRadioGuid, false);
                    }

                    SetWaveOnCloudFileUploadFlag(ParentHandler.Configuration.BLDocument.CurConfiguration, ParentHandler.RadioArchiveInfo.PbaObject, ParentHandler.RadioArchiveInfo.Radio.WorkingCodeplug as MatrixCodeplug);

                    // Compares the read radio's features with those of the configuration being
                    // written, for the connected device.
                    _licenseAndFwValidationResult = ParentHandler.CpsInternalInstances.CpsValidationService.ValidateLicenseAndFwForProgramingDevice(ParentHandler.RadioArchiveInfo.Radio.RadioFeatures, ParentHandler.Configuration.Radio.RadioFeatures, ParentHandler.ConnectedDevice);

                    // The CFS check runs only when license and firmware are valid; otherwise only
                    // the stored result is acted on in RunWorkerCompleted.
                    if (_licenseAndFwValidationResult.Valid)
                    {
                        VerifyInvalidCfsFeaturesinRadio(ParentHandler.RadioArchiveInfo.Radio, ParentHandler.Configuration.Radio);
                    }
                }
                finally
                {
                    ParentHandler.Logger.WriteEventEntry("Validate Features ends.", LoggingLevel.INFO);
                }
            }
        }
        /// <summary>
        /// Bit test against a fixed mask: the result is true when the value shares any set bit with
        /// 8374, so 0 gives false. productFamily must have a value, because casting a null int? to
        /// the enum throws InvalidOperationException.
        /// </summary>
        private static bool IsPcrFamily(int? productFamily)
        {
            ProductFamily productScopeVal = (ProductFamily)productFamily;
            int variantProductScope = (int)productScopeVal;
            return (8374 & variantProductScope) != 0;
        }
        /// <summary>
        /// Compares the UI's Wave on Cloud file text with the Base64 encoding of the first
        /// WoCConfigFile entry in the PBA; with no entry the comparison is against an empty string.
        /// A difference sets WaveOnCloudFileUpload to true. Equal strings leave the flag as it was,
        /// so this method never clears it.
        /// </summary>
        private static void SetWaveOnCloudFileUploadFlag(BL.Core.Interface.IRecord curConfiguration, Pritatro.Common.Communication.Pba.PbaObject pbaObject, MatrixCodeplug workingCodeplug)
        {
            string uiConfigString = ((BL.Core.Interface.INode)((BL.Core.Interface.INodePath)curConfiguration).GetFirstRecordOfTopLevel("Network")).GetChildNotNull<BL.Core.Interface.IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CONTENT_CPS").Value;
            string pbaConfigString = string.Empty;
            Pritatro.Common.Communication.Pba.FileItem woCConfigFile = pbaObject.GetFileListBySetName("WoCConfigFile")?.FirstOrDefault();
            if (woCConfigFile != null)
            {
                pbaConfigString = Convert.ToBase64String(woCConfigFile.FileContent);
            }

            if (uiConfigString != pbaConfigString)
            {
                workingCodeplug.WaveOnCloudFileUpload = true;
            }
        }
        /// <summary>
        /// The first argument is the read radio and the second the configuration to write; the
        /// check runs only when both are in the family mask. An option fails when it is Disabled on
        /// the radio, Enabled or Locked in the configuration, and not in the ignored licenses. For
        /// example, a tag Disabled on the radio and Locked in the configuration throws
        /// CPS2_RADIO_VALIDATION_INVALID_FEATURES_DETECTED, with the failing options joined by "|".
        /// </summary>
        private void VerifyInvalidCfsFeaturesinRadio(Radio radioFeatures, Radio archiveFeatures)
        {
            if (IsPcrFamily(radioFeatures.ProductFamily) && IsPcrFamily(archiveFeatures.ProductFamily))
            {
                // Both option collections are disposed when the check ends, including when it
                // throws.
                using (OptionsCollection radioCFsOptions = OptionsCollection.DeserializeFromXML(radioFeatures.WorkingCodeplug.CFS))
                {
                    using (OptionsCollection archiveCFsOptions = OptionsCollection.DeserializeFromXML(archiveFeatures.WorkingCodeplug.CFS))
                    {
                        var disabledFeatures = radioCFsOptions.OptionsList.Where(option => option.OptionStatus.Equals(OptionStatusEnum.Disabled)).Select(option => option.OptionTag).ToList();
                        var ignoredLicenses = ParentHandler.CpsInternalInstances.CpsValidationService.GetIgnoredLicensesForValidation();
                        var newCfsFeatures = archiveCFsOptions.OptionsList.Where(option => !ignoredLicenses.Contains(option.OptionTag) && disabledFeatures.Contains(option.OptionTag)
                        && (option.OptionStatus.Equals(OptionStatusEnum.Enabled) || option.OptionStatus.Equals(OptionStatusEnum.Locked))).ToList();
                        if (newCfsFeatures != null && newCfsFeatures.Any())
                        {
                            throw new Cps2Exception(Cps2ErrorCodes.CPS2_RADIO_VALIDATION_INVALID_FEATURES_DETECTED, string.Join("|", newCfsFeatures));
                        }
                    }
                }
            }
        }
        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Skips the follow-up when DoWork failed or never produced a result.
            if (e?.Error == null && _licenseAndFwValidationResult != null)
            {
                FollowUpValidatingLicenseAndFw(_licenseAndFwValidationResult);
            }
        }

        /// <summary>
        /// Does nothing when the result has no notification message. In CPSLite, a needed license
        /// registration or firmware update throws instead of asking the user. Otherwise the dialog
        /// is shown on the captured context.
        /// </summary>
        public void FollowUpValidatingLicenseAndFw(LicenseAndFwValidationResult licenseAndFwValidationResult)
        {
            if (!string.IsNullOrEmpty(licenseAndFwValidationResult.NotificationMessage))
            {
                if (RuntimeInfo.CPSLite)
                {
                    if (licenseAndFwValidationResult.NeedRegisterLicense || licenseAndFwValidationResult.NeedUpdateFw)
                    {
                        throw new Cps2Exception(PcrCps2ErrorCodes.CPS2_RADIO_VALIDATION_LICENSE_AND_FW_NOT_SUPPORT_MESSAGE, "Radio not supported");
                    }
                }
                // Send blocks until the delegate has run on the parent's context.
                _parentSyncContext.Send(state =>
                {
                    ValidatingLicenseAndFwContext context = new ValidatingLicenseAndFwContext(licenseAndFwValidationResult.NeedUpdateFw, licenseAndFwValidationResult.NeedRegisterLicense, licenseAndFwValidationResult.NotificationMessage);
                    if (ParentHandler.CpsInternalInstances.Interaction.ShowValidatingLicenseAndFwDialog(context))
                    {
                        // Choosing WriteCutOutRadio while a license is needed cancels the
                        // remaining stages and opens the feature query.
                        if (licenseAndFwValidationResult.NeedRegisterLicense && context.Option == WriteDigitalRadioOption.WriteCutOutRadio)
                        {
                            ParentHandler.CpsInternalInstances.ProgressBarService.Cancel();
                            _showCpsQueryFeaturesCommand.Execute();
                        }

                        if (licenseAndFwValidationResult.NeedUpdateFw && context.Option == WriteDigitalRadioOption.UpdateRadio)
                        {
                            // Waits for the device to connect again before cancelling the stages
                            // and starting the update.
                            ParentHandler.ConnectHandler.WaitForDeviceGetsConnected(ParentHandler.ConnectedDevice);
                            ParentHandler.CpsInternalInstances.ProgressBarService.Cancel();
                            _prepareUpdateDeviceCommand.Execute();
                        }
                    }
                    else
                    {
                        // Declining the dialog cancels the rest of the stage sequence.
                        ParentHandler.CpsInternalInstances.ProgressBarService.Cancel();
                    }
                }, null);
            }
        }
    }
}
