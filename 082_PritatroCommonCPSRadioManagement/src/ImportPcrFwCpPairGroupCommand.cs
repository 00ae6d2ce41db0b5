/*
 * Imports the firmware packs a user picked in an ImportPCRFirmwaresContext as one batch operation.
 * CanExecute allows the command only when the first argument is such a context with at least one
 * selected pack. ExecuteCmd matches those packs by Guid against the registry's PCR firmware
 * install infos. It then passes the matched entries and the context's Override flag to an
 * ImportPCRFwCpPairGroupBatchOp run through ExecuteBatchOp.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ImportPcrFwCpPairGroupCommand : CommandBase
    {
        public ImportPcrFwCpPairGroupCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            if (paras != null && paras.Any())
            {
                if (paras[0] is ImportPCRFirmwaresContext context
                    && context.SelectedFirmwarePacks != null && context.SelectedFirmwarePacks.Any())
                {
                    return true;
                }
            }
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException("paras");
            }
            var context = paras[0] as ImportPCRFirmwaresContext;


            // Install infos whose GUID matches no selected pack are dropped. A selected pack with
            // no registry entry contributes nothing, so the list can be shorter than the
            // selection.
            var importPCRFwCpPairGroupBatchOp = new ImportPCRFwCpPairGroupBatchOp(
                RegistryAndSettingProxy.GetInstance().RegistryAndSetting.GetPCRFirmwareInstallInfos().Where(n => context.SelectedFirmwarePacks.Any(u => u.Guid == n.GUID)).Cast<PackageFileInfo>().ToList(), context.Override);
            
            this.ExecuteBatchOp(importPCRFwCpPairGroupBatchOp);
            return true;
        }
    }
}
