/*
 * Runs the bound command each time the selected records or selected cells of a XamDataGrid change.
 * The command gets the data items behind the whole current selection.
 */
using Infragistics.Windows.DataPresenter;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Specialized;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class DataGridSelectedItemsChangedCommandBehavior : CommandBehaviorBase<XamDataGrid>
    {
        public DataGridSelectedItemsChangedCommandBehavior(XamDataGrid dataGrid)
            : base(dataGrid)
        {
            // Both collections share one handler, so a change that alters records and cells
            // together runs the command once for each collection.
            dataGrid.SelectedItems.Records.CollectionChanged += new NotifyCollectionChangedEventHandler(dataGrid_SelectedItemsChanged);
            dataGrid.SelectedItems.Cells.CollectionChanged += new NotifyCollectionChangedEventHandler(dataGrid_SelectedItemsChanged);
        }

        private void dataGrid_SelectedItemsChanged(object sender, EventArgs e)
        {
            // The parameter is rebuilt from the grid's current selection, not from the event args,
            // so it is always the full selection rather than the added or removed part.
            this.CommandParameter = this.TargetObject.SelectedItems.GetDataItemsFromSelectedCellsOrRecords<UIModelBase>();
            ExecuteCommand();
        }

    }
}
