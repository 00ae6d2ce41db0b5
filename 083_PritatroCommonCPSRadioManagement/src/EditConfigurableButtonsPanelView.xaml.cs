/*
 * Shows the view model's configurable buttons in a list and keeps the list's selection in step
 * with stored settings. On load, the buttons whose Ids the settings accessor returns are selected,
 * along with the Id 0 entry if it exists. Selection changes and Save publish the selected Ids,
 * with Id 0 removed, through the Prism event aggregator. Cancel and unloading both publish the
 * cancel event with a null payload.
 */
namespace Pritatro.CommonCPS.RadioManagement.Common
{
	using Microsoft.Practices.Prism.Events;
	using CommonServiceLocator;
	using Pritatro.CommonCPS.RadioManagement.Events;
	using Pritatro.CommonCPS.RadioManagement.UIModels;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;

	public partial class EditConfigurableButtonsPanelView : UserControl
	{
		public EditConfigurableButtonsPanelView()
		{
			InitializeComponent();
		}

		public void View_Loaded(object sender, RoutedEventArgs e)
		{
			List<int> activeIDs = ConfigurableButtonsSettingsAccessor.GetInstance().GetConfigurableButtonsIDs();
			// Throws if the DataContext is null or is not an
			// EditConfigurableButtonsPanelViewModel, because the result of the as-cast is
			// dereferenced.
			List<ConfigurableButtonData> activeItems = (this.DataContext as EditConfigurableButtonsPanelViewModel).Buttons.Where(x => activeIDs.Contains(x.Id)).ToList();
			// Clearing first stops earlier selections from surviving a reload.
			ConfigurableButtonsList.SelectedItems.Clear();
			SelectScheduleJobOption();
			foreach (ConfigurableButtonData activeItem in activeItems)
			{
				ConfigurableButtonsList.SelectedItems.Add(activeItem);
			}
		}

		public void View_Unloaded(object sender, RoutedEventArgs e)
		{
			// Unloading publishes the same cancel event as the cancel button, so leaving the view
			// without saving counts as a cancel.
			ServiceLocator.Current.GetInstance<IEventAggregator>()
			   .GetEvent<ConfigurableButtonUpdateCancelledRequestedEvent>()
			   .Publish(null);
		}

		public void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
			List<int> buttonIds = GetSelectedItemsIDs();
			eventAggregator.GetEvent<ConfigurableButtonUpdateRequestedEvent>().Publish(buttonIds);
		}

		public void cancelButton_Click(object sender, RoutedEventArgs e)
		{
			ServiceLocator.Current.GetInstance<IEventAggregator>()
				.GetEvent<ConfigurableButtonUpdateCancelledRequestedEvent>()
				.Publish(null);
		}

		public void saveBtn_Click(object sender, RoutedEventArgs e)
		{
			IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
			List<int> buttonIds = GetSelectedItemsIDs();
			eventAggregator.GetEvent<ConfigurableButtonUpdateSubmittedRequestedEvent>().Publish(buttonIds);
		}

		private void SelectScheduleJobOption()
		{
			// The Id 0 entry is selected whenever it exists, but GetSelectedItemsIDs drops it, so
			// selecting Ids 0, 3 and 5 publishes [3, 5].
			ConfigurableButtonData confButton = (this.DataContext as EditConfigurableButtonsPanelViewModel).Buttons.FirstOrDefault(x => x.Id == 0);
			if (confButton == null)
			{
				return;
			}
			ConfigurableButtonsList.SelectedItems.Add(confButton);
		}

		private List<int> GetSelectedItemsIDs()
		{
			List<int> result = ConfigurableButtonsList.SelectedItems.Cast<ConfigurableButtonData>().ToList().Select(x => x.Id).ToList();
			result.RemoveAll(x => x == 0);
			return result;
		}
	}
}
