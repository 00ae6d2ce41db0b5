/*
 * Defines a menu view for the "CPSLiteMenuRegion" region and its view model, both exported through
 * MEF. The view model does nothing beyond passing the event aggregator to its base. The view
 * subscribes to ActiveMainModuleChangedEvent when it is built, but the handler is empty. The exit
 * click handler closes the application's main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using System.ComponentModel.Composition;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    [Export]
    public class CPSLiteMenuViewModel : ViewModelBase 
    {
        [ImportingConstructor]
        public CPSLiteMenuViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
        }
    }

    /// <summary>
    /// Interaction logic for CPSLiteMenuView.xaml
    /// </summary>
    [ViewExport(RegionName = "CPSLiteMenuRegion")]
    public partial class CPSLiteMenuView : UserControl
    {
        [ImportingConstructor]
        public CPSLiteMenuView(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            eventAggregator.GetEvent<ActiveMainModuleChangedEvent>().Subscribe(OnActiveMainModuleChanged);
        }

        [Import]
        public CPSLiteMenuViewModel ViewModel
        {
            // The view model lives in DataContext. The getter returns null when DataContext holds
            // an object of another type.
            get { return DataContext as CPSLiteMenuViewModel; }
            set { DataContext = value; }
        }

        private void OnActiveMainModuleChanged(string activeMainModule)
        {
        }
                

        private void MenuItemExit_Click(object sender, EventArgs e)
        {
            Application.Current.MainWindow.Close();
        }

      
    }
}
