/*
 * Runs firmware recovery on the radios of a SelectFirmwareContext. The command is enabled once a
 * firmware is selected. ExecuteCmd builds one PCRRecoverFirmwareBatchOpForConfig over a copy of
 * the radio list. For a single-radio operation it runs that op directly and stores the job
 * container on the context; otherwise it hands the op to ExecuteBatchOp.
 */
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrRecoverFirmwareCommand : CommandBase
    {
        public PcrRecoverFirmwareCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            // Missing parameters throw here rather than simply disabling the command.
            if (paras == null || !paras.Any())
            {
                throw new System.ArgumentNullException(nameof(paras));
            }

            var context = paras[0] as SelectFirmwareContext;

            if( context!.SelectedFirmware is null)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new System.ArgumentNullException(nameof(paras));
            }
            var context = paras[0] as SelectFirmwareContext;

            ObservableCollection<RadioBase> radios = context.Radios; 

            // ToList gives the op its own list, so later changes to the observable collection do
            // not alter it.
            var op = new PCRRecoverFirmwareBatchOpForConfig(context.SelectedFirmware, radios.ToList());

            // A single radio runs synchronously, and its job container is handed back through the
            // context.
            if(context!.IsSingleRadioOperation)
            {
                context.JobContainer = op.DoWork();
            }
            else
            {
                ExecuteBatchOp(op);
            }
            return null;
        }
    }
}
