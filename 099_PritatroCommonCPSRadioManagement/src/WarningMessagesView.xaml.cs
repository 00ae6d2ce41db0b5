/*
 * Code-behind for the warnings grid. Double-clicking a row publishes a navigation request carrying
 * that row's data item. Each change in selection pushes the first selected warning into the main
 * view model, or null when nothing is selected.
 */
using Infragistics.Windows.DataPresenter.Events;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
	/// <summary>
	/// Interaction logic for WarningMessagesView.xaml
	/// </summary>
	public partial class SetWarningMessagesView
	{
		/// <summary>
		/// Resolved on first use, when a double-click publishes.
		/// </summary>
		private readonly Lazy<IEventAggregator> _eventAggregator;

		public SetWarningMessagesView()
		{
			_eventAggregator = new Lazy<IEventAggregator>(() => ServiceLocator.Current.GetInstance<IEventAggregator>());

			InitializeComponent();

			// Here the grid's SelectedItemsChanged event is used rather than the record
			// collection's change notifications.
			dgrWarnings.SelectedItemsChanged += dgrWarnings_SelectedItemsChanged;
		}

		private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Requires the row's data item to be an RfGuiPath, or the cast throws.
			_eventAggregator.Value.GetEvent<GoToInvalidItemRequestedEvent>().Publish((RfGuiPath)((Infragistics.Windows.DataPresenter.DataRecordPresenter)sender).DataRecord.DataItem);
		}

		private void dgrWarnings_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
		{
			// Without a data context there is no view model to update.
			if (DataContext == null)
				return;
			
			if (dgrWarnings.SelectedItems.Records.Count > 0)
			{
				// Only the first selected record is passed on, even when several rows are
				// selected.
				WarningResultItem warningResult =
				(dgrWarnings.SelectedItems.Records[0] as Infragistics.Windows.DataPresenter.DataRecord).DataItem as WarningResultItem;
				(DataContext as MainViewModel).SelectedWarningResult = warningResult;
			}
			else
			{
				(DataContext as MainViewModel).SelectedWarningResult = null;
			}
		}
	}
}
