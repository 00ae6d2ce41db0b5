/*
 * Opens the provisioning-package selection dialog for a set of radios. ExecuteCmd first checks
 * modify access for the radios by serial number and lists the general packages from the local
 * service. It then lets the overridable UpdateVValue mark packages for those radios and shows the
 * dialog with the packages and radios in a SelectGeneralPackageContext.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PrepareSelectProvisioningPackagesCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Null or empty arguments throw instead of returning false; any non-empty argument
            // list enables the command.
            if (paras == null || !paras.Any())
            {
                throw new System.ArgumentNullException();
            }
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new System.ArgumentNullException();
            }

            // paras[0] must be a collection in which every element is a RadioBase; Cast throws on
            // any other element.
            IList<RadioBase> radios = (paras[0] as ICollection).Cast<RadioBase>().ToList();
            // The access check runs first, ahead of listing packages and showing the dialog.
            LocalService.CheckAccessForRadioResources(radios.Select(x => x.SerialNumber).ToList(), "modify");
            
            IEnumerable<GeneralPackage> generalPackages = ((IGeneralPackageLocalService)LocalService).ListGeneralPackages();
            SelectGeneralPackageContext context = new SelectGeneralPackageContext();
            if (radios != null && radios.Any())
            {
                // The marking hook runs only for a non-empty radio list, so overrides may read
                // devices[0].
                UpdateVValue(generalPackages, radios);
            }
            context.Packages = generalPackages;
            context.Devices = radios;
            Interaction.ShowSelectGeneralPackageDialog(context);
            return null;
        }

        /// <summary>
        /// Does nothing here; subclasses set VValue on the packages that should show as marked.
        /// </summary>
        protected virtual void UpdateVValue(IEnumerable<GeneralPackage> packages, IList<RadioBase> devices)
        {
        }
    }
}
