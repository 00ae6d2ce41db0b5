/*
 * Runs a firmware upgrade over the selected radios as one batch job, and records a failure job for
 * each radio that cannot be upgraded. DoWork creates the job container and then calls OnDoWork.
 * OnDoWork fetches the firmware package once from the server and checks that its timestamp matches
 * the firmware the caller selected. If that check fails, every selected radio gets a failure job.
 * Otherwise each radio is reloaded, its timestamp checked, upgraded through the PCR radio service,
 * and pushed to the view cache. Cancellation is checked before the package fetch and again before
 * each radio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class PCRUpgradeFirmwareBatchOpForConfig : AbstractBatchOp<RadioBase>
    {
        #region CPS FM 3.x

        /// <summary>
        /// Constructor
        /// </summary>
        public PCRUpgradeFirmwareBatchOpForConfig(Firmware selectedFirmware, List<RadioBase> allSelectRadios): base(null)
        {
            // copy the selection first
            this.SelectedItems = allSelectRadios;
            // Only this firmware's Uuid and Timestamp are read later, to find the server package
            // and to detect whether it changed; the package that is fetched is what gets
            // installed.
            this.Firmware = selectedFirmware;
        }

        /// <summary>
        /// group type
        /// </summary>
        public override JobType Type
        {
            get { return JobType.PCRFirmwareUpgrade; }
        }

        /// <summary>
        /// Batch Job Name.
        /// </summary>
        public override string JobName
        {
            get { return Resources.General_UpgradeFirmware; }
        }

        /// <summary>
        /// the selected firmware
        /// </summary>
        protected Firmware Firmware
        {
            get;
            set;
        }

        #endregion CPS FM 3.x

        #region CPS FM 3.1

        /// <summary>
        /// Runs the batch job and returns its container.
        /// </summary>
        public BatchOperationJobContainer DoWork()
        {
            // The container is created before any work starts. OnDoWork then runs on the calling
            // thread and returns once every radio is handled or cancellation stops it, so the
            // caller gets the container after the run.
            BatchOperationJobContainer jobContainer = this.AddBatchJobContainer();
            this.OnDoWork(null);
            return jobContainer;
        }

        #endregion CPS FM 3.1

        /// <summary>
        /// ctrl the time when async call the function.
        /// </summary>
        /// <param name="e">arg with  selected radio items</param>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            if (this.CancellationPending)
            {
                return;
            }

            IPcrRadioService service = ServiceContainer.Instance.RadioService as IPcrRadioService;

            // A null result means GetFirmware has already added a failure job for every selected
            // radio, so no radio is processed.
            PCRFirmwareCodeplugPairGroup firmware = this.GetFirmware(service);
            if (firmware != null)
            {
                this.IterateSelectedItems(service, firmware);
            }
        }

        #region CPS FM 3.1

        private PCRFirmwareCodeplugPairGroup GetFirmware(IPcrRadioService service)
        {
            PCRFirmwareCodeplugPairGroup firmware = null;

            try
            {
                using (Measurer?.StartAutomaticSubMeasurer("Get Firmware"))
                {
                    // A result that is not a PCRFirmwareCodeplugPairGroup becomes null as well,
                    // and is reported below as a deleted object.
                    firmware = ServerAccessor.GetInstance(true, false).GetPackage(Firmware.Uuid) as PCRFirmwareCodeplugPairGroup;
                }
                if (firmware == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.DB_OBJECT_IS_DELETED);
                }

                // A package that changed on the server after it was selected is refused, so the
                // whole batch stops before touching any radio.
                if (!CommonBase.Utility.Utility.CompareTimeStamp(firmware.Timestamp, this.Firmware.Timestamp))
                {
                    throw new LegacyCommonException(CommonErrorCode.TIMESTAMP_IS_NOT_MATCH);
                }
            }
            catch (CommonException e)
            {
                // Only CommonException is caught, which covers both errors thrown above. Any other
                // exception leaves OnDoWork without failure jobs being written.
                firmware = null;
                string[] parameters = null;
                if (e.CommonExceptionData != null)
                {
                    parameters = e.CommonExceptionData.Paramters;
                }
                //All radioes failed because of  firmware object is null or timestamp is not match 
                foreach (RadioBase item in this.SelectedItems)
                {
                    // Every radio gets a failure job carrying the same error and parameters. No
                    // progress is reported on this path.
                    BatchOperationJob batchJob = BatchOpUtility.CreateFailureJob(this.JobContainerGuid, item.SerialNumber, e, parameters);
                    service.AddBatchOperationJob(batchJob);
                }
            }

            return firmware;
        }

        private void IterateSelectedItems(IPcrRadioService service, PCRFirmwareCodeplugPairGroup firmware)
        {

            // i counts handled radios for the whole loop and is passed by ref so the inner method
            // can advance it; with three radios, progress is reported as 1, 2, 3.
            int i = 0;
            foreach (RadioBase seletedRadio in this.SelectedItems)
            {
                using (var upgradeMeasurer = Measurer?.StartAutomaticSubMeasurer(
                    new OperationInfo("Upgrade Device").AddOrUpdateParameter("Serial Number", seletedRadio.SerialNumber)))
                {
                    // A new list is made for each radio, so it holds at most that one radio's
                    // Uuid.
                    List<Guid> upgardeRadioSuccessList = new List<Guid>();

                    // A cancel stops before the next radio starts; upgrades and failure jobs
                    // already recorded stay in place.
                    if (CancellationPending)
                    {
                        return;
                    }                
                    this.IterateSelectedItems(service, firmware, ref i, seletedRadio, upgradeMeasurer, upgardeRadioSuccessList);
                }
            }
        }

        private void IterateSelectedItems(IPcrRadioService service, PCRFirmwareCodeplugPairGroup firmware, ref int i, RadioBase seletedRadio, IAutomaticPerformanceMeasurer upgradeMeasurer, List<Guid> upgardeRadioSuccessList)
        {
            try
            {
                MatrixRadio radioToUpgrade; 
                using (upgradeMeasurer?.StartAutomaticSubMeasurer("Get Raw Radio data"))
                {
                    // The stored radio is reloaded so that the timestamp check below compares the
                    // current record with the one the user selected; a changed or deleted radio
                    // fails on its own.
                    radioToUpgrade = ((IService)ServiceContainer.Instance.RadioService).GetRadioRawData(seletedRadio.DeviceUuid, true) as MatrixRadio;
                }
                if (radioToUpgrade == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.RADIO_OBJECT_IS_DELETE);
                }

                if (!CommonBase.Utility.Utility.CompareTimeStamp(radioToUpgrade.Timestamp, seletedRadio.RadioTimestamp))
                {
                    throw new LegacyCommonException(CommonErrorCode.TIMESTAMP_IS_NOT_MATCH);
                }

                RadioSummaryDTO radioSummary;
                using (upgradeMeasurer?.StartAutomaticSubMeasurer("Upgrade Radio"))
                {
                    radioSummary = this.DoBatchOperation(service, radioToUpgrade, firmware);
                }

                // A null summary adds no failure job and notifies no view, but progress still
                // advances for that radio.
                if (radioSummary != null)
                {
                    using (upgradeMeasurer?.StartAutomaticSubMeasurer("Notify View"))
                    {
                        // The summary is converted to a UI model and sent to the view cache, so
                        // displayed lists show the upgraded radio.
                        RadioBase radio = ModelConverter.ToUiModel(radioSummary, true, false);
                        ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<RadioBase>() { radio });

                        upgardeRadioSuccessList.Add(radioSummary.Uuid);
                    }
                }
                // Reports the progress
                ++i;
                this.ReportProgress(i);                
            }
            catch (Exception e)
            {
                CommonException ex = null;
                if (e is CommonException)
                {
                    ex = e as CommonException;
                }
                else
                {
                    // Any non-CommonException is wrapped as a general error. This lets every
                    // failure go through the same CreateFailureJob path while the loop goes on to
                    // the next radio.
                    ex = new LegacyCommonException(CommonErrorCode.COMMON_GENERAL_EXCEPTION, e);
                }

                string[] parameters = null;
                if (ex.CommonExceptionData != null)
                {
                    parameters = ex.CommonExceptionData.Paramters;
                }

                BatchOperationJob batchJob = BatchOpUtility.CreateFailureJob(this.JobContainerGuid, seletedRadio.SerialNumber, ex, parameters);
                service.AddBatchOperationJob(batchJob);

                // Progress advances on failure too, so the reported count matches the number of
                // radios handled, whether or not they succeeded.
                ++i;
                this.ReportProgress(i);
            }
        }

        /// <summary>
        /// do batch operation
        /// </summary>
        /// <param name="service">need to provide radio service</param>
        /// <param name="radioToUpgrade">the radio need to upgrade</param>
        /// <param name="firmware">the package which used to upgrade the firmware</param>
        /// <returns></returns>
        protected virtual RadioSummaryDTO DoBatchOperation(IPcrRadioService service, MatrixRadio radioToUpgrade, PCRFirmwareCodeplugPairGroup firmware)
        {
            List<RadioFeatureRequest> requests;
            // The service returns the radio and codeplug pair to write, and hands back feature
            // requests through the out parameter. Both go to UpgradePCRRadioBatch along with the
            // job container Guid. The method is virtual so a subclass can replace this upgrade
            // step.
            KeyValuePair<Radio, Codeplug> syncData = service.GetSyncDataForUpgrade(radioToUpgrade, firmware, out requests);
            return service.UpgradePCRRadioBatch(this.JobContainerGuid, firmware, radioToUpgrade, syncData, requests);
        }

        #endregion CPS FM 3.1
    }
}
