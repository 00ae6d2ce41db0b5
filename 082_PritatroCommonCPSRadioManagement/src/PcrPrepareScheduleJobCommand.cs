/*
 * Prepares the schedule-job context for PCR-type radios on top of the shared prepare command. It
 * listens on the event aggregator for firmware upgrade operations and keeps each one until its
 * worker reports completion. CanExecute uses that list to refuse radios whose serial numbers are
 * being upgraded. Execute checks modify access for the selection before handing off to the base.
 * The protected overrides adjust the context the base builds: they pick a default job type, derive
 * connection-method and job-type flags from the radio families, and attach the PCR validator.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Operation.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrPrepareScheduleJobCommand : PrepareScheduleJobCommand
    {
        /// <summary>
        /// Upgrade operations whose worker has not finished. Entries are added from
        /// UpgradeOperationCreatedEvent and removed in OnRunWorkerCompleted.
        /// </summary>
        private readonly List<PCRUpgradeFirmwareBatchOpForConfig> upgradeOperationList = new List<PCRUpgradeFirmwareBatchOpForConfig>();

        public PcrPrepareScheduleJobCommand(IEventAggregator eventAggregator)
        {
            // Without an aggregator no upgrades are tracked, so IsRadioUpgrading is always false
            // for this instance.
            if (eventAggregator != null)
            {
                eventAggregator.GetEvent<UpgradeOperationCreatedEvent>().Subscribe(OnUpgradeOperationCreated);
            }
        }

        public override bool CanExecute(params object[] paras)
        {
            if (!base.CanExecute(paras))
            {
                return false;
            }

            //if contain writing or updating radio, is not allow to update. 
            IList<RadioBase> radio = (paras[0] as ICollection).Cast<RadioBase>().ToList();
            // paras[0] must be a collection of RadioBase. The selection is refused if any radio
            // appears in an active upgrade or fails CheckProvisioningAvailable, so a single PCR or
            // PCRV radio disables the command.
            if (radio.Any(IsRadioUpgrading))
            {
                return false;
            }
            if (!radio.All(CheckProvisioningAvailable))
            {
                return false;
            }

            return true;
        }

        public override object Execute(params object[] paras)
        {
            // The radios are cloned only to collect serial numbers for the modify-access check;
            // the base still receives the original paras.
            var selectedItems = (paras[0] as ICollection).Cast<RadioBase>().ToList().Select(r => r.Clone() as RadioBase).ToList();
            LocalService.CheckAccessForRadioResources(selectedItems.Select(x => x.SerialNumber).ToList(), TALVINOR.RadioFeatures.Consts.BaseConts.RadioGroupAccess.MODIFY);
            return base.Execute(paras);
        }

        protected override void InitializeContext(IList<RadioBase> radios)
        {
            base.InitializeContext(radios);
            // Set after base initialization so the PCR validator replaces whatever validator the
            // base assigned.
            Context.Validator = new PcrScheduleJobContextValidator();
        }

        protected override void InitContextBasedOnDefaultJobType(ScheduledJobType defaultType)
        {
            base.InitContextBasedOnDefaultJobType(defaultType);
            // In radio-central mode factory reset becomes editable, and the selection is scanned
            // for unprovisioned PCR radios.
            if (RuntimeInfo.RadioCentral)
            {
                Context.IsTypeFactoryResetEditable = true;
                InitializeProvisionedSetting(Context.Radios);
            }
            // Switchover jobs are pinned to OTA. All other connection methods and the
            // read-generate options are locked and cleared, while the switchover timer and ARS
            // suppression become editable.
            if (Context.Type == ScheduledJobType.Switchover)
            {
                Context.ConnectionMethod = Server.CommonDBConstants.TransportPreference.OTA;
                Context.IsConnectionMethodAnyEditable = false;
                Context.IsConnectionMethodOTAEditable = true;
                Context.IsConnectionMethodRRPEditable = false;
                Context.IsConnectionMethodWiredEditable = false;
                Context.IsTypeReadGenerateConfigurationOrTemplateEditable = false;
                Context.IsTypeReadGenerateConfigurationOrTemplateApplyToRadioEditable = false;
                Context.TypeReadGenerateConfigurationOrTemplate = false;
                Context.TypeReadGenerateConfigurationOrTemplateApplyToRadio = false;
                Context.IsSwitchoverTimerEditable = true;
                Context.IsSuppressARSAfterSwitchoverEditable = true;
                Context.IsTypeWriteNoSwitchoverEditable = false;
                Context.TypeWriteNoSwitchover = false;
                Context.IsTypeSwitchoverEditable = true;
            }
            else if (Context.Type == ScheduledJobType.Read)
            {
                // Read jobs make RRP, wired and read-generate editable only where
                // ChangeContextBasedOnRadioList allowed them, and they lock every switchover
                // option.
                Context.IsConnectionMethodRRPEditable = Context.IsConnectionMethodRRPAllowed;
                Context.IsConnectionMethodWiredEditable = Context.IsConnectionMethodWiredAllowed;
                Context.IsTypeReadGenerateConfigurationOrTemplateEditable = Context.IsTypeReadGenerateConfigurationOrTemplateAllowed;
                Context.IsSwitchoverTimerEditable = false;
                Context.IsSuppressARSAfterSwitchoverEditable = false;
                Context.IsTypeWriteNoSwitchoverEditable = false;
                Context.TypeWriteNoSwitchover = false;
                Context.IsTypeSwitchoverEditable = false;
            }
            else
            {
                Context.IsConnectionMethodRRPEditable = Context.IsConnectionMethodRRPAllowed;
                Context.IsConnectionMethodWiredEditable = Context.IsConnectionMethodWiredAllowed;
                Context.IsSwitchoverTimerEditable = false;
                Context.IsSuppressARSAfterSwitchoverEditable = false;
                Context.IsTypeWriteNoSwitchoverEditable = false;
                // Any other job type locks the switchover options but forces the
                // write-without-switchover choice on.
                Context.TypeWriteNoSwitchover = true;
                Context.IsTypeSwitchoverEditable = false;
            }
        }

        //Set IsContainingUnprovisionedDevices to true
        //That means the create job need show an error message to indicate the radio can't be provisioned 
        protected void InitializeProvisionedSetting(IEnumerable<RadioBase> radios)
        {
            // The flag is reset first so an earlier scan cannot leak into this one. The first
            // unprovisioned PCR radio sets the flag, refreshes the exception message once and
            // stops the scan; items that are not PCRRadio are skipped.
            Context.IsContainingUnprovisionedDevices = false;
            foreach (var item in radios)
            {
                PCRRadio radio = item as PCRRadio;
                if (radio != null && !radio.Provisioned)
                {
                    Context.IsContainingUnprovisionedDevices = true;
                    ScheduleJobContextHandler.UpdateExceptionMessage(Context);
                    break;
                }
            }
        }

        protected override ScheduledJobType GetDefaultScheduleJobType(IList<RadioBase> radios)
        {
            ScheduledJobType defaultType = base.GetDefaultScheduleJobType(radios);

            // Switchover becomes the default only when every radio needs it. With an empty list
            // both counts are zero, so Switchover is chosen then too.
            if (radios.Count(d => UIValidateService.IsRadioSwitchoverRequired(d.JobStatus, d.CruncherStatus)) == radios.Count)
            {
                defaultType = ScheduledJobType.Switchover;
            }

            return defaultType;
        }

        protected override void ChangeContextBasedOnRadioList(IList<RadioBase> radios)
        {
            var totalCount = radios.Count;
            // These two counts tally the radios with no working configuration and with no working
            // template, respectively.
            var pcrWorkConfigWritePermitted = radios.Count(d => !d.WorkingConfigurationUuid.HasValue);
            var pcrWorkTemplateWritePermitted = radios.Count(d => !d.WorkingTemplateUuid.HasValue);
            var pcrPCRFamilyCount = radios.Count(d => d.ProductFamily == Server.CommonDBConstants.ProductFamily.PCR);
            var pcrPCRVFamilyCount = radios.Count(d => d.ProductFamily == Server.CommonDBConstants.ProductFamily.PCRV);
            var pmrFamilyCount = radios.Count(d => d.ProductFamily == Server.CommonDBConstants.ProductFamily.PMR);
            var pcrPCRS2Family = radios.Count(d => d.ProductFamily == Server.CommonDBConstants.ProductFamily.PCRS2 || d.ProductFamily == Server.CommonDBConstants.ProductFamily.PCRS2BW);
            var radiosWithPIP = radios.Count(d => d.CurrentIPProgramSystem != null);
            var pcrS3FamilyCount = radios.Count(d => d.ProductFamily == Server.CommonDBConstants.ProductFamily.PCRS3);
            // allSupport holds when each radio is PMR, PCR or PCRV. For example, two PCR radios
            // and one PMR radio give 0+2+1 == 3. An empty list also satisfies it.
            var allSupport = pmrFamilyCount + pcrPCRFamilyCount + pcrPCRVFamilyCount == totalCount;

            Context.IsRRPAppLicensePurchased = true;
            Context.IsRRPReadEnable = true;

            Context.HasRRPDevice = (pmrFamilyCount > 0 || pcrPCRFamilyCount > 0 || pcrPCRVFamilyCount > 0);

            // Such a selection defaults to the wired connection method.
            if (allSupport)
            {
                Context.ConnectionMethod = Server.CommonDBConstants.TransportPreference.Wired;
            }

            // Any and OTA are editable only for a mixed selection that contains no PCRS3 radio.
            Context.IsConnectionMethodAnyEditable = Context.IsConnectionMethodOTAEditable = (!allSupport && pcrS3FamilyCount <= 0);
            // IsRRPAppLicensePurchased was set true above, so this reduces to: some radio has a
            // current IP program system, or some radio is PMR, PCRV or PCR.
            Context.IsConnectionMethodRRPAllowed = (radiosWithPIP > 0 && Context.IsRRPAppLicensePurchased) || (pmrFamilyCount > 0 || pcrPCRVFamilyCount > 0) || pcrPCRFamilyCount > 0;
            Context.IsConnectionMethodWiredAllowed = !allSupport;
            Context.IsTypeReadGenerateConfigurationOrTemplateAllowed = !allSupport;
            // This holds when all radios are PCRS2/PCRS2BW, when all are among PCRS2, PCRS2BW,
            // PMR, PCR and PCRV, or when any radio is PCRS3. The flag is only set true here and is
            // never cleared.
            if (pcrPCRS2Family == totalCount ||
                pcrPCRS2Family + pmrFamilyCount + pcrPCRFamilyCount + pcrPCRVFamilyCount == totalCount ||
                pcrS3FamilyCount > 0)
            {
                Context.IsOTAPAlwayDisable = true;
            }
            // Write stays editable unless every radio lacks both a working configuration and a
            // working template.
            Context.IsTypeWriteEditable = !(pcrWorkConfigWritePermitted == totalCount && pcrWorkTemplateWritePermitted == totalCount);

            Context.SwitchoverTimer = UserConfig.Settings.JobSwitchoverDelay;
        }

        private bool CheckProvisioningAvailable(RadioBase radio)
        {
            if (radio == null)
                return false;

            // Null, PCR and PCRV radios fail this check, which makes CanExecute refuse the whole
            // selection.
            if (radio.ProductFamily == Server.CommonDBConstants.ProductFamily.PCR || radio.ProductFamily == Server.CommonDBConstants.ProductFamily.PCRV)
                return false;

            return true;
        }

        private void OnUpgradeOperationCreated(PCRUpgradeFirmwareBatchOpForConfig op)
        {
            this.upgradeOperationList.Add(op);
            // The handler is removed on completion, so a finished operation drops out of the list
            // and keeps no reference to this command.
            op.RunWorkerCompleted += OnRunWorkerCompleted;
        }

        private void OnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            var operation = sender as PCRUpgradeFirmwareBatchOpForConfig;
            if (operation != null)
            {
                this.upgradeOperationList.Remove(operation);
                operation.RunWorkerCompleted -= OnRunWorkerCompleted;
            }
        }

        private bool IsRadioUpgrading(RadioBase radio)
        {
            // A radio counts as upgrading when its serial number matches any selected item of any
            // tracked operation.
            return this.upgradeOperationList.SelectMany(upgradeOperation => upgradeOperation.SelectedItems.Select(d => d.SerialNumber)).Contains(radio.SerialNumber);
        }
    }
}
