// Stand-in for Infragistics.Windows.DataPresenter.Events: the argument types of the data
// presenter's events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Infragistics.Windows.Editors;

namespace Infragistics.Windows.DataPresenter.Events
{
    /// <summary>
    /// None of these argument types sets RoutedEvent, so UIElement.RaiseEvent would throw on them;
    /// the real grid sets one before raising them.
    /// </summary>
    public class CancelableRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Nothing in this stub reads Cancel, so setting it stops nothing; in the real grid it
        /// cancels the action.
        /// </summary>
        public bool Cancel { get; set; }
    }

    public class EditModeEventArgs : CancelableRoutedEventArgs
    {
        public EditModeEventArgs(Cell cell, ValueEditor editor)
        {
            Cell = cell;
            Editor = editor;
        }

        public Cell Cell { get; }

        public ValueEditor Editor { get; }
    }

    public class EditModeStartingEventArgs : EditModeEventArgs
    {
        public EditModeStartingEventArgs(Cell cell, ValueEditor editor) : base(cell, editor) { }
    }

    public class EditModeStartedEventArgs : EditModeEventArgs
    {
        public EditModeStartedEventArgs(Cell cell, ValueEditor editor) : base(cell, editor) { }
    }

    public class EditModeEndingEventArgs : EditModeEventArgs
    {
        public EditModeEndingEventArgs(Cell cell, ValueEditor editor) : base(cell, editor) { }

        public bool AcceptChanges { get; set; } = true;
    }

    public class EditModeEndedEventArgs : EditModeEventArgs
    {
        public EditModeEndedEventArgs(Cell cell, ValueEditor editor) : base(cell, editor) { }
    }

    public class SelectedItemsChangingEventArgs : CancelableRoutedEventArgs
    {
        public SelectedItemsChangingEventArgs(Type type, DataPresenterBase.SelectedItemHolder newSelection)
        {
            Type = type;
            NewSelection = newSelection;
        }

        /// <summary>The kind of item whose selection changes: Record, Cell or Field.</summary>
        public Type Type { get; }

        public DataPresenterBase.SelectedItemHolder NewSelection { get; }
    }

    public class SelectedItemsChangedEventArgs : RoutedEventArgs
    {
        public SelectedItemsChangedEventArgs(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    public class RecordsInViewChangedEventArgs : RoutedEventArgs
    {
    }

    public class SortingEventArgs : CancelableRoutedEventArgs
    {
        public SortingEventArgs(Field field, SortDescription sortDescription)
        {
            Field = field;
            SortDescription = sortDescription;
        }

        public Field Field { get; }

        public SortDescription SortDescription { get; }
    }

    public class SortedEventArgs : RoutedEventArgs
    {
        public SortedEventArgs(Field field)
        {
            Field = field;
        }

        public Field Field { get; }
    }

    public class InitializeRecordEventArgs : RoutedEventArgs
    {
        public InitializeRecordEventArgs(Record record, bool reInitialize, bool isPreparingForSort)
        {
            Record = record;
            ReInitialize = reInitialize;
            IsPreparingForSort = isPreparingForSort;
        }

        public Record Record { get; }

        public bool ReInitialize { get; }

        public bool IsPreparingForSort { get; }
    }

    public class RecordActivatingEventArgs : CancelableRoutedEventArgs
    {
        public RecordActivatingEventArgs(Record record)
        {
            Record = record;
        }

        public Record Record { get; }
    }

    public class CellActivatedEventArgs : RoutedEventArgs
    {
        public CellActivatedEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; }
    }

    public class FieldChooserOpeningEventArgs : CancelableRoutedEventArgs
    {
    }
}
