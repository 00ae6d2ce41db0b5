/*
 * Runs a cancellable background batch that upgrades the firmware of each selected PCR radio
 * through the cloud radio service and records a failure job for any radio that cannot be upgraded.
 * OnDoWork first resolves the radio service and fetches the chosen firmware once; if that fetch
 * fails, every selected radio gets a failure job and the batch ends. Otherwise each radio is
 * re-read from the server, checked against its cached timestamp, passed to DoBatchOperation, and
 * its new summary is pushed to the view cache. Progress is reported after each radio, whether it
 * succeeded or failed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.Operation;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;

namespace Pritatro.CommonCPS.RadioManagement.Operation.FWUpgrade.PCR.Cloud
{
    public class PCRCloudUpgradeFirmwareBatchOp : PCRUpgradeFirmwareBatchOpForConfig
    {
        private PCRFirmware _pcrFirmware;
        private IPcrRadioService _pcrRadioService;
        public PCRCloudUpgradeFirmwareBatchOp(Firmware selectedFirmware, List<RadioBase> allSelectRadios)
            : base(selectedFirmware, allSelectRadios) 
        {
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            if (CancellationPending) { return; }

            // The service must be set before GetFirmware runs, because GetFirmware's error path
            // calls AddFailureJob, which uses this field.
            this._pcrRadioService = ServiceContainer.Instance.RadioService as IPcrRadioService;

            // A null result means failure jobs were already recorded for all selected radios, so
            // the batch stops without reporting progress.
            _pcrFirmware = this.GetFirmware();
            if (_pcrFirmware == null) { return; }

            int processed = 0;
            foreach (RadioBase radio in SelectedItems)
            {
                // Measurer may be null; a using block accepts a null resource and simply skips
                // disposal, so measurement stays optional.
                using (var upgradeMeasurer = Measurer?.StartAutomaticSubMeasurer(new OperationInfo("Upgrade Device").AddOrUpdateParameter("Serial Number", radio.SerialNumber)))
                {
                    // Checked inside the loop so a cancellation stops before the next radio; the
                    // cancelled radio gets neither a failure job nor a progress report.
                    if (CancellationPending)
                    {
                        return;
                    }

                    try
                    {
                        var radioToUpgrade = this.GetRawRadioData(upgradeMeasurer, radio);
                        this.UpgradeRadio(upgradeMeasurer, radioToUpgrade);
                    }
                    catch (Exception exp)
                    {
                        // Any exception for one radio, including the timestamp and not-found
                        // errors below, becomes that radio's failure job and the loop continues
                        // with the next radio.
                        this.AddFailureJob(exp, radio);
                    }

                    // The count also includes failed radios, so progress reaches the number of
                    // selected radios unless the batch is cancelled.
                    this.ReportProgress(++processed);
                }
            }
        }

        /// <summary>
        /// Turns any exception into a failure job tied to the radio's serial number under this
        /// batch's job container. Exceptions that are not CommonException are wrapped with the
        /// generic CommonErrorCode.Exception code, so every failure has the same shape.
        /// </summary>
        private void AddFailureJob(Exception exp, RadioBase selectedRadio)
        {
            CommonException commException;

            if (exp is CommonException commonException)
            {
                commException = commonException;
            }
            else
            {
                commException = new LegacyCommonException(CommonErrorCode.Exception, exp);
            }

            string[] parameters = null;
            if (commException.CommonExceptionData != null)
            {
                parameters = commException.CommonExceptionData.Paramters;
            }
            BatchOperationJob failureJob =
                BatchOpUtility.CreateFailureJob(this.JobContainerGuid, selectedRadio.SerialNumber, commException,
                    parameters);
            _pcrRadioService.AddBatchOperationJob(failureJob);
        }

        /// <summary>
        /// Virtual so a derived batch can replace how one radio is upgraded. It first asks the
        /// service for the radio/codeplug pair and the radio feature for this firmware, then passes
        /// them to the cloud upgrade call. A null return means there is nothing to push to the
        /// view.
        /// </summary>
        protected virtual RadioSummaryDTO DoBatchOperation(MatrixRadio radioToUpgrade, PCRFirmware firmware)
        {
            KeyValuePair<Radio, Codeplug> syncData = _pcrRadioService.GetSyncDataForCloudUpgrade(radioToUpgrade, firmware, out var radioFeature);
            return _pcrRadioService.CloudUpgradePCRRadioBatch(this.JobContainerGuid, radioToUpgrade, syncData, radioFeature);
        }

        /// <summary>
        /// Fetches the firmware package by UUID and rejects it if its timestamp differs from the
        /// one held in the UI model. Only CommonException is caught here; any other exception
        /// propagates out of OnDoWork.
        /// </summary>
        private PCRFirmware GetFirmware()
        {
            try
            {
                PCRFirmware firmware;
                using (Measurer?.StartAutomaticSubMeasurer("Get Firmware"))
                {
                    firmware = ServerAccessor.GetInstance().GetPackage(this.Firmware.Uuid) as PCRFirmware;
                }
              
                if (firmware == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.FirmwareIsNotFound);
                }

                // A mismatched timestamp means the firmware changed on the server after it was
                // selected, so the whole batch is failed rather than running against stale data.
                if (!Utility.CompareTimeStamp(firmware.Timestamp, this.Firmware.Timestamp))
                {
                    throw new LegacyCommonException(CommonErrorCode.DataIsOutOfDate);
                }

                return firmware;
            }
            catch (CommonException ex)
            {
                foreach (var radioItem in SelectedItems)
                {
                    this.AddFailureJob(ex, radioItem);
                }

                return null;
            }
        }

        /// <summary>
        /// Re-reads the radio from the server so the upgrade works on current data. A missing radio
        /// or a timestamp that differs from the selection's throws, and OnDoWork turns that into a
        /// failure job for this radio only.
        /// </summary>
        private MatrixRadio GetRawRadioData(IAutomaticPerformanceMeasurer upgradeMeasurer,
            RadioBase selectedRadio)
        {
            // Get radio from server
            MatrixRadio rawRadio;
            using (upgradeMeasurer?.StartAutomaticSubMeasurer("Get Raw Radio data"))
            {
                rawRadio =
                    ServiceContainer.Instance.RadioService.GetRadioRawData(selectedRadio.DeviceUuid) as MatrixRadio;
            }

            if (rawRadio == null)
            {
                throw new LegacyCommonException(CommonErrorCode.RadioIsNotFound);
            }

            if (!Utility.CompareTimeStamp(rawRadio.Timestamp, selectedRadio.RadioTimestamp))
            {
                throw new LegacyCommonException(CommonErrorCode.DataIsOutOfDate);
            }

            return rawRadio;
        }

        private void UpgradeRadio(IAutomaticPerformanceMeasurer upgradeMeasurer,
            MatrixRadio radioToUpgrade)
        {
            RadioSummaryDTO batchJobRadio;
            using (upgradeMeasurer?.StartAutomaticSubMeasurer("Upgrade Radio"))
            {
                batchJobRadio = DoBatchOperation(radioToUpgrade, _pcrFirmware);
            }

            // No summary means no view update; this is not treated as a failure.
            if (batchJobRadio == null)
            {
                return;
            }

            using (upgradeMeasurer?.StartAutomaticSubMeasurer("Notify View"))
            {
                RadioBase newUiRadio = ModelConverter.ToUiModel(batchJobRadio);
                ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase>() { newUiRadio });
            }
        }
    }
}
