/*
 * Moves focus to the radio-feature field addressed by an RfGuiPath. CanExecute requires exactly
 * one non-null argument of that type before applying the base checks. ExecuteCmd passes that path
 * to the interaction layer's focus call and returns true.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class NavigateToFieldByTopSetCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length != 1)
            {
                return false;
            }

            if (!(paras[0] is RfGuiPath))
            {
                return false;
            }

            return base.CanExecute(paras);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            RfGuiPath gp = paras[0] as RfGuiPath;
            Interaction.FocusOnRadioFeautreField(gp);

            return true;
        }
    }
}
