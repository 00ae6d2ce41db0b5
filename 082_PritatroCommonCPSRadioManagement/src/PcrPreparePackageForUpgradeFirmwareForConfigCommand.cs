/*
 * Prepares a firmware upgrade for a set of radios. CanExecute turns the first argument, a
 * collection of RadioBase items, into a list and asks the PCR validation service whether they can
 * be upgraded; any exception gives false. ExecuteCmd clones the radios, checks modify access for
 * their serial numbers and asks the PCR local service for a select-firmware context. It shows the
 * selection dialog when compatible firmwares exist, and a no-compatible-package notice otherwise.
 */
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrPreparePackageForUpgradeFirmwareForConfigCommand : CommandBase
    {
        public PcrPreparePackageForUpgradeFirmwareForConfigCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            var uiradios = (paras[0] as System.Collections.ICollection).Cast<RadioBase>()
                .ToList();
            try
            {
                return (this.UIValidateService as PcruiValidaionService).CanUpgradeFirmware(uiradios);
            }
            catch
            {
                return false;
            }
        }

        protected override Object ExecuteCmd(params Object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentException("paras");
            }
            // The clones, not the items of the incoming collection, are used for the access check
            // and for building the firmware context.
            var propertyRadios = (paras[0] as System.Collections.ICollection)
                .Cast<RadioBase>()
                .ToList()
                .Select(d => d.Clone() as RadioBase)
                .ToList();

            LocalService.CheckAccessForRadioResources(
                propertyRadios.Select(x=>x.SerialNumber).ToList(),
                "modify");

            var context = (this.LocalService as IPcrLocalService)
                .GenerateSelectFirmwareContext(propertyRadios);
            if (context.Firmwares != null && context.Firmwares.Any())
            {
                Interaction.ShowSelectFirmwareDialog(context);
            }
            else
            {
                Interaction.ShowNotificationDialog(Resources.Waring_NoCompatiblePackage, Resources.Validator_MessageBox_Caption);
            }
            return null;
        }
    }
}
