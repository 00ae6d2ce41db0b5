/*
 * Opens the CPS reports window for one radio. CanExecute requires exactly one argument holding a
 * list of exactly one radio. That radio must have no mismatch flags, not be out of sync, have a
 * working configuration and not belong to the CPS_1_2, CPS_1_3 or CPS_1_4 families.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrepareReportsCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length != 1 || paras[0] == null || !(paras[0] is IList<RadioBase>))
            {
                return false;
            }

            IList<RadioBase> radios = paras[0] as IList<RadioBase>;
            if (radios == null)
            {
                return false;
            }
            if (radios.Count != 1)
            {
                return false;
            }
            foreach (RadioBase radio in radios)
            {
                if (radio.MismatchFlags == true || radio.IsOutOfSync == true
                    || !radio.WorkingConfigurationUuid.HasValue)
                {
                    return false;
                }
                //compare radio with configuration except CPS1.2
                if (radio.ProductFamily != ProductFamily.CPS_1_2
                    && radio.ProductFamily != ProductFamily.CPS_1_3
                    && radio.ProductFamily != ProductFamily.CPS_1_4)
                {
                    // Any other family passes; e.g. an in-sync ASTRO_25 radio with a working
                    // configuration enables the command, while the same radio as CPS_1_3 does not.
                    continue;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        protected override object ExecuteCmd(params object[] paras)
        {
            // The context is built from the first radio, the only one CanExecute allows.
            Interaction.ShowCpsReportsWindow(new CpsReportsContext(((IList<RadioBase>)paras[0])[0]));
            return true;
        }
    }
}
