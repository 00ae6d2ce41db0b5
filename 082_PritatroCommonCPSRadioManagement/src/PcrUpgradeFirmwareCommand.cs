/*
 * Starts a firmware upgrade for the radios in a SelectFirmwareContext once a firmware has been
 * picked. Execution checks modify access and builds a local or cloud upgrade operation depending
 * on RuntimeInfo.RadioCentral. It announces the operation through UpgradeOperationCreatedEvent, so
 * PcrPrepareScheduleJobCommand can treat those radios as busy. Completion is announced through
 * UpgradeOperationCompletedEvent.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Operation.Events;
using Pritatro.CommonCPS.RadioManagement.Operation.FWUpgrade.PCR.Cloud;
using Microsoft.Practices.Prism.Events;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrUpgradeFirmwareCommand : CommandBase
    {
        private readonly IEventAggregator _iEventAggregator;
        public PcrUpgradeFirmwareCommand(IEventAggregator iEventAggregator) : base(null, null)
        {
            this._iEventAggregator = iEventAggregator;
        }

        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {

                throw new ArgumentNullException("paras");
            }

            // paras[0] is expected to be a SelectFirmwareContext. The command is enabled only once
            // a firmware is selected.
            SelectFirmwareContext context = paras[0] as SelectFirmwareContext;

            if (context.SelectedFirmware == null)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {

                throw new ArgumentNullException("paras");
            }

            var context = paras[0] as SelectFirmwareContext;

            ObservableCollection<RadioBase> selectedItems = context.Radios;
            Firmware firmwareGroup = context.SelectedFirmware;

            LocalService.CheckAccessForRadioResources(selectedItems.Select(x => x.SerialNumber).ToList(), TALVINOR.RadioFeatures.Consts.BaseConts.RadioGroupAccess.MODIFY);

            // RadioCentral selects the cloud operation. It is held in the same
            // PCRUpgradeFirmwareBatchOpForConfig variable, so the later steps treat both kinds
            // alike.
            PCRUpgradeFirmwareBatchOpForConfig operation = !RuntimeInfo.RadioCentral ? 
                                                            new PCRUpgradeFirmwareBatchOpForConfig(firmwareGroup, selectedItems.ToList()) :
                                                            new PCRCloudUpgradeFirmwareBatchOp(firmwareGroup, selectedItems.ToList());

            // Published before the work starts, so listeners register the operation before its
            // radios are upgraded.
            _iEventAggregator.GetEvent<UpgradeOperationCreatedEvent>().Publish(operation);

            // A single radio runs DoWork on the caller's thread and keeps the resulting job
            // container on the context. Otherwise the operation goes through the base batch
            // runner.
            if (context.IsSingleRadioOperation)
            {
                context.JobContainer = operation.DoWork();                
            }
            else
            {
                this.ExecuteBatchOp(operation);
            }

            operation.RunWorkerCompleted += OnOperationCompleted;

            return null;
        }

        private void OnOperationCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            var operation = (PCRUpgradeFirmwareBatchOpForConfig)sender;
            _iEventAggregator.GetEvent<UpgradeOperationCompletedEvent>().Publish(operation);
            // The handler detaches itself so that each operation publishes its completion once.
            operation.RunWorkerCompleted -= OnOperationCompleted;
        }
    }
}
