/*
 * Code-behind for the menu view exported into the menu region: MEF builds it through the importing
 * constructor, then fills the ViewModel import, which becomes the data context for the XAML
 * bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using System.ComponentModel.Composition;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for MenuView.xaml
    /// </summary>
    [ViewExportAttribute(RegionName = RegionNames.MenuRegion)]
    public partial class MenuView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public MenuView(IEventAggregator eventAggregator)
        {
            // Loads the XAML before MEF sets the ViewModel property import, which happens only
            // after construction.
            InitializeComponent();
        }

        /// <summary>
        /// The View Model property
        /// </summary>
        [Import]
        public MenuViewModel ViewModel
        {
            set { DataContext = value; }
            // Yields null when the data context is not a MenuViewModel.
            get { return DataContext as MenuViewModel; }
        }

        /// <summary>
        /// Closes the application.
        /// </summary>
        private void MenuItemExit_Click(object sender, System.EventArgs e)
        {
            Application.Current.MainWindow.Close();
        }
    }
}
