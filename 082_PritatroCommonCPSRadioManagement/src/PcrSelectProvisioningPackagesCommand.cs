/*
 * Finishes provisioning-package selection. CanExecute enables the command while any package in the
 * context carries the "✔" mark. ExecuteCmd applies the selected package to the context's devices
 * through a SelectGeneralProvisioningPackagesBatchOp.
 */
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrSelectProvisioningPackagesCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new System.ArgumentNullException("paras");
            }
            SelectGeneralPackageContext context = paras[0] as SelectGeneralPackageContext;
            foreach (var package in context.Packages)
            {
                if (package.VValue == "✔")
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
                throw new System.ArgumentNullException("paras");
            }

            SelectGeneralPackageContext context = paras[0] as SelectGeneralPackageContext;
            // An index of -1 means no package is selected, so the select-files warning is raised
            // as a LegacyCommonException and no batch runs.
            if (context.SelectedPackageIndex == -1)
            {
                throw new LegacyCommonException(Resources.RMC_PM_SelectFilesWarning);
            }
            // The devices are copied into a new list before they are handed to the batch
            // operation.
            SelectGeneralProvisioningPackagesBatchOp batchOp = new SelectGeneralProvisioningPackagesBatchOp(context.Devices.ToList(), context.SelectedPackage);
            ExecuteBatchOp(batchOp);

            return null;
        }
    }
}
