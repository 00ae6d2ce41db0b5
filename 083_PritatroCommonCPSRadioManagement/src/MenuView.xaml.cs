/*
 * Menu view code-behind exported to the menu region; the importing constructor builds the XAML
 * tree, then MEF assigns the imported MenuViewModel as data context, and the exit item's click
 * handler closes the main window.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Win32;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Events;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for MenuView.xaml
    /// </summary>
    [ViewExport(RegionName = RegionNames.MenuRegion)]
    public partial class MenuView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public MenuView(IEventAggregator eventAggregator)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The View Model property
        /// </summary>
        [Import]
        public MenuViewModel ViewModel
        {
            // A cast rather than a stored field, so it returns null while no MenuViewModel is the
            // data context.
            get { return DataContext as MenuViewModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Closes the application.
        /// </summary>
        private void MenuItemExit_Click(object sender, EventArgs e)
        {
            // Exit goes through the main window's Close, so that window's closing handlers still
            // run.
            Application.Current.MainWindow.Close();
        }
    }
}
