/*
 * Starts a batch spell check over the radios selected in the radio view. CanExecute admits one
 * list of 1 to 1000 radios, none mismatched or out of sync and each with a working configuration
 * or template. It also requires that no check is running or cancelling. ExecuteCmd hands the list
 * to SpellCheckReportor.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System.Collections.Generic;
    using System.Linq;

    internal class PrepareSpellCheckCommandInRadioView : CommandBase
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

            if (!radios.Any())
            {
                return false;
            }

            // A list of exactly 1000 radios is still accepted; 1001 disables the command.
            if (radios.Count > 1000)
            {
                return false;
            }

            foreach (RadioBase radio in radios)
            {
                // A null out-of-sync flag counts as in sync; a mismatched or out-of-sync radio
                // disables the whole batch.
                if (radio.MismatchFlags || radio.IsOutOfSync.GetValueOrDefault())
                {
                    return false;
                }

                // A radio needs at least one of the two working UUIDs; a template alone is enough.
                if (!radio.WorkingConfigurationUuid.HasValue && !radio.WorkingTemplateUuid.HasValue)
                {
                    return false;
                }
            }

            // Checks never overlap: a check that is running or still cancelling disables the
            // command.
            if (SpellCheckReportor.GetInstance().IsRunning || SpellCheckReportor.GetInstance().IsCancelling)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            IList<RadioBase> radios = paras[0] as IList<RadioBase>;

            // If the batch does not start and a summaries context exists, the another-task-running
            // notice is shown and the command returns false. If no such context exists, an
            // exception is thrown instead.
            if (!SpellCheckReportor.GetInstance().BatchSpellCheck(radios))
            {
                if (SpellCheckSummariesContext.GetInstance() != null)
                {
                    Interaction.ShowNotificationDialog(
                       Resources.RMC_SpellCheck_AnotherTaskIsRunning,
                       Resources.Validator_MessageBox_Caption);
                    return false;
                }
                else
                {
                    throw new LegacyCommonException();
                }
            }

            return true;
        }
    }
}
