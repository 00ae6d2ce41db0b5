/*
 * Replaces a XamDataGrid's built-in column sorting with a bound command. Each Sorting event is
 * cancelled. The field's Tag is then set to the direction name as a string, and the command
 * receives the field name, that string, and the index of the selected record. Only one field in
 * the first field layout carries a Tag after each sort, and repeated clicks on the same field
 * toggle its direction.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

using Microsoft.Practices.Prism.Commands;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public class GridSortByColumnBehavior: CommandBehaviorBase<XamDataGrid>
    {
        public GridSortByColumnBehavior(XamDataGrid grid)
            : base(grid)
        {
            grid.Sorting += new EventHandler<SortingEventArgs>(grid_Sorting);
        }

        void grid_Sorting(object sender, SortingEventArgs e)
        {
            // Cancelling keeps the grid from sorting on its own, so any ordering is left to the
            // command.
            e.Cancel = true;
            XamDataGrid grid = sender as XamDataGrid;

            // Only the first other tagged field is cleared. As long as only this handler sets
            // Tags, there is at most one such field.
            var clearTag = grid.FieldLayouts[0].Fields.FirstOrDefault(f => f.Name != e.Field.Name && f.Tag != null);
            if (clearTag != null)
            {
                clearTag.Tag = null;
            }


            // Example: the first click on a field with no Tag takes the grid's proposed direction,
            // say Ascending. Each later click on the same field flips it, to Descending and then
            // back to Ascending.
            if (e.Field.Tag != null)
            {
                // The cast assumes Tag is a string. A string that is neither direction name is
                // left unchanged.
                if ((string)e.Field.Tag == ListSortDirection.Ascending.ToString())
                {
                    e.Field.Tag = ListSortDirection.Descending.ToString();
                }
                else if ((string)e.Field.Tag == ListSortDirection.Descending.ToString())
                {
                    e.Field.Tag = ListSortDirection.Ascending.ToString();
                }

            }
            else
            {
                if (e.SortDescription.Direction == ListSortDirection.Ascending)
                {
                    e.Field.Tag = ListSortDirection.Ascending.ToString();
                }
                else
                {
                    e.Field.Tag = ListSortDirection.Descending.ToString();
                }
            }

            // The third item is -1 unless exactly one record is selected. Zero or several selected
            // records both give -1.
            object[] paras = { e.Field.Name, e.Field.Tag,(grid.SelectedItems.Records.Count==1)?grid.SelectedItems.Records[0].Index:-1};

            this.CommandParameter = paras;
            ExecuteCommand();

         }

    }
}
