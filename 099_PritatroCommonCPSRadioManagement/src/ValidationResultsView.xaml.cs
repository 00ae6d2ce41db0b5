/*
 * Code-behind for the validation results grid. Double-clicking a row publishes a navigation
 * request through the event aggregator, carrying that row's data item. Changes to the selection
 * update the main view model in two ways. The first selected record becomes its single selected
 * invalid result. The whole selection is copied into the SelectedInvalidResultItems property, and
 * then the reset button's command is told to re-check whether it can run.
 */
using Infragistics.Windows.DataPresenter.Events;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using System.Collections.Specialized;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
	/// <summary>
	/// Interaction logic for ValidationResultsView.xaml
	/// </summary>
	public partial class SetValidationResultsView
	{
		/// <summary>
		/// Created lazily, so the service locator is only asked for the aggregator when a
		/// double-click first needs it.
		/// </summary>
		private readonly Lazy<IEventAggregator> _eventAggregator;

		public static readonly DependencyProperty SelectedInvalidResultItemsProperty =
		DependencyProperty.Register("SelectedInvalidResultItems", typeof(ObservableCollection<InvalidResultItem>), typeof(SetValidationResultsView),
		new PropertyMetadata(new ObservableCollection<InvalidResultItem>()));

		public ObservableCollection<InvalidResultItem> SelectedInvalidResultItems
		{
			get { return (ObservableCollection<InvalidResultItem>)GetValue(SelectedInvalidResultItemsProperty); }
			set { SetValue(SelectedInvalidResultItemsProperty, value); }
		}

		public SetValidationResultsView()
		{
			_eventAggregator = new Lazy<IEventAggregator>(() => ServiceLocator.Current.GetInstance<IEventAggregator>());

			InitializeComponent();

			// This subscription comes after InitializeComponent because the grid field exists only
			// once the XAML has loaded.
			dgrValidationResults.SelectedItems.Records.CollectionChanged += SelectedRecords_CollectionChanged;
		}

		private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// The sender must be a record presenter whose data item is an RfGuiPath; otherwise a
			// cast here throws.
			_eventAggregator.Value.GetEvent<GoToInvalidItemRequestedEvent>().Publish((RfGuiPath)((Infragistics.Windows.DataPresenter.DataRecordPresenter)sender).DataRecord.DataItem);
		}

		private void SelectedRecords_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// With no data context there is no view model to update, so the selected-items
			// property and the button refresh are skipped as well.
			if (DataContext == null)
				return;
			
			if (dgrValidationResults.SelectedItems.Records.Count > 0)
			{
				// Only record 0 feeds the single selection; with three rows selected, the other
				// two reach only SelectedInvalidResultItems.
				InvalidResultItem invalidResult = (dgrValidationResults.SelectedItems.Records[0] as Infragistics.Windows.DataPresenter.DataRecord).DataItem as InvalidResultItem;
				(DataContext as MainViewModel).SelectedInvalidResult = invalidResult;
			}
			else
			{
                (DataContext as MainViewModel).SelectedInvalidResult = null;
			}	
			
			// A new collection is assigned rather than the old one being edited, so the property
			// change reaches bindings. The button's CanExecute is then raised again; if its
			// command is not that DelegateCommand type, nothing is raised.
			SelectedInvalidResultItems = new ObservableCollectionFast<InvalidResultItem>(dgrValidationResults.SelectedItems.GetDataItemsFromSelectedCellsOrRecords<InvalidResultItem>());
			(btnResetCurrentTopSet.Command as DelegateCommand<ObservableCollection<InvalidResultItem>>)?.RaiseCanExecuteChanged();
		}
	}
}
