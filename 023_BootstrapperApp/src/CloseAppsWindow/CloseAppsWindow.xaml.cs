/*
 * A dialog that lists the applications to close and returns the user's choice through
 * DialogResult: true for Retry and false for Cancel.
 */
using System.CodeDom.Compiler;
using System.Windows;

namespace BootstrapperApp.CloseAppsWindow
{
    /// <summary>
    /// Interaction logic for CloseAppsWindow.xaml
    /// </summary>
    public partial class CloseAppsWindow
    {
        public CloseAppsWindow(List<string> appToCloseList)
        {
            this.InitializeComponent();
            this.AppListBox.ItemsSource = appToCloseList;
        }


        private void RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // WPF allows DialogResult to be set only when the window was opened with ShowDialog,
            // which then returns this value.
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
