using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Infragistics.Controls.Grids;
using Microsoft.Win32;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Res = Pritatro.CommonCPS.ResourceRepository.Resources;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Base of the contact lists: grids of a set category's contacts, driven by the set presenter
    /// of the enclosing editor.
    /// </summary>
    public abstract class RMContactList : XamGridContainer
    {
        public static readonly DependencyProperty SetPresenterProperty = DependencyProperty.Register(
                "SetPresenter",
                typeof(RMSetPresenter),
                typeof(RMContactList),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The category whose sets the grids show, as last bound by ReBindingItemsSource.
        /// </summary>
        protected SetCategory setCategory;

        public RMSetPresenter SetPresenter
        {
            get { return (RMSetPresenter)GetValue(SetPresenterProperty); }
        }

        /// <summary>
        /// Binds the grids to the category's sets as the converter filters them.
        /// </summary>
        public abstract void ReBindingItemsSource(IValueConverter datasrouceConverter, SetCategory activeSetCategory);

        /// <summary>
        /// The set of the active cell (a field's set, else the row's set, or a flat row's parent
        /// set) becomes the one selected set of its category, and the presenter's set commands
        /// re-query whether they can run.
        /// </summary>
        protected void HandleActiveCellChanged(object sender)
        {
            CellBase cell = (sender as XamGrid)?.ActiveCell;
            Set set = (cell?.Value as FieldBase)?.Parent as Set ?? cell?.Row.Data as Set ?? (cell?.Row.Data as FlatParentChildSet)?.ParentSet;
            if (set?.Parent is SetCategory category)
            {
                category.SelectedSets.Clear();
                category.SelectedSets.Add(set);
            }

            if (SetPresenter != null)
            {
                SetPresenter.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.AddMultipleSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareCopyEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareShowEmbeddedSetRelatedSetsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Writes the grid's shown rows to a CSV file the user picks: one column per grid column,
        /// headed by its header text. Rows of hidden sets are left out.
        /// </summary>
        protected void Export(XamGrid grid)
        {
            var dialog = new SaveFileDialog { Filter = Res.RMC_Filter_CSV };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            List<Column> columns = grid.Columns.ToList();
            var records = grid.Rows.Where(row => !(row.Data is Set set && !set.IsVisible) && !(row.Data is FlatParentChildSet flat && !flat.IsVisible))
                .Select(row => columns.Select(column => row.Cells.FirstOrDefault(cell => cell.Column == column)?.Value?.ToString() ?? string.Empty).ToList())
                .ToList();
            new CsvFile().ExportToCSV(dialog.FileName, columns.Select(column => column.HeaderText ?? column.Key).ToList(), records);
        }
    }
}
