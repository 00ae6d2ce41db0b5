// Stand-in for Infragistics.Windows.DataPresenter (XamDataGrid, its field layouts, records and
// cells). Plain: properties store values and collections are real collections; the grid builds no
// records or presenters of its own, so Records stays empty unless filled by code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public class DataPresenterBase : Control
    {
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(IEnumerable), typeof(DataPresenterBase), null);

        public DataPresenterBase()
        {
            Records = new DataRecordCollection(this);
            SelectedItems = new SelectedItemHolder();
        }

        public IEnumerable DataSource
        {
            get => (IEnumerable)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        public FieldLayoutCollection FieldLayouts { get; } = new FieldLayoutCollection();

        public FieldLayoutSettings FieldLayoutSettings { get; set; } = new FieldLayoutSettings();

        public FieldSettings FieldSettings { get; set; } = new FieldSettings();

        public FieldLayout DefaultFieldLayout => FieldLayouts.FirstOrDefault(l => l.IsDefault) ?? FieldLayouts.FirstOrDefault();

        public RecordCollectionBase Records { get; }

        /// <summary>
        /// A new manager on each read, so two reads are never the same object; Infragistics keeps
        /// one root manager per grid.
        /// </summary>
        public RecordManager RecordManager => new RecordManager(this);

        /// <summary>
        /// Plain property: setting it raises no RecordActivating and leaves the record's IsActive
        /// unchanged; the real grid raises the activation events and marks the record active.
        /// </summary>
        public Record ActiveRecord { get; set; }

        /// <summary>
        /// Plain too: setting it changes neither ActiveRecord nor the cell's IsActive; the real
        /// grid also activates the cell's record.
        /// </summary>
        public Cell ActiveCell { get; set; }

        public object ActiveDataItem
        {
            get => (ActiveRecord as DataRecord)?.DataItem;
            set => ActiveRecord = Records.OfType<DataRecord>().FirstOrDefault(r => Equals(r.DataItem, value));
        }

        public SelectedItemHolder SelectedItems { get; }

        /// <summary>
        /// A detached presenter in an empty viewer: its offsets and extents follow no records,
        /// unlike the real grid's scroll panel.
        /// </summary>
        public IScrollInfo ScrollInfo { get; } = new ScrollContentPresenter { ScrollOwner = new ScrollViewer() };

        /// <summary>
        /// This stub raises none of these events; they only hold handlers, whereas the real grid
        /// raises them as the user selects, sorts, edits and activates.
        /// </summary>
        public event EventHandler<SelectedItemsChangingEventArgs> SelectedItemsChanging;
        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;
        public event EventHandler<RecordsInViewChangedEventArgs> RecordsInViewChanged;
        public event EventHandler<SortingEventArgs> Sorting;
        public event EventHandler<SortedEventArgs> Sorted;
        public event EventHandler<EditModeStartingEventArgs> EditModeStarting;
        public event EventHandler<EditModeStartedEventArgs> EditModeStarted;
        public event EventHandler<EditModeEndingEventArgs> EditModeEnding;
        public event EventHandler<EditModeEndedEventArgs> EditModeEnded;
        public event EventHandler<InitializeRecordEventArgs> InitializeRecord;
        public event EventHandler<RecordActivatingEventArgs> RecordActivating;
        public event EventHandler<CellActivatedEventArgs> CellActivated;
        public event EventHandler<FieldChooserOpeningEventArgs> FieldChooserOpening;

        /// <summary>
        /// Empty; the real grid scrolls the record into view.
        /// </summary>
        public void BringRecordIntoView(Record record)
        {
        }

        /// <summary>Runs one of the DataPresenterCommands on this grid; false when it cannot run.</summary>
        public bool ExecuteCommand(RoutedCommand command)
        {
            // WPF's CanExecute gives false when no CommandBinding for the command sits on this
            // element or above it, and this stub adds none, so this returns false unless the
            // caller adds one; the real grid binds these commands itself.
            if (!command.CanExecute(null, this))
            {
                return false;
            }

            command.Execute(null, this);
            return true;
        }

        public void BringCellIntoView(Cell cell)
        {
        }

        /// <summary>The selected records, cells and fields; enumerating gives all of them.</summary>
        public class SelectedItemHolder : IEnumerable<object>
        {
            public IEnumerator<object> GetEnumerator()
            {
                return Records.Cast<object>().Concat(Cells).Concat(Fields).GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Adding to these collections raises no selection events and sets no IsSelected flag;
            /// in the real grid they change the selection.
            /// </summary>
            public SelectedRecordCollection Records { get; } = new SelectedRecordCollection();

            public SelectedCellCollection Cells { get; } = new SelectedCellCollection();

            public SelectedFieldCollection Fields { get; } = new SelectedFieldCollection();
        }
    }

    public class XamDataGrid : DataPresenterBase
    {
    }

    public class FieldLayoutSettings : DependencyObject
    {
        public bool? AutoGenerateFields { get; set; }

        public SelectionType SelectionTypeCell { get; set; }

        public SelectionType SelectionTypeRecord { get; set; }
    }

    public class FieldSettings : DependencyObject
    {
        public bool? AllowEdit { get; set; }

        public AllowFieldHiding AllowHiding { get; set; }

        public CellClickAction CellClickAction { get; set; }

        public LabelClickAction LabelClickAction { get; set; }

        public double CellMinWidth { get; set; }

        public Type EditorType { get; set; }

        public Style EditorStyle { get; set; }

        public Style LabelPresenterStyle { get; set; }

        public Style CellValuePresenterStyle { get; set; }

        public IComparer SortComparer { get; set; }
    }

    public enum AllowFieldHiding
    {
        Default,
        Never
    }

    public enum CellClickAction
    {
        Default,
        EnterEditModeIfAllowed,
        SelectCell
    }

    public enum LabelClickAction
    {
        Default,
        Nothing
    }

    public enum BindingType
    {
        UseNameBinding,
        UseAlternateBinding,
        Unbound,
        OneTime
    }

    public enum RecordType
    {
        DataRecord,
        HeaderRecord
    }

    public class Field : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(object), typeof(Field),
                new PropertyMetadata(null, (d, e) => ((Field)d).OnPropertyChanged("Label")));

        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(Field),
                new PropertyMetadata(Visibility.Visible, (d, e) => ((Field)d).OnPropertyChanged("Visibility")));

        public Field()
        {
        }

        public Field(string name)
        {
            Name = name;
        }

        public Field(string name, object label)
            : this(name)
        {
            Label = label;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }

        public object Label
        {
            get => GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public Visibility Visibility
        {
            get => (Visibility)GetValue(VisibilityProperty);
            set => SetValue(VisibilityProperty, value);
        }

        public FieldSettings Settings { get; set; } = new FieldSettings();

        public BindingType BindingType { get; set; }

        public BindingBase AlternateBinding { get; set; }

        public IValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        public Type DataType { get; set; }

        public Type EditAsType { get; set; }

        public Type EditorType { get; set; }

        public int Column { get; set; }

        public double? Width { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        public bool IsScrollTipField { get; set; }

        public object Tag { get; set; }

        public FieldLayout Owner { get; internal set; }

        public int Index => Owner?.Fields.IndexOf(this) ?? -1;

        /// <summary>Where the field shows; the stand-in lays fields out in collection order.</summary>
        public FieldPosition ActualPosition => new FieldPosition { Column = Index };

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class UnboundField : Field
    {
    }

    /// <summary>The fields of one layout, also found by name.</summary>
    public class FieldCollection : ObservableCollection<Field>
    {
        private readonly FieldLayout _owner;

        public FieldCollection(FieldLayout owner)
        {
            _owner = owner;
        }

        public Field this[string name] => this.FirstOrDefault(f => f.Name == name);

        public int IndexOf(string name) => IndexOf(this[name]);

        protected override void InsertItem(int index, Field item)
        {
            item.Owner = _owner;
            base.InsertItem(index, item);
        }
    }

    [ContentProperty("Fields")]
    public class FieldLayout : DependencyObject
    {
        public FieldLayout()
        {
            Fields = new FieldCollection(this);
        }

        public FieldCollection Fields { get; }

        public FieldLayoutSettings Settings { get; set; } = new FieldLayoutSettings();

        public object Key { get; set; }

        public bool IsDefault { get; set; }

        public object ParentFieldLayoutKey { get; set; }

        public string ParentFieldName { get; set; }
    }

    public class FieldLayoutCollection : ObservableCollection<FieldLayout>
    {
    }

    public class Record
    {
        public Record(FieldLayout fieldLayout)
        {
            FieldLayout = fieldLayout;
        }

        public FieldLayout FieldLayout { get; }

        public DataPresenterBase DataPresenter { get; internal set; }

        public virtual RecordType RecordType => RecordType.DataRecord;

        public bool IsDataRecord => RecordType == RecordType.DataRecord;

        public int Index { get; internal set; } = -1;

        public bool IsActive { get; set; }

        /// <summary>
        /// Plain flag: setting it does not add the record to SelectedItems.Records, as selecting a
        /// record in the real grid does.
        /// </summary>
        public bool IsSelected { get; set; }

        public bool IsExpanded { get; set; }

        public bool IsEnabled { get; set; } = true;

        public bool IsDeleted { get; set; }

        /// <summary>Moves the record to its place in the current sort; this grid does not sort.</summary>
        public void RefreshSortPosition()
        {
        }

        public Visibility Visibility { get; set; }
    }

    public class HeaderRecord : Record
    {
        public HeaderRecord(FieldLayout fieldLayout)
            : base(fieldLayout)
        {
        }

        public override RecordType RecordType => RecordType.HeaderRecord;
    }

    /// <summary>A record of the grid: one data item and its cells.</summary>
    public class DataRecord : Record
    {
        public DataRecord(FieldLayout fieldLayout, object dataItem)
            : base(fieldLayout)
        {
            DataItem = dataItem;
            Cells = new CellCollection(this);
        }

        public object DataItem { get; }

        public CellCollection Cells { get; }

        /// <summary>
        /// Reads the value stored in the cell, not DataItem, so it is null until set; the real grid
        /// reads the data item through the field.
        /// </summary>
        public object GetCellValue(Field field)
        {
            return Cells[field].Value;
        }

        /// <summary>
        /// Writes only to the cell, never to DataItem, and returns true; the real grid updates the
        /// data item.
        /// </summary>
        public bool SetCellValue(Field field, object value)
        {
            Cells[field].Value = value;
            return true;
        }
    }

    public class RecordCollectionBase : ObservableCollection<Record>
    {
        public RecordCollectionBase(DataPresenterBase dataPresenter)
        {
            DataPresenter = dataPresenter;
        }

        public DataPresenterBase DataPresenter { get; }

        public FieldLayout FieldLayout => DataPresenter?.DefaultFieldLayout;

        protected override void InsertItem(int index, Record item)
        {
            base.InsertItem(index, item);
            item.DataPresenter = DataPresenter;
            Renumber();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Index = -1;
            base.RemoveItem(index);
            Renumber();
        }

        /// <summary>Records keep the order they were added in; there is no sort to redo.</summary>
        public void RefreshSort()
        {
        }

        private void Renumber()
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].Index = i;
            }
        }
    }

    /// <summary>The presenter's records; Current holds them as they are shown.</summary>
    public class RecordManager
    {
        private readonly DataPresenterBase dataPresenter;

        public RecordManager(DataPresenterBase dataPresenter)
        {
            this.dataPresenter = dataPresenter;
        }

        public RecordCollectionBase Current => dataPresenter.Records;
    }

    public class DataRecordCollection : RecordCollectionBase
    {
        public DataRecordCollection(DataPresenterBase dataPresenter)
            : base(dataPresenter)
        {
        }

        public new DataRecord this[int index] => (DataRecord)base[index];
    }

    /// <summary>A cell of a data record; its value is kept per field.</summary>
    public class Cell
    {
        public Cell(DataRecord record, Field field)
        {
            Record = record;
            Field = field;
        }

        public DataRecord Record { get; }

        public Field Field { get; }

        public DataPresenterBase DataPresenter => Record.DataPresenter;

        public object Value { get; set; }

        public bool IsActive { get; set; }

        public bool IsSelected { get; set; }

        public bool IsDataChanged { get; set; }

        public bool IsInEditMode { get; set; }

        /// <summary>
        /// Clears the flag only: raises no EditModeEnding or EditModeEnded and commits nothing,
        /// unlike the real cell.
        /// </summary>
        public void EndEditMode()
        {
            IsInEditMode = false;
        }
    }

    public class CellCollection : IEnumerable<Cell>
    {
        private readonly DataRecord _record;
        private readonly Dictionary<Field, Cell> _cells = new Dictionary<Field, Cell>();

        public CellCollection(DataRecord record)
        {
            _record = record;
        }

        public Cell this[Field field]
        {
            get
            {
                Cell cell;
                if (!_cells.TryGetValue(field, out cell))
                {
                    cell = new Cell(_record, field);
                    _cells.Add(field, cell);
                }

                return cell;
            }
        }

        public int Count => _record.FieldLayout.Fields.Count;

        public Cell this[int index] => this[_record.FieldLayout.Fields[index]];

        public Cell this[string name] => this[_record.FieldLayout.Fields[name]];

        public IEnumerator<Cell> GetEnumerator()
        {
            return _record.FieldLayout.Fields.Select(f => this[f]).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class SelectedCellCollection : ObservableCollection<Cell>
    {
        public void AddRange(IEnumerable<Cell> cells)
        {
            foreach (var cell in cells)
            {
                Add(cell);
            }
        }
    }

    public class SelectedRecordCollection : ObservableCollection<Record>
    {
        public void AddRange(IEnumerable<Record> records)
        {
            foreach (var record in records)
            {
                Add(record);
            }
        }
    }

    public class SelectedFieldCollection : ObservableCollection<Field>
    {
    }

    /// <summary>The commands a data presenter runs through ExecuteCommand.</summary>
    public static class DataPresenterCommands
    {
        public static readonly RoutedCommand StartEditMode = new RoutedCommand("StartEditMode", typeof(DataPresenterCommands));
        public static readonly RoutedCommand EndEditModeAndAcceptChanges = new RoutedCommand("EndEditModeAndAcceptChanges", typeof(DataPresenterCommands));
        public static readonly RoutedCommand Copy = new RoutedCommand("Copy", typeof(DataPresenterCommands));
    }

    public class LabelPresenter : ContentControl
    {
    }

    public class CellValuePresenter : ContentControl
    {
        public DataRecord Record { get; set; }

        public Field Field { get; set; }

        public DataPresenterBase DataPresenter { get; set; }

        /// <summary>The presenter showing a cell; this stand-in makes none, so there is none.</summary>
        public static CellValuePresenter FromCell(Cell cell)
        {
            return null;
        }
    }

    public class RecordPresenter : ContentControl
    {
        public Record Record { get; set; }

        /// <summary>The presenter showing a record; this stand-in makes none, so there is none.</summary>
        public static RecordPresenter FromRecord(Record record)
        {
            return null;
        }
    }

    public class DataRecordPresenter : RecordPresenter
    {
        public DataRecord DataRecord => Record as DataRecord;

        public bool IsHeaderRecord => Record is HeaderRecord;
    }
    /// <summary>Cell position of a field in its layout.</summary>
    public struct FieldPosition
    {
        public int Column { get; set; }
    }
}
