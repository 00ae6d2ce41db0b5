/*
 * Fills a cell range with a series that starts from the anchor cell's value and steps once per
 * cell, for any value type a subclass can parse and increment. DoFillCore parses the anchor and
 * walks the positions in iterator order. It creates one task of the supplied type for each cell it
 * writes and registers each task with CommitManager. All the tasks are grouped in one
 * ContainerTask, which goes onto the undo stack.
 */
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.UI.CellRangeFill.Constraints;
using Pritatro.CommonCPS.UI.CellRangeFill.UndoRedo;
using Pritatro.CommonCPS.UI.CellRangeSelect;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public abstract class CellRangeSeriesFiller<TValue> : CellRangeFiller
    {
        /// <summary>
        /// Defaults to aborting on error, stopping on rollover and incrementing past read-only
        /// cells.
        /// </summary>
        public CellRangeSeriesFiller(string name, bool autoCorrect)
            :this(name, FillErrorAction.Abort, autoCorrect, FillRolloverAction.Stop, FillReadonlyAction.Increment)
        {
            
        }

        public CellRangeSeriesFiller(string name, FillErrorAction errorAction, bool autoCorrect,
            FillRolloverAction rolloverAction, FillReadonlyAction readonlyAction)
            : base(name, FillOperation.FillSeries, errorAction, autoCorrect)
        {
            this.RolloverAction = rolloverAction;
            this.readonlyAction = readonlyAction;
        }

        private readonly FillReadonlyAction readonlyAction;

        public FillRolloverAction RolloverAction { get; }

        public FillReadonlyAction ReadonlyAction
        {
            get
            {
                return this.readonlyAction;
            }
        }

        protected abstract bool TryParseValue(string value, out TValue parsedValue);

        protected abstract TValue ParseValue(string value);

        protected abstract bool TryDoIncrement(TValue oldValue, out TValue newValue);

        protected abstract TValue DoIncrement(TValue value);

        protected abstract bool TryDoIncrement(TValue oldValue, int count, out TValue newValue);

        protected abstract TValue DoIncrement(TValue value, int count);

        /// <summary>
        /// A null anchor, or one whose text does not parse, throws InvalidOperationException before
        /// any cell is touched.
        /// </summary>
        protected override void DoFillCore(
            DataRecordCollection records, CellRange range, IEnumerable<CellPosition> rangeIterator,
            object anchorValue, ICellValueSetter setter, ICellValueConstraint constraint, Type setCellValueTaskType)
        {
            if (anchorValue == null)
            {
                throw new InvalidOperationException();
            }

            TValue value;
            string anchorString = anchorValue.ToString();
            if (!this.TryParseValue(anchorString, out value))
            {
                throw new InvalidOperationException();
            }

            TValue newValue;
            ContainerTask containerTask =
                new ContainerTask(
                    string.Format(CultureInfo.CurrentCulture,
                        "Fill Series starting at {0} to cell range [{1},{2}] - [{3},{4}]",
                        new object[] { anchorString, range.StartColumn, range.StartRow, range.EndColumn, range.EndRow }));
            try
            {
                foreach (CellPosition cellPosition in rangeIterator)
                {
                    // When the increment fails, the cell is skipped and value is unchanged, so the
                    // next cell tries again from the same value. A successful step advances value
                    // even for cells that are not editable or already equal: with anchor 5 and
                    // step 1, the cells get 6, 7 and 8 whether or not the middle one was written.
                    if (this.TryDoIncrement(value, out newValue))
                    {
                        Cell cell = records[cellPosition.Row].Cells[cellPosition.Column];

                        if (setter.IsEditable(cell) &&
                            !setter.AreValuesEqual(cell, newValue))
                        {
                            // The task is created by reflection with these seven arguments in this
                            // order, so the task type's constructor must accept them.
                            SetCellValueTask task =
                                (SetCellValueTask)Activator.CreateInstance(
                                    setCellValueTaskType, records, cellPosition,
                                    setter, newValue, FillOperation.FillSeries,
                                    range, this.AutoCorrect);

                            containerTask.AddTask(task);

                            // Check the value is actually set.
                            if (!setter.AreValuesEqual(cell, newValue) &&
                                this.AutoCorrect)
                            {
                                newValue = this.ParseValue(cell.Value.ToString());
                                task.NewValue = newValue;
                            }

                            CommitManager.AddTask(task);
                        }

                        value = newValue;
                    }
                }
            }
            finally
            {
                // Register the container task as an entry on the undo stack only if it has one or more subtasks registered.
                if (containerTask.TaskCount > 0)
                {
                    UndoManager.AddTask(containerTask);
                }
            }
        }
    }
}
