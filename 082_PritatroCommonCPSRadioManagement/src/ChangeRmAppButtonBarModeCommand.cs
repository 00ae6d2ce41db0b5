/*
 * Decides whether the chosen button bar mode needs applying and, when run, applies it. CanExecute
 * and ExecuteCmd both accept either a SettingsContext or a CpsSettingsContext as the first
 * parameter. They treat the two types the same way, through their ButtonBarMode property.
 * Execution stores the mode as a string in the application settings. It then broadcasts the mode
 * through the Prism event aggregator resolved from the service locator.
 */
using Settings = Pritatro.CommonCPS.RadioManagement.Global.Properties.Settings;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global.Properties;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ChangeRmAppButtonBarModeCommand : CommandBase
    {
        /// <summary>
        /// Enabled when the selected mode differs from its initial selection, or from the string
        /// stored in settings. So an untouched selection is still enabled if the saved value is out
        /// of step with it. Parameters of any other type yield false.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            bool isExecute = false;
            if (paras[0] is SettingsContext)
            {
                var settings = (paras[0] as SettingsContext);
                var buttonBarModeType = settings.ButtonBarMode;
                if (buttonBarModeType.SelectedMode != buttonBarModeType.InitialModeSelection ||
                buttonBarModeType.SelectedMode.ToString() != Settings.Default.ButtonMode)
                {
                    isExecute = true;
                }
            }
            else if (paras[0] is CpsSettingsContext)
            {
                var settings = (paras[0] as CpsSettingsContext);
                var buttonBarModeType = settings.ButtonBarMode;
                if (buttonBarModeType.SelectedMode != buttonBarModeType.InitialModeSelection ||
                buttonBarModeType.SelectedMode.ToString() != Settings.Default.ButtonMode)
                {
                    isExecute = true;
                }
            }
            return isExecute;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // Only a single parameter is handled; otherwise nothing is saved or published, yet
            // true is still returned.
            if (paras.Length == 1)
            {
                if (paras[0] is SettingsContext)
                {
                    var buttonBarMode = (paras[0] as SettingsContext).ButtonBarMode;
                    Settings.Default.ButtonMode = buttonBarMode.SelectedMode.ToString();
                    // Saving before publishing means a subscriber that reads
                    // Settings.Default.ButtonMode already sees the new value.
                    Settings.Default.Save();
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ChangeButtonBarModeEvent>()
                        .Publish(buttonBarMode.SelectedMode);
                }
                else if (paras[0] is CpsSettingsContext)
                {
                    var buttonBarMode = (paras[0] as CpsSettingsContext).ButtonBarMode;
                    Settings.Default.ButtonMode = buttonBarMode.SelectedMode.ToString();
                    Settings.Default.Save();
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ChangeButtonBarModeEvent>()
                        .Publish(buttonBarMode.SelectedMode);
                }
            }
            return true;
        }
    }
}
