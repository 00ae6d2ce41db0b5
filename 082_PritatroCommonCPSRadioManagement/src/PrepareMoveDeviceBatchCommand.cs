/*
 * Opens the move-device dialog for a selection of radios. CanExecute requires modify access under
 * the radio-central role check, a non-empty radio selection and a non-empty group collection. It
 * also requires that no selected radio is in a timed-out, verification-failed, retrying or
 * requeued job state. ExecuteCmd checks modify access for the selected serial numbers, then builds
 * a MoveDeviceContext from the full group tree and the selection and passes it to the interaction
 * service.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PrepareMoveDeviceBatchCommand:CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(ServerAccessor.ServerActionModify))
            {
                return false;
            }

            // The first argument must be an ObservableCollection of RadioBase and the second an
            // ObservableCollection of Group.
            if (!(paras[0] as ObservableCollection<RadioBase>).Any())
            {
                return false;
            }

            if (!((paras[1] as ObservableCollection<Group>).Any()))
            {
                return false;
            }
            
            if(paras[0]!=null)
            {
                ObservableCollection<RadioBase> radios = paras[0] as ObservableCollection<RadioBase>;
                if (radios.Any())
                {
                    foreach (RadioBase radio in radios)
                    {
                        // A single radio in one of these four states disables the whole command.
                        // Radios without a job status do not block it.
                        if(radio.JobStatus.HasValue)
                        {
                            if(radio.JobStatus.Value == JobStatus.CPS_TIME_OUT ||
                            radio.JobStatus.Value == JobStatus.VERIFICATION_FAILED||
                            radio.JobStatus.Value == JobStatus.RETRYING ||
                            radio.JobStatus.Value == JobStatus.REQUEUED)
                            {
                                return false;
                            }
                        }
                        
                    }
                }
            }


            return true;
        }
        
        protected override object ExecuteCmd(params object[] paras)
        {
            ObservableCollection<RadioBase> radios = paras[0] as ObservableCollection<RadioBase>;
            // The access check runs on every selected serial number before the group tree is
            // loaded and the dialog opens.
            this.LocalService.CheckAccessForRadioResources(
                radios.Select(x => x.SerialNumber).ToList(), "modify");
            MoveDeviceContext context = new MoveDeviceContext()
            {
                Groups = ServiceContainer.Instance.GroupService.GetGroupsTree(),
                Radios = radios
            };
            InteractionFactory.GetInstance().ShowMoveDeviceDialog(context);

            return null;
        }
    }
}
