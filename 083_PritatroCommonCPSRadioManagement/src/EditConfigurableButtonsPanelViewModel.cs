/*
 * Popup view model that lists the configurable buttons for editing. It takes the list from the
 * ConfigurableButtonsDataProvider singleton and inserts a schedule-job entry at index 0 so that it
 * appears first. That entry has id ScheduleJobButtonId and mode All.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class EditConfigurableButtonsPanelViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// Id given to the schedule-job entry inserted at the front of Buttons.
        /// </summary>
        public const int ScheduleJobButtonId = 0;

        public ObservableCollection<ConfigurableButtonData> Buttons { get; set; }

        public EditConfigurableButtonsPanelViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler)
            : base(eventAggregator, commandHandler)
        {
            Buttons = ConfigurableButtonsDataProvider.GetInstance().GetButtons();
            Buttons.Insert(0, new ConfigurableButtonData(
                ScheduleJobButtonId,
                Resources.RMC_Title_ScheduleJob,
                Resources.RMC_Title_ScheduleJob,
                string.Empty, null, ConfigurableButtonMode.All, ConfigurableButtonCategory.None));
        }
    }
}
