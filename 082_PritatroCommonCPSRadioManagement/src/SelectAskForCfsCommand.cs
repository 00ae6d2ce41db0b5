/*
 * Enables the command only when RadioASKMapping holds as many entries as there are radios, for
 * example 3 mappings for 3 radios; executing it returns null with no other effect.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class SelectAskForCfsCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            SelectASKForCFSContext selectASKForCFSContext = paras[0] as SelectASKForCFSContext;
            if (selectASKForCFSContext.RadioASKMapping.Count == selectASKForCFSContext.Radios.Count)
            {
                return true;
            }
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return null;
        }
    }
}
