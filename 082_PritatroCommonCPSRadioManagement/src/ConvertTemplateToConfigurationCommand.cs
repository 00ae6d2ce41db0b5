/*
 * Enables the template-to-configuration command only for a single radio that is not marked out of
 * sync and has a working template.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ConvertTemplateToConfigurationCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            #region DEF-13118:
            if (1 != paras.Length)
            {
                return false;
            }

            RadioBase radio = paras[0] as RadioBase;
            if (null == radio)
            {
                return false;
            }

            // A null IsOutOfSync counts as in sync; only an explicit true disables the command.
            if (true == radio.IsOutOfSync)
            {
                return false;
            }

            return (null != radio.WorkingTemplateUuid);
            #endregion
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            return true;
        }
    }
}
