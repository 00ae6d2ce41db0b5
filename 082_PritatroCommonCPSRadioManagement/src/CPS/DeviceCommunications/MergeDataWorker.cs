/*
 * Merges the edited configuration into the archive read from the device. It converts the parent's
 * BL document into an entity configuration and attaches it to the read radio's ArchiveInfo. It
 * then rebuilds the UI configuration with auto-correct on. On completion, success or a declined
 * new-application offer hands the merged archive and configuration to the parent. An
 * unknown-flash-segment error can instead launch a new application on that archive.
 */
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.ResourceRepository;
using Cps2Exception = Pritatro.Common.LegacyCustomException.Cps2Exception;
using Cps2ErrorCodes = Pritatro.Common.LegacyCustomException.Cps2ErrorCodes;
using Resources = Pritatro.CommonCPS.ResourceRepository.Resources;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    internal class MergeDataWorker : CpsWorker<IProgramDeviceHandler>, IBackgroundWorkerHandler
    {
        public string Name { get; } = "[Merge Data]";
        /// <summary>
        /// Queried only while null, so running the worker again reuses the same ArchiveInfo.
        /// </summary>
        internal ArchiveInfo MergedArchiveInfo;

        public MergeDataWorker(Func<IProgramDeviceHandler> getParentHandler)
            : base(getParentHandler)
        {
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            using (var measurer = ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                try
                {
                    ParentHandler.Logger.WriteEventEntry("Merge Data starts.");

                    // An empty guid means no read archive exists to merge into, so it throws
                    // ArchiveGuidFail naming the property.
                    if (ParentHandler.ReadRadioGuid == Guid.Empty)
                    {
                        throw new Cps2Exception(Cps2ErrorCodes.ArchiveGuidFail, nameof(ParentHandler.ReadRadioGuid));
                    }

                    if (MergedArchiveInfo == null)
                    {
                        // Passes false, so field existence is not checked for the read archive.
                        MergedArchiveInfo = ParentHandler.CpsInternalInstances.CpsOperation.QueryArchiveInfoAndUpdateRadio(ParentHandler.ReadRadioGuid, false);
                    }

                    var originalRadioInfo = new Server.EntityModel.GenericModel.ConfigurationArgs.ConfigurationOriginalRadioInformation(ParentHandler.Configuration.ToEntity());
                    // Setting EmConfiguration makes BuildConfigurationForArchive take its branch
                    // that builds from this entity configuration.
                    MergedArchiveInfo.EmConfiguration = ParentHandler.CpsInternalInstances.ConfigEditorService.ConvertDocument(ParentHandler.Configuration.BLDocument, originalRadioInfo);
                    // Passes this worker's measurer as parent, making the build a sub-measurement;
                    // auto-correct is on.
                    ParentHandler.CpsInternalInstances.ArchiveHandler.BuildConfigurationForArchive(MergedArchiveInfo.Guid, measurer, true);
                }
                finally
                {
                    ParentHandler.Logger.WriteEventEntry("Merge Data ends.");
                }
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var isDisplayConfirmLaunchNewApplicationDialog = false;
            var isError = e.Error != null;
            var cps2ErrorCodeException = e.Error as Cps2Exception;
            // Only a Cps2Exception carrying the Configuration code UnknownFlashSegment qualifies;
            // other errors skip the dialog.
            bool errorMatchedLaunchNewApplicationErrorCode = cps2ErrorCodeException != null && cps2ErrorCodeException.IsErrorCodeMached(Pritatro.Common.LegacyCustomException.ErrorCodeType.Configuration, (int)Server.CommonDBConstants.Cps2ConfigErrorCodes.UnknownFlashSegment);
            if (errorMatchedLaunchNewApplicationErrorCode)
            {
                // Holds whether the user confirmed launching the new application.
                isDisplayConfirmLaunchNewApplicationDialog = ParentHandler.CpsInternalInstances.Interaction.ShowConfirmationDialog(Resources.CPS2_New_Application_Fix_Validation_Error, Resources.RMC_Confirmation);
                if (isDisplayConfirmLaunchNewApplicationDialog)
                {
                    // On confirmation, the error is not shown and the remaining progress work is
                    // cancelled. The merged archive then opens in a new application with the
                    // device serial number.
                    cps2ErrorCodeException.ShowError = false;
                    ParentHandler.CpsInternalInstances.ProgressBarService.Cancel();
                    ParentHandler.CpsInternalInstances.CpsOperation.LaunchNewApplicationToModifyConfiguration(MergedArchiveInfo, ParentHandler.ConnectedDevice.SerialNumber);
                }
            }
            // No error: the merge is adopted. UnknownFlashSegment with the offer declined: adopted
            // anyway. Offer confirmed, or any other error: the parent is left unchanged.
            if (!isError || (errorMatchedLaunchNewApplicationErrorCode && !isDisplayConfirmLaunchNewApplicationDialog))
            {
                ParentHandler.RadioArchiveInfo = MergedArchiveInfo;
                ParentHandler.Configuration = MergedArchiveInfo.UiConfiguration;
                // Marks the merged document modified; the null checks cover a missing UI
                // configuration or document.
                ParentHandler.Configuration?.BLDocument?.SetModifyFlag();
            }
        }
    }
}
