/*
 * Enables the reset-identifiers action only when exactly one radio is selected and its product
 * family allows a reset. The radio must also be in sync, allow a new job for its job status and
 * need no switchover.
 */
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The prepare for reset device identifiers command.
    /// </summary>
    public class PrepareResetIdentifiersCommand : CommandBase
    {
        /// <summary>
        /// The can execute.
        /// </summary>
        /// <param name="paras">
        /// The paras.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            // This flag is never set to true; it only serves as the false result returned by the
            // early exits.
            bool isJobInProcess = false;

            if (paras.Length == 0)
            {
                return isJobInProcess;
            }

            // paras[0] must be an ObservableCollection<RadioBase>. Any other type gives null, and
            // Count then throws.
            var selectedRadios = paras[0] as ObservableCollection<RadioBase>;
            if (selectedRadios.Count != 1)
            {
                return isJobInProcess;
            }

            var device = selectedRadios[0];

            // Radios of these three product families never allow the reset.
            if (device.ProductFamily == ProductFamily.CentracomGeneric1 || device.ProductFamily == ProductFamily.BKR9000 ||
                device.ProductFamily == ProductFamily.ESA)
            {
                return false;
            }

            // Switchover is judged from both the job status and the cruncher status. A null
            // IsOutOfSync counts as in sync, since only true is rejected.
            var isSwitchoverRequired = UIValidateService.IsRadioSwitchoverRequired(device.JobStatus, device.CruncherStatus);
            if (device.IsOutOfSync != true && ServiceContainer.Instance.ValidationService.CanCreateJob(device.JobStatus)
                && !isSwitchoverRequired)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The execute command.
        /// </summary>
        /// <param name="paras">
        /// The paras.
        /// </param>
        /// <returns>
        /// The System.Object.
        /// </returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            return null;
        }
    }
}
