/*
 * Prepares the dialog that assigns an IP programming system to the list of radios given as the
 * first parameter. CanExecute refuses an empty list and allows any list when the runtime is
 * FACTCPS. Otherwise it requires every radio to pass the IP program system service check.
 * ExecuteCmd checks modify access for the radios' serial numbers, loads the systems compatible
 * with their device UUIDs and shows the selection dialog.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrepareAssignIpProgramSystemCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            var radios = paras[0] as IList<RadioBase>;
            if (!radios.Any())
            {
                return false;
            }

            if (RuntimeInfo.PACIdentifier == PACIdentifier.FACTCPS)
            {
                return true;
            }

            // One radio that cannot select a system disables the command for the whole list.
            foreach (var x in radios)
            {
                if (!(SharedServices.ServiceContainer.Instance.IpProgramSystemService.CanRadioSelectAnIPProgramSystem(x.ToEntity())))
                    return false;
            }
            return true;
        }
        protected override object ExecuteCmd(params object[] paras)
        {
            var radios = paras[0] as IList<RadioBase>;
            this.LocalService.CheckAccessForRadioResources(radios.Select(x => x.SerialNumber).ToList(), "modify");

            var deviceUuidList = radios.Select(item => item.DeviceUuid).ToList();
            var ipSystems = LocalService.GetCompatibleIPProgramSystemList(deviceUuidList);

            // the operation should not affect the passed in radios, using clones for ui display

            var context = new SelectIPProgramSystemContext();
            IList<RadioBase> newradios = radios.Select(d => d.Clone() as RadioBase).ToList();
            context.Radios = new System.Collections.ObjectModel.ObservableCollection<RadioBase>(newradios);
            // GetDefaultView wraps the compatible systems in a collection view for the dialog to
            // bind to.
            context.IPProgramSystems = CollectionViewSource.GetDefaultView(ipSystems);
            
            Interaction.ShowSelectIPProgramSystemDialog(context);
            return null;
        }

    }
}
