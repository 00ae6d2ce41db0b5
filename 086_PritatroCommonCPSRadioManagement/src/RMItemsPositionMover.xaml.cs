/*
 * Reorders the bound list by moving the selected entry one place up or down, editing the
 * ItemsSource list in place through IList. Button enablement is recomputed on every selection
 * change and reset to disabled when the data context changes.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMItemsPositionMover : UserControl
    {
        public RMItemsPositionMover()
        {
            InitializeComponent();
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            var selectedItem = lbItems.SelectedItem;
            var itemsList = lbItems.ItemsSource as IList;
            // Up is enabled only when SelectedIndex > 0, so index - 1 stays in range; with three
            // items, index 2 is removed and reinserted at 1.
            var index = itemsList.IndexOf(selectedItem);
            itemsList.RemoveAt(index);
            itemsList.Insert(index - 1, selectedItem);
            // Removing the item drops the selection, so it is restored here, which raises
            // SelectionChanged and re-evaluates both buttons for the new position.
            lbItems.SelectedItem = selectedItem;
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            var selectedItem = lbItems.SelectedItem;
            var itemsList = lbItems.ItemsSource as IList;
            var index = itemsList.IndexOf(selectedItem);
            itemsList.RemoveAt(index);
            itemsList.Insert(index + 1, selectedItem);
            lbItems.SelectedItem = selectedItem;
        }

        private void lbItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            btnUp.IsEnabled = lbItems.SelectedIndex > 0;
            // Down is disabled both for the last item and when nothing is selected (-1); with
            // three items, index 2 disables it.
            btnDown.IsEnabled = lbItems.SelectedIndex != lbItems.Items.Count - 1 && lbItems.SelectedIndex != -1;
        }

        public void itemsMover_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            btnUp.IsEnabled = false;
            btnDown.IsEnabled = false;
        }
    }
}
