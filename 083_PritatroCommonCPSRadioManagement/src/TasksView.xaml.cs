/*
 * Code-behind for a task grid view that publishes the grid's record count, tagged as the task
 * pane, through the Prism event aggregator whenever records change, and passes a double-clicked
 * job to the view model's detail command.
 */
using Infragistics.Windows.DataPresenter;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Events;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public partial class TasksView : UserControl
    {
        public TasksView()
        {
            InitializeComponent();
            // Subscribing after InitializeComponent, once the grid exists, so every add, remove or
            // reset republishes the count.
            dgrJobContainer.Records.CollectionChanged += Records_CollectionChanged;
        }
        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any exception while resolving or publishing is swallowed, so nothing is published
            // for that change.
            try
            {
                IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                int jobsCount = dgrJobContainer.Records.Count;
                KeyValuePair<DockPanelNames, int> outputPair = new KeyValuePair<DockPanelNames, int>(DockPanelNames.TASK, jobsCount);
                eventAggregator.GetEvent<OutputPaneItemChangedEvent>().Publish(outputPair);
            }
            catch
            {

            }
        }
        public void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The sender must be a DataRecordPresenter whose item is a JobContainer, or this cast
            // throws.
            var clickedJobContainer = (JobContainer)((DataRecordPresenter)sender).DataRecord.DataItem;
            DelegateCommand<JobContainer> showJobDetailCommand = (DataContext as TasksViewModel)?.ShowJobDetailCommand;
            // The command runs only when DataContext is a TasksViewModel with a command that
            // accepts this job.
            if (showJobDetailCommand != null && showJobDetailCommand.CanExecute(clickedJobContainer))
            {
                showJobDetailCommand.Execute(clickedJobContainer);
            }
        }

    }
}
