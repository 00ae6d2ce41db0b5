// Stand-in for Infragistics.Controls.Grids: XamGrid, its columns, rows and cells. Plain: rows are
// not generated from ItemsSource; settings hold their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Infragistics.Controls.Grids
{
    public class XamGrid : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(XamGrid), null);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public ColumnBaseCollection Columns { get; } = new ColumnBaseCollection();

        public RowCollection Rows { get; } = new RowCollection();

        public CellBase ActiveCell { get; set; }

        public EditingSettings EditingSettings { get; } = new EditingSettings();

        public SelectionSettings SelectionSettings { get; } = new SelectionSettings();

        public SortingSettings SortingSettings { get; } = new SortingSettings();

        public GroupBySettings GroupBySettings { get; } = new GroupBySettings();

        /// <summary>
        /// This stub never raises either event, since it creates no rows and setting ActiveCell
        /// only stores the cell. The Infragistics grid raises InitializeRow for each row it creates
        /// and ActiveCellChanged when the active cell changes.
        /// </summary>
        public event EventHandler<EventArgs> ActiveCellChanged;

        public event EventHandler<InitializeRowEventArgs> InitializeRow;

        /// <summary>
        /// The body is empty here; the Infragistics grid opens its column chooser.
        /// </summary>
        public void ShowColumnChooser()
        {
        }
    }

    public class Column : DependencyObject
    {
        public string Key { get; set; }

        public string HeaderText { get; set; }

        public bool IsSortable { get; set; } = true;

        public bool IsHideable { get; set; } = true;

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        public VerticalAlignment VerticalContentAlignment { get; set; }

        public IValueConverter ValueConverter { get; set; }

        public object ValueConverterParameter { get; set; }

        public object SortComparer { get; set; }
    }

    public class UnboundColumn : Column
    {
        public DataTemplate ItemTemplate { get; set; }

        public DataTemplate MergedItemTemplate { get; set; }

        public DataTemplate EditorTemplate { get; set; }
    }

    /// <summary>The columns of a grid, also found by key.</summary>
    public class ColumnBaseCollection : ObservableCollection<Column>
    {
        public Column this[string key] => this.FirstOrDefault(c => c.Key == key);
    }

    public struct RowHeight
    {
        public RowHeight(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }

    public class Row
    {
        public Row(object data)
        {
            Data = data;
        }

        public object Data { get; }

        public RowHeight Height { get; set; }

        public List<CellBase> Cells { get; } = new List<CellBase>();
    }

    public class RowCollection : ObservableCollection<Row>
    {
    }

    public class CellBase
    {
        public CellBase(Row row, Column column)
        {
            Row = row;
            Column = column;
        }

        public Row Row { get; }

        public Column Column { get; }

        public object Value { get; set; }
    }

    public enum EditingType
    {
        None
    }

    public class EditingSettings
    {
        public EditingType AllowEditing { get; set; }
    }

    public class SelectionSettings
    {
        public ObservableCollection<CellBase> SelectedCells { get; } = new ObservableCollection<CellBase>();
    }

    public class SortingSettings
    {
        public bool AllowSorting { get; set; } = true;

        public bool ShowSortIndicator { get; set; } = true;
    }

    public class GroupBySettings
    {
        public ObservableCollection<Column> GroupByColumns { get; } = new ObservableCollection<Column>();
    }

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(Row row)
        {
            Row = row;
        }

        public Row Row { get; }
    }
}

namespace Infragistics.Controls.Grids.Primitives
{
    /// <summary>The header cell of a XamGrid column.</summary>
    public class HeaderCellControl : ContentControl
    {
    }
}
