/*
 * Reads the dealer info lines from either settings context with one shared helper, compares them
 * with the saved application settings to enable the command, and then writes and saves all three.
 */
using Settings = Pritatro.CommonCPS.RadioManagement.Global.Properties.Settings;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Saves the dealer information printed on reports. paras[0] is a SettingsContext or a
    /// CpsSettingsContext.
    /// </summary>
    internal class SaveDealerInfoCommand : CommandBase
    {
        /// <summary>
        /// Enabled only when a line differs from the saved one.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            var dealerInfo = GetDealerInfo(paras[0]);
            if (dealerInfo == null)
            {
                return false;
            }

            // The Center line is kept in the DealerInfoMiddle setting; for example, a saved Center
            // of "B" against a typed "C" enables the command.
            return dealerInfo.Left != Settings.Default.DealerInfoLeft
                || dealerInfo.Center != Settings.Default.DealerInfoMiddle
                || dealerInfo.Right != Settings.Default.DealerInfoRight;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var dealerInfo = GetDealerInfo(paras[0]);
            // Once written, these values make CanExecute return false until a line is edited
            // again.
            Settings.Default.DealerInfoLeft = dealerInfo.Left;
            Settings.Default.DealerInfoMiddle = dealerInfo.Center;
            Settings.Default.DealerInfoRight = dealerInfo.Right;
            Settings.Default.Save();
            return true;
        }

        private static DealerInfo GetDealerInfo(object context)
        {
            // A SettingsContext with null DealerInfo falls through to the CpsSettingsContext cast,
            // which gives null.
            return (context as SettingsContext)?.DealerInfo ?? (context as CpsSettingsContext)?.DealerInfo;
        }
    }
}
